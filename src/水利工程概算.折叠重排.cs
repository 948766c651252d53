/*
 * Builds and works a cost-estimate grid for the metal-structure section. It fills the grid with a
 * fixed heading tree for the project type chosen in comboBox38, and a click on a row's code folds
 * or unfolds that row's direct children. A click on a name cell selects and frames the linked
 * Revit element through the form's doc and uidoc, and a button renumbers the dotted codes. All
 * parts share one column layout: column 0 holds a dotted code whose segment count gives its depth
 * ("2.3" is a child of "2"), column 1 the name, and column 2 a marker ("L", or "H" with an
 * optional count) or an element id. Folding and renumbering read only those code strings, so rows
 * must be in tree order, with children after their parent.
 */
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using Autodesk.Revit.UI.Selection;
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using Color = System.Drawing.Color;

namespace 造价
{
    public partial class 水利工程概算 : Form
    {
        /// <summary>
        /// Rebuilds the grid for the project type in comboBox38.Text. "枢纽工程" gives six numbered
        /// works with their sub-items, while "引水工程" and "河道工程" give the same five works. Any other
        /// text leaves the grid unchanged. The grid filled is the one passed in, which hides the
        /// form's field of the same name inside this method.
        /// </summary>
        private void jj(string gcxz, DataGridView dataGridView1)
        {
            // One counter, reused by the trim and styling loops of every case.
            int i;
            switch (comboBox38.Text)
            {
                case "枢纽工程":
                    dataGridView1.Rows.Clear();//清空dataGridView1
                    // Rows must exist before fixed indices can be written. The 1000 blank rows
                    // leave room for every heading, and the trim loop below removes the surplus.
                    dataGridView1.Rows.Add(1000);
                    // Row 0 is the section heading. The trim loop stops before index 0, so this
                    // row is never removed.
                    dataGridView1.Rows[0].Cells[0].Value = "叁";
                    dataGridView1.Rows[0].Cells[1].Value = "金属结构设备及安装工程";
                    //挡水
                    dataGridView1.Rows[1].Cells[0].Value = "1";
                    dataGridView1.Rows[1].Cells[1].Value = "挡水工程";
                    // Each sub-item code is its parent's code plus one dot segment ("1" gives
                    // "1.1"). The click handler relies on this to find a row's direct children.
                    dataGridView1.Rows[2].Cells[0].Value = "1.1";
                    dataGridView1.Rows[2].Cells[1].Value = "闸门设备及安装工程";
                    dataGridView1.Rows[3].Cells[0].Value = "1.2";
                    dataGridView1.Rows[3].Cells[1].Value = "启闭设备及安装工程";
                    dataGridView1.Rows[4].Cells[0].Value = "1.3";
                    dataGridView1.Rows[4].Cells[1].Value = "拦污设备及安装工程";
                    //泄洪
                    dataGridView1.Rows[5].Cells[0].Value = "2";
                    dataGridView1.Rows[5].Cells[1].Value = "泄洪工程";
                    dataGridView1.Rows[6].Cells[0].Value = "2.1";
                    dataGridView1.Rows[6].Cells[1].Value = "闸门设备及安装工程";
                    dataGridView1.Rows[7].Cells[0].Value = "2.2";
                    dataGridView1.Rows[7].Cells[1].Value = "启闭设备及安装工程";
                    dataGridView1.Rows[8].Cells[0].Value = "2.3";
                    dataGridView1.Rows[8].Cells[1].Value = "拦污设备及安装工程";
                    //引水
                    dataGridView1.Rows[9].Cells[0].Value = "3";
                    dataGridView1.Rows[9].Cells[1].Value = "引水工程";
                    dataGridView1.Rows[10].Cells[0].Value = "3.1";
                    dataGridView1.Rows[10].Cells[1].Value = "闸门设备及安装工程";
                    dataGridView1.Rows[11].Cells[0].Value = "3.2";
                    dataGridView1.Rows[11].Cells[1].Value = "启闭设备及安装工程";
                    dataGridView1.Rows[12].Cells[0].Value = "3.3";
                    dataGridView1.Rows[12].Cells[1].Value = "拦污设备及安装工程";
                    dataGridView1.Rows[13].Cells[0].Value = "3.4";
                    dataGridView1.Rows[13].Cells[1].Value = "压力钢管制作及安装工程";
                    //发电厂
                    dataGridView1.Rows[14].Cells[0].Value = "4";
                    dataGridView1.Rows[14].Cells[1].Value = "发电厂工程";
                    dataGridView1.Rows[15].Cells[0].Value = "4.1";
                    dataGridView1.Rows[15].Cells[1].Value = "闸门设备及安装工程";
                    dataGridView1.Rows[16].Cells[0].Value = "4.2";
                    dataGridView1.Rows[16].Cells[1].Value = "启闭设备及安装工程";
                    //航运
                    dataGridView1.Rows[17].Cells[0].Value = "5";
                    dataGridView1.Rows[17].Cells[1].Value = "航运工程";
                    dataGridView1.Rows[18].Cells[0].Value = "5.1";
                    dataGridView1.Rows[18].Cells[1].Value = "闸门设备及安装工程";
                    dataGridView1.Rows[19].Cells[0].Value = "5.2";
                    dataGridView1.Rows[19].Cells[1].Value = "启闭设备及安装工程";
                    dataGridView1.Rows[20].Cells[0].Value = "5.3";
                    dataGridView1.Rows[20].Cells[1].Value = "升船机设备及安装工程";
                    //鱼道
                    dataGridView1.Rows[21].Cells[0].Value = "6";
                    dataGridView1.Rows[21].Cells[1].Value = "鱼道工程";
                    // Walks backward, so RemoveAt never shifts a row that is still to be checked.
                    // It starts at Count-2, so the final row is never examined. For 枢纽工程, rows 0
                    // to 21 are filled, so every blank row from 22 up to Count-2 is deleted.
                    for (i = dataGridView1.Rows.Count - 2; i > 0; i--)
                    {
                        // Convert.ToString turns a null cell value into an empty string, so cells
                        // that were never filled compare equal to "".
                        if (Convert.ToString(dataGridView1.Rows[i].Cells[0].Value) == "")
                        {
                            dataGridView1.Rows.RemoveAt(i);//删除行
                        }
                    }
                    for (i = 0; i < dataGridView1.Rows.Count; i++)
                    {
                        // Every remaining row gets bold 9-point 宋体, headings and sub-items alike.
                        dataGridView1.Rows[i].DefaultCellStyle.Font = new Font("宋体", 9, FontStyle.Bold);
                    }
                    break;
                // Same steps as the case above, with the 泵站, 水闸（涵）, 小水电站, 调蓄水库 and 其他建筑物 works.
                // Rows 0 to 15 are filled, and the rest up to Count-2 are trimmed.
                case "引水工程":
                    dataGridView1.Rows.Clear();//清空dataGridView1
                    dataGridView1.Rows.Add(1000);
                    dataGridView1.Rows[0].Cells[0].Value = "叁";
                    dataGridView1.Rows[0].Cells[1].Value = "金属结构设备及安装工程";
                    //泵站
                    dataGridView1.Rows[1].Cells[0].Value = "1";
                    dataGridView1.Rows[1].Cells[1].Value = "泵站工程";
                    dataGridView1.Rows[2].Cells[0].Value = "1.1";
                    dataGridView1.Rows[2].Cells[1].Value = "闸门设备及安装工程";
                    dataGridView1.Rows[3].Cells[0].Value = "1.2";
                    dataGridView1.Rows[3].Cells[1].Value = "启闭设备及安装工程";
                    dataGridView1.Rows[4].Cells[0].Value = "1.3";
                    dataGridView1.Rows[4].Cells[1].Value = "拦污设备及安装工程";
                    //水闸（涵）
                    dataGridView1.Rows[5].Cells[0].Value = "2";
                    dataGridView1.Rows[5].Cells[1].Value = "水闸（涵）工程";
                    dataGridView1.Rows[6].Cells[0].Value = "2.1";
                    dataGridView1.Rows[6].Cells[1].Value = "闸门设备及安装工程";
                    dataGridView1.Rows[7].Cells[0].Value = "2.2";
                    dataGridView1.Rows[7].Cells[1].Value = "启闭设备及安装工程";
                    dataGridView1.Rows[8].Cells[0].Value = "2.3";
                    dataGridView1.Rows[8].Cells[1].Value = "拦污设备及安装工程";
                    //小水电
                    dataGridView1.Rows[9].Cells[0].Value = "3";
                    dataGridView1.Rows[9].Cells[1].Value = "小水电站工程";
                    dataGridView1.Rows[10].Cells[0].Value = "3.1";
                    dataGridView1.Rows[10].Cells[1].Value = "闸门设备及安装工程";
                    dataGridView1.Rows[11].Cells[0].Value = "3.2";
                    dataGridView1.Rows[11].Cells[1].Value = "启闭设备及安装工程";
                    dataGridView1.Rows[12].Cells[0].Value = "3.3";
                    dataGridView1.Rows[12].Cells[1].Value = "拦污设备及安装工程";
                    dataGridView1.Rows[13].Cells[0].Value = "3.4";
                    dataGridView1.Rows[13].Cells[1].Value = "压力钢管制作及安装工程";
                    //调蓄水库
                    dataGridView1.Rows[14].Cells[0].Value = "4";
                    dataGridView1.Rows[14].Cells[1].Value = "调蓄水库工程";
                    //其他建筑工程
                    dataGridView1.Rows[15].Cells[0].Value = "5";
                    dataGridView1.Rows[15].Cells[1].Value = "其他建筑物工程";
                    for (i = dataGridView1.Rows.Count - 2; i > 0; i--)
                    {
                        if (Convert.ToString(dataGridView1.Rows[i].Cells[0].Value) == "")
                        {
                            dataGridView1.Rows.RemoveAt(i);//删除行
                        }
                    }
                    for (i = 0; i < dataGridView1.Rows.Count; i++)
                    {
                        dataGridView1.Rows[i].DefaultCellStyle.Font = new Font("宋体", 9, FontStyle.Bold);
                    }
                    break;
                // Fills exactly the same codes and names as the 引水工程 case, row for row.
                case "河道工程":
                    dataGridView1.Rows.Clear();//清空dataGridView1
                    dataGridView1.Rows.Add(1000);
                    dataGridView1.Rows[0].Cells[0].Value = "叁";
                    dataGridView1.Rows[0].Cells[1].Value = "金属结构设备及安装工程";
                    //泵站
                    dataGridView1.Rows[1].Cells[0].Value = "1";
                    dataGridView1.Rows[1].Cells[1].Value = "泵站工程";
                    dataGridView1.Rows[2].Cells[0].Value = "1.1";
                    dataGridView1.Rows[2].Cells[1].Value = "闸门设备及安装工程";
                    dataGridView1.Rows[3].Cells[0].Value = "1.2";
                    dataGridView1.Rows[3].Cells[1].Value = "启闭设备及安装工程";
                    dataGridView1.Rows[4].Cells[0].Value = "1.3";
                    dataGridView1.Rows[4].Cells[1].Value = "拦污设备及安装工程";
                    //水闸（涵）
                    dataGridView1.Rows[5].Cells[0].Value = "2";
                    dataGridView1.Rows[5].Cells[1].Value = "水闸（涵）工程";
                    dataGridView1.Rows[6].Cells[0].Value = "2.1";
                    dataGridView1.Rows[6].Cells[1].Value = "闸门设备及安装工程";
                    dataGridView1.Rows[7].Cells[0].Value = "2.2";
                    dataGridView1.Rows[7].Cells[1].Value = "启闭设备及安装工程";
                    dataGridView1.Rows[8].Cells[0].Value = "2.3";
                    dataGridView1.Rows[8].Cells[1].Value = "拦污设备及安装工程";
                    //小水电
                    dataGridView1.Rows[9].Cells[0].Value = "3";
                    dataGridView1.Rows[9].Cells[1].Value = "小水电站工程";
                    dataGridView1.Rows[10].Cells[0].Value = "3.1";
                    dataGridView1.Rows[10].Cells[1].Value = "闸门设备及安装工程";
                    dataGridView1.Rows[11].Cells[0].Value = "3.2";
                    dataGridView1.Rows[11].Cells[1].Value = "启闭设备及安装工程";
                    dataGridView1.Rows[12].Cells[0].Value = "3.3";
                    dataGridView1.Rows[12].Cells[1].Value = "拦污设备及安装工程";
                    dataGridView1.Rows[13].Cells[0].Value = "3.4";
                    dataGridView1.Rows[13].Cells[1].Value = "压力钢管制作及安装工程";
                    //调蓄水库
                    dataGridView1.Rows[14].Cells[0].Value = "4";
                    dataGridView1.Rows[14].Cells[1].Value = "调蓄水库工程";
                    //其他建筑工程
                    dataGridView1.Rows[15].Cells[0].Value = "5";
                    dataGridView1.Rows[15].Cells[1].Value = "其他建筑物工程";
                    for (i = dataGridView1.Rows.Count - 2; i > 0; i--)
                    {
                        if (Convert.ToString(dataGridView1.Rows[i].Cells[0].Value) == "")
                        {
                            dataGridView1.Rows.RemoveAt(i);//删除行
                        }
                    }
                    for (i = 0; i < dataGridView1.Rows.Count; i++)
                    {
                        dataGridView1.Rows[i].DefaultCellStyle.Font = new Font("宋体", 9, FontStyle.Bold);
                    }
                    break;
                // Any other project type leaves the existing rows and styles as they are.
                default:
                    break;
            }
        }

