/*
 * Switches the estimate grid to the temporary-works ("临时") section when button95 is clicked.
 * First, if another section button (92, 93 or 94) is active and the bcxmhf.txt flag file in
 * docpath reads "0", it offers to save that section through button6. If the Revit document has no
 * "临时" global parameter, it fills dataGridView1 with a default item hierarchy. Otherwise it
 * rebuilds the rows from that parameter's string, lays values from each family instance's "项目划分"
 * parameter over them, recounts the child rows behind each "H" marker and trims empty rows. The
 * flag file is set to "1" after each save prompt is handled and after the grid is loaded from the
 * document.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Drawing;
using System.IO;
using System.Net.Sockets;
using DataGridView = System.Windows.Forms.DataGridView;
using TextBox = System.Windows.Forms.TextBox;
using Label = System.Windows.Forms.Label;
using Button = System.Windows.Forms.Button;
using CheckBox = System.Windows.Forms.CheckBox;
using Autodesk.Revit.Attributes;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using Autodesk.Revit.UI.Selection;
using System.Net.NetworkInformation;

//将习惯性使用的类型固定下来，防止在使用时出现歧义
using Regex = System.Text.RegularExpressions.Regex;
using Color = System.Drawing.Color;
using Point = System.Drawing.Point;
using Path = System.IO.Path;
using TextBoxBase = System.Windows.Forms.TextBoxBase;
using DaySpan = System.DateTime;

namespace 造价
{
    public partial class 水利工程概算 : System.Windows.Forms.Form
    {
        private void button95_Click(object sender, EventArgs e)
        {
            // bcxmhf is reread in each branch. Each branch writes "1" after its check, so at most
            // one save prompt can appear per click, even if several buttons were red.
            string bcxmhf;
            // A red back color marks the section currently shown. The same test is repeated for
            // button93 and button94 with their own section names.
            if (button92.BackColor == System.Drawing.Color.Red)
            {
                bcxmhf = File.ReadAllText(docpath + "\\bcxmhf.txt");
                // Only the exact content "0" triggers the prompt; any other content skips it.
                // ReadAllText throws if the file does not exist.
                if (bcxmhf == "0")
                {
                    DialogResult x = MessageBox.Show("是否保存“建筑”最后的修改？", "警告", MessageBoxButtons.YesNo);
                    if (x == DialogResult.Yes)
                    {
                        // Saving is delegated to button6's click handler, which runs here before
                        // the grid is cleared further down.
                        button6.PerformClick();
                    }
                }
                // Written whether or not the user chose to save, so the same change is not asked
                // about again on the next switch.
                File.WriteAllText(docpath + "\\bcxmhf.txt", "1");
            }
            if (button93.BackColor == System.Drawing.Color.Red)
            {
                bcxmhf = File.ReadAllText(docpath + "\\bcxmhf.txt");
                if (bcxmhf == "0")
                {
                    DialogResult x = MessageBox.Show("是否保存“机电”最后的修改？", "警告", MessageBoxButtons.YesNo);
                    if (x == DialogResult.Yes)
                    {
                        button6.PerformClick();
                    }
                }
                File.WriteAllText(docpath + "\\bcxmhf.txt", "1");
            }
            if (button94.BackColor == System.Drawing.Color.Red)
            {
                bcxmhf = File.ReadAllText(docpath + "\\bcxmhf.txt");
                if (bcxmhf == "0")
                {
                    DialogResult x = MessageBox.Show("是否保存“金结”最后的修改？", "警告", MessageBoxButtons.YesNo);
                    if (x == DialogResult.Yes)
                    {
                        button6.PerformClick();
                    }
                }
                File.WriteAllText(docpath + "\\bcxmhf.txt", "1");
            }
            // All section buttons get the inactive style and button95 gets the red active style,
            // which the red checks above read on the next switch.
            button92.BackColor = System.Drawing.Color.Transparent;
            button92.ForeColor = System.Drawing.Color.Black;
            button93.BackColor = System.Drawing.Color.Transparent;
            button93.ForeColor = System.Drawing.Color.Black;
            button94.BackColor = System.Drawing.Color.Transparent;
            button94.ForeColor = System.Drawing.Color.Black;
            button95.BackColor = System.Drawing.Color.Red;
            button95.ForeColor = System.Drawing.Color.White;
            button5.Visible = true;
            button7.Visible = true;
            comboBox38.Visible = false;
            dataGridView1.Columns[1].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;

            // FindByName returns an invalid id when no global parameter of that name exists, and
            // its string form "-1" selects the default layout.
            ElementId pid = GlobalParametersManager.FindByName(doc, "临时");
            if (pid.ToString() == "-1")//上一项目不存在该全局参数
            {
                // Default layout: 1000 blank rows, of which rows 0–24 receive a fixed code and
                // name hierarchy. Rows 25 onward stay empty, and the flag file is not written in
                // this branch.
                dataGridView1.Rows.Clear();
                dataGridView1.Rows.Add(1000);
                dataGridView1.Rows[0].Cells[0].Value = "肆";
                dataGridView1.Rows[0].Cells[1].Value = "施工临时工程";
                dataGridView1.Rows[1].Cells[0].Value = "1";
                dataGridView1.Rows[1].Cells[1].Value = "导流工程";
                dataGridView1.Rows[2].Cells[0].Value = "1.1";
                dataGridView1.Rows[2].Cells[1].Value = "导流明渠工程";
                dataGridView1.Rows[3].Cells[0].Value = "1.2";
                dataGridView1.Rows[3].Cells[1].Value = "导流洞工程";
                dataGridView1.Rows[4].Cells[0].Value = "1.3";
                dataGridView1.Rows[4].Cells[1].Value = "土石围堰工程";
                dataGridView1.Rows[5].Cells[0].Value = "1.4";
                dataGridView1.Rows[5].Cells[1].Value = "混凝土围堰工程";
                dataGridView1.Rows[6].Cells[0].Value = "1.5";
                dataGridView1.Rows[6].Cells[1].Value = "蓄水期下游断流补偿设施工程";
                dataGridView1.Rows[7].Cells[0].Value = "1.6";
                dataGridView1.Rows[7].Cells[1].Value = "金属结构制作及安装工程";
                dataGridView1.Rows[8].Cells[0].Value = "2";
                dataGridView1.Rows[8].Cells[1].Value = "施工交通工程";
                dataGridView1.Rows[9].Cells[0].Value = "2.1";
                dataGridView1.Rows[9].Cells[1].Value = "公路工程";
                dataGridView1.Rows[10].Cells[0].Value = "2.2";
                dataGridView1.Rows[10].Cells[1].Value = "铁路工程";
                dataGridView1.Rows[11].Cells[0].Value = "2.3";
                dataGridView1.Rows[11].Cells[1].Value = "桥梁工程";
                dataGridView1.Rows[12].Cells[0].Value = "2.4";
                dataGridView1.Rows[12].Cells[1].Value = "施工支洞工程";
                dataGridView1.Rows[13].Cells[0].Value = "2.5";
                dataGridView1.Rows[13].Cells[1].Value = "码头工程";
                dataGridView1.Rows[14].Cells[0].Value = "2.6";
                dataGridView1.Rows[14].Cells[1].Value = "转运站工程";
                dataGridView1.Rows[15].Cells[0].Value = "3";
                dataGridView1.Rows[15].Cells[1].Value = "施工供电工程";
                dataGridView1.Rows[16].Cells[0].Value = "3.1";
                dataGridView1.Rows[16].Cells[1].Value = "220KV供电线路";
                dataGridView1.Rows[17].Cells[0].Value = "3.2";
                dataGridView1.Rows[17].Cells[1].Value = "110KV供电线路";
                dataGridView1.Rows[18].Cells[0].Value = "3.3";
                dataGridView1.Rows[18].Cells[1].Value = "35KV供电线路";
                dataGridView1.Rows[19].Cells[0].Value = "3.4";
                dataGridView1.Rows[19].Cells[1].Value = "10KV供电线路";
                dataGridView1.Rows[20].Cells[0].Value = "3.5";
                dataGridView1.Rows[20].Cells[1].Value = "变配电设施设备(场内除外)";
                dataGridView1.Rows[21].Cells[0].Value = "4";
                dataGridView1.Rows[21].Cells[1].Value = "施工房屋建筑工程";
                dataGridView1.Rows[22].Cells[0].Value = "4.1";
                dataGridView1.Rows[22].Cells[1].Value = "施工仓库";
                dataGridView1.Rows[23].Cells[0].Value = "4.2";
                dataGridView1.Rows[23].Cells[1].Value = "办公、生活及文化福利建筑";
                dataGridView1.Rows[24].Cells[0].Value = "5";
                dataGridView1.Rows[24].Cells[1].Value = "其他施工临时工程";
                // !(i > 24) is i <= 24, so exactly the 25 seeded rows are bolded.
                for (int i = 0; !(i > 24); i++)
                {
                    dataGridView1.Rows[i].DefaultCellStyle.Font = new System.Drawing.Font("宋体", 9F, FontStyle.Bold);
                }
            }
            else
            {
                // Rows are preallocated so stored row indexes can be addressed directly. A
                // non-numeric index makes int.Parse throw, and an index of 1000 or more makes the
                // row indexer throw.
                dataGridView1.Rows.Clear();
                dataGridView1.Rows.Add(1000);
                GlobalParameter gp = doc.GetElement(pid) as GlobalParameter;
                StringParameterValue lsz = gp.GetValue() as StringParameterValue;
                // Records are separated by ';' and each holds "row,code,name,col2". For example,
                // "5,1.4,混凝土围堰工程,H2" fills row 5. A record with fewer than four fields throws on
                // value[3].
                string zfc = lsz.Value;
                string[] sj;
                string[] value;
                foreach (string zfc1 in zfc.Split(';'))
                {
                    value = zfc1.Split(',');
                    int rowindex = int.Parse(value[0]);
                    dataGridView1.Rows[rowindex].Cells[0].Value = value[1];
                    dataGridView1.Rows[rowindex].Cells[1].Value = value[2];
                    dataGridView1.Rows[rowindex].Cells[2].Value = value[3];
                    dataGridView1.Rows[rowindex].DefaultCellStyle.Font = new System.Drawing.Font("宋体", 9F, FontStyle.Bold);
                    // Rows whose third cell contains "H" get regular text in the first two cells,
                    // a light gray row and a white code cell. All other stored rows stay bold.
                    if (value[3].Contains("H"))
                    {
                        dataGridView1.Rows[rowindex].Cells[0].Style.Font = new System.Drawing.Font("宋体", 9F, FontStyle.Regular);
                        dataGridView1.Rows[rowindex].Cells[1].Style.Font = new System.Drawing.Font("宋体", 9F, FontStyle.Regular);
                        dataGridView1.Rows[rowindex].DefaultCellStyle.BackColor = Color.LightGray;
                        dataGridView1.Rows[rowindex].Cells[0].Style.BackColor = Color.White;
                    }
                }
                // Second pass: values kept on each family instance's "项目划分" parameter overwrite
                // cells of the rows loaded above.
                FilteredElementCollector collector = new FilteredElementCollector(doc);
                collector.OfClass(typeof(FamilyInstance));
                IList<Autodesk.Revit.DB.Element> elements = collector.ToElements();
                foreach (Autodesk.Revit.DB.Element elem in elements)
                {
                    // A new 有无参数 object is built for each element and run with the form's command
                    // data. The parameter is read only when its gs result is positive.
                    有无参数 有无参数 = new 有无参数();
                    有无参数.elemid = elem.Id.ToString();
                    有无参数.csmc = "项目划分";
                    有无参数.Execute(cmdDataForm, ref msgForm, elementsForm);
                    int gs2 = 有无参数.gs;
                    if (gs2 > 0)
                    {
                        Parameter p = elem.LookupParameter("项目划分");
                        string s = p.AsString();
                        if (!string.IsNullOrEmpty(s))
                        {
                            sj = s.Split(',');
                            string sz = sj[0];
                            // Only strings tagged "ls" apply here. For example,
                            // "ls,7,1.6,金属结构制作及安装工程" writes "1.6" to cell 0 and the name to cell 1
                            // of row 7, and each later field goes one column further right.
                            if (sz == "ls")
                            {
                                int hs = int.Parse(sj[1]);
                                for (int i = 2; i < sj.Length; i++)
                                {
                                    dataGridView1.Rows[hs].Cells[i - 2].Value = sj[i];
                                }
                            }
                        }
                    }
                }
                // Every "H" marker is recomputed from the grid as it now stands, so the counts
                // include values merged in from instances.
                for (int i = 0; i < dataGridView1.Rows.Count; i++)
                {
                    string content = Convert.ToString(dataGridView1.Rows[i].Cells[2].Value);
                    if (content.Contains("H"))
                    {
                        int hs = 0;
                        string c0 = Convert.ToString(dataGridView1.Rows[i].Cells[0].Value);
                        // The scan runs to the last row rather than stopping at the next sibling,
                        // so a direct child anywhere below is counted. For c0 "1" with rows "1.1",
                        // "1.2" and "1.1.1", hs is 2, because "1.1.1" has a further dot after the
                        // prefix.
                        for (int j = i + 1; j < dataGridView1.Rows.Count; j++)
                        {
                            string c3 = Convert.ToString(dataGridView1.Rows[j].Cells[0].Value);
                            // StartsWith matches only at the start of the code, so "1" does not
                            // match codes like "2.1" or "11.1" that contain it.
                            if (c3.StartsWith(c0 + ".") && !(c3.Substring((c0 + ".").Length).Contains(".")))
                            {
                                hs++;
                            }
                        }
                        // Any previous number after "H" is replaced, e.g. a stored "H5" becomes
                        // "H2".
                        dataGridView1.Rows[i].Cells[2].Value = "H" + hs;
                    }
                }
                // Marks the freshly loaded section as unchanged, which is the value the save
                // prompts at the top test against.
                File.WriteAllText(docpath + "\\bcxmhf.txt", "1");

                // Walking backwards keeps the indexes still to be visited valid as rows are
                // removed. The loop starts at Count-2 and stops above 0, so the last row and row 0
                // are never removed, even when their code is empty.
                for (int i = dataGridView1.Rows.Count - 2; i > 0; i--)
                {
                    if (Convert.ToString(dataGridView1.Rows[i].Cells[0].Value) == "") { dataGridView1.Rows.RemoveAt(i); }
                }
            }
        }
    }
}
