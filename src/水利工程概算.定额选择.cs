/*
 * Handles clicks in the dataGridView2 table and the cascading quota pickers that these clicks
 * open. In that table, column 7 holds a Revit element id as text and column 0 holds a dotted
 * outline code. A click first turns off the context-menu items, then enables only those that fit
 * the clicked column and row, and selects and shows the linked element in the Revit model. A click
 * on column 4 places three pickers under the cell. comboBox444, comboBox222 and comboBox333 list
 * the folder levels below depath plus the comboBox10 text, and the dekmcpath and jiepath fields
 * carry the paths between handlers. A click on column 0 collapses or expands the direct child rows
 * of that outline code.
 */
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using Autodesk.Revit.UI.Selection;
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.IO;
using System.Drawing;
using 造价;
using MouseEventArgs = System.Windows.Forms.MouseEventArgs;
using View = Autodesk.Revit.DB.View;
using Color = System.Drawing.Color;


namespace 造价
{
    public partial class 水利工程概算 : Form
    {
        /// <summary>
        /// Runs on every cell click, and the order of its blocks matters. Later blocks override the
        /// enable states set by earlier ones, so the last rule that applies decides each menu item.
        /// For example, column 5 on a "宿舍" row first disables 自定工程单价ToolStripMenuItem and then
        /// enables it again further down.
        /// </summary>
        private void dataGridView2_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            // Starts from a clean state: these items are switched off here, and each check below
            // turns on only the ones that fit the clicked column and row.
            复制定额编号ToolStripMenuItem.Enabled = false;
            清除定额编号ToolStripMenuItem.Enabled = false;
            粘贴定额编号ToolStripMenuItem.Enabled = false;
            工程数量调整ToolStripMenuItem.Enabled = false;
            工程数量修改ToolStripMenuItem.Enabled = false;
            合计数量扣除ToolStripMenuItem.Enabled = false;
            工程单位修改ToolStripMenuItem.Enabled = false;
            宿舍文化比例ToolStripMenuItem.Enabled = false;
            室外工程比例ToolStripMenuItem.Enabled = false;
            自定工程单价ToolStripMenuItem.Enabled = false;
            // Rows whose column 7 text is longer than three characters are treated as linked to a
            // model element. That same test gates almost every item enabled in this handler.
            if (Convert.ToString(dataGridView2.CurrentRow.Cells[0].Value).Contains("钢筋制安") && Convert.ToString(dataGridView2.CurrentRow.Cells[7].Value).Length>3)
            {
                钢筋数量计算ToolStripMenuItem.Enabled = true;
            }
            // Any column other than 5 brings back button10 and elementHost1 and hides the
            // dataGridView8 panel with its labels, text boxes, buttons, group boxes and picture. A
            // click on column 5 leaves that area as it was.
            if (dataGridView2.CurrentCell.ColumnIndex != 5)
            {
                button10.Visible = true;
                elementHost1.Visible = true;
                dataGridView8.Visible = false;
                label109.Visible = false;
                label110.Visible = false;
                label111.Visible = false;
                textBox63.Visible = false;
                textBox64.Visible = false;
                textBox65.Visible = false;
                button97.Visible = false;
                button98.Visible = false;
                button103.Visible = false;
                groupBox22.Visible = false;
                groupBox23.Visible = false;
                pictureBox1.Visible = false;
            }
            // Full-row selection is restored on each click. The column 0 toggle below switches to
            // CellSelect, so the selection and the red marker sit on the code cell instead of the
            // whole row.
            dataGridView2.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            if (dataGridView2.CurrentRow != null)
            {
                // Parses column 7 with int.Parse, so non-numeric text there throws. Text of three
                // characters or fewer skips the model lookup and hides label123.
                if (Convert.ToString(dataGridView2.CurrentRow.Cells[7].Value).Length > 3)
                {
                    string b = Convert.ToString(dataGridView2.CurrentRow.Cells[7].Value);
                    int l = int.Parse(b);
                    ElementId antId = new ElementId(l);
                    Element ant = doc.GetElement(antId);
                    View v1 = doc.ActiveView;
                    // The element is selected and zoomed to only if it exists, can be hidden in
                    // the active view, and is not hidden there now. Otherwise label123 keeps
                    // whatever it showed before.
                    if (ant != null && ant.CanBeHidden(v1))
                    {
                        if (ant.IsHidden(v1) == false)
                        {
                            IList<ElementId> aa = new List<ElementId>();
                            aa.Add(antId);
                            Autodesk.Revit.DB.Transaction t = new Autodesk.Revit.DB.Transaction(doc, "选择模型");
                            Selection sel = this.uidoc.Selection;
                            t.Start();
                            sel.SetElementIds(aa);
                            t.Commit();
                            uidoc.ShowElements(ant);
                            label123.Visible = true;
                            Parameter mcParam = ant.LookupParameter("名称");
                            // Shows the element's "名称" parameter, or an empty label when the
                            // element has no such parameter.
                            label123.Text = mcParam != null ? mcParam.AsString() : "";
                        }
                    }
                }
                else
                {
                    label123.Visible = false;
                }
            }
            // Enabling 宿舍文化比例 here also disables 自定工程单价. The column 5 check further down can
            // switch 自定工程单价 back on.
            if (Convert.ToString(dataGridView2.CurrentRow.Cells[1].Value).Contains("宿舍") && Convert.ToString(dataGridView2.CurrentRow.Cells[7].Value).Length > 3)
            {
                宿舍文化比例ToolStripMenuItem.Enabled = true;
                自定工程单价ToolStripMenuItem.Enabled = false;
            }
            else
            {
                宿舍文化比例ToolStripMenuItem.Enabled = false;
            }
            if (dataGridView2.CurrentCell.ColumnIndex == 2 && Convert.ToString(dataGridView2.CurrentRow.Cells[7].Value).Length > 3)
            {
                工程单位修改ToolStripMenuItem.Enabled = true;
            }
            else
            {
                工程单位修改ToolStripMenuItem.Enabled = false;
            }
            if (dataGridView2.CurrentCell.ColumnIndex == 3 && Convert.ToString(dataGridView2.CurrentRow.Cells[7].Value).Length > 3)
            {
                工程数量调整ToolStripMenuItem.Enabled = true;
                工程数量修改ToolStripMenuItem.Enabled = true;
                合计数量扣除ToolStripMenuItem.Enabled = true;
            }
            else
            {
                工程数量调整ToolStripMenuItem.Enabled = false;
                工程数量修改ToolStripMenuItem.Enabled = false;
                合计数量扣除ToolStripMenuItem.Enabled = false;
            }
            // Leaving column 4 hides the three pickers and their labels and sets tabControl2 back
            // to the width stored in the w1 field.
            if (dataGridView2.CurrentCell.ColumnIndex != 4)//取消
            {
                label8.Visible = false;
                label7.Visible = false;
                label4.Visible = false;
                comboBox444.Visible = false;
                comboBox222.Visible = false;
                comboBox333.Visible = false;
                tabControl2.Width = w1;
            }
            // Column 4 opens the quota pickers, but only on a linked row.
            if (dataGridView2.CurrentCell.ColumnIndex == 4 && Convert.ToString(dataGridView2.CurrentRow.Cells[7].Value).Length > 3)
            {
                // GlobalParametersManager.FindByName returns the invalid id, whose text is "-1",
                // when a global parameter is absent. If any of the three rates is missing, the
                // handler warns, paints button24 red and stops before the pickers are shown.
                ElementId pId = GlobalParametersManager.FindByName(doc, "其他直接费率");
                ElementId pId3 = GlobalParametersManager.FindByName(doc, "利润率");
                ElementId pId4 = GlobalParametersManager.FindByName(doc, "税率");
                if (pId.ToString() == "-1" || pId3.ToString() == "-1" || pId4.ToString() == "-1")
                {
                    MessageBox.Show("套定额前要设置费率！");
                    button24.BackColor = Color.Red;
                    button24.ForeColor = Color.White;
                    return;
                }
                k = 0;
                comboBox444.DroppedDown = false;
                // Copy and clear apply only when the row already has text in column 4.
                if (Convert.ToString(dataGridView2.CurrentRow.Cells[4].Value) != "")
                {
                    复制定额编号ToolStripMenuItem.Enabled = true;
                    清除定额编号ToolStripMenuItem.Enabled = true;
                }
                else
                {
                    复制定额编号ToolStripMenuItem.Enabled = false;
                    清除定额编号ToolStripMenuItem.Enabled = false;
                }
                // Paste becomes available only when fzcell exists and has a red background. With a
                // null fzcell the item stays off from the reset at the top.
                if (fzcell != null)
                {
                    if (fzcell.Style.BackColor == Color.Red)
                    {
                        粘贴定额编号ToolStripMenuItem.Enabled = true;
                    }
                    else
                    {
                        粘贴定额编号ToolStripMenuItem.Enabled = false;
                    }
                }
                // This local w1 adds up the widths of the columns from the first one on screen up
                // to, but not including, the clicked column. That total is the horizontal offset
                // of the clicked cell inside the grid.
                int w1 = 0;
                for (int i = dataGridView2.FirstDisplayedCell.ColumnIndex; i < e.ColumnIndex; i++)
                {
                    w1 = w1 + dataGridView2.Columns[i].Width;
                }
                int h1 = 0;
                // Adds up the row heights from the first row on screen through the row after the
                // clicked one. For example, if row 10 is first on screen and row 12 is clicked,
                // rows 10 to 13 are summed, so the pickers land below the clicked row.
                for (int i = dataGridView2.FirstDisplayedCell.RowIndex; i < e.RowIndex + 2; i++)
                {
                    h1 = h1 + dataGridView2.Rows[i].Height;
                }
                // The left edge is the row-header width plus the offset, plus half the clicked
                // column's width, less 6, so the first picker starts near the middle of the cell.
                // The top adds the column-header height and is pulled up by 5.
                int size1 = dataGridView2.RowHeadersWidth + w1 + dataGridView2.Columns[dataGridView2.CurrentCell.ColumnIndex].Width / 2 - 6;
                int size2 = dataGridView2.ColumnHeadersHeight + h1 - 5;
                label8.Visible = true;
                label7.Visible = true;
                label4.Visible = true;
                comboBox444.Visible = true;
                comboBox222.Visible = true;
                comboBox333.Visible = true;
                // The library folder is depath followed directly by the comboBox10 text.
                // GetDirectories throws if that folder does not exist.
                dekmcpath = depath + comboBox10.Text;//大标题定额库文件夹名称复制
                DirectoryInfo structureDir = new DirectoryInfo(dekmcpath);
                DirectoryInfo[] directories = structureDir.GetDirectories();
                comboBox444.Items.Clear();
                foreach (DirectoryInfo dir in directories)//遍历目录下的文件夹，顺序
                {
                    comboBox444.Items.Add(dir.Name);
                }
                // Each label sits 15 pixels above its picker. The three pickers are laid side by
                // side, and tabControl2 is widened to reach just past the last one.
                label8.Left = size1;
                label8.Top = size2 - 15;
                comboBox444.Left = size1;
                comboBox444.Top = size2;
                label7.Left = size1 + comboBox444.Width;
                label7.Top = size2 - 15;
                comboBox222.Left = size1 + comboBox444.Width;
                comboBox222.Top = size2;
                label4.Left = size1 + comboBox444.Width + comboBox222.Width;
                label4.Top = size2 - 15;
                comboBox333.Left = size1 + comboBox444.Width + comboBox222.Width;
                comboBox333.Top = size2;
                tabControl2.Width = size1 + comboBox444.Width + comboBox222.Width + comboBox333.Width + 10;
                // Selecting the first folder fires comboBox444_SelectedIndexChanged, which fills
                // comboBox222 with that folder's subfolders.
                if (comboBox444.Items.Count > 0)
                {
                    comboBox444.SelectedIndex = 0;
                }
                // Picks a default folder from keywords in the column 1 text. Each loop keeps the
                // last folder whose name matches, and a later keyword block overrides an earlier
                // one. For example, "混凝土垫层" first selects a "砌筑" folder and then a "混凝土" folder,
                // which is the one that stays.
                string depa2 = Convert.ToString(dataGridView2.CurrentRow.Cells[1].Value);
                if (depa2.Contains("土方开挖"))
                {
                    for (int i = 0; i < comboBox444.Items.Count; i++)
                    {
                        if (comboBox444.Items[i].ToString().Contains("土方开挖"))
                        {
                            comboBox444.SelectedIndex = i;
                        }
                    }
                }
                if (depa2.Contains("石方开挖"))
                {
                    for (int i = 0; i < comboBox444.Items.Count; i++)
                    {
                        if (comboBox444.Items[i].ToString().Contains("石方开挖"))
                        {
                            comboBox444.SelectedIndex = i;
                        }
                    }
                }
                if (depa2.Contains("砌") || depa2.Contains("筑") || depa2.Contains("填") || depa2.Contains("压") || depa2.Contains("垫层"))
                {
                    for (int i = 0; i < comboBox444.Items.Count; i++)
                    {
                        if (comboBox444.Items[i].ToString().Contains("砌筑"))
                        {
                            comboBox444.SelectedIndex = i;
                        }
                    }
                }
                if (depa2.Contains("混凝土"))
                {
                    for (int i = 0; i < comboBox444.Items.Count; i++)
                    {
                        if (comboBox444.Items[i].ToString().Contains("混凝土"))
                        {
                            comboBox444.SelectedIndex = i;
                        }
                    }
                    // This refill runs after the selection above has already filled comboBox222
                    // through the change handler. It replaces that list with the subfolders whose
                    // names contain none of "拌制", "运混凝土" or "运输".
                    string depath33 = dekmcpath + "\\" + comboBox444.Text;
                    DirectoryInfo structureDir2 = new DirectoryInfo(depath33);
                    DirectoryInfo[] directories2 = structureDir2.GetDirectories();
                    comboBox222.Items.Clear();
                    foreach (DirectoryInfo dir in directories2)//遍历目录下的文件夹，顺序
                    {
                        if (!dir.Name.Contains("拌制") && !dir.Name.Contains("运混凝土") && !dir.Name.Contains("运输"))
                        {
                            comboBox222.Items.Add(dir.Name);
                        }
                    }
                }
                if (depa2.Contains("模板"))
                {
                    for (int i = 0; i < comboBox444.Items.Count; i++)
                    {
                        if (comboBox444.Items[i].ToString().Contains("模板"))
                        {
                            comboBox444.SelectedIndex = i;
                        }
                    }
                }
                if (depa2.Contains("灌浆"))
                {
                    for (int i = 0; i < comboBox444.Items.Count; i++)
                    {
                        if (comboBox444.Items[i].ToString().Contains("灌浆"))
                        {
                            comboBox444.SelectedIndex = i;
                        }
                    }
                }
            }
            else
            {
                复制定额编号ToolStripMenuItem.Enabled = false;
                清除定额编号ToolStripMenuItem.Enabled = false;
            }
            // Hides the pickers again for rows whose column 7 text is shorter than three
            // characters, or whose column 1 text contains "细部结构", even when they were just shown.
            if (Convert.ToString(dataGridView2.CurrentRow.Cells[7].Value).Length < 3 || Convert.ToString(dataGridView2.CurrentRow.Cells[1].Value).Contains("细部结构"))//取消
            {
                label8.Visible = false;
                label7.Visible = false;
                label4.Visible = false;
                comboBox444.Visible = false;
                comboBox222.Visible = false;
                comboBox333.Visible = false;
                tabControl2.Width = w1;
            }
            // A custom unit price can be entered only from column 5 on a linked row.
            if (dataGridView2.CurrentCell.ColumnIndex == 5 && Convert.ToString(dataGridView2.CurrentRow.Cells[7].Value).Length > 3)
            {
                自定工程单价ToolStripMenuItem.Enabled = true;
            }
            if (Convert.ToString(dataGridView2.CurrentRow.Cells[1].Value).Contains("宿舍") && Convert.ToString(dataGridView2.CurrentRow.Cells[7].Value).Length > 3)
            {
                宿舍文化比例ToolStripMenuItem.Enabled = true;
            }
            else
            {
                宿舍文化比例ToolStripMenuItem.Enabled = false;
            }
            // The 室外工程比例 item follows the same rule as 宿舍文化比例, but keys on "室外工程" in column 1.
            if (Convert.ToString(dataGridView2.CurrentRow.Cells[1].Value).Contains("室外工程") && Convert.ToString(dataGridView2.CurrentRow.Cells[7].Value).Length > 3)
            {
                室外工程比例ToolStripMenuItem.Enabled = true;
            }
            else
            {
                室外工程比例ToolStripMenuItem.Enabled = false;
            }
            // A direct child of code aa starts with aa plus "." and has no further dot after it.
            // With aa = "2", "2.1" is a child, while "2.1.3" and "21.1" are not. Each direct child
            // found below the clicked row has its visibility flipped. The code cell turns red with
            // white text when a child is hidden and returns to white and black when one is shown.
            if (dataGridView2.CurrentCell.ColumnIndex == 0)//编号前面小田形单击展开或隐藏行
            {
                int rr = dataGridView2.CurrentCell.RowIndex;
                string aa = Convert.ToString(dataGridView2.Rows[rr].Cells[0].Value);
                for (int i = rr + 1; i < dataGridView2.Rows.Count; i++)
                {
                    string Dc1 = Convert.ToString(dataGridView2.Rows[i].Cells[0].Value);
                    string jy = Convert.ToString(dataGridView2.Rows[i].Cells[7].Value);
                    if (Dc1.Length > aa.Length + 1)
                    {
                        if (Dc1.Substring(0, aa.Length + 1) == (aa + ".") && Dc1.Substring(aa.Length + 1).Contains(".") == false)
                        {
                            if (dataGridView2.Rows[i].Visible)
                            {
                                dataGridView2.Rows[i].Visible = false;
                                dataGridView2.SelectionMode = DataGridViewSelectionMode.CellSelect;
                                dataGridView2.CurrentCell.Selected = false;
                                dataGridView2.CurrentCell.Style.BackColor = Color.Red;
                                dataGridView2.CurrentCell.Style.ForeColor = Color.White;
                            }
                            else
                            {
                                dataGridView2.Rows[i].Visible = true;
                                dataGridView2.SelectionMode = DataGridViewSelectionMode.CellSelect;
                                dataGridView2.CurrentCell.Selected = true;
                                dataGridView2.CurrentCell.Style.BackColor = Color.White;
                                dataGridView2.CurrentCell.Style.ForeColor = Color.Black;
                            }
                            // A column 7 value containing "H" carries a row count after the
                            // letter, with no number counting as 0. When the child has just been
                            // hidden, that many following rows are hidden too; for example, "H3"
                            // hides rows i+1 to i+3. This loop never shows those rows again.
                            if (jy.Contains("H"))
                            {
                                string jy2 = jy.Replace("H", "").Trim();
                                int hhh = 0;
                                if (jy2 != "")
                                {
                                    hhh = int.Parse(jy2);
                                }
                                for (int r2 = i + 1; r2 <= i + hhh; r2++)
                                {
                                    if (dataGridView2.Rows[i].Visible == false)
                                    {
                                        dataGridView2.Rows[r2].Visible = false;
                                        dataGridView2.SelectionMode = DataGridViewSelectionMode.CellSelect;
                                        dataGridView2.CurrentCell.Selected = false;
                                        dataGridView2.CurrentCell.Style.BackColor = Color.Red;
                                        dataGridView2.CurrentCell.Style.ForeColor = Color.White;
                                    }
                                }
                            }
                        }
                    }
                }
                // Brings the children into one state after the toggle. On meeting a visible child,
                // it handles only the first row longer than aa plus one character: that row is
                // shown if it is a child, and then the inner loop stops. The first hidden child
                // makes every direct child hidden, marks the cell red, and ends the pass.
                for (int i = rr + 1; i < dataGridView2.Rows.Count; i++)
                {
                    string Dc1 = Convert.ToString(dataGridView2.Rows[i].Cells[0].Value);
                    if (Dc1.Length > aa.Length + 1)
                    {
                        if (Dc1.Substring(0, aa.Length + 1) == (aa + ".") && Dc1.Substring(aa.Length + 1).Contains(".") == false)
                        {

                            if (dataGridView2.Rows[i].Visible)
                            {
                                for (int j = rr + 1; j < dataGridView2.Rows.Count; j++)
                                {
                                    string Dc2 = Convert.ToString(dataGridView2.Rows[j].Cells[0].Value);
                                    if (Dc2.Length > aa.Length + 1)
                                    {
                                        if (Dc2.Substring(0, aa.Length + 1) == (aa + ".") && Dc2.Substring(aa.Length + 1).Contains(".") == false)
                                        {
                                            dataGridView2.Rows[j].Visible = true;
                                            dataGridView2.SelectionMode = DataGridViewSelectionMode.CellSelect;
                                            dataGridView2.CurrentCell.Selected = true;
                                            dataGridView2.CurrentCell.Style.BackColor = Color.White;
                                            dataGridView2.CurrentCell.Style.ForeColor = Color.Black;
                                        }
                                        break;
                                    }
                                }
                            }
                            else
                            {
                                for (int j = rr + 1; j < dataGridView2.Rows.Count; j++)
                                {
                                    string Dc2 = Convert.ToString(dataGridView2.Rows[j].Cells[0].Value);
                                    if (Dc2.Length > aa.Length + 1)
                                    {
                                        if (Dc2.Substring(0, aa.Length + 1) == (aa + ".") && Dc2.Substring(aa.Length + 1).Contains(".") == false)
                                        {
                                            dataGridView2.Rows[j].Visible = false;
                                            dataGridView2.SelectionMode = DataGridViewSelectionMode.CellSelect;
                                            dataGridView2.CurrentCell.Selected = false;
                                            dataGridView2.CurrentCell.Style.BackColor = Color.Red;
                                            dataGridView2.CurrentCell.Style.ForeColor = Color.White;
                                        }
                                    }
                                }
                                break;
                            }
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Saves the chosen library index as plain text in 建筑定额库.txt under docpath. It then greys
        /// out comboBox10 and disables it, so this control cannot change the library again.
        /// </summary>
        private void comboBox10_SelectedIndexChanged(object sender, EventArgs e)
        {
            File.WriteAllText(docpath + "\\建筑定额库.txt",comboBox10.SelectedIndex.ToString());
            comboBox10.ForeColor = Color.Black;
            comboBox10.BackColor = Color.White;
            comboBox10.Enabled = false;
        }
        private void comboBox444_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Relies on dekmcpath, which the column 4 click sets. Changing the first-level folder
            // clears the text of the two lower pickers before comboBox222 is refilled with the
            // subfolders.
            string depath5 = dekmcpath + "\\" + comboBox444.Text;
            DirectoryInfo structureDir = new DirectoryInfo(depath5);
            DirectoryInfo[] directories2 = structureDir.GetDirectories();
            comboBox222.Text = "";
            comboBox333.Text = "";
            comboBox222.Items.Clear();
            foreach (DirectoryInfo dir in directories2)//遍历目录下的文件夹，顺序
            {
                comboBox222.Items.Add(dir.Name);
            }
        }
        private void comboBox222_SelectedIndexChanged(object sender, EventArgs e)
        {
            // jiepath keeps the full path of the chosen second-level folder for use outside this
            // handler.
            jiepath = dekmcpath + "\\" + comboBox444.Text + "\\" + comboBox222.Text;
            DirectoryInfo structureDir2 = new DirectoryInfo(jiepath);
            FileInfo[] files3 = structureDir2.GetFiles();
            comboBox333.Items.Clear();
            foreach (FileInfo fi1 in files3)//遍历文件夹下的文件，顺序
            {
                // Lists the files in that folder, leaving out any name containing "上一个添加的定额名称" or
                // the folder's own name. The ".txt" text is removed from each name, so in folder
                // "A" the file "A.txt" is skipped and "B.txt" appears as "B".
                if (!fi1.Name.Contains("上一个添加的定额名称") && !fi1.Name.Contains(comboBox222.Text))
                {
                    comboBox333.Items.Add(fi1.Name.Replace(".txt", ""));
                }
            }
        }

        /// <summary>
        /// Hovering over comboBox222 opens its list, and its MouseLeave handler closes it.
        /// </summary>
        private void comboBox222_MouseMove(object sender, MouseEventArgs e)
        {
            comboBox222.DroppedDown = true;
        }

        /// <summary>
        /// comboBox333 opens its list on hover in the same way, and its MouseLeave handler closes
        /// it.
        /// </summary>
        private void comboBox333_MouseMove(object sender, MouseEventArgs e)
        {
            comboBox333.DroppedDown = true;
        }

        private void comboBox333_MouseLeave(object sender, EventArgs e)
        {
            comboBox333.DroppedDown = false;
        }

        private void comboBox222_MouseLeave(object sender, EventArgs e)
        {
            comboBox222.DroppedDown = false;
        }
    }
}