        /// <summary>
        /// Reacts to a click in one of three ways. On a code cell (column 0), it toggles that row's
        /// direct children and paints the cell red while they are hidden. On any other column, it
        /// restores full-row selection. On a name cell (column 1) whose column 2 holds an element
        /// id, it also selects and frames that element in Revit.
        /// </summary>
        private void dataGridView1_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            if (dataGridView1.CurrentCell.ColumnIndex == 0)
            {
                int handle;
                string　handle2;
                // handle is the clicked row. handle2 is its code, e.g. "2", and it serves as the
                // prefix that identifies children.
                handle = dataGridView1.CurrentCell.RowIndex;
                handle2 = Convert.ToString(dataGridView1.Rows[handle].Cells[0].Value);
                // First pass: toggle each direct child. A row matches when its code starts with
                // handle2 plus "." and the rest has no further dot. For handle2 "2", "2.1" and
                // "2.3" match, "2.1.1" does not (its rest "1.1" has a dot), and "21.1" does not
                // (its prefix "21" is not "2.").
                for (int i2 = handle + 1; i2 < dataGridView1.Rows.Count; i2++)
                {
                    string s;
                    s = Convert.ToString(dataGridView1.Rows[i2].Cells[0].Value);
                    string s2;
                    s2 = Convert.ToString(dataGridView1.Rows[i2].Cells[2].Value);
                    // The length check keeps both Substring calls in range. A code no longer than
                    // "2." cannot be a child of "2".
                    if (s.Length > handle2.Length + 1)
                    {
                        if (s.Substring(0, handle2.Length + 1) == handle2 + "." && !s.Substring(handle2.Length + 1).Contains("."))
                        {
                            // Hiding a child deselects the clicked cell and paints it white on
                            // red, marking the parent as folded.
                            if (dataGridView1.Rows[i2].Visible == true)
                            {
                                dataGridView1.Rows[i2].Visible = false;
                                dataGridView1.SelectionMode = DataGridViewSelectionMode.CellSelect;
                                dataGridView1.CurrentCell.Selected = false;
                                dataGridView1.CurrentCell.Style.BackColor = Color.Red;
                                dataGridView1.CurrentCell.Style.ForeColor = Color.White;
                            }
                            else
                            {
                                // Showing a child restores the clicked cell's normal colour,
                                // chosen by its own column 2. An "L" row gets light gray, a
                                // summary row whose marker contains "H" gets light cyan, and any
                                // other row gets white.
                                dataGridView1.Rows[i2].Visible = true;
                                dataGridView1.SelectionMode = DataGridViewSelectionMode.CellSelect;
                                dataGridView1.CurrentCell.Selected = true;
                                if (Convert.ToString(dataGridView1.CurrentRow.Cells[2].Value) == "L")  //直接输入单位为标题
                                {
                                    dataGridView1.CurrentCell.Style.BackColor = Color.LightGray;
                                }
                                else if (Convert.ToString(dataGridView1.CurrentRow.Cells[2].Value).Contains("H"))//汇总行
                                {
                                    dataGridView1.CurrentCell.Style.BackColor = Color.LightCyan;
                                }
                                else
                                {
                                    dataGridView1.CurrentCell.Style.BackColor = Color.White;
                                }
                                dataGridView1.CurrentCell.Style.ForeColor = Color.Black;
                            }
                            // A child whose column 2 contains "H" owns the count of rows that
                            // follow the H. When the child has just been hidden, those rows are
                            // hidden too. "H3" gives s4 = 3 and hides rows i2+1 to i2+3, while a
                            // bare "H" gives 0 and hides nothing. This step only hides rows.
                            if (s2.Contains("H"))
                            {
                                string s3 = s2.Replace("H", "").Trim();
                                int s4 = 0;
                                if (s3 != "")
                                {
                                    // The text left after removing "H" must be a whole number, or
                                    // int.Parse throws. Rows up to i2+s4 must also exist in the
                                    // grid.
                                    s4 = int.Parse(s3);
                                }
                                for (int i3 = i2 + 1; i3 <= i2 + s4; i3++)
                                {
                                    if (dataGridView1.Rows[i2].Visible == false)
                                    {
                                        dataGridView1.Rows[i3].Visible = false;
                                        dataGridView1.SelectionMode = DataGridViewSelectionMode.CellSelect;
                                        dataGridView1.CurrentCell.Selected = false;
                                        dataGridView1.CurrentCell.Style.BackColor = Color.Red;
                                        dataGridView1.CurrentCell.Style.ForeColor = Color.White;
                                    }
                                }
                            }

                        }
                    }
                }
                // Second pass: brings all direct children into one state after the toggle. Each
                // visible child only triggers a check of one row. The first hidden child found
                // hides every direct child below the clicked row and ends the pass. So if the
                // toggle left any child hidden, all of them end up hidden and the cell stays red.
                for (int i2 = handle + 1; i2 < dataGridView1.Rows.Count; i2++)
                {
                    string s;
                    s = Convert.ToString(dataGridView1.Rows[i2].Cells[0].Value);
                    string s2;
                    s2 = Convert.ToString(dataGridView1.Rows[i2].Cells[2].Value);
                    if (s.Length > handle2.Length + 1)
                    {
                        if (s.Substring(0, handle2.Length + 1) == handle2 + "." && !s.Substring(handle2.Length + 1).Contains("."))
                        {
                            if (dataGridView1.Rows[i2].Visible == true)
                            {
                                // Looks only at the first row below the clicked one whose code is
                                // long enough to compare. If that row is a direct child, it is
                                // made visible and the clicked cell gets its normal colour.
                                for (int i3 = handle + 1; i3 < dataGridView1.Rows.Count; i3++)
                                {
                                    string s111;
                                    s111 = Convert.ToString(dataGridView1.Rows[i3].Cells[0].Value);
                                    if (s111.Length > handle2.Length + 1)
                                    {
                                        if (s111.Substring(0, handle2.Length + 1) == handle2 + "." && !s111.Substring(handle2.Length + 1).Contains("."))
                                        {
                                            dataGridView1.Rows[i3].Visible = true;
                                            dataGridView1.SelectionMode = DataGridViewSelectionMode.CellSelect;
                                            dataGridView1.CurrentCell.Selected = true;
                                            if (Convert.ToString(dataGridView1.CurrentRow.Cells[2].Value) == "L")  //直接输入单位为标题
                                            {
                                                dataGridView1.CurrentCell.Style.BackColor = Color.LightGray;
                                            }
                                            else if (Convert.ToString(dataGridView1.CurrentRow.Cells[2].Value).Contains("H"))//汇总行
                                            {
                                                dataGridView1.CurrentCell.Style.BackColor = Color.LightCyan;
                                            }
                                            else
                                            {
                                                dataGridView1.CurrentCell.Style.BackColor = Color.White;
                                            }
                                            dataGridView1.CurrentCell.Style.ForeColor = Color.Black;

                                        }
                                        // This break sits outside the child test, so the scan ends
                                        // at the first comparable row, whether or not it is a
                                        // child.
                                        break;

                                    }

                                }
                            }
                            else
                            {
                                // Hides every direct child below the clicked row and paints the
                                // clicked cell red, whatever state each child had before.
                                for (int i3 = handle + 1; i3 < dataGridView1.Rows.Count; i3++)
                                {
                                    string s111;
                                    s111 = Convert.ToString(dataGridView1.Rows[i3].Cells[0].Value);
                                    if (s111.Length > handle2.Length + 1)
                                    {
                                        if (s111.Substring(0, handle2.Length + 1) == handle2 + "." && !s111.Substring(handle2.Length + 1).Contains("."))
                                        {
                                            dataGridView1.Rows[i3].Visible = false;
                                            dataGridView1.SelectionMode = DataGridViewSelectionMode.CellSelect;
                                            dataGridView1.CurrentCell.Selected = false;
                                            dataGridView1.CurrentCell.Style.BackColor = Color.Red;
                                            dataGridView1.CurrentCell.Style.ForeColor = Color.White;
                                        }

                                    }

                                }
                                // Once all children are hidden, nothing more needs checking, so
                                // the outer loop stops here.
                                break;
                            }

                        }
                    }
                }
            }
            else
            {
                // Clicks outside the code column return the grid to full-row selection, undoing
                // the cell selection that folding sets.
                dataGridView1.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            }
            //编码列
            if (dataGridView1.CurrentCell.ColumnIndex == 1)
            {
                // Column 1 (the name column) links the row to a model element.
                if (dataGridView1.CurrentRow != null)
                {
                    // Markers such as "L" or "H12" are at most three characters long, so they hide
                    // the label instead. Longer text is read as a Revit element id and must parse
                    // as an integer, or int.Parse throws.
                    if (Convert.ToString(dataGridView1.CurrentRow.Cells[2].Value).Length > 3)
                    {
                        // Moves the label onto the first tab page, 3 pixels in from the top-left
                        // of elementHost1, and brings it in front, so it overlays that host.
                        label123.Left = elementHost1.Left + 3;
                        label123.Top = elementHost1.Top + 3;
                        label123.Parent = tabControl1.TabPages[0];
                        label123.BringToFront();
                        label123.Visible = true;

                        string type = Convert.ToString(dataGridView1.CurrentRow.Cells[2].Value);
                        int id = int.Parse(type);
                        ElementId  xh = new ElementId(id);
                        // GetElement returns null for an id with no element in doc, and then the
                        // rest is skipped.
                        Element eri = doc.GetElement(xh);
                        Autodesk.Revit.DB.View aview = doc.ActiveView;
                        // Only an element that can be hidden in the active view, and is not hidden
                        // there, is selected and framed. Otherwise the label is shown but keeps
                        // its previous text.
                        if (eri != null && eri.CanBeHidden(aview))
                        {
                            if (!eri.IsHidden(aview))
                            {
                                IList<ElementId> ss = new List<ElementId>();
                                ss.Add(xh);
                                // The selection change runs inside a transaction named "选择模型",
                                // started and committed around SetElementIds. Afterwards the
                                // selection holds only this element.
                                Transaction trans = new Transaction(doc, "选择模型");
                                Selection selection = uidoc.Selection;
                                trans.Start();
                                selection.SetElementIds(ss);
                                trans.Commit();
                                // ShowElements is given the element id, so any element kind can be
                                // shown.
                                uidoc.ShowElements(xh);
                                // The label shows the element's "名称" parameter, or nothing when the
                                // element has none.
                                Parameter mcParam = eri.LookupParameter("名称");
                                // AsString gives the parameter's text value.
                                label123.Text = mcParam != null ? mcParam.AsString() : "";
                            }
                        }
                    }
                    else
                    {
                        // Rows without an element id hide the overlay label.
                        label123.Visible = false;
                    }
                }
            }


        }

