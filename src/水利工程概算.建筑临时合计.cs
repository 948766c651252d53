/*
 * Handlers on the estimate form do three jobs: they roll up amounts in two cost grids, place three
 * labelled combo boxes over the cell being edited, and maintain a dotted outline in
 * dataGridView13. In both cost grids, column 3 is multiplied by column 5 into column 6. Those
 * products are then summed parent by parent, from five-part numbers in column 0 up to one-part
 * numbers, and the sum of the one-part rows goes into row 0. The outline handlers insert children,
 * renumber, move and delete rows, store the outline as one delimited string in a Revit global
 * parameter, and copy row-0 totals of other grids into the current outline row. Roll-ups depend on
 * order: deeper levels are summed before their parents, so each parent adds child totals that have
 * already been updated.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace 造价
{
    public partial class 水利工程概算 : Form
    {
        /// <summary>
        /// Recalculates dataGridView2 in stages: rows marked H and L get a total quantity and a
        /// weighted unit price from their children, then rows with a long column 7 code get
        /// amounts, then amounts are rolled up and the grand total lands in row 0. The H and L
        /// stages run first, so any of those rows that the column 7 length test also picks gets its
        /// amount from the freshly written quantity and price.
        /// </summary>
        private void button125_Click(object sender, EventArgs e)
        {
            int n = 0;
            while (n < dataGridView2.Rows.Count)//从首行到末行
            {
                string m = Convert.ToString(dataGridView2.Rows[n].Cells[7].Value);
                // A column 7 value containing H makes the row a header over a fixed block of rows
                // directly beneath it. The block must not run past the last row, because Rows[t]
                // is indexed without a bound check.
                if (m.Contains("H"))
                {
                    string s = Convert.ToString(dataGridView2.Rows[n].Cells[0].Value);
                    // For example "3H" gives hc = 3, so rows n+1 to n+3 are summed. Text that is
                    // not an integer once the H is removed makes int.Parse throw.
                    int hc = int.Parse(m.Replace("H", ""));//总行数
                    double z = 0, rgf = 0;
                    for (int t = n + 1; t <= n + hc; t++)//从首行到末行
                    {
                        string gcl = Convert.ToString(dataGridView2.Rows[t].Cells[3].Value);
                        string djm = Convert.ToString(dataGridView2.Rows[t].Cells[5].Value);
                        double jg2 = 0, djm2 = 0;
                        // Blank quantity or price cells count as 0. Any other text must parse as a
                        // double in the current culture, or double.Parse throws.
                        if (gcl != "")
                        {
                            jg2 = double.Parse(gcl);
                        }
                        if (djm != "")
                        {
                            djm2 = double.Parse(djm);
                        }
                        // Every child adds quantity × price to rgf, but only children whose column
                        // 9 is not "-1" add their quantity to z. Such rows therefore raise the
                        // cost without raising the divisor.
                        rgf = rgf + jg2 * djm2;
                        if (Convert.ToString(dataGridView2.Rows[t].Cells[9].Value) != "-1")
                        {
                            z = z + jg2;
                        }
                    }
                    // Example: children (2, 10) and (3, 20) give z = 5 and rgf = 80, so the header
                    // shows 5.000 and a unit price of 16. If the second child has -1 in column 9,
                    // z = 2 and the price becomes 40. When z is 0 the price cell keeps its old
                    // value and no division happens.
                    dataGridView2.Rows[n].Cells[3].Value = Math.Round(z, 3, MidpointRounding.AwayFromZero).ToString("0.000");
                    if (z != 0) { dataGridView2.Rows[n].Cells[5].Value = Math.Round(rgf / z, 2); }
                }
                n += 1;
            }
            #region 计算人、材、机合计的单价（L）
            n = 0;
            while (n < dataGridView2.Rows.Count)//从首行到末行
            {
                string m = Convert.ToString(dataGridView2.Rows[n].Cells[7].Value);
                if (m == "L")
                {
                    string s = Convert.ToString(dataGridView2.Rows[n].Cells[0].Value);
                    double z = 0, rgf = 0;
                    for (int t = n + 1; t < dataGridView2.Rows.Count; t++)//从首行到末行
                    {
                        string sh = Convert.ToString(dataGridView2.Rows[t].Cells[0].Value);
                        if (sh.StartsWith(s + "."))
                        {
                            string jg = sh.Substring((s + ".").Length);
                            if (!jg.Contains("."))
                            {
                                string gcl = Convert.ToString(dataGridView2.Rows[t].Cells[3].Value);
                                string djm = Convert.ToString(dataGridView2.Rows[t].Cells[5].Value);
                                double jg2 = 0, djm2 = 0;
                                if (gcl != "")
                                {
                                    jg2 = double.Parse(gcl);
                                }
                                if (djm != "")
                                {
                                    djm2 = double.Parse(djm);
                                }
                                rgf = rgf + jg2 * djm2;
                                // The column 9 rule and the blank-as-zero parsing match the H
                                // pass, so the same example numbers give the same quantity and
                                // price here.
                                if (Convert.ToString(dataGridView2.Rows[t].Cells[9].Value) != "-1")
                                {
                                    z = z + jg2;
                                }
                            }
                        }
                    }
                    // Quantity and weighted price are written as for H rows, with the same guard
                    // against a zero total quantity.
                    dataGridView2.Rows[n].Cells[3].Value = Math.Round(z, 3, MidpointRounding.AwayFromZero).ToString("0.000");
                    if (z != 0) { dataGridView2.Rows[n].Cells[5].Value = Math.Round(rgf / z, 2); }
                }
                n += 1;
            }
            #endregion
            #region 计算各节，各章总价
            n = 0;
            while (n < dataGridView2.Rows.Count)//从首行到末行
            {
                string sh = Convert.ToString(dataGridView2.Rows[n].Cells[7].Value);
                // Only rows whose column 7 text is longer than three characters get an amount from
                // column 3 × column 5, rounded to two places and stored as text. Other rows keep
                // whatever column 6 held, which the roll-ups below may replace.
                if (sh.Length > 3)
                {
                    string gcl = Convert.ToString(dataGridView2.Rows[n].Cells[3].Value);
                    string djm = Convert.ToString(dataGridView2.Rows[n].Cells[5].Value);
                    double jg2 = 0, djm2 = 0;
                    if (gcl != "")
                    {
                        jg2 = double.Parse(gcl);
                    }
                    if (djm != "")
                    {
                        djm2 = double.Parse(djm);
                    }
                    dataGridView2.Rows[n].Cells[6].Value = Math.Round(jg2 * djm2, 2).ToString();
                }
                n += 1;
            }
            #endregion
            // The four roll-ups start at row 1 because row 0 receives the grand total at the end.
            // Each parent scans every later row for numbers with one more part whose text before
            // the last dot equals its own number; for example, 1.2.3.4.5 has parent 1.2.3.4.
            // Children placed above their parent are never found.
            n = 1;
            while (n < dataGridView2.Rows.Count)//从首行到末行,四级序号单独合计
            {
                string s1 = Convert.ToString(dataGridView2.Rows[n].Cells[0].Value);
                string[] sarr = s1.Split('.');
                if (sarr.Length == 4)
                {
                    double sumjg4 = 0;
                    for (int i4 = n + 1; i4 < dataGridView2.Rows.Count; i4++)
                    {
                        string s4 = Convert.ToString(dataGridView2.Rows[i4].Cells[0].Value);
                        string[] sarr4 = s4.Split('.');
                        if (sarr4.Length == 5)
                        {
                            // LastIndexOf cuts off the final part to give the parent number. The
                            // comparison is on the whole text, so 1.2.3.40.1 does not count toward
                            // 1.2.3.4.
                            int fs = s4.LastIndexOf(".");
                            string s41 = s4.Substring(0, fs);
                            if (s41 == s1)//找到父级
                            {
                                string c1 = Convert.ToString(dataGridView2.Rows[i4].Cells[6].Value);
                                // The parent's column 6 is written only once a child with a
                                // non-empty amount is found. A parent without such a child keeps
                                // its earlier value, such as its own quantity × price from the
                                // pass above.
                                if (c1 != "")
                                {
                                    sumjg4 = sumjg4 + double.Parse(c1);
                                    // The running sum is written after every matched child, so the
                                    // cell ends with the full sum once the scan completes.
                                    // Non-numeric child text makes double.Parse throw.
                                    dataGridView2.Rows[n].Cells[6].Value = sumjg4;
                                }
                            }
                        }
                    }
                }
                n += 1;
            }
            n = 1;
            // Apart from the part counts (three-part parents, four-part children), this repeats
            // the four-part pass, and the next pass does the same one level higher.
            while (n < dataGridView2.Rows.Count)//从首行到末行，三级序号单独合计
            {
                string s1 = Convert.ToString(dataGridView2.Rows[n].Cells[0].Value);
                string[] sarr = s1.Split('.');
                if (sarr.Length == 3)
                {
                    double sumjg3 = 0;
                    for (int i3 = n + 1; i3 < dataGridView2.Rows.Count; i3++)
                    {
                        string s3 = Convert.ToString(dataGridView2.Rows[i3].Cells[0].Value);
                        string[] sarr3 = s3.Split('.');
                        if (sarr3.Length == 4)
                        {
                            int fs = s3.LastIndexOf(".");
                            string s31 = s3.Substring(0, fs);
                            if (s31 == s1)//找到父级
                            {
                                string c1 = Convert.ToString(dataGridView2.Rows[i3].Cells[6].Value);
                                if (c1 != "")
                                {
                                    sumjg3 = sumjg3 + double.Parse(c1);
                                    dataGridView2.Rows[n].Cells[6].Value = sumjg3;
                                }
                            }
                        }
                    }

                }
                n += 1;
            }
            n = 1;
            while (n < dataGridView2.Rows.Count)//从首行到末行，二级序号单独合计
            {
                string s1 = Convert.ToString(dataGridView2.Rows[n].Cells[0].Value);
                string[] sarr = s1.Split('.');
                if (sarr.Length == 2)
                {
                    double sumjg2 = 0;
                    for (int i2 = n + 1; i2 < dataGridView2.Rows.Count; i2++)
                    {
                        string s2 = Convert.ToString(dataGridView2.Rows[i2].Cells[0].Value);
                        string[] sarr2 = s2.Split('.');
                        if (sarr2.Length == 3)
                        {
                            int fs = s2.LastIndexOf(".");
                            string s21 = s2.Substring(0, fs);
                            if (s21 == s1)//找到父级
                            {
                                string c1 = Convert.ToString(dataGridView2.Rows[i2].Cells[6].Value);
                                if (c1 != "")
                                {
                                    sumjg2 = sumjg2 + double.Parse(c1);
                                    dataGridView2.Rows[n].Cells[6].Value = sumjg2;
                                }
                            }
                        }
                    }

                }
                n += 1;
            }
            n = 1;
            while (n < dataGridView2.Rows.Count)//从首行到末行,一级序号单独合计
            {
                string s1 = Convert.ToString(dataGridView2.Rows[n].Cells[0].Value);
                // Top-level rows are recognised only by the absence of a dot, a test that a row
                // with an empty number also passes.
                if (!s1.Contains("."))
                {
                    double sumjg = 0;
                    for (int i = n + 1; i < dataGridView2.Rows.Count; i++)
                    {
                        string s2 = Convert.ToString(dataGridView2.Rows[i].Cells[0].Value);
                        string[] sarr = s2.Split('.');
                        if (sarr.Length == 2)
                        {
                            int fs = s2.LastIndexOf(".");
                            string s3 = s2.Substring(0, fs);
                            if (s3 == s1)//找到父级
                            {
                                string cl = Convert.ToString(dataGridView2.Rows[i].Cells[6].Value);
                                if (cl != "")
                                {
                                    sumjg = sumjg + double.Parse(cl);
                                    dataGridView2.Rows[n].Cells[6].Value = sumjg;
                                }
                            }
                        }
                    }

                }

                n += 1;
            }
            // The grand total adds column 6 of every dot-free row from row 1 on, including rows
            // with an empty number whose column 6 holds a value. It is stored in row 0 as a
            // double.
            double zj = 0;
            n = 1;
            while (n < dataGridView2.Rows.Count)//从首行到末行
            {
                string s1 = Convert.ToString(dataGridView2.Rows[n].Cells[0].Value);
                if (!s1.Contains("."))
                {
                    string c1 = Convert.ToString(dataGridView2.Rows[n].Cells[6].Value);
                    if (c1 != "")
                    {
                        zj = zj + double.Parse(c1);
                    }
                }
                n += 1;
            }
            dataGridView2.Rows[0].Cells[6].Value = zj;
        }
        /// <summary>
        /// Runs the amount and roll-up stages of button125_Click on dataGridView12, without the H
        /// and L stages. dataGridView12_CellEndEdit triggers it after every edit in that grid.
        /// </summary>
        private void button126_Click(object sender, EventArgs e)
        {
            int n = 0;
            while (n < dataGridView12.Rows.Count)//从首行到末行
            {
                string m = Convert.ToString(dataGridView12.Rows[n].Cells[7].Value);
                // Same column 7 length test and column 3 × column 5 product as in dataGridView2,
                // with blank cells counting as 0.
                if (m.Length > 3)
                {
                    string gcl = Convert.ToString(dataGridView12.Rows[n].Cells[3].Value);
                    string djm = Convert.ToString(dataGridView12.Rows[n].Cells[5].Value);
                    double jg2 = 0, djm2 = 0;
                    if (gcl != "")
                    {
                        jg2 = double.Parse(gcl);
                    }
                    if (djm != "")
                    {
                        djm2 = double.Parse(djm);
                    }
                    dataGridView12.Rows[n].Cells[6].Value = Math.Round(jg2 * djm2, 2).ToString();
                }
                n += 1;
            }
            n = 1;
            // Roll-ups go from four-part parents up to one-part parents, so each level sums its
            // children's fresh totals. Row 0 is skipped because it holds the grand total written
            // at the end.
            while (n < dataGridView12.Rows.Count)//四级序号单独合计
            {
                string s1 = Convert.ToString(dataGridView12.Rows[n].Cells[0].Value);
                string[] sarr = s1.Split('.');
                if (sarr.Length == 4)
                {
                    double sumjg4 = 0;
                    for (int i4 = n + 1; i4 < dataGridView12.Rows.Count; i4++)
                    {
                        string s4 = Convert.ToString(dataGridView12.Rows[i4].Cells[0].Value);
                        string[] sarr4 = s4.Split('.');
                        if (sarr4.Length == 5)
                        {
                            int fs = s4.LastIndexOf(".");
                            string s41 = s4.Substring(0, fs);
                            if (s41 == s1)//找到父级
                            {
                                string c1 = Convert.ToString(dataGridView12.Rows[i4].Cells[6].Value);
                                if (c1 != "")
                                {
                                    sumjg4 = sumjg4 + double.Parse(c1);
                                    dataGridView12.Rows[n].Cells[6].Value = sumjg4;
                                }
                            }
                        }
                    }
                }
                n += 1;
            }
            n = 1;
            while (n < dataGridView12.Rows.Count)//从首行到末行，三级序号单独合计
            {
                string s1 = Convert.ToString(dataGridView12.Rows[n].Cells[0].Value);
                string[] sarr = s1.Split('.');
                if (sarr.Length == 3)
                {
                    double sumjg3 = 0;
                    for (int i3 = n + 1; i3 < dataGridView12.Rows.Count; i3++)
                    {
                        string s3 = Convert.ToString(dataGridView12.Rows[i3].Cells[0].Value);
                        string[] sarr3 = s3.Split('.');
                        if (sarr3.Length == 4)
                        {
                            int fs = s3.LastIndexOf(".");
                            string s31 = s3.Substring(0, fs);
                            if (s31 == s1)//找到父级
                            {
                                string c1 = Convert.ToString(dataGridView12.Rows[i3].Cells[6].Value);
                                if (c1 != "")
                                {
                                    sumjg3 = sumjg3 + double.Parse(c1);
                                    dataGridView12.Rows[n].Cells[6].Value = sumjg3;
                                }
                            }
                        }
                    }

                }
                n += 1;
            }
            n = 1;
            while (n < dataGridView12.Rows.Count)//从首行到末行，二级序号单独合计
            {
                string s1 = Convert.ToString(dataGridView12.Rows[n].Cells[0].Value);
                string[] sarr = s1.Split('.');
                if (sarr.Length == 2)
                {
                    double sumjg2 = 0;
                    for (int i2 = n + 1; i2 < dataGridView12.Rows.Count; i2++)
                    {
                        string s2 = Convert.ToString(dataGridView12.Rows[i2].Cells[0].Value);
                        string[] sarr2 = s2.Split('.');
                        if (sarr2.Length == 3)
                        {
                            int fs = s2.LastIndexOf(".");
                            string s21 = s2.Substring(0, fs);
                            if (s21 == s1)//找到父级
                            {
                                string c1 = Convert.ToString(dataGridView12.Rows[i2].Cells[6].Value);
                                if (c1 != "")
                                {
                                    sumjg2 = sumjg2 + double.Parse(c1);
                                    dataGridView12.Rows[n].Cells[6].Value = sumjg2;
                                }
                            }
                        }
                    }

                }
                n += 1;
            }
            n = 1;
            while (n < dataGridView12.Rows.Count)//从首行到末行，一级序号单独合计
            {
                string s1 = Convert.ToString(dataGridView12.Rows[n].Cells[0].Value);
                if (!s1.Contains("."))
                {
                    double sumjg = 0;
                    for (int i = n + 1; i < dataGridView12.Rows.Count; i++)
                    {
                        string s2 = Convert.ToString(dataGridView12.Rows[i].Cells[0].Value);
                        string[] sarr = s2.Split('.');
                        if (sarr.Length == 2)
                        {
                            int fs = s2.LastIndexOf(".");
                            string s3 = s2.Substring(0, fs);
                            if (s3 == s1)//找到父级
                            {
                                string cl = Convert.ToString(dataGridView12.Rows[i].Cells[6].Value);
                                if (cl != "")
                                {
                                    sumjg = sumjg + double.Parse(cl);
                                    dataGridView12.Rows[n].Cells[6].Value = sumjg;
                                }
                            }
                        }
                    }

                }

                n += 1;
            }
            // Row 0 gets the sum of the dot-free rows; toolStripMenuItem16_Click later reads this
            // value from the grid.
            double zj = 0;
            n = 1;
            while (n < dataGridView12.Rows.Count)//从首行到末行
            {
                string s1 = Convert.ToString(dataGridView12.Rows[n].Cells[0].Value);
                if (!s1.Contains("."))
                {
                    string c1 = Convert.ToString(dataGridView12.Rows[n].Cells[6].Value);
                    if (c1 != "")
                    {
                        zj = zj + double.Parse(c1);
                    }
                }
                n += 1;
            }
            dataGridView12.Rows[0].Cells[6].Value = zj;
        }
        /// <summary>
        /// Recalculating on each finished edit keeps column 6 and row 0 in step with the quantities
        /// and prices typed in.
        /// </summary>
        private void dataGridView12_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            button126.PerformClick();
        }

        /// <summary>
        /// Shows the three labelled combo boxes only while a column 4 cell is current, widening
        /// tabControl2 to hold them. For any other column they are hidden and tabControl2 goes back
        /// to the width in w1.
        /// </summary>
        private void dataGridView12_CellEnter(object sender, DataGridViewCellEventArgs e)
        {
            if (dataGridView12.CurrentCell.ColumnIndex != 4)
            {
                label134.Visible = false; label133.Visible = false; label132.Visible = false; comboBox53.Visible = false; comboBox52.Visible = false; comboBox51.Visible = false;
                tabControl2.Width = w1;
            }
            if (dataGridView12.CurrentCell.ColumnIndex == 4)
            {
                k = 0;
                // Closing comboBox52's list first keeps a list opened on the previous cell from
                // staying dropped down at the new position.
                comboBox52.DroppedDown = false;
                int c = 0;
                // c is the horizontal distance from the first visible column to the edited one.
                // Columns scrolled off to the left are not counted, so the overlay follows the
                // visible grid.
                for (int i = dataGridView12.FirstDisplayedCell.ColumnIndex; i < e.ColumnIndex; i++)
                {
                    c += dataGridView12.Columns[i].Width;
                }
                int r = 0;
                // The heights are summed through the row after the edited one, so the lists sit
                // below the edited row instead of covering it. On the last row the sum stops at it.
                for (int i = dataGridView12.FirstDisplayedCell.RowIndex; i < Math.Min(e.RowIndex + 2, dataGridView12.Rows.Count); i++)
                {
                    r += dataGridView12.Rows[i].Height;
                }
                // g puts the overlay's left edge near the middle of the edited cell. For row
                // headers 40 wide, visible columns of 100 and 80 before it and a cell 60 wide, g =
                // 40 + 180 + 30 − 6 = 244. h7 is the combos' top, and each label sits 15 pixels
                // above its combo.
                int g = dataGridView12.RowHeadersWidth + c + dataGridView12.Columns[dataGridView12.CurrentCell.ColumnIndex].Width / 2 - 6;
                int h7 = dataGridView12.ColumnHeadersHeight + r - 5;
                label134.Visible = true; label133.Visible = true; label132.Visible = true; comboBox53.Visible = true; comboBox52.Visible = true; comboBox51.Visible = true;
                label134.Left = g; label134.Top = h7 - 15;
                // The combos are laid left to right (comboBox53, comboBox52, comboBox51), each
                // starting where the previous one ends. tabControl2 is sized to end 10 pixels past
                // the last.
                comboBox53.Left = g; comboBox53.Top = h7;
                label133.Left = g + comboBox53.Width; label133.Top = h7 - 15;
                comboBox52.Left = g + comboBox53.Width; comboBox52.Top = h7;
                label132.Left = g + comboBox53.Width + comboBox52.Width; label132.Top = h7 - 15;
                comboBox51.Left = g + comboBox53.Width + comboBox52.Width; comboBox51.Top = h7;
                tabControl2.Width = g + comboBox53.Width + comboBox52.Width + comboBox51.Width + 10;

                // comboBox53's initial choice comes from keywords in the row's column 1 text. The
                // checks do not stop at the first match, so a later keyword overrides an earlier
                // one: text with both 混凝土 and 模板 ends at index 4. No keyword selects index 5, and
                // text with none of them leaves the previous selection.
                string dh = Convert.ToString(dataGridView12.CurrentRow.Cells[1].Value);
                if (dh.Contains("土方开挖")) { comboBox53.SelectedIndex = 0; }
                if (dh.Contains("石方开挖")) { comboBox53.SelectedIndex = 1; }
                if (dh.Contains("砌") || dh.Contains("筑") || dh.Contains("填") || dh.Contains("压") || dh.Contains("垫层")) { comboBox53.SelectedIndex = 2; }
                if (dh.Contains("混凝土"))
                {
                    comboBox53.SelectedIndex = 3;
                    // comboBox52 is refilled with the subfolder names of dekmcpath\<comboBox53
                    // text>, leaving out names that contain 拌制, 运混凝土 or 运输. GetDirectories throws
                    // DirectoryNotFoundException if that folder does not exist.
                    string mpath = dekmcpath + "\\" + comboBox53.Text;
                    System.IO.DirectoryInfo fdir = new System.IO.DirectoryInfo(mpath);
                    System.IO.DirectoryInfo[] cds = fdir.GetDirectories();
                    comboBox52.Items.Clear();
                    foreach (System.IO.DirectoryInfo di in cds)
                    {
                        if (!di.Name.Contains("拌制") && !di.Name.Contains("运混凝土") && !di.Name.Contains("运输"))
                        {
                            comboBox52.Items.Add(di.Name);
                        }
                    }
                }
                if (dh.Contains("模板")) { comboBox53.SelectedIndex = 4; }
                if (dh.Contains("灌浆")) { comboBox53.SelectedIndex = 6; }
            }
            // This check runs for every column, after the column 4 branch. On a row whose column 7
            // contains H, the overlay is therefore hidden even in column 4.
            if (Convert.ToString(dataGridView12.CurrentRow.Cells[7].Value).Contains("H"))
            {
                label134.Visible = false; label133.Visible = false; label132.Visible = false; comboBox53.Visible = false; comboBox52.Visible = false; comboBox51.Visible = false;
                tabControl2.Width = w1;
            }
        }

        /// <summary>
        /// Key code 27 is Escape. If lbl is showing, it is hidden and the row at index mbhh gets
        /// black text again, both normal and selected, so mbhh must be a valid row index here.
        /// </summary>
        private void dataGridView12_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == 27)
            {
                if (lbl.Visible == true)
                {
                    lbl.Visible = false;
                    dataGridView12.Rows[mbhh].DefaultCellStyle.SelectionForeColor = Color.Black;
                    dataGridView12.Rows[mbhh].DefaultCellStyle.ForeColor = Color.Black;
                }
            }
        }

        /// <summary>
        /// Vertical scrolling moves the rows but not the overlay, whose position
        /// dataGridView12_CellEnter computed from the rows on screen, so the overlay is hidden.
        /// tabControl2's width stays as it is, and horizontal scrolling leaves the overlay visible.
        /// </summary>
        private void dataGridView12_Scroll(object sender, ScrollEventArgs e)
        {
            if (e.ScrollOrientation == ScrollOrientation.VerticalScroll)
            {
                label134.Visible = false; label133.Visible = false; label132.Visible = false; comboBox53.Visible = false; comboBox52.Visible = false; comboBox51.Visible = false;
                comboBox52.DroppedDown = false;

            }
        }

        /// <summary>
        /// sfbc.txt in docpath acts as a flag: while it holds exactly "0", every mouse move over
        /// the grid asks whether to save the unit price table named in label109. Yes runs
        /// button103's handler, and No writes "1" so the question is not asked on the next move. A
        /// missing file or any other content skips the prompt.
        /// </summary>
        private void dataGridView12_MouseMove(object sender, MouseEventArgs e)
        {
            if (System.IO.File.Exists(docpath + "\\sfbc.txt"))
            {
                if (System.IO.File.ReadAllText(docpath + "\\sfbc.txt") == "0")
                {
                    DialogResult x = MessageBox.Show("“" + label109.Text + "”单价表中的信息还没有保存到模型，要保存吗？", "提示！", System.Windows.Forms.MessageBoxButtons.YesNo);

                    if (x == DialogResult.Yes)
                    {
                        button103.PerformClick();
                    }
                    if (x == DialogResult.No)
                    {
                        System.IO.File.WriteAllText(docpath + "\\sfbc.txt", "1");
                    }
                }
            }
        }

        /// <summary>
        /// Menu entry that runs button5's handler.
        /// </summary>
        private void toolStripMenuItem3_Click_1(object sender, EventArgs e)
        {
            button5.PerformClick();
        }

        private void button127_Click(object sender, EventArgs e)
        {
            if (dataGridView13.CurrentRow != null)
            {
                int n = dataGridView13.CurrentRow.Index;
                string m = Convert.ToString(dataGridView13.CurrentRow.Cells[0].Value);
                int sl = 0;
                string fj = "";
                if (m != "")
                {
                    // StartsWith(m + ".") already implies the length check, and the dot-free
                    // remainder keeps deeper descendants out of the count.
                    for (int i = n + 1; i < dataGridView13.Rows.Count; i++)
                    {
                        string sh = Convert.ToString(dataGridView13.Rows[i].Cells[0].Value);
                        if (sh.Length > m.Length)
                        {
                            if (sh.StartsWith(m + "."))
                            {
                                string st = sh.Substring((m + ".").Length);
                                if (!st.Contains("."))
                                {
                                    sl++;
                                }
                            }
                        }
                    }
                    fj = m + "." + (sl + 1).ToString();
                }
                DataGridViewRow dgvr = new DataGridViewRow();
                DataGridViewTextBoxCell dgvtc = new DataGridViewTextBoxCell();
                dgvr.Cells.Add(dgvtc);
                // The row is built with one text cell and placed at n + 1; only its number is
                // filled in.
                dataGridView13.Rows.Insert(n + 1, dgvr);
                dataGridView13.Rows[n + 1].Cells[0].Value = fj;

            }
        }

        /// <summary>
        /// Renumbers the outline from row 1, keeping each row's depth (its count of dot-separated
        /// parts). Each row rewrites every later row one level deeper, not only up to its next
        /// sibling, so a row keeps the numbers from its nearest preceding parent-level row.
        /// Example: 1, 1.1, 3, 3.1 first becomes 1, 1.1, 3, 1.2; then row 3 becomes 2 and rewrites
        /// the last row to 2.1. Empty numbers are skipped, and depths past five are left as typed.
        /// </summary>
        private void button128_Click(object sender, EventArgs e)
        {
            int h = 0;
            for (int i = 1; i < dataGridView13.Rows.Count; i++)
            {
                string strx1 = Convert.ToString(dataGridView13.Rows[i].Cells[0].Value);
                if (strx1 != "")
                {
                    string[] aaa = strx1.Split('.');
                    if (aaa.Length == 1)
                    {
                        h++;
                        // Top-level numbers are stored as int rather than text; every reader here
                        // goes through Convert.ToString, so both forms work.
                        dataGridView13.Rows[i].Cells[0].Value = h;
                        int j = 0;
                        for (int m = i + 1; m < dataGridView13.Rows.Count; m++)
                        {
                            string strx2 = Convert.ToString(dataGridView13.Rows[m].Cells[0].Value);
                            if (strx2 != "")
                            {
                                string[] sarr2 = strx2.Split('.');
                                if (sarr2.Length == 2)
                                {
                                    j++;
                                    // j restarts at 0 for each top-level row, so second-level rows
                                    // are counted from their own parent down, and deeper counters
                                    // restart the same way.
                                    dataGridView13.Rows[m].Cells[0].Value = h + "." + j;
                                    int k1 = 0;
                                    for (int k = m + 1; k < dataGridView13.Rows.Count; k++)
                                    {
                                        string strx3 = Convert.ToString(dataGridView13.Rows[k].Cells[0].Value);
                                        if (strx3 != "")
                                        {
                                            string[] sarr3 = strx3.Split('.');
                                            if (sarr3.Length == 3)
                                            {
                                                k1++;
                                                dataGridView13.Rows[k].Cells[0].Value = h + "." + j + "." + k1;
                                                int l1 = 0;
                                                for (int l = k + 1; l < dataGridView13.Rows.Count; l++)
                                                {
                                                    string strx4 = Convert.ToString(dataGridView13.Rows[l].Cells[0].Value);
                                                    if (strx4 != "")
                                                    {
                                                        string[] sarr4 = strx4.Split('.');
                                                        if (sarr4.Length == 4)
                                                        {
                                                            l1++;
                                                            dataGridView13.Rows[l].Cells[0].Value = h + "." + j + "." + k1 + "." + l1;
                                                            int m1 = 0;
                                                            for (int n = l + 1; n < dataGridView13.Rows.Count; n++)
                                                            {
                                                                string strx5 = Convert.ToString(dataGridView13.Rows[n].Cells[0].Value);
                                                                if (strx5 != "")
                                                                {
                                                                    string[] sarr5 = strx5.Split('.');
                                                                    if (sarr5.Length == 5)
                                                                    {
                                                                        m1++;
                                                                        dataGridView13.Rows[n].Cells[0].Value = h + "." + j + "." + k1 + "." + l1 + "." + m1;
                                                                    }
                                                                }

                                                            }
                                                        }
                                                    }

                                                }
                                            }
                                        }
                                    }
                                }
                            }




                        }
                    }
                }

            }
        }

        /// <summary>
        /// Moves the current row up by taking out the row above and reinserting it after the
        /// current row, which has shifted into its place. The current cell then follows the moved
        /// row to index n − 1. A current row is required, and row 0 cannot move.
        /// </summary>
        private void button129_Click(object sender, EventArgs e)
        {
            if (dataGridView13.CurrentRow.Index == 0)
            {
                MessageBox.Show("不能往上移了！");
            }
            else
            {
                int n = dataGridView13.CurrentRow.Index;
                DataGridViewRow wu = dataGridView13.Rows[n - 1];
                dataGridView13.Rows.RemoveAt(n - 1);
                dataGridView13.Rows.Insert(n, wu);
                dataGridView13.CurrentCell = dataGridView13.Rows[n - 1].Cells[0];
            }
        }

        /// <summary>
        /// Moves the current row down by reinserting the row below it at the current index.
        /// Requests from the last two rows are refused (with 10 rows, indexes 8 and 9), so the
        /// final row never takes part in a swap.
        /// </summary>
        private void button130_Click(object sender, EventArgs e)
        {
            int n = dataGridView13.CurrentRow.Index;
            if (n >= dataGridView13.Rows.Count - 2)
            {
                MessageBox.Show("不能再往下移了！");
            }
            else
            {
                DataGridViewRow wu = dataGridView13.Rows[n + 1];
                dataGridView13.Rows.RemoveAt(n + 1);
                dataGridView13.Rows.Insert(n, wu);
                dataGridView13.CurrentCell = dataGridView13.Rows[n + 1].Cells[0];
                n = dataGridView13.CurrentRow.Index;
            }
        }

        /// <summary>
        /// Deletes rows from dataGridView13 after a confirmation, switching the grid to full-row
        /// selection first. With more than one row selected, rows are removed from index Count − 2
        /// downward: going backwards keeps unvisited indexes from shifting, and the final row is
        /// never removed. Otherwise only the current row goes, with its number and column 1 text
        /// shown in the question.
        /// </summary>
        private void button131_Click(object sender, EventArgs e)
        {
            #region 单击行选择方式
            dataGridView13.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            if (dataGridView13.CurrentRow != null)
            {
                if (dataGridView13.SelectedRows.Count > 1)
                {
                    int si1 = dataGridView13.SelectedRows.Count;
                    DialogResult x11 = MessageBox.Show("确实要删除选择的" + si1.ToString() + "行吗？", "警告！", System.Windows.Forms.MessageBoxButtons.YesNo);
                    if (x11 == DialogResult.Yes)
                    {
                        for (int i1 = dataGridView13.Rows.Count - 2; i1 >= 0; i1--)
                        {
                            if (dataGridView13.Rows[i1].Selected == true)
                            {
                                dataGridView13.Rows.RemoveAt(i1);
                            }
                        }
                    }
                    else
                    {
                        return;
                    }
                }
                else
                {
                    DialogResult x1 = MessageBox.Show("确实要删除“" + Convert.ToString(dataGridView13.CurrentRow.Cells[0].Value) + Convert.ToString(dataGridView13.CurrentRow.Cells[1].Value) + "”这一行吗？", "警告!", System.Windows.Forms.MessageBoxButtons.YesNo);
                    if (x1 == DialogResult.Yes) { dataGridView13.Rows.RemoveAt(dataGridView13.CurrentRow.Index); }
                    else
                        return;
                }
            }
            else
            {
                MessageBox.Show("先选中要删除的行！");
            }
            #endregion
        }

        /// <summary>
        /// Saves the outline into the Revit document. Each row from 1 on with a non-empty number
        /// becomes "index,col0,col1,col2,col3,col4,col6" (column 5 is not saved), and records are
        /// joined with ";". Row 3 holding 1, name, a, 5, x and an empty column 6 gives
        /// "3,1,name,a,5,x,".
        /// </summary>
        private void button132_Click(object sender, EventArgs e)
        {
            string wz = "";
            for (int n = 1; n < dataGridView13.Rows.Count; n++)
            {
                string hm = Convert.ToString(dataGridView13.Rows[n].Cells[0].Value);
                if (hm != "")
                {
                    string hm1 = Convert.ToString(dataGridView13.Rows[n].Cells[1].Value);
                    string hm2 = Convert.ToString(dataGridView13.Rows[n].Cells[2].Value);
                    string hm3 = Convert.ToString(dataGridView13.Rows[n].Cells[3].Value);
                    string hm4 = Convert.ToString(dataGridView13.Rows[n].Cells[4].Value);
                    string hm5 = Convert.ToString(dataGridView13.Rows[n].Cells[6].Value);
                    wz = wz + ";" + n + "," + hm + "," + hm1 + "," + hm2 + "," + hm3 + "," + hm4 + "," + hm5;
                }
            }
            #region
            // 获取独立文档参数
            Autodesk.Revit.DB.ElementId id = Autodesk.Revit.DB.GlobalParametersManager.FindByName(doc, "独立");
            // FindByName returns InvalidElementId, whose text is "-1", when no global parameter
            // named 独立 exists. The parameter is then created as text inside a transaction, since
            // Revit allows document changes only within one.
            Autodesk.Revit.DB.Transaction tran = new Autodesk.Revit.DB.Transaction(doc, "创建全局参数");
            // 参数不存在，创建一个独立参数
            if (id.ToString() == "-1")
            {
                tran.Start();
                Autodesk.Revit.DB.GlobalParameter gp = Autodesk.Revit.DB.GlobalParameter.Create(doc, "独立", Autodesk.Revit.DB.ParameterType.Text);
                tran.Commit();
            }
            // 获取独立文档参数
            id = Autodesk.Revit.DB.GlobalParametersManager.FindByName(doc, "独立");
            // 获取存储参数的值
            Autodesk.Revit.DB.GlobalParameter gp1 =this.doc.GetElement(id) as Autodesk.Revit.DB.GlobalParameter;
            // Every record starts with ";", so the first character is removed to keep separators
            // only between records; an empty outline stores an empty string.
            wz = wz.Trim();
            if (wz.Length > 0)
            {
                wz = wz.Remove(0, 1);
            }
            // The stored value is replaced as a whole through a StringParameterValue, committed in
            // a second transaction, and the document is then saved.
            Autodesk.Revit.DB.StringParameterValue val =gp1.GetValue() as Autodesk.Revit.DB.StringParameterValue;
            val.Value = wz;
            tran.Start();
            gp1.SetValue(val);
            tran.Commit();
            doc.Save();
            #endregion
        }

        /// <summary>
        /// Writes 一至四部分建安工作量 into column 2 of dataGridView13's current row and, into column 3, the
        /// sum of four row-0 totals. These are column 6 of dataGridView2 and dataGridView12 (set by
        /// button125_Click and button126_Click) and column 8 of dataGridView9 and dataGridView11.
        /// Blank totals count as 0, and a current row is required.
        /// </summary>
        private void toolStripMenuItem16_Click(object sender, EventArgs e)
        {
            string s1 = Convert.ToString(dataGridView2.Rows[0].Cells[6].Value);
            string s2 = Convert.ToString(dataGridView9.Rows[0].Cells[8].Value);
            string s3 = Convert.ToString(dataGridView11.Rows[0].Cells[8].Value);
            string s4 = Convert.ToString(dataGridView12.Rows[0].Cells[6].Value);
            double ds1 = 0, ds2 = 0, ds3 = 0, ds4 = 0;
            if (s1 != "")
            {
                ds1 = double.Parse(s1);
            }
            if (s2 != "")
            {
                ds2 = double.Parse(s2);
            }
            if (s3 != "")
            {
                ds3 = double.Parse(s3);
            }
            if (s4 != "")
            {
                ds4 = double.Parse(s4);
            }
            dataGridView13.CurrentRow.Cells[2].Value = "一至四部分建安工作量";
            dataGridView13.CurrentRow.Cells[3].Value = ds1 + ds2 + ds3 + ds4;
        }

        /// <summary>
        /// Same pattern for 设备费, adding column 7 of row 0 in dataGridView9 and dataGridView11.
        /// </summary>
        private void toolStripMenuItem17_Click(object sender, EventArgs e)
        {
            string s1 = Convert.ToString(dataGridView9.Rows[0].Cells[7].Value);
            string s2 = Convert.ToString(dataGridView11.Rows[0].Cells[7].Value);
            double ds1 = 0, ds2 = 0;
            if (s1 != "")
            {
                ds1 = double.Parse(s1);
            }
            if (s2 != "")
            {
                ds2 = double.Parse(s2);
            }
            dataGridView13.CurrentRow.Cells[2].Value = "设备费";
            dataGridView13.CurrentRow.Cells[3].Value = ds1 + ds2;
        }
    }
}
