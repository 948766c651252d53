/*
 * Builds a material and machinery tally for a Windows Forms window running inside Revit, and shows
 * element images beside the rows of dataGridView2. Four grids are made read-only by cancelling
 * every cell edit. button25 walks dataGridView2 and reads each element's quota parameters through
 * the 有无参数 and 读取参数 commands. It writes scaled quantities to two text files under docpath\jzcj,
 * then opens a 材机统计 dialog and acts on the files left after it closes. The commands take their
 * input from static fields (elemid, csmc) and return it in static fields (gs, csz), so those
 * fields must be set before each Execute and read right after it. button19 toggles an image
 * column, loading cached family previews or exporting them on first use.
 */
using System;
using System.Windows.Forms;
using Autodesk.Revit.DB;

using Autodesk.Revit.Attributes;
using Autodesk.Revit.UI;
using Microsoft.Win32;
using System.IO;
using System.Text;
using System.Linq;

namespace 造价
{
    public partial class 水利工程概算 : System.Windows.Forms.Form
    {
        /// <summary>
        /// Cancelling CellBeginEdit keeps every cell of this grid from being edited by the user,
        /// while code can still assign cell values; dgv is not used.
        /// </summary>
        void dataGridView2_CellBeginEdit(object sender, DataGridViewCellCancelEventArgs e)
        {
            DataGridView dgv = (DataGridView)sender;
            e.Cancel = true;
        }
        /// <summary>
        /// Same read-only rule as dataGridView2, applied to dataGridView9.
        /// </summary>
        void dataGridView9_CellBeginEdit(object sender, DataGridViewCellCancelEventArgs e)
        {
            DataGridView dgv = (DataGridView)sender;
            e.Cancel = true;
        }
        void dataGridView11_CellBeginEdit(object sender, DataGridViewCellCancelEventArgs e)
        {
            DataGridView dgv = (DataGridView)sender;
            e.Cancel = true;
        }

        void dataGridView12_CellBeginEdit(object sender, DataGridViewCellCancelEventArgs e)
        {
            DataGridView dgv = (DataGridView)sender;
            e.Cancel = true;
        }

