/*
 * Saves the project breakdown table in dataGridView1 into the Revit document, and lets the user
 * select, highlight and rename elements listed in listView1. Grid rows with a numeric element id
 * in column 2 get a tagged 项目划分 record, and in the 建筑 branch also a 数量 volume text; the other rows
 * are packed into one text global parameter per category. The helpers 有无参数, 添加参数 and 修改参数 get
 * their inputs through static fields set before each Execute call. When 有无参数 reports a gs of zero,
 * 添加参数 runs before 修改参数 writes the value. Renaming goes through the InputMC dialog, whose
 * "name×count" result feeds the same volume-times-count text.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.IO;
using Autodesk.Revit.Attributes;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using System.Text.RegularExpressions;
using System.Drawing;


namespace 造价
{
    public partial class 水利工程概算 : System.Windows.Forms.Form
    {
        /// <summary>
        /// Writes the grid into the model for each category button whose back colour is red:
        /// button92 uses tag jz with global parameter 建筑, button93 jd with 机电, button94 jj with 金结,
        /// and button95 ls with 临时. Each branch clears that category's old 项目划分 records on family
        /// instances, writes a record onto each element row, gathers the other rows into the
        /// category's global parameter and saves the document. Several buttons can be red at once,
        /// and their branches then run one after another, each saving.
        /// </summary>
        private void button6_Click(object sender, EventArgs e)
        {
            // The project-type choice is locked from this click on; the 机电 and 金结 branches write
            // its index to 工程性质.txt.
            comboBox38.Enabled = false;
            if (button92.BackColor == System.Drawing.Color.Red)
            {
                // The first pass does two jobs per row: it refreshes H child counts and fills 数量
                // for element rows.
                for (int i = 0; i < dataGridView1.Rows.Count; i++)
                {
                  
                    string gcl = Convert.ToString(dataGridView1.Rows[i].Cells[1].Value);
                    string zj = Convert.ToString(dataGridView1.Rows[i].Cells[2].Value);
                    if (zj.Contains("H"))
                    {
                        int fh = 0;
                        string jc = Convert.ToString(dataGridView1.Rows[i].Cells[0].Value);
                        for (int j = i + 1; j < dataGridView1.Rows.Count; j++)
                        {
                            string jc2 = Convert.ToString(dataGridView1.Rows[j].Cells[0].Value);
                            if (jc2.StartsWith(jc + "."))
                            {
                                string s = jc2.Substring((jc + ".").Length);
                                if (!s.Contains(".")) { fh++; }
                            }
                        }
                        dataGridView1.Rows[i].Cells[2].Value = "H" + fh;
                    }
                    // A column-2 value longer than three characters is handled as an element id
                    // and parsed with int.Parse below.
                    if (zj.Length > 3)
                    {
                        有无参数 PARAMEJD = new 有无参数();
                        添加参数 ADDX = new 添加参数();
                        修改参数 XGSLSZ = new 修改参数();
                       
                        // 有无参数 takes the element id and parameter name through static fields, and
                        // its answer is read back from the static gs; zero is handled as the
                        // parameter being absent.
                        有无参数.elemid = zj;
                        有无参数.csmc = "数量";
                        PARAMEJD.Execute(cmdDataForm, ref msgForm, elementsForm);
                        int gsxgs = 有无参数.gs;
                        // The 数量 parameter is added and filled only when the element has none yet
                        // or has it empty (a second instance of the family gets it empty), so an
                        // existing quantity is left unchanged on later saves.
                        if (gsxgs == 0 || string.IsNullOrEmpty(doc.GetElement(new ElementId(int.Parse(zj))).LookupParameter("数量").AsString()))
                        {
                            // The parameter name goes into slot 1 of the csmc array, and csgs is
                            // set to 1 for a single parameter.
                            添加参数.elemid = zj;
                            添加参数.csmc[1] = "数量";
                            添加参数.csgs = 1;
                            ADDX.Execute(cmdDataForm, ref msgForm, elementsForm);

                            string intb = zj;
                            int bb = int.Parse(intb);
                            ElementId bb1 = new ElementId(bb);
                            Element mm = doc.GetElement(bb1);
                            // 体积 comes back as a double in Revit's internal cubic feet.
                            // Multiplying by 0.3048³ gives cubic metres, rounded to three places
                            // with halves away from zero: 100 ft³ is 2.8316846592, so tj2 = 2.832.
                            Parameter blb = mm.LookupParameter("体积");
                            double tj = blb.AsDouble();
                            double tj2 = Math.Round(tj * Math.Pow(0.3048, 3), 3, MidpointRounding.AwayFromZero);
                            修改参数.elemid = zj;
                            修改参数.csmc = "数量";
                            // The text is volume, "=体积", volume, "×1" when no count is given, for
                            // example "2.832=体积2.832×1".
                            string Amstr1 = tj2 + "=体积" + tj2 + "×1";
                            if (gcl.Contains("×"))
                            {
                                // The count is the integer after the last "×" in the grid's
                                // quantity text. For "闸墩×3" with tj2 = 2.832 the value becomes
                                // "8.496=体积2.832×3". Text after "×" that is not an integer keeps
                                // the count 1.
                                int l1 = gcl.LastIndexOf("×");
                                int b1;
                                if (int.TryParse(gcl.Substring(l1 + 1), out b1))
                                {
                                    double tj3 = tj2 * b1;
                                    Amstr1 = tj3 + "=体积" + tj2 + "×" + b1;
                                }
                            }
                            修改参数.csz = Amstr1;
                            XGSLSZ.Execute(cmdDataForm, ref msgForm, elementsForm);
                        }
                    }
                }

                // Before rewriting, each family instance whose 项目划分 record starts with the jz tag
                // is blanked. Elements dropped from the grid therefore lose their old 建筑
                // assignment, while records tagged for other categories stay.
                FilteredElementCollector fec = new FilteredElementCollector(doc);
                fec.OfClass(typeof(FamilyInstance));
                IList<Element> fs = fec.ToElements();
                foreach (Element el in fs)
                {
                    Element ele = el;

                    有无参数 PARAMEJD = new 有无参数();

                    // The id text is the same digits-only form that the grid holds in column 2.
                    有无参数.elemid = el.Id.ToString();
                    有无参数.csmc = "项目划分";
                    PARAMEJD.Execute(cmdDataForm, ref msgForm, elementsForm);
                    int gsxgs = 有无参数.gs;
                    if (gsxgs > 0)
                    {
                        Parameter xmhf = ele.LookupParameter("项目划分");
                        string szxmhf = xmhf.AsString();
                        if (!string.IsNullOrEmpty(szxmhf))
                        {
                            // The tag is the first comma-separated field of the record written in
                            // the second pass below.
                            string[] xmhfs = szxmhf.Split(',');
                            string jzjydlz = xmhfs[0];
                            if (jzjydlz == "jz")
                            {
                                修改参数 XGSLSZ = new 修改参数();
                                修改参数.elemid = el.Id.ToString();
                                修改参数.csmc = "项目划分";
                                修改参数.csz = "";
                                XGSLSZ.Execute(cmdDataForm, ref msgForm, elementsForm);
                            }
                        }
                    }
                }

                // One Transaction object is run up to twice. The global parameter is created and
                // committed first so FindByName can return it, and the value is written in a
                // second Start/Commit.
                Transaction trans = new Transaction(doc, "创建全局参数");
                ElementId gidz = GlobalParametersManager.FindByName(doc, "建筑");
                // FindByName returns the invalid element id when no global parameter has that
                // name, and that id's text is "-1".
                if (gidz.ToString() == "-1")
                {
                    trans.Start();
                    GlobalParameter jz = GlobalParameter.Create(doc, "建筑", ParameterType.Text);
                    trans.Commit();
                }

                gidz = GlobalParametersManager.FindByName(doc, "建筑");
                GlobalParameter gParam = doc.GetElement(gidz) as GlobalParameter;
                string szfz = "";
                // In the second pass, rows with an empty column 0 are skipped. Column 2 decides
                // the row kind: digits only means an element id, and anything else (an H marker,
                // other text or empty) is a structural row.
                for (int i = 0; i < dataGridView1.Rows.Count; i++)
                {
                    string fbd = Convert.ToString(dataGridView1.Rows[i].Cells[0].Value);
                    if (fbd != "")
                    {
                        string jcbh = Convert.ToString(dataGridView1.Rows[i].Cells[1].Value);
                        string param = Convert.ToString(dataGridView1.Rows[i].Cells[2].Value);
                        string fz = Convert.ToString(dataGridView1.Rows[i].Cells[3].Value);
                        Regex rgno = new Regex(@"^\d+$");
                        if (!rgno.IsMatch(param))
                        {
                            // Structural rows are appended as ";row,col0,col1,col2". Rows 0 and 2
                            // holding "1","闸室","H2" and "1.1","闸墩","H0" give
                            // ";0,1,闸室,H2;2,1.1,闸墩,H0", and the row index records each entry's
                            // grid position.
                            szfz = szfz + ";" + i + "," + fbd + "," + jcbh + "," + param;
                        }
                        else
                        {
                            int ei = int.Parse(param);
                            ElementId id = new ElementId(ei);
                            Element elem = doc.GetElement(id);

                            有无参数.elemid = param;
                            有无参数.csmc = "项目划分";
                            有无参数 PARAMEJD = new 有无参数();
                            PARAMEJD.Execute(cmdDataForm, ref msgForm, elementsForm);
                            int gsxgs = 有无参数.gs;
                            // Element rows get the 项目划分 parameter added only when it is absent;
                            // the record is written in either case.
                            if (gsxgs == 0)
                            {
                                添加参数 ADDX = new 添加参数();
                                添加参数.elemid = param;
                                添加参数.csmc[1] = "项目划分";
                                添加参数.csgs = 1;
                                ADDX.Execute(cmdDataForm, ref msgForm, elementsForm);
                            }

                            修改参数 XGSLSZ = new 修改参数();
                            修改参数.elemid = param;
                            修改参数.csmc = "项目划分";
                            // The record is "jz,row,col0,col1,id,col3". Row 3 with "1.1", "闸墩×3",
                            // id 123456 and "a" gives "jz,3,1.1,闸墩×3,123456,a", and its leading jz
                            // is what the clearing loop above matches.
                            修改参数.csz = "jz," + i + "," + fbd + "," + jcbh + "," + param + "," + fz;
                            XGSLSZ.Execute(cmdDataForm, ref msgForm, elementsForm);
                        }
                    }
                }
                // This drops the leading ";" of the first entry. With no non-element row there is
                // no breakdown to store, so the parameter is deleted, as the loader does with an
                // empty one.
                if (szfz != "") { szfz = szfz.Trim().Remove(0, 1); }
                // The value object is read from the parameter and its text replaced, then written
                // back with SetValue. Both SetValue and Delete run inside the second transaction.
                StringParameterValue sp1 = gParam.GetValue() as StringParameterValue;
                sp1.Value = szfz;
                trans.Start();
                if (szfz == "") { doc.Delete(gidz); } else { gParam.SetValue(sp1); }
                trans.Commit();
                // Save writes the committed changes to the document's file before the confirmation
                // message appears.
                doc.Save();
                MessageBox.Show("已把项目划分保存到模型！");
            }

            // The 机电 branch repeats the 建筑 steps with tag jd and global parameter 机电, without the
            // H recount or 数量 filling. It also writes comboBox38's index to 工程性质.txt under docpath
            // and sets bcxmhf.txt to "1".
            if (button93.BackColor == System.Drawing.Color.Red)
            {
                File.WriteAllText(docpath + "\\工程性质.txt", comboBox38.SelectedIndex.ToString());
                FilteredElementCollector fec = new FilteredElementCollector(doc);
                fec.OfClass(typeof(FamilyInstance));
                IList<Element> fs = fec.ToElements();
                foreach (Element el in fs)
                {
                    Element ele = el;

                    有无参数 PARAMEJD = new 有无参数();

                    有无参数.elemid = el.Id.ToString();
                    有无参数.csmc = "项目划分";
                    PARAMEJD.Execute(cmdDataForm, ref msgForm, elementsForm);
                    int gsxgs = 有无参数.gs;
                    if (gsxgs > 0)
                    {
                        Parameter xmhf = ele.LookupParameter("项目划分");
                        string szxmhf = xmhf.AsString();
                        if (!string.IsNullOrEmpty(szxmhf))
                        {
                            string[] xmhfs = szxmhf.Split(',');
                            string jzjydlz = xmhfs[0];
                            // Only records tagged jd are cleared here, so 建筑, 金结 and 临时
                            // assignments on other elements survive.
                            if (jzjydlz == "jd")
                            {
                                修改参数 XGSLSZ = new 修改参数();
                                修改参数.elemid = el.Id.ToString();
                                修改参数.csmc = "项目划分";
                                修改参数.csz = "";
                                XGSLSZ.Execute(cmdDataForm, ref msgForm, elementsForm);
                            }
                        }
                    }
                }

                Transaction trans = new Transaction(doc, "创建全局参数");
                ElementId gidz = GlobalParametersManager.FindByName(doc, "机电");
                if (gidz.ToString() == "-1")
                {
                    trans.Start();
                    GlobalParameter jz = GlobalParameter.Create(doc, "机电", ParameterType.Text);
                    trans.Commit();
                }

                gidz = GlobalParametersManager.FindByName(doc, "机电");
                GlobalParameter gParam = doc.GetElement(gidz) as GlobalParameter;
                string szfz = "";
                for (int i = 0; i < dataGridView1.Rows.Count; i++)
                {
                    string fbd = Convert.ToString(dataGridView1.Rows[i].Cells[0].Value);
                    if (fbd != "")
                    {
                        string jcbh = Convert.ToString(dataGridView1.Rows[i].Cells[1].Value);
                        string param = Convert.ToString(dataGridView1.Rows[i].Cells[2].Value);
                        string fz = Convert.ToString(dataGridView1.Rows[i].Cells[3].Value);
                        Regex rgno = new Regex(@"^\d+$");
                        if (!rgno.IsMatch(param))
                        {
                            szfz = szfz + ";" + i + "," + fbd + "," + jcbh + "," + param;
                        }
                        else
                        {
                            int ei = int.Parse(param);
                            ElementId id = new ElementId(ei);
                            Element elem = doc.GetElement(id);

                            有无参数.elemid = param;
                            有无参数.csmc = "项目划分";
                            有无参数 PARAMEJD = new 有无参数();
                            PARAMEJD.Execute(cmdDataForm, ref msgForm, elementsForm);
                            int gsxgs = 有无参数.gs;
                            if (gsxgs == 0)
                            {
                                添加参数 ADDX = new 添加参数();
                                添加参数.elemid = param;
                                添加参数.csmc[1] = "项目划分";
                                添加参数.csgs = 1;
                                ADDX.Execute(cmdDataForm, ref msgForm, elementsForm);
                            }

                            修改参数 XGSLSZ = new 修改参数();
                            修改参数.elemid = param;
                            修改参数.csmc = "项目划分";
                            // The same record layout as the 建筑 branch, tagged jd so that the next
                            // 机电 save can find and clear it.
                            修改参数.csz = "jd," + i + "," + fbd + "," + jcbh + "," + param + "," + fz;
                            XGSLSZ.Execute(cmdDataForm, ref msgForm, elementsForm);
                        }
                    }
                }
                if (szfz != "") { szfz = szfz.Trim().Remove(0, 1); }
                StringParameterValue sp1 = gParam.GetValue() as StringParameterValue;
                sp1.Value = szfz;
                trans.Start();
                if (szfz == "") { doc.Delete(gidz); } else { gParam.SetValue(sp1); }
                trans.Commit();
                doc.Save();
                MessageBox.Show("已把项目划分保存到模型！");
                File.WriteAllText(docpath + "\\bcxmhf.txt", "1");
            }

            // The 金结 branch matches the 机电 branch step for step, but uses tag jj and global
            // parameter 金结.
            if (button94.BackColor == System.Drawing.Color.Red)
            {
                File.WriteAllText(docpath + "\\工程性质.txt", comboBox38.SelectedIndex.ToString());
                FilteredElementCollector fec = new FilteredElementCollector(doc);
                fec.OfClass(typeof(FamilyInstance));
                IList<Element> fs = fec.ToElements();
                foreach (Element el in fs)
                {
                    Element ele = el;

                    有无参数 PARAMEJD = new 有无参数();

                    有无参数.elemid = el.Id.ToString();
                    有无参数.csmc = "项目划分";
                    PARAMEJD.Execute(cmdDataForm, ref msgForm, elementsForm);
                    int gsxgs = 有无参数.gs;
                    if (gsxgs > 0)
                    {
                        Parameter xmhf = ele.LookupParameter("项目划分");
                        string szxmhf = xmhf.AsString();
                        if (!string.IsNullOrEmpty(szxmhf))
                        {
                            string[] xmhfs = szxmhf.Split(',');
                            string jzjydlz = xmhfs[0];
                            if (jzjydlz == "jj")
                            {
                                修改参数 XGSLSZ = new 修改参数();
                                修改参数.elemid = el.Id.ToString();
                                修改参数.csmc = "项目划分";
                                修改参数.csz = "";
                                XGSLSZ.Execute(cmdDataForm, ref msgForm, elementsForm);
                            }
                        }
                    }
                }

                Transaction trans = new Transaction(doc, "创建全局参数");
                ElementId gidz = GlobalParametersManager.FindByName(doc, "金结");
                if (gidz.ToString() == "-1")
                {
                    trans.Start();
                    GlobalParameter jz = GlobalParameter.Create(doc, "金结", ParameterType.Text);
                    trans.Commit();
                }

                gidz = GlobalParametersManager.FindByName(doc, "金结");
                GlobalParameter gParam = doc.GetElement(gidz) as GlobalParameter;
                string szfz = "";
                for (int i = 0; i < dataGridView1.Rows.Count; i++)
                {
                    string fbd = Convert.ToString(dataGridView1.Rows[i].Cells[0].Value);
                    if (fbd != "")
                    {
                        string jcbh = Convert.ToString(dataGridView1.Rows[i].Cells[1].Value);
                        string param = Convert.ToString(dataGridView1.Rows[i].Cells[2].Value);
                        string fz = Convert.ToString(dataGridView1.Rows[i].Cells[3].Value);
                        Regex rgno = new Regex(@"^\d+$");
                        if (!rgno.IsMatch(param))
                        {
                            szfz = szfz + ";" + i + "," + fbd + "," + jcbh + "," + param;
                        }
                        else
                        {
                            int ei = int.Parse(param);
                            ElementId id = new ElementId(ei);
                            Element elem = doc.GetElement(id);

                            有无参数.elemid = param;
                            有无参数.csmc = "项目划分";
                            有无参数 PARAMEJD = new 有无参数();
                            PARAMEJD.Execute(cmdDataForm, ref msgForm, elementsForm);
                            int gsxgs = 有无参数.gs;
                            if (gsxgs == 0)
                            {
                                添加参数 ADDX = new 添加参数();
                                添加参数.elemid = param;
                                添加参数.csmc[1] = "项目划分";
                                添加参数.csgs = 1;
                                ADDX.Execute(cmdDataForm, ref msgForm, elementsForm);
                            }

                            修改参数 XGSLSZ = new 修改参数();
                            修改参数.elemid = param;
                            修改参数.csmc = "项目划分";
                            修改参数.csz = "jj," + i + "," + fbd + "," + jcbh + "," + param + "," + fz;
                            XGSLSZ.Execute(cmdDataForm, ref msgForm, elementsForm);
                        }
                    }
                }
                if (szfz != "") { szfz = szfz.Trim().Remove(0, 1); }
                StringParameterValue sp1 = gParam.GetValue() as StringParameterValue;
                sp1.Value = szfz;
                trans.Start();
                if (szfz == "") { doc.Delete(gidz); } else { gParam.SetValue(sp1); }
                trans.Commit();
                doc.Save();
                MessageBox.Show("已把项目划分保存到模型！");
                File.WriteAllText(docpath + "\\bcxmhf.txt", "1");
            }

            // The 临时 branch runs the H child recount like the 建筑 branch but leaves 数量 alone. It
            // uses tag ls and global parameter 临时, and does not write 工程性质.txt.
            if (button95.BackColor == System.Drawing.Color.Red)
            {
                for (int i = 0; i < dataGridView1.Rows.Count; i++)
                {

                    string zj = Convert.ToString(dataGridView1.Rows[i].Cells[2].Value);
                    if (zj.Contains("H"))
                    {
                        int fh = 0;
                        string jc = Convert.ToString(dataGridView1.Rows[i].Cells[0].Value);
                        for (int j = i + 1; j < dataGridView1.Rows.Count; j++)
                        {
                            string jc2 = Convert.ToString(dataGridView1.Rows[j].Cells[0].Value);
                            if (jc2.StartsWith(jc + "."))
                            {
                                string s = jc2.Substring((jc + ".").Length);
                                if (!s.Contains(".")) { fh++; }
                            }
                        }
                        dataGridView1.Rows[i].Cells[2].Value = "H" + fh;
                    }
                }

                FilteredElementCollector fec = new FilteredElementCollector(doc);
                fec.OfClass(typeof(FamilyInstance));
                IList<Element> fs = fec.ToElements();
                foreach (Element el in fs)
                {
                    Element ele = el;

                    有无参数 PARAMEJD = new 有无参数();

                    有无参数.elemid = el.Id.ToString();
                    有无参数.csmc = "项目划分";
                    PARAMEJD.Execute(cmdDataForm, ref msgForm, elementsForm);
                    int gsxgs = 有无参数.gs;
                    if (gsxgs > 0)
                    {
                        Parameter xmhf = ele.LookupParameter("项目划分");
                        string szxmhf = xmhf.AsString();
                        if (!string.IsNullOrEmpty(szxmhf))
                        {
                            string[] xmhfs = szxmhf.Split(',');
                            string jzjydlz = xmhfs[0];
                            if (jzjydlz == "ls")
                            {
                                修改参数 XGSLSZ = new 修改参数();
                                修改参数.elemid = el.Id.ToString();
                                修改参数.csmc = "项目划分";
                                修改参数.csz = "";
                                XGSLSZ.Execute(cmdDataForm, ref msgForm, elementsForm);
                            }
                        }
                    }
                }

                Transaction trans = new Transaction(doc, "创建全局参数");
                ElementId gidz = GlobalParametersManager.FindByName(doc, "临时");
                if (gidz.ToString() == "-1")
                {
                    trans.Start();
                    GlobalParameter jz = GlobalParameter.Create(doc, "临时", ParameterType.Text);
                    trans.Commit();
                }

                gidz = GlobalParametersManager.FindByName(doc, "临时");
                GlobalParameter gParam = doc.GetElement(gidz) as GlobalParameter;
                string szfz = "";
                for (int i = 0; i < dataGridView1.Rows.Count; i++)
                {
                    string fbd = Convert.ToString(dataGridView1.Rows[i].Cells[0].Value);
                    if (fbd != "")
                    {
                        string jcbh = Convert.ToString(dataGridView1.Rows[i].Cells[1].Value);
                        string param = Convert.ToString(dataGridView1.Rows[i].Cells[2].Value);
                        string fz = Convert.ToString(dataGridView1.Rows[i].Cells[3].Value);
                        Regex rgno = new Regex(@"^\d+$");
                        if (!rgno.IsMatch(param))
                        {
                            szfz = szfz + ";" + i + "," + fbd + "," + jcbh + "," + param;
                        }
                        else
                        {
                            int ei = int.Parse(param);
                            ElementId id = new ElementId(ei);
                            Element elem = doc.GetElement(id);

                            有无参数.elemid = param;
                            有无参数.csmc = "项目划分";
                            有无参数 PARAMEJD = new 有无参数();
                            PARAMEJD.Execute(cmdDataForm, ref msgForm, elementsForm);
                            int gsxgs = 有无参数.gs;
                            if (gsxgs == 0)
                            {
                                添加参数 ADDX = new 添加参数();
                                添加参数.elemid = param;
                                添加参数.csmc[1] = "项目划分";
                                添加参数.csgs = 1;
                                ADDX.Execute(cmdDataForm, ref msgForm, elementsForm);
                            }

                            修改参数 XGSLSZ = new 修改参数();
                            修改参数.elemid = param;
                            修改参数.csmc = "项目划分";
                            修改参数.csz = "ls," + i + "," + fbd + "," + jcbh + "," + param + "," + fz;
                            XGSLSZ.Execute(cmdDataForm, ref msgForm, elementsForm);
                        }
                    }
                }
                if (szfz != "") { szfz = szfz.Trim().Remove(0, 1); }
                StringParameterValue sp1 = gParam.GetValue() as StringParameterValue;
                sp1.Value = szfz;
                trans.Start();
                if (szfz == "") { doc.Delete(gidz); } else { gParam.SetValue(sp1); }
                trans.Commit();
                doc.Save();
                MessageBox.Show("已把项目划分保存到模型！");
                File.WriteAllText(docpath + "\\bcxmhf.txt", "1");
            }
            // bcxmhf.txt is set to "1" after every click, whichever branches ran, and also when no
            // button is red.
            File.WriteAllText(docpath + "\\bcxmhf.txt", "1");
        }

        /// <summary>
        /// When a list row is chosen, it is highlighted, the matching element is selected and shown
        /// in Revit, and its name is shown in label123. Column 2 of each item holds the element id
        /// and column 1 the name.
        /// </summary>
        private void listView1_SelectedIndexChanged_1(object sender, EventArgs e)
        {
            if (listView1.SelectedItems.Count != 0)
            {
                // Only one row stays blue: any earlier blue row is set back to black on white
                // before the new one is coloured.
                for (int i = 0; i < listView1.Items.Count; i++)
                {
                    if (listView1.Items[i].BackColor == System.Drawing.Color.Blue)
                    {
                        listView1.Items[i].BackColor = System.Drawing.Color.White;
                        listView1.Items[i].ForeColor = System.Drawing.Color.Black;
                    }
                }
                // label123 is moved onto the first tab page, 3 pixels inside elementHost1's
                // top-left corner, and BringToFront keeps it above elementHost1.
                label123.Left = elementHost1.Left + 3;
                label123.Top = elementHost1.Top + 3;
                label123.Parent = tabControl1.TabPages[0];
                label123.BringToFront();

                listView1.SelectedItems[0].BackColor = System.Drawing.Color.Blue;
                listView1.SelectedItems[0].ForeColor = System.Drawing.Color.White;
                int index = listView1.SelectedItems[0].Index;
                string mm = listView1.Items[index].SubItems[0].Text;
                string mc = listView1.Items[index].SubItems[1].Text;
                string big1 = listView1.Items[index].SubItems[2].Text;
                int i3 = int.Parse(big1);
                ElementId id = new ElementId(i3);
                IList<ElementId> m_ids = new List<ElementId>();
                m_ids.Add(id);

                // Selection and the view override run inside one transaction. The override starts
                // from the element's existing overrides in the active view and only sets
                // projection lines to black.
                Transaction trans = new Transaction(doc, "选择模型");
                Autodesk.Revit.UI.Selection.Selection sel = uidoc.Selection;
                trans.Start();
                sel.SetElementIds(m_ids);
                OverrideGraphicSettings test = new OverrideGraphicSettings();
                test = doc.ActiveView.GetElementOverrides(id);
                test.SetProjectionLineColor(new Autodesk.Revit.DB.Color(0, 0, 0));
                doc.ActiveView.SetElementOverrides(id, test);
                // The document is regenerated before the commit. After it, ShowElements brings the
                // element into view and RefreshActiveView redraws the view.
                doc.Regenerate();
                trans.Commit();
                uidoc.ShowElements(id);
                uidoc.RefreshActiveView();
                label123.Visible = true;
                label123.Text = mc;
            }
        }

        /// <summary>
        /// A double-click renames the chosen element and then rewrites its 名称, 数量 and 单位 parameters
        /// from the new name and the element's volume.
        /// </summary>
        private void listView1_DoubleClick(object sender, EventArgs e)
        {
            string med = "";
            int index = listView1.SelectedItems[0].Index;
            med = listView1.Items[index].SubItems[1].Text;
            string newm = InputMC("模型名称设置对话框", "请输入选择部分在概预算中的名称：", med);
            // An empty result comes from Cancel or a cleared name box, and then nothing is
            // changed.
            if (newm != "")
            {
                string big1 = listView1.Items[index].SubItems[2].Text;
                int pid = int.Parse(big1);
                ElementId xid = new ElementId(pid);
                Element elem = doc.GetElement(xid);

                // 有无参数.elemid is set once here and stays in the static field for the later 数量 and
                // 单位 checks, which only change csmc.
                有无参数.elemid = big1;
                有无参数.csmc = "名称";
                有无参数 PARAMEJD = new 有无参数();
                添加参数 ADDX = new 添加参数();
                修改参数 XGSLSZ = new 修改参数();
                PARAMEJD.Execute(cmdDataForm, ref msgForm, elementsForm);
                int gsxgs = 有无参数.gs;
                if (gsxgs == 0)
                {
                    添加参数.elemid = big1;
                    添加参数.csmc[1] = "名称";
                    添加参数.csgs = 1;
                    ADDX.Execute(cmdDataForm, ref msgForm, elementsForm);
                }

                修改参数.elemid = big1;
                修改参数.csmc = "名称";
                修改参数.csz = newm;
                XGSLSZ.Execute(cmdDataForm, ref msgForm, elementsForm);
                listView1.Items[index].SubItems[1].Text = newm;


                // The volume is converted to cubic metres as in button6_Click. The integer after
                // the last "×" of the new name multiplies it, so "闸墩×3×2", produced by entering a
                // count of 2 for "闸墩×3", uses 2.
                Parameter blb = elem.LookupParameter("体积");
                double tj = blb.AsDouble();
                double tj2 = Math.Round(tj * Math.Pow(0.3048, 3), 3, MidpointRounding.AwayFromZero);
                有无参数.csmc = "数量";
                PARAMEJD.Execute(cmdDataForm, ref msgForm, elementsForm);
                gsxgs = 有无参数.gs;
                // Unlike the save button, this always overwrites 数量. Both branches build the same
                // text, and the else branch adds the parameter first.
                if (gsxgs > 0)
                {
                    修改参数.elemid = elem.Id.ToString();
                    修改参数.csmc = "数量";
                    string Amstr1 = tj2 + "=体积" + tj2 + "×1";
                    if (newm.Contains("×"))
                    {
                        int l1 = newm.LastIndexOf("×");
                        int b1;
                        if (int.TryParse(newm.Substring(l1 + 1), out b1))
                        {
                            double tj3 = tj2 * b1;
                            Amstr1 = tj3 + "=体积" + tj2 + "×" + b1;
                        }
                    }
                    修改参数.csz = Amstr1;
                    XGSLSZ.Execute(cmdDataForm, ref msgForm, elementsForm);
                }
                else
                {
                    添加参数.elemid = elem.Id.ToString();
                    添加参数.csmc[1] = "数量";
                    添加参数.csgs = 1;
                    ADDX.Execute(cmdDataForm, ref msgForm, elementsForm);

                    修改参数.elemid = elem.Id.ToString();
                    修改参数.csmc = "数量";
                    string Amstr1 = tj2 + "=体积" + tj2 + "×1";
                    if (newm.Contains("×"))
                    {
                        int l1 = newm.LastIndexOf("×");
                        int b1;
                        if (int.TryParse(newm.Substring(l1 + 1), out b1))
                        {
                            double tj3 = tj2 * b1;
                            Amstr1 = tj3 + "=体积" + tj2 + "×" + b1;
                        }
                    }
                    修改参数.csz = Amstr1;
                    XGSLSZ.Execute(cmdDataForm, ref msgForm, elementsForm);
                }
                // 修改参数.elemid still holds the id set in the 数量 step, so the 单位 write only changes
                // the name and value; the unit is always "m3".
                有无参数.csmc = "单位";
                PARAMEJD.Execute(cmdDataForm, ref msgForm, elementsForm);
                gsxgs = 有无参数.gs;
                if (gsxgs == 0)
                {
                    添加参数.elemid = elem.Id.ToString();
                    添加参数.csmc[1] = "单位";
                    添加参数.csgs = 1;
                    ADDX.Execute(cmdDataForm, ref msgForm, elementsForm);
                }
                修改参数.csmc = "单位";
                修改参数.csz = "m3";
                XGSLSZ.Execute(cmdDataForm, ref msgForm, elementsForm);
            }
        }
        /// <summary>
        /// Shows a modal dialog with a name box filled with Default and a small count box. It
        /// returns the name with "×count" appended: "闸墩" with count "3" gives "闸墩×3". An empty
        /// count or "1" returns the name alone, so a default already ending in "×3" comes back
        /// unchanged when the count is left blank. Cancel returns "".
        /// </summary>
        private string InputMC(string Caption, string Hint, string Default)
        {
            System.Windows.Forms.Form Prompt = new System.Windows.Forms.Form();
            Prompt.MinimizeBox = false;
            Prompt.MaximizeBox = false;
            Prompt.StartPosition = FormStartPosition.CenterScreen;
            Prompt.Width = 420;
            Prompt.Height = 150;
            Prompt.Text = Caption;

            System.Windows.Forms.Label label = new System.Windows.Forms.Label();
            label.Text = Hint;
            label.Left = 10;
            label.Top = 20;
            label.Parent = Prompt;
            label.AutoSize = true;

            System.Windows.Forms.TextBox textBox = new System.Windows.Forms.TextBox();
            textBox.Left = 30;
            textBox.Top = 45;
            textBox.Width = 285;
            textBox.Parent = Prompt;
            textBox.Text = Default;
            // SelectAll on the filled text lets typing replace the old name at once.
            textBox.SelectAll();

            System.Windows.Forms.TextBox textBox2 = new System.Windows.Forms.TextBox();
            textBox2.Left = 315;
            textBox2.Top = 45;
            textBox2.Width = 45;
            textBox2.Parent = Prompt;
            textBox2.Text = "";

            System.Windows.Forms.Label label2 = new System.Windows.Forms.Label();
            label2.Text = "个数：";
            label2.Left = 315;
            label2.Top = 20;
            label2.Parent = Prompt;
            label2.AutoSize = true;

            System.Windows.Forms.Button buttonOK = new System.Windows.Forms.Button();
            buttonOK.Left = 230;
            buttonOK.Top = 80;
            buttonOK.Parent = Prompt;
            buttonOK.Text = "确定";
            // AcceptButton makes Enter act as 确定. Closing the window without a button makes
            // ShowDialog return Cancel, which takes the "" path.
            Prompt.AcceptButton = buttonOK;
            buttonOK.DialogResult = DialogResult.OK;

            System.Windows.Forms.Button buttonCancel = new System.Windows.Forms.Button();
            buttonCancel.Left = 315;
            buttonCancel.Top = 80;
            buttonCancel.Parent = Prompt;
            buttonCancel.Text = "取消";
            buttonCancel.DialogResult = DialogResult.Cancel;

            try
            {
                if (Prompt.ShowDialog() == DialogResult.OK)
                {
                    // The count text is not checked as a number. "abc" yields "name×abc", and the
                    // 数量 step then keeps the count 1 because TryParse fails.
                    if (textBox2.Text == "1" || textBox2.Text == "")
                    {
                        return textBox.Text;
                    }
                    else
                    {
                        return textBox.Text + "×" + textBox2.Text;
                    }
                }
                else
                {
                    textBox.Text = "";
                    return "";
                }

            }
            finally
            {
                // The dialog is disposed in finally, so its controls are released on OK, on Cancel
                // and on any exception.
                Prompt.Dispose();
            }
        }
    }
}
