/*
 * Serves a cost-estimate form's grid events: it toggles context-menu items, adds and removes rows,
 * keeps a list of quota units on disk, matches material names, and builds and saves a summary of
 * building unit prices. The summary in dataGridView16 is built by double-clicking each priced row
 * of dataGridView2 and then dataGridView12 in code, and reading dataGridView8, label109, textBox64
 * and textBox63 right after each call, so those must hold that row's breakdown by then. The row
 * markers zzhh, sjhh and hjhh are fields shared with the rest of the class, and deleting a
 * material row here moves two of them.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Text;
using System.Windows.Forms;

namespace 造价
{
    public partial class 水利工程概算 : Form
    {
        private void dataGridView8_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            // The add item appears only when the clicked cell's text is exactly this label, and it
            // is hidden for any other cell.
            if (Convert.ToString(dataGridView8.CurrentCell.Value) == "未计价装置性材料费")
            {
                添加未计价装置性材料ToolStripMenuItem.Visible = true;
            }
            else
            {
                添加未计价装置性材料ToolStripMenuItem.Visible = false;
            }
            // Both bounds are exclusive, so only rows strictly between the two markers can be
            // deleted; with zzhh = 10 and sjhh = 14, only rows 11 to 13 show the delete item.
            if (dataGridView8.CurrentRow.Index < sjhh && dataGridView8.CurrentRow.Index > zzhh)
            {
                删除未计价装置性材料ToolStripMenuItem.Visible = true;
            }
            else
            {
                删除未计价装置性材料ToolStripMenuItem.Visible = false;
            }
        }

        private void 删除未计价装置性材料ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Removes the current row, then shifts the row markers so they keep pointing at the
            // same rows, and renumbers the rows that are left.
            int n = dataGridView8.CurrentRow.Index;
            dataGridView8.Rows.RemoveAt(n);
            // Every row below the removed one moves up by one, so the end marker and the total
            // marker move up by one too; zzhh lies above the deletable range and stays put.
            sjhh--;
            hjhh--;
            int i = 0;
            // Numbers restart at 1 just after zzhh. With zzhh = 10 and sjhh at 14, deleting row 12
            // makes sjhh 13, and rows 11 and 12 are numbered 1 and 2.
            for (int zz = zzhh + 1; zz < sjhh; zz++)
            {
                i++;
                dataGridView8.Rows[zz].Cells[0].Value = i;
            }
        }

        private void comboBox31_Leave(object sender, EventArgs e)
        {
            // Empty text is ignored. Otherwise an exact, case-sensitive search decides whether the
            // typed unit is new.
            if (comboBox31.Text != "")
            {
                int sb = 0;
                int i = 0;
                for (; i < comboBox31.Items.Count; i++)
                {
                    if (comboBox31.Text == comboBox31.Items[i].ToString())
                    {
                        sb = 1;
                        break;
                    }
                }
                if (sb == 0)
                {
                    // A new unit is added to the list, and the whole list is written back so the
                    // file always matches the combo box.
                    comboBox31.Items.Add(comboBox31.Text);
                    depath = path + "suport\\dek\\";
                    string s = "";
                    i = 0;
                    for (; i < comboBox31.Items.Count; i++)
                    {
                        s = s + "," + comboBox31.Items[i].ToString();
                    }
                    // Strips the leading comma left by the join loop; the list cannot be empty
                    // here because an item was just added.
                    s = s.Remove(0, 1);
                    // The file is overwritten each time, with the units joined by commas and no
                    // line breaks.
                    File.WriteAllText(depath + "定额单位.txt", s, Encoding.UTF8);
                }
            }
        }

        private void button110_Click(object sender, EventArgs e)
        {
            if (dataGridView10.CurrentRow != null)
            {
                DialogResult dialogResult = MessageBox.Show("确定要删除“" + Convert.ToString(dataGridView10.CurrentRow.Cells[1].Value) + "”这一行吗？", "提示！", MessageBoxButtons.YesNo);
                if (dialogResult == DialogResult.Yes)
                {
                    // The row with the highest index can never be deleted, but any other row can
                    // be, once the user confirms.
                    if (dataGridView10.CurrentRow.Index != dataGridView10.RowCount - 1)
                    {
                        dataGridView10.Rows.RemoveAt(dataGridView10.CurrentRow.Index);
                    }
                    else
                    {
                        MessageBox.Show("最后这一行不能删除，其他行随便删！");
                    }
                }
                else
                {
                    return;
                }
            }
        }

        private void button108_Click(object sender, EventArgs e)
        {
            if (dataGridView10.CurrentRow != null)
            {
                DialogResult dialogResult = MessageBox.Show("在“" + Convert.ToString(dataGridView10.CurrentRow.Cells[1].Value) + "”下方添加设备吗？", "提示！", MessageBoxButtons.YesNo);
                if (dialogResult == DialogResult.Yes)
                {
                    // Nothing is inserted when the current row is the grid's new-row placeholder.
                    // Otherwise a blank row with one text cell goes right below the current row.
                    if (dataGridView10.CurrentRow.Index >= 0 && !dataGridView10.CurrentRow.IsNewRow)
                    {
                        DataGridViewRow row = new DataGridViewRow();
                        DataGridViewTextBoxCell newCell = new DataGridViewTextBoxCell();
                        row.Cells.Add(newCell);
                        dataGridView10.Rows.Insert(dataGridView10.CurrentRow.Index + 1, row);
                    }
                }
                else
                {
                    return;
                }
            }
        }

        private void button109_Click(object sender, EventArgs e)
        {
            // Turns on the user-add row at the bottom of the grid. Being the last row, it falls
            // under button110's rule that the last row can't be deleted.
            dataGridView10.AllowUserToAddRows = true;
        }

        private void button27_Click_1(object sender, EventArgs e)
        {
            // Looks up the material name from column 2 of the current breakdown row. The first
            // exact match in comboBox3 is selected.
            string aa = Convert.ToString(dataGridView8.CurrentRow.Cells[2].Value);
            int kk = 0;
            for (int i = 0; i < comboBox3.Items.Count; i++)
            {
                if (comboBox3.Items[i].ToString() == aa)
                {
                    comboBox3.SelectedIndex = i;
                    kk = 1;
                    break;
                }
            }
            // When nothing matches, a warning is written into the combo text in red. A later match
            // sets the color back to black.
            if (kk == 0)
            {
                comboBox3.Text = "没有名称相同的材料";
                comboBox3.ForeColor = Color.Red;
            }
            else if (kk == 1)
            {
                comboBox3.ForeColor = Color.Black;
            }
        }

        private void button117_Click(object sender, EventArgs e)
        {
            for (int i = 0; i < dataGridView11.Rows.Count; i++)
            {
                // A row is handled only when column 4 has text and column 9's text is longer than
                // three characters; each such row is selected, scrolled into view and then
                // double-clicked in code at column 6.
                if (Convert.ToString(dataGridView11.Rows[i].Cells[4].Value) != ""
                    && Convert.ToString(dataGridView11.Rows[i].Cells[9].Value).Length > 3)
                {
                    dataGridView11.Rows[i].Selected = true;
                    // Scrolls to the largest multiple of 20 that is strictly below i, and never
                    // past 580. For i = 45 the loop sets 20, then 40, then stops changing, so 40
                    // is kept; for i = 20 no scroll takes place.
                    for (int j = 1; j < 30; j++)
                    {
                        if (i > 20 * j)
                        {
                            dataGridView11.FirstDisplayedScrollingRowIndex = 20 * j;
                        }
                    }
                    dataGridView11.CurrentCell = dataGridView11.Rows[i].Cells[6];
                    dataGridView11_CellDoubleClick(sender, new DataGridViewCellEventArgs(6, i));
                }
            }
        }

        private void button135_Click(object sender, EventArgs e)
        {
        }

        private void button137_Click(object sender, EventArgs e)
        {
            // Deletes the saved summary file first, so an earlier save is gone until button138
            // writes it again.
            if (File.Exists(docpath + "\\gsfb\\建筑单价汇总表.txt"))
            {
                File.Delete(docpath + "\\gsfb\\建筑单价汇总表.txt");
            }
            dataGridView16.Rows.Clear();
            tabControl1.SelectedIndex = 1;
            tabControl2.SelectedIndex = 0;
            // r counts the output rows over both passes, so numbering in column 0 runs on from the
            // dataGridView2 rows into the dataGridView12 rows.
            int r = 0;
            int i = 0;
            for (; i < dataGridView2.Rows.Count; i++)
            {
                // Only rows with text in column 4 count as priced items. Each one is
                // double-clicked at column 5 before its breakdown is read from dataGridView8.
                if (Convert.ToString(dataGridView2.Rows[i].Cells[4].Value) != "")
                {
                    dataGridView2.CurrentCell = dataGridView2.Rows[i].Cells[5];
                    dataGridView2_CellDoubleClick(sender, new DataGridViewCellEventArgs(5, i));
                    int rs = -1;
                    int cl = -1;
                    int jx = -1;
                    int qt = -1;
                    int jj = -1;
                    int lr = -1;
                    int jc = -1;
                    int ss = -1;
                    int ds = -1;
                    int j = 0;
                    // Each cost part is found by its label in column 2 rather than by a fixed row,
                    // since the breakdown layout can differ from one price to the next. A label
                    // that is absent leaves its index at -1, so that column is then left empty,
                    // and a label seen twice keeps the last match.
                    for (; j < dataGridView8.Rows.Count; j++)
                    {
                        switch (Convert.ToString(dataGridView8.Rows[j].Cells[2].Value))
                        {
                            case "人工费":
                                rs = j;
                                continue;
                            case "材料费":
                                cl = j;
                                continue;
                            case "机械使用费":
                                jx = j;
                                continue;
                            case "其他直接费":
                                qt = j;
                                continue;
                            case "间接费":
                                jj = j;
                                continue;
                            case "利润":
                                lr = j;
                                continue;
                            case "价差":
                                jc = j;
                                continue;
                            case "税金":
                                ss = j;
                                continue;
                            case "工程单价":
                                ds = j;
                                continue;
                            default:
                                continue;
                        }
                    }
                    // Each output row holds a sequence number, the three header values, the unit
                    // price in column 4, and the nine cost parts in columns 5 to 12. A part whose
                    // label was not found stays empty.
                    dataGridView16.Rows.Add();
                    dataGridView16.Rows[r].Cells[0].Value = r + 1;
                    dataGridView16.Rows[r].Cells[1].Value = label109.Text;
                    dataGridView16.Rows[r].Cells[2].Value = textBox64.Text;
                    dataGridView16.Rows[r].Cells[3].Value = textBox63.Text;
                    dataGridView16.Rows[r].Cells[4].Value = 单价列值(ds);
                    dataGridView16.Rows[r].Cells[5].Value = 单价列值(rs);
                    dataGridView16.Rows[r].Cells[6].Value = 单价列值(cl);
                    dataGridView16.Rows[r].Cells[7].Value = 单价列值(jx);
                    dataGridView16.Rows[r].Cells[8].Value = 单价列值(qt);
                    dataGridView16.Rows[r].Cells[9].Value = 单价列值(jj);
                    dataGridView16.Rows[r].Cells[10].Value = 单价列值(lr);
                    dataGridView16.Rows[r].Cells[11].Value = 单价列值(jc);
                    dataGridView16.Rows[r].Cells[12].Value = 单价列值(ss);
                    r++;
                }
            }
            // Steps tabControl2 through pages 1, 2 and 3 in turn before the second pass reads
            // dataGridView12.
            tabControl1.SelectedIndex = 1;
            tabControl2.SelectedIndex = 1;
            tabControl2.SelectedIndex = 2;
            tabControl2.SelectedIndex = 3;
            i = 0;
            for (; i < dataGridView12.Rows.Count; i++)
            {
                // Same test as the first pass, but rows whose column 4 holds a percentage are
                // skipped as well, so they get no summary row.
                if (Convert.ToString(dataGridView12.Rows[i].Cells[4].Value) != ""
                    && !Convert.ToString(dataGridView12.Rows[i].Cells[4].Value).Contains("%"))
                {
                    dataGridView12.CurrentCell = dataGridView12.Rows[i].Cells[5];
                    dataGridView12_CellDoubleClick(sender, new DataGridViewCellEventArgs(5, i));
                    int rs = -1;
                    int cl = -1;
                    int jx = -1;
                    int qt = -1;
                    int jj = -1;
                    int lr = -1;
                    int jc = -1;
                    int ss = -1;
                    int ds = -1;
                    int j = 0;
                    // Same label search as the first pass, run again on the breakdown loaded for
                    // this dataGridView12 row.
                    for (; j < dataGridView8.Rows.Count; j++)
                    {
                        switch (Convert.ToString(dataGridView8.Rows[j].Cells[2].Value))
                        {
                            case "人工费":
                                rs = j;
                                continue;
                            case "材料费":
                                cl = j;
                                continue;
                            case "机械使用费":
                                jx = j;
                                continue;
                            case "其他直接费":
                                qt = j;
                                continue;
                            case "间接费":
                                jj = j;
                                continue;
                            case "利润":
                                lr = j;
                                continue;
                            case "价差":
                                jc = j;
                                continue;
                            case "税金":
                                ss = j;
                                continue;
                            case "工程单价":
                                ds = j;
                                continue;
                            default:
                                continue;
                        }
                    }
                    dataGridView16.Rows.Add();
                    dataGridView16.Rows[r].Cells[0].Value = r + 1;
                    dataGridView16.Rows[r].Cells[1].Value = label109.Text;
                    dataGridView16.Rows[r].Cells[2].Value = textBox64.Text;
                    dataGridView16.Rows[r].Cells[3].Value = textBox63.Text;
                    dataGridView16.Rows[r].Cells[4].Value = 单价列值(ds);
                    dataGridView16.Rows[r].Cells[5].Value = 单价列值(rs);
                    dataGridView16.Rows[r].Cells[6].Value = 单价列值(cl);
                    dataGridView16.Rows[r].Cells[7].Value = 单价列值(jx);
                    dataGridView16.Rows[r].Cells[8].Value = 单价列值(qt);
                    dataGridView16.Rows[r].Cells[9].Value = 单价列值(jj);
                    dataGridView16.Rows[r].Cells[10].Value = 单价列值(lr);
                    dataGridView16.Rows[r].Cells[11].Value = 单价列值(jc);
                    dataGridView16.Rows[r].Cells[12].Value = 单价列值(ss);
                    r++;
                }
            }
            // Brings up the page that holds the finished summary.
            tabControl1.SelectedIndex = 4;
            tabControl6.SelectedIndex = 0;
        }

        /// <summary>
        /// Returns column 6 of breakdown row j. An index of -1, meaning the label was not found,
        /// gives null, so the summary cell stays empty.
        /// </summary>
        private object 单价列值(int j)
        {
            return j >= 0 ? dataGridView8.Rows[j].Cells[6].Value : null;
        }

        private void button138_Click(object sender, EventArgs e)
        {
            // The gsfb folder under docpath is created if it is missing, so the writer can open
            // its file there.
            if (!Directory.Exists(docpath + "\\gsfb"))
            {
                Directory.CreateDirectory(docpath + "\\gsfb");
            }
            // Opening with append set to false replaces any earlier save with the current grid
            // contents.
            StreamWriter ff = new StreamWriter(docpath + "\\gsfb\\建筑单价汇总表.txt", false, Encoding.UTF8);
            // The loop stops at the new-row placeholder, if the grid has one.
            // Each line holds every column's value joined with commas.
            for (int i = 0; i < dataGridView16.Rows.Count && !dataGridView16.Rows[i].IsNewRow; i++)
            {
                string aa = "";
                for (int j = 0; j < dataGridView16.Columns.Count; j++)
                {
                    aa = aa + "," + Convert.ToString(dataGridView16.Rows[i].Cells[j].Value);
                }
                // Strips the leading comma the join loop leaves, so a line with values a, b and c
                // is written as "a,b,c".
                aa = aa.Remove(0, 1);
                ff.WriteLine(aa);
            }
            ff.Close();
            MessageBox.Show("保存成功！");
        }
    }
}