        /// <summary>
        /// Runs two nearly identical passes over dataGridView2, materials first and machinery
        /// second, and then hands the two output files to the 材机统计 dialog.
        /// </summary>
        void button25_Click(object sender, EventArgs e)
        {
            tabControl1.SelectedIndex = 2;
            tabControl3.SelectedIndex = 2;
            // The machinery hourly-rate quota library chosen on the base-price tab is required;
            // with an empty choice nothing is written or deleted.
            if (comboBox13.Text == "")
            {
                System.Windows.Forms.MessageBox.Show("“基础单价”选项卡中的机械台时费单价的定额库不能为空！");
                return;
            }
            // The library name reaches the dialog through a static field, so it must be set before
            // the dialog is created further down.
            材机统计.jxdekmc = comboBox13.Text;
            if (!Directory.Exists(docpath + @"\jzcj"))
            {
                Directory.CreateDirectory(docpath + @"\jzcj");
            }
            // Files from an earlier run are removed, so the dialog and the jxybh.txt check at the
            // end see only output from this run; the two tally files are instead overwritten
            // because their writers open with append set to false.
            if (File.Exists(docpath + @"\jzcj\材料编号.txt"))
            {
                File.Delete(docpath + @"\jzcj\材料编号.txt");
            }
            if (File.Exists(docpath + @"\jzcj\机械编号.txt"))
            {
                File.Delete(docpath + @"\jzcj\机械编号.txt");
            }
            if (File.Exists(docpath + @"\jzcj\jxybh.txt"))
            {
                File.Delete(docpath + @"\jzcj\jxybh.txt");
            }
            StreamWriter sw = new StreamWriter(docpath + @"\jzcj\材料统计.txt", false, Encoding.UTF8);
            // A row is used only when column 4 is non-empty and column 7 holds an element id
            // longer than three characters.
            for (int i = 0; i < dataGridView2.Rows.Count; i++)
            {
                if (Convert.ToString(dataGridView2.Rows[i].Cells[4].Value) != "")
                {
                    if (Convert.ToString(dataGridView2.Rows[i].Cells[7].Value).Length > 3)
                    {
                        string id = Convert.ToString(dataGridView2.Rows[i].Cells[7].Value);
                        // The existence check runs first; a quota parameter is read only when the
                        // command reports a count gs above zero.
                        有无参数.elemid = id;
                        有无参数.csmc = "定额";
                        有无参数 经过有无参数 = new 有无参数();
                        经过有无参数.Execute(cmdDataForm, ref msgForm, elementsForm);
                        int m = 有无参数.gs;
                        if (m > 0)
                        {
                            读取参数.elemid = id;
                            读取参数.csmc = "定额";
                            读取参数 读取参数绕 = new 读取参数();
                            读取参数绕.Execute(cmdDataForm, ref msgForm, elementsForm);
                            // The quota value is comma-separated, and its second field is the
                            // unit, whose leading digits give the divisor si.
                            string zhi = 读取参数.csz;
                            if (zhi != "")
                            {
                                string[] ssl = zhi.Split(',');
                                string dw = ssl[1];

                                // For example, a unit "100m3" gives najj "100" and si 100, while
                                // "m3" or an empty unit leaves si at 1, so amounts are divided by
                                // 1.
                                int si = 1;
                                string najj = string.Empty;
                                if (dw != "")
                                {
                                    for (int s = 0; s < dw.Length; s++)
                                    {
                                        if (Char.IsDigit(dw[s]))
                                        {
                                            najj = najj + dw[s];
                                        }
                                        else
                                        {
                                            break;
                                        }
                                    }
                                    if (najj.Length > 0)
                                    {
                                        si = int.Parse(najj);
                                    }
                                }
                                // The quantity in column 3 must parse as a double; a row whose
                                // quantity is empty or non-numeric is skipped.
                                double sl;
                                if (!double.TryParse(Convert.ToString(dataGridView2.Rows[i].Cells[3].Value), out sl))
                                {
                                    continue;
                                }
                                // The same reader instance is reused with elemid unchanged; only
                                // the parameter name switches to the material list.
                                读取参数.csmc = "材料";
                                读取参数绕.Execute(cmdDataForm, ref msgForm, elementsForm);
                                string cailiao = 读取参数.csz;
                                if (cailiao != "")
                                {
                                    // Entries are separated by ';' and their fields by ','; field
                                    // 0 is the code, field 1 the name, field 2 is copied through,
                                    // and field 3 is the amount. For example, amount 2.5 with si
                                    // 100 and a quantity of 400 gives 2.5/100*400 = 10. The line
                                    // written is then code,name,field2,10,id.
                                    string[] csp = cailiao.Split(';');
                                    for (int si2 = 0; si2 < csp.Length; si2++)
                                    {
                                        string[] sip2 = csp[si2].Split(',');
                                        string cailiaom = sip2[1];

                                        if (sip2[3] != "")
                                        {
                                            string fl = Math.Round((double.Parse(sip2[3]) / si * sl), 2).ToString();

                                            // Lump-sum entries named other or sundry material cost
                                            // are left out of the tally.
                                            if (cailiaom != "其他材料费" && cailiaom != "零星材料费" && cailiaom != "其他材料" && cailiaom != "零星材料")
                                            {
                                                sw.WriteLine(sip2[0] + "," + cailiaom + "," + sip2[2] + "," + fl + "," + id);
                                            }
                                        }
                                    }
                                }
                                // elemid on 有无参数 still holds this row's id, so only the parameter
                                // name changes for the mix-materials check.
                                有无参数.csmc = "配合材料";
                                经过有无参数.Execute(cmdDataForm, ref msgForm, elementsForm);
                                int pht = 有无参数.gs;
                                if (pht > 0)
                                {
                                    读取参数.csmc = "配合材料";
                                    读取参数绕.Execute(cmdDataForm, ref msgForm, elementsForm);
                                    string shi = 读取参数.csz;
                                    if (shi != "")
                                    {
                                        // Mix entries are grouped by '&', then split by ';' and
                                        // ','. Their amounts are divided by a fixed 100 instead of
                                        // si, so an amount of 30 with a quantity of 400 gives 120.
                                        // The id is prefixed with "ph" so these lines can be told
                                        // apart from direct entries.
                                        string[] sqq = shi.Split('&');
                                        for (int zaj = 0; zaj < sqq.Length; zaj++)
                                        {
                                            string[] xd2 = sqq[zaj].Split(';');
                                            for (int shc = 0; shc < xd2.Length; shc++)
                                            {
                                                string[] sdf = xd2[shc].Split(',');
                                                string cailiaom = sdf[1];

                                                if (sdf[3] != "")
                                                {
                                                    string fl = Math.Round((double.Parse(sdf[3]) / 100 * sl), 2).ToString();

                                                    if (cailiaom != "其他材料费" && cailiaom != "零星材料费" && cailiaom != "其他材料" && cailiaom != "零星材料")
                                                    {
                                                        sw.WriteLine(sdf[0] + "," + cailiaom + "," + sdf[2] + "," + fl + ",ph" + id);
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
            // Closing flushes the material file before the machinery pass and before the dialog
            // opens.
            sw.Close();
            // Mirrors the material pass, but uses the 机械 and 配合机械 parameters and skips the
            // other-machinery entries.
            StreamWriter sw2 = new StreamWriter(docpath + @"\jzcj\机械统计.txt", false, Encoding.UTF8);
            for (int i = 0; i < dataGridView2.Rows.Count; i++)
            {
                if (Convert.ToString(dataGridView2.Rows[i].Cells[4].Value) != "")
                {
                    if (Convert.ToString(dataGridView2.Rows[i].Cells[7].Value).Length > 3)
                    {
                        string id = Convert.ToString(dataGridView2.Rows[i].Cells[7].Value);
                        有无参数.elemid = id;
                        有无参数.csmc = "定额";
                        有无参数 经过有无参数 = new 有无参数();
                        经过有无参数.Execute(cmdDataForm, ref msgForm, elementsForm);
                        int m = 有无参数.gs;
                        if (m > 0)
                        {
                            读取参数.elemid = id;
                            读取参数.csmc = "定额";
                            读取参数 读取参数绕 = new 读取参数();
                            读取参数绕.Execute(cmdDataForm, ref msgForm, elementsForm);
                            string zhi = 读取参数.csz;
                            if (zhi != "")
                            {
                                string[] ssl = zhi.Split(',');
                                string dw = ssl[1];

                                string najj = string.Empty;
                                int si = 1;
                                if (dw != "")
                                {
                                    for (int s = 0; s < dw.Length; s++)
                                    {
                                        if (Char.IsDigit(dw[s]))
                                        {
                                            najj = najj + dw[s];
                                        }
                                        else
                                        {
                                            break;
                                        }
                                    }
                                    if (najj.Length > 0)
                                    {
                                        si = int.Parse(najj);
                                    }
                                }
                                // As in the material pass, a row whose column-3 quantity does not
                                // parse as a double is skipped.
                                double sl;
                                if (!double.TryParse(Convert.ToString(dataGridView2.Rows[i].Cells[3].Value), out sl))
                                {
                                    continue;
                                }
                                读取参数.csmc = "机械";
                                读取参数绕.Execute(cmdDataForm, ref msgForm, elementsForm);
                                string cailiao = 读取参数.csz;
                                if (cailiao != "")
                                {
                                    string[] csp = cailiao.Split(';');
                                    for (int si2 = 0; si2 < csp.Length; si2++)
                                    {
                                        string[] sip2 = csp[si2].Split(',');
                                        string cailiaom = sip2[1];
                                        if (sip2[3] != "")
                                        {
                                            string fl = Math.Round((double.Parse(sip2[3]) / si * sl), 2).ToString();

                                            if (cailiaom != "其他机械费" && cailiaom != "其他机械")
                                            {
                                                sw2.WriteLine(sip2[0] + "," + cailiaom + "," + sip2[2] + "," + fl + "," + id);
                                            }
                                        }
                                    }
                                }
                                有无参数.csmc = "配合机械";
                                经过有无参数.Execute(cmdDataForm, ref msgForm, elementsForm);
                                int pht = 有无参数.gs;
                                if (pht > 0)
                                {
                                    读取参数.csmc = "配合机械";
                                    读取参数绕.Execute(cmdDataForm, ref msgForm, elementsForm);
                                    string shi = 读取参数.csz;
                                    if (shi != "")
                                    {
                                        string[] sqq = shi.Split('&');
                                        for (int zaj = 0; zaj < sqq.Length; zaj++)
                                        {
                                            string[] xd2 = sqq[zaj].Split(';');
                                            for (int shc = 0; shc < xd2.Length; shc++)
                                            {
                                                string[] sdf = xd2[shc].Split(',');
                                                string cailiaom = sdf[1];
                                                if (sdf[3] != "")
                                                {
                                                    string fl = Math.Round((double.Parse(sdf[3]) / 100 * sl), 2).ToString();

                                                    if (cailiaom != "其他机械费" && cailiaom != "其他机械")
                                                    {
                                                        sw2.WriteLine(sdf[0] + "," + cailiaom + "," + sdf[2] + "," + fl + ",ph" + id);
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
            sw2.Close();
            System.Windows.Forms.MessageBox.Show("统计完毕！");
            // zhuanye is set after construction but before ShowDialog. Because the dialog is
            // modal, everything below runs only after it closes.
            材机统计 材机统计2 = new 材机统计(cmdDataForm, msgForm, elementsForm);
            材机统计.zhuanye = "jzcj";
            材机统计2.ShowDialog();
            // xinjan is cleared right after this block, so the insertion runs at most once each
            // time the value is set to 新建.
            if (xinjan == "新建")
            {
                tabControl1.SelectedIndex = 2;
                tabControl3.SelectedIndex = 1;
                string xuximinput = "";
                if (File.Exists(docpath + @"\jzcj\需新建的材料.txt"))
                {
                    // Each line's first two comma fields become columns 1 and 2 of a newly
                    // inserted row in dataGridView4.
                    StreamReader sr88 = new StreamReader(docpath + @"\jzcj\需新建的材料.txt");
                    int jz = 0;
                    while ((xuximinput = sr88.ReadLine()) != null)
                    {
                        int rownum = 0;
                        string[] wew = xuximinput.Split(',');
                        // A new row goes directly above the first row whose column 0 contains
                        // "HNT", or at the top when there is none. The search is repeated for
                        // every line, and each insert pushes that row down, so the inserted rows
                        // keep file order.
                        for (int i = 0; i < dataGridView4.Rows.Count; i++)
                        {
                            if (Convert.ToString(dataGridView4.Rows[i].Cells[0].Value).Contains("HNT"))
                            {
                                rownum = i;
                                break;
                            }
                        }
                        jz += 1;
                        dataGridView4.Rows.Insert(rownum);
                        dataGridView4.Rows[rownum].Cells[1].Value = wew[0];
                        dataGridView4.Rows[rownum].Cells[2].Value = wew[1];
                        dataGridView4.Rows[rownum].Cells[1].Selected = true;
                        // jz counts the rows inserted so far, which keeps the newest rows in view;
                        // with the HNT row at index 20 on the first line, the grid scrolls to row
                        // 19, and small indexes fall back to row 1.
                        if (rownum > jz)
                        {
                            dataGridView4.FirstDisplayedScrollingRowIndex = rownum - jz;
                        }
                        else
                        {
                            dataGridView4.FirstDisplayedScrollingRowIndex = 1;
                        }
                    }
                    sr88.Close();
                }
            }
            xinjan = "";
            // If the review step wrote jxybh.txt, button22 is turned on and shown in red to draw
            // attention to it.
            if (File.Exists(docpath + @"\jzcj\jxybh.txt"))
            {
                button22.BackColor = System.Drawing.Color.Red;
                button22.ForeColor = System.Drawing.Color.White;
                button22.Enabled = true;
            }
        }
        /// <summary>
        /// Toggles image column 8 of dataGridView2. Showing it fills one image per element row, and
        /// hiding it only collapses the column and refits the layout.
        /// </summary>
        private void button19_Click(object sender, EventArgs e)
        {
            if (dataGridView2.Columns[8].Visible == false)
            {
                dataGridView2.Columns[8].Visible = true;
                for (int i = 0; i < dataGridView2.Rows.Count; i++)
                {
                    // Rows need non-empty text in column 0 and an id longer than three characters
                    // in column 7. That id is parsed as an integer ElementId, and rows whose
                    // element is missing from doc are skipped.
                    if (Convert.ToString(dataGridView2[0, i].Value) != "")
                    {
                        if (Convert.ToString(dataGridView2[7, i].Value).Length > 3)
                        {
                            string id = Convert.ToString(dataGridView2[7, i].Value);
                            int fff = int.Parse(id);
                            ElementId ele = new ElementId(fff);
                            Element ycelem = doc.GetElement(ele);
                            if (ycelem == null)
                            {
                                continue;
                            }
                            // Both folders are created together, and only when the image folder is
                            // missing.
                            if (!Directory.Exists(docpath + @"\族图片"))
                            {
                                Directory.CreateDirectory(docpath + @"\族图片");
                                Directory.CreateDirectory(docpath + @"\族文件");
                            }
                            // Images are cached by element name, so elements that share a name
                            // share one image and one family file.
                            if (File.Exists(docpath + @"\族图片\" + ycelem.Name + ".jpg"))
                            {
                                StreamReader sr = new StreamReader(docpath + @"\族图片\" + ycelem.Name + ".jpg");
                                System.IO.Stream tu = sr.BaseStream;
                                // The image is copied into a new Bitmap before the stream is
                                // closed. Image.FromStream needs its stream to stay open, and the
                                // copy removes that dependency.
                                using (System.Drawing.Image tmp = System.Drawing.Image.FromStream(tu))
                                {
                                    dataGridView2[8, i].Value = new System.Drawing.Bitmap(tmp);
                                }
                                sr.Close();
                            }
                            else
                            {
                                // If the element is not a FamilyInstance, fa is null and the row
                                // is skipped.
                                FamilyInstance fa = ycelem as FamilyInstance;
                                if (fa == null)
                                {
                                    continue;
                                }
                                // On a cache miss, a 100x100 preview of the element's family type
                                // is saved as the cached jpg.
                                FamilySymbol fsy = fa.Symbol;
                                Family ft1 = fsy.Family;
                                System.Drawing.Image image = fsy.GetPreviewImage(new System.Drawing.Size(100, 100));
                                image.Save((docpath + @"\族图片\" + ycelem.Name + ".jpg").Replace('\\', '/'));
                                // The family is opened for editing and saved as an .rfa,
                                // overwriting any earlier file and keeping at most one backup.
                                Document dft = doc.EditFamily(ft1);
                                SaveAsOptions op = new SaveAsOptions();
                                op.OverwriteExistingFile = true;
                                op.MaximumBackups = 1;
                                dft.SaveAs(docpath + @"\族文件\" + ycelem.Name + ".rfa", op);
                                // The freshly saved jpg is read back the same way as a cached one,
                                // so both branches fill the cell identically.
                                StreamReader sr = new StreamReader(docpath + @"\族图片\" + ycelem.Name + ".jpg");
                                System.IO.Stream tu = sr.BaseStream;
                                using (System.Drawing.Image tmp = System.Drawing.Image.FromStream(tu))
                                {
                                    dataGridView2[8, i].Value = new System.Drawing.Bitmap(tmp);
                                }
                                sr.Close();
                            }
                        }
                    }
                }
                // Rows and columns 6 and 8 are refitted to the new images; the hide branch refits
                // rows and column 6 only.
                dataGridView2.AutoResizeRows();
                dataGridView2.AutoResizeColumn(6);
                dataGridView2.AutoResizeColumn(8);
            }
            else
            {
                dataGridView2.Columns[8].Visible = false;
                dataGridView2.AutoResizeRows();
                dataGridView2.AutoResizeColumn(6);
            }
        }
    }
}