        /// <summary>
        /// Renumbers the column 0 codes in grid order, up to five levels deep. Each row keeps its
        /// depth, which is its count of dot-separated segments. After rows are inserted or removed,
        /// codes again run 1, 1.1, 1.2, 2, 2.1 and so on. Row 0, the section heading, is skipped,
        /// as is any row with an empty code.
        /// </summary>
        private void button14_Click(object sender, EventArgs e)
        {
            int l1;
            int l2;
            int l3;
            int l4;
            int l5;
            // l1 counts top-level codes across the whole grid. Each deeper counter is reset
            // whenever its parent level gets a new number.
            l1 = 0;
            for (int i = 1; i < dataGridView1.Rows.Count; i++)
            {
                string s;
                s = Convert.ToString(dataGridView1.Rows[i].Cells[0].Value);
                if (s != "")
                {
                    var code = s;
                    // Only the segment count matters and the old digits are discarded. A top-level
                    // row coded "7" becomes "2" if it is the second top-level row.
                    if (code.Split('.').Length == 1)
                    {
                        l1 = l1 + 1;
                        // The value stored is an int, not a string. Convert.ToString reads it back
                        // as the same digits on later passes.
                        dataGridView1.Rows[i].Cells[0].Value = l1;
                        l2 = 0;
                        // The scan for level-two codes runs to the end of the grid and does not
                        // stop at the next top-level row. Children of later parents are first
                        // numbered under this one, then overwritten when their own parent is
                        // reached. With codes "1", "1.1", "2", "2.1", the pass for "1" writes
                        // "1.1" and then "1.2" on the old "2.1". The pass for "2" then rewrites
                        // that row as "2.1".
                        for (int i2 = i + 1; i2 < dataGridView1.Rows.Count; i2++)
                        {
                            string s2;
                            s2 = Convert.ToString(dataGridView1.Rows[i2].Cells[0].Value);
                            if (s2 != "")
                            {
                                var code2 = s2;
                                if (code2.Split('.').Length == 2)
                                {
                                    l2 = l2 + 1;
                                    // The level-two code is built from the current counters. For
                                    // example, l1 = 3 and l2 = 2 give "3.2".
                                    dataGridView1.Rows[i2].Cells[0].Value = l1 + "." + l2;
                                    l3 = 0;
                                    // Each deeper level repeats the same pattern. It resets its
                                    // counter, scans to the end, and renumbers rows with exactly
                                    // one more segment. Later passes then correct the rows that
                                    // lie beyond the next parent.
                                    for (int i3 = i2 + 1; i3 < dataGridView1.Rows.Count; i3++)
                                    {
                                        string s3;
                                        s3 = Convert.ToString(dataGridView1.Rows[i3].Cells[0].Value);
                                        if (s3 != "")
                                        {
                                            var code3 = s3;
                                            if (code3.Split('.').Length == 3)
                                            {
                                                l3 = l3 + 1;
                                                dataGridView1.Rows[i3].Cells[0].Value = l1 + "." + l2 + "." + l3;
                                                l4 = 0;
                                                for (int i4 = i3 + 1; i4 < dataGridView1.Rows.Count; i4++)
                                                {
                                                    string s4;
                                                    s4 = Convert.ToString(dataGridView1.Rows[i4].Cells[0].Value);
                                                    if (s4 != "")
                                                    {
                                                        var code4 = s4;
                                                        if (code4.Split('.').Length == 4)
                                                        {
                                                            l4 = l4 + 1;
                                                            dataGridView1.Rows[i4].Cells[0].Value = l1 + "." + l2 + "." + l3 + "." + l4;
                                                            l5 = 0;
                                                            // Level five is the deepest one renumbered. Codes
                                                            // with six or more segments keep their text.
                                                            for (int i5 = i4 + 1; i5 < dataGridView1.Rows.Count; i5++)
                                                            {
                                                                string s5;
                                                                s5 = Convert.ToString(dataGridView1.Rows[i5].Cells[0].Value);
                                                                if (s5 != "")
                                                                {
                                                                    var code5 = s5;
                                                                    if (code5.Split('.').Length == 5)
                                                                    {
                                                                        l5 = l5 + 1;
                                                                        // For example, counters 1, 2, 1, 3, 4 give
                                                                        // "1.2.1.3.4".
                                                                        dataGridView1.Rows[i5].Cells[0].Value = l1 + "." + l2 + "." + l3 + "." + l4 + "." + l5;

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
    }
}
