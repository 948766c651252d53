/*
 * Applies a chosen norm entry from a text library to a Revit element and stores its labour,
 * material, machine, mix, process and rate strings as parameters on that element. The selection
 * handler parses the norm file, may ask the user to pick one alternative machine, builds the rate
 * string from three global parameters and a thirteen-line indirect-rate file, and writes each
 * string through 修改参数. If the norm lists mix processes, tphde handles them one per call using the
 * shared fields k, phgx, phsl and the ph* accumulators, recursing until phsl reaches zero. It then
 * rewrites 配合 and clears the accumulators. Every parameter call sets static fields (elemid, csmc,
 * csz, csgs) before Execute, and 有无参数 and 读取参数 return their results in the static fields gs and
 * csz.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Autodesk.Revit.Attributes;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using Form = System.Windows.Forms.Form;
using Color = System.Drawing.Color;

namespace 造价
{
    public partial class 水利工程概算 : Form
    {
        /// <summary>
        /// Runs when a norm is picked in comboBox333. The norm file name is the picked text plus
        /// ".txt" under jiepath. The process text comes from the file named by comboBox222. Nothing
        /// is written to the element until parsing succeeds and the rate checks pass.
        /// </summary>
        private void comboBox333_SelectedIndexChanged(object sender, EventArgs e)
        {
            string gxssss = "";
            // The whole process file goes unchanged into the 工序 parameter. Reading it and opening
            // the reader both happen outside the try, so a missing file is not handled by the
            // catch below.
            gxssss = File.ReadAllText(jiepath + "\\" + comboBox222.Text + ".txt");
            string mmc = jiepath + "\\" + comboBox333.Text + ".txt";
            StreamReader read = new StreamReader(mmc);
            string rgs = "";
            string des = "";
            string cls = "";
            string jxs = "";
            string gs = "";
            string jxsx = "";
            string peihes = "";
            try
            {
                // The norm name from its sixth character on follows the first line. For example,
                // "12345Name" adds ",Name"; the first five characters are used elsewhere as the
                // code.
                des = read.ReadLine() + "," + comboBox333.Text.Substring(5);
                for (int i = 1; i <= 4; i++)
                {
                    rgs = rgs + ";" + read.ReadLine();
                }
                // Lines two to five are joined with ";", then line six goes in front. Lines
                // "a","b","c","d","e" give "e;a;b;c;d".
                rgs = read.ReadLine() + rgs;
                cls = read.ReadLine();
                string[] strl = cls.Split(',');
                // The header's leading field holds the material row count, as in "材料3,..." giving
                // 3. A non-number makes int.Parse throw into the catch.
                int j = int.Parse(strl[0].Replace("材料", "").Trim());
                for (int i = 1; i <= j; i++)
                {
                    string dd = read.ReadLine();
                    string[] ff = dd.Split(',');
                    // Rows with an empty third field are dropped. A row with fewer than three
                    // fields throws into the catch.
                    if (ff[2] != "")
                    {
                        if (ff[0].Contains("混凝土") || ff[0].Contains("砂浆"))
                        {
                            // The strength grade comes from cell 1 of the current grid row, not
                            // from the norm file.
                            string strr = System.Convert.ToString(dataGridView2.CurrentRow.Cells[1].Value);
                            if (strr.Contains("混凝土") && strr.Contains("C"))
                            {
                                int index = strr.IndexOf("C");
                                // Takes "C" and the two characters after it. "C25混凝土" gives "C25",
                                // and the material becomes "C25混凝土" with only its first three
                                // fields kept.
                                string st = strr.Substring(index, 3);
                                dd = st + ff[0] + "," + ff[1] + "," + ff[2];
                            }
                            // Both checks can match one text, and the mortar check runs second, so
                            // its result wins.
                            if (strr.Contains("M") && strr.Contains("浆"))
                            {
                                int index = strr.IndexOf("M");
                                string st = strr.Substring(index, 4);
                                // Takes four characters from "M" and drops a trailing 浆. "M10浆砌石"
                                // gives "M10浆", then "M10"; "M7.5砂浆" keeps "M7.5".
                                if (st.Substring(3) == "浆")
                                {
                                    st = st.Remove(3);
                                }
                                dd = st + ff[0] + "," + ff[1] + "," + ff[2];
                            }
                        }
                        // Each kept row becomes ",row;". Rows "a,b,1" and "c,d,2" give
                        // ",a,b,1;,c,d,2;" before the last ";" is cut.
                        gs = gs + "," + dd + ";";
                    }
                }
                if (gs != "")
                {
                    gs = gs.Remove(gs.Length - 1);
                }
                jxs = read.ReadLine();
                string[] jxsxx = jxs.Split(',');
                // Same header format as the materials, with "机械" before the count.
                int jxsn = int.Parse(jxsxx[0].Replace("机械", "").Trim());
                string jxss = "";
                List<string> ctr = new List<string>();
                for (int i = 1; i <= jxsn; i++)
                {
                    string dd = read.ReadLine();
                    string[] ff = dd.Split(',');
                    if (ff[2] != "")
                    {
                        // Names starting with "X" are alternatives. Each adds one "x" to jxss and
                        // one to jxsx, leaving a placeholder run in jxsx where the chosen row
                        // goes. An empty name throws into the catch.
                        if (ff[0].Substring(0, 1) == "X")
                        {
                            ctr.Add(dd);
                            jxss += "x";
                            jxsx += "x";
                        }
                        else
                        {
                            jxsx = jxsx + "," + dd + ";";
                        }
                    }
                }
                if (ctr.Count > 0)
                {
                    // The dialog, grid and button are rebuilt on each selection and held in the
                    // fields qtzjflForm, dataview and btnok.
                    qtzjflForm = new Form();
                    qtzjflForm.MinimizeBox = false;//删除最小化
                    qtzjflForm.MaximizeBox = false;//删除最大化按钮
                    qtzjflForm.StartPosition = FormStartPosition.CenterScreen;
                    qtzjflForm.Width = 275;
                    qtzjflForm.Height = 280;
                    qtzjflForm.Text = "需要用户选择其中一项";
                    qtzjflForm.FormBorderStyle = FormBorderStyle.FixedSingle;

                    dataview = new DataGridView();
                    dataview.ColumnCount = 3;   //列数
                    dataview.ColumnHeadersVisible = true; //显示标题行
                    dataview.Columns[0].Name = "项目";
                    dataview.Columns[1].Name = "单位";
                    dataview.Columns[2].Name = "数量";

                    dataview.ColumnHeadersHeight = 38; //标题行高度
                    // One grid row per alternative, filled below in the same order as ctr.
                    dataview.Rows.Add(ctr.Count);
                    dataview.AllowUserToResizeRows = false; //用户不能改变行的大小
                    dataview.Width = 260; //宽度
                    dataview.Height = 201; //高度
                    dataview.Parent = qtzjflForm;  //放到窗体中
                    dataview.RowHeadersVisible = false; //表头栏不可见
                    dataview.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
                    dataview.Columns[0].AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;
                    dataview.Columns[1].AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;
                    dataview.Columns[2].AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
                    dataview.Columns[0].DividerWidth = 1;
                    dataview.Columns[1].DividerWidth = 1;
                    dataview.Columns[2].DividerWidth = 1;

                    btnok = new Button();
                    btnok.Width = 40;
                    btnok.Height = 22;
                    btnok.Parent = qtzjflForm;
                    btnok.Left = 200;
                    btnok.Top = dataview.Height + 10;
                    btnok.Text = "确定";
                    qtzjflForm.AcceptButton = btnok;
                    // Clicking the button closes the dialog with OK. AcceptButton makes Enter do
                    // the same.
                    btnok.DialogResult = DialogResult.OK;
                    btnok.Enabled = true;
                    dataview.ColumnHeadersDefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
                    foreach (DataGridViewColumn column in dataview.Columns)
                    {
                        column.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
                        column.SortMode = DataGridViewColumnSortMode.NotSortable;
                    }
                    for (int i = 0; i < ctr.Count; i++)
                    {
                        string[] scc = ctr[i].Split(',');
                        // The leading "X" is stripped for display only; the stored choice uses the
                        // displayed name.
                        dataview.Rows[i].Cells[0].Value = scc[0].Substring(1);
                        dataview.Rows[i].Cells[1].Value = scc[1];
                        dataview.Rows[i].Cells[2].Value = scc[2];
                    }
                    // Clears the default selection of the first row so an untouched OK takes the
                    // "请选择一项" path.
                    dataview.Rows[0].Selected = false;
                    if (qtzjflForm.ShowDialog() == DialogResult.OK)
                    {
                        if (dataview.SelectedRows.Count != 0)
                        {
                            // CurrentRow is read; with full-row selection it is the row the user
                            // clicked.
                            mcs = System.Convert.ToString(dataview.CurrentRow.Cells[0].Value);
                            dws = System.Convert.ToString(dataview.CurrentRow.Cells[1].Value);
                            sls = System.Convert.ToString(dataview.CurrentRow.Cells[2].Value);

                            // Begins with "," to match the ",row" form of the other machine
                            // entries.
                            xzxss = "," + mcs + "," + dws + "," + sls;
                            des += mcs;//注意将套用的目次名加入原来的定额中
                            // The machine name is also appended to the visible text of comboBox33.
                            comboBox33.Text += mcs;
                        }
                        else
                        {
                            MessageBox.Show("请选择一项！");
                            // Shows the dialog again. Without OK and a selected row, nothing is
                            // written.
                            if (qtzjflForm.ShowDialog() == DialogResult.OK && dataview.SelectedRows.Count != 0)
                            {
                                mcs = System.Convert.ToString(dataview.CurrentRow.Cells[0].Value);
                                dws = System.Convert.ToString(dataview.CurrentRow.Cells[1].Value);
                                sls = System.Convert.ToString(dataview.CurrentRow.Cells[2].Value);
                                xzxss = "," + mcs + "," + dws + "," + sls;
                                des += mcs;
                                comboBox33.Text += mcs;
                            }
                            else
                            {
                                MessageBox.Show("没套成功！");
                                read.Close();
                                return;
                            }
                        }
                    }
                    else
                    {
                        // Closing or cancelling the dialog returns here before anything is
                        // written.
                        MessageBox.Show("没套成功！");
                        return;
                    }
                }
                if (jxsx != "")
                {
                    // Replaces the whole run of "x" markers with the chosen machine row. For
                    // example, "xx,b;" with the choice "pump,h,2" becomes ",pump,h,2,b;". xzxss was
                    // just set by the choice above; without a choice the method has returned.
                    if (jxss.Length > 0 && xzxss.Length > 0)
                    {
                        jxsx = jxsx.Replace(jxss, xzxss);
                    }
                    // Cuts the trailing ";", so ",a;,b;" becomes ",a;,b".
                    if (jxsx.Substring(jxsx.Length - 1) == ";")
                    {
                        jxsx = jxsx.Remove(jxsx.Length - 1);
                    }
                }
                string peihe;
                // Every line after the machine rows is a mix process line. Blank lines are
                // skipped, and each other line becomes ",line&".
                while ((peihe = read.ReadLine()) != null)
                {
                    if (peihe != "")
                    {
                        peihes = peihes + "," + peihe + "&";
                    }
                }
                read.Close();
                if(peihes!="")
                {
                    // Cuts the trailing "&". Two lines "mixA,m3,1" and "mixB,m3,2" give
                    // ",mixA,m3,1&,mixB,m3,2".
                    peihes = peihes.Remove(peihes.Length - 1);
                }
            }
            catch
            {
                // Any exception in parsing lands here, including a bad count, a short row or
                // running past the end of the file. The handler then returns with no parameter
                // changed.
                MessageBox.Show("定额有问题，请到定额管理中检查定额！");
                read.Close();
                return;
            }

            // The target element's id is taken from column 7 of the current row and reused by
            // every parameter call below.
            nameid = System.Convert.ToString(dataGridView2.CurrentRow.Cells[7].Value);
            有无参数.elemid = nameid;
            有无参数.csmc = "定额";
            有无参数 有无 = new 有无参数();
            有无.Execute(cmdDataForm, ref msgForm, elementsForm);
            // gs holds what 有无参数 reported for 定额 on this element. When it is 0, the eight
            // parameters below are created first.
            int x = 有无参数.gs;

            添加参数 添加 = new 添加参数();
            添加参数.elemid = nameid;
            if (x == 0)
            {
                // Names go in slots 1 to 8, and csgs tells 添加参数 how many slots to use.
                添加参数.csmc[1] = "定额";
                添加参数.csmc[2] = "人工";
                添加参数.csmc[3] = "材料";
                添加参数.csmc[4] = "机械";
                添加参数.csmc[5] = "配合";
                添加参数.csmc[6] = "工序";
                添加参数.csmc[7] = "费率";
                添加参数.csmc[8] = "工程单价";
                添加参数.csgs = 8;
                添加.Execute(cmdDataForm, ref msgForm, elementsForm);
            }

            Autodesk.Revit.DB.ElementId id;
            Autodesk.Revit.DB.ElementId id4;
            Autodesk.Revit.DB.ElementId id5;
            // FindByName gives InvalidElementId, whose text is "-1", when a name is absent. If any
            // of the three is missing, button24 turns red and nothing is written.
            id = Autodesk.Revit.DB.GlobalParametersManager.FindByName(doc, "其他直接费率");
            id4 = Autodesk.Revit.DB.GlobalParametersManager.FindByName(doc, "利润率");
            id5 = Autodesk.Revit.DB.GlobalParametersManager.FindByName(doc, "税率");

            if (id.ToString() == "-1" || id4.ToString() == "-1" || id5.ToString() == "-1")
            {
                MessageBox.Show("先点击“费率表”按钮设置费率！");
                button24.BackColor = Color.Red;
                button24.ForeColor = Color.White;
            }
            else
            {
                Autodesk.Revit.DB.GlobalParameter globalz = doc.GetElement(id) as Autodesk.Revit.DB.GlobalParameter;
                Autodesk.Revit.DB.StringParameterValue parAsValueString = globalz.GetValue() as Autodesk.Revit.DB.StringParameterValue;
                string par_value = parAsValueString.Value;
                string[] aa = par_value.Split(',');
                // Only the last comma field of 其他直接费率 is used, so "a,b,2.5" gives "2.5".
                string cc = aa[aa.Length - 1];

                Autodesk.Revit.DB.GlobalParameter global4 = doc.GetElement(id4) as Autodesk.Revit.DB.GlobalParameter;
                Autodesk.Revit.DB.StringParameterValue parAsValueString4 = global4.GetValue() as Autodesk.Revit.DB.StringParameterValue;
                string par_value4 = parAsValueString4.Value;
                Autodesk.Revit.DB.GlobalParameter global5 = doc.GetElement(id5) as Autodesk.Revit.DB.GlobalParameter;
                Autodesk.Revit.DB.StringParameterValue parAsValueString5 = global5.GetValue() as Autodesk.Revit.DB.StringParameterValue;
                string par_value5 = parAsValueString5.Value;

                // File line n goes into fl[n] for n from 1 to 13. Slots 0 and 14 stay null, and
                // the xh values 1 to 12 index the filled slots.
                string[] fl = new string[15];
                if (System.IO.File.Exists(docpath + "\\间接费率.txt"))
                {
                    StreamReader re = new StreamReader(docpath + "\\间接费率.txt");
                    for (int i = 1; i <= 13; i++)
                    {
                        fl[i] = re.ReadLine();
                    }
                    re.Close();
                }
                else
                {
                    MessageBox.Show("点击“费率表”按钮设置间接费率！");
                    button24.BackColor = Color.Red;
                    button24.ForeColor = Color.White;
                    return;
                }

                // The first character of the norm name picks the indirect-rate line. For example,
                // "4..." picks line 5, or line 6 when the name contains "钢筋". A first character
                // outside 1 to 9 leaves xh at 0, which has no line, and nothing is written.
                string x2 = comboBox333.Text.Substring(0, 1);
                int xh = 0;
                switch (x2)
                {
                    case "1":
                        xh = 1;
                        break;
                    case "2":
                        xh = 2;
                        break;
                    case "3":
                        xh = 2; if (comboBox333.Text.Contains("土料")) { xh = 1; } break;
                    case "4":
                        xh = 5; if (comboBox333.Text.Contains("钢筋")) { xh = 6; } break;
                    case "5":
                        xh = 4;
                        break;
                    case "6":
                        xh = 3;
                        break;
                    case "7":
                        xh = 7;
                        break;
                    case "8":
                        xh = 9;
                        break;
                    case "9":
                        xh = 12;
                        break;
                }
                //判断是要用哪个费率
                int leix = 0;
                // The project type picks the column inside the chosen rate line. Text other than
                // the three cases leaves column 0.
                switch (comboBox38.Text)
                {
                    case "枢纽工程":
                        leix = 0;
                        break;
                    case "引水工程":
                        leix = 1;
                        break;
                    case "河道工程":
                        leix = 2;
                        break;
                }
                if (xh == 0)
                {
                    MessageBox.Show("定额编号的首位不是1～9，没有对应的间接费率！");
                    return;
                }
                // With fl[5] "6.5,6.0,5.5" and 引水工程, near[1] gives "6.0". A line with fewer fields
                // than leix needs throws outside the catch.
                string[] near = fl[xh].Split(',');
                string str = near[leix];
                // The rate string is direct rate, indirect rate, profit rate and tax rate, in that
                // order.
                string gxtx = cc + "," + str + "," + par_value4 + "," + par_value5;

                // One 修改参数 instance is reused for every write. Only the static csmc and csz change
                // between calls, and elemid stays set.
                修改参数 修改 = new 修改参数();
                修改参数.elemid = nameid;
                修改参数.csmc = "费率";
                修改参数.csz = gxtx;
                修改.Execute(cmdDataForm, ref msgForm, elementsForm);

                // The document is saved after the rate write and saved again at the end of this
                // branch.
                doc.Save();

                修改参数.elemid = nameid;
                修改参数.csmc = "定额";
                修改参数.csz = des;
                修改.Execute(cmdDataForm, ref msgForm, elementsForm);

                修改参数.csmc = "人工";
                修改参数.csz = rgs;
                修改.Execute(cmdDataForm, ref msgForm, elementsForm);

                修改参数.csmc = "材料";
                修改参数.csz = gs;
                修改.Execute(cmdDataForm, ref msgForm, elementsForm);

                修改参数.csmc = "机械";
                修改参数.csz = jxsx;
                修改.Execute(cmdDataForm, ref msgForm, elementsForm);

                修改参数.csmc = "配合";
                修改参数.csz = peihes;
                修改.Execute(cmdDataForm, ref msgForm, elementsForm);

                修改参数.csmc = "工序";
                修改参数.csz = gxssss;
                修改.Execute(cmdDataForm, ref msgForm, elementsForm);

                // The cell shows the five-character norm code. The code is cleared again when mix
                // processes are pending.
                dataGridView2.CurrentCell.Value = comboBox333.Text.Substring(0, 5);
                if (peihes != "")
                {
                    dataGridView2.CurrentCell.Value = "";
                    k = 0;
                    phgx = peihes.Split('&');
                    // k indexes phgx and phsl counts the mixes left. Each entry starts with ",",
                    // so field 1 is the process name. ",mixA,m3,1&,mixB,m3,2" gives two entries,
                    // phsl 2 and phgxmc "mixA".
                    phsl = phgx.Length;
                    string[] pppp = phgx[k].Split(',');
                    phgxmc = pppp[1];

                    // tphde works through the mixes and, after the last one, puts the code back in
                    // the cell.
                    tphde(phgxmc);
                }
                else
                {
                    //1查询本图元有没配合
                    有无参数.csmc = "配合定额";
                    // Reuses the same 有无 instance with only csmc changed, so the query targets the
                    // same element.
                    有无.Execute(cmdDataForm, ref msgForm, elementsForm);
                    int huo2 = 有无参数.gs;

                    if (huo2 > 0)//说明该图元有以前套的配合定额，需要先清空，这样连接工程单价统计表会统计不到
                    {
                        修改参数.csmc = "配合定额";
                        修改参数.csz = "";
                        修改.Execute(cmdDataForm, ref msgForm, elementsForm);

                        修改参数.csmc = "配合人工";
                        修改参数.csz = "";
                        修改.Execute(cmdDataForm, ref msgForm, elementsForm);

                        修改参数.csmc = "配合材料";
                        修改参数.csz = "";
                        修改.Execute(cmdDataForm, ref msgForm, elementsForm);

                        修改参数.csmc = "配合机械";
                        修改参数.csz = "";
                        修改.Execute(cmdDataForm, ref msgForm, elementsForm);

                        修改参数.csmc = "配合单价";
                        修改参数.csz = "";
                        修改.Execute(cmdDataForm, ref msgForm, elementsForm);

                        修改参数.csmc = "配合工序";
                        修改参数.csz = "";
                        修改.Execute(cmdDataForm, ref msgForm, elementsForm);
                    }
                    // With no mixes, the pickers are hidden here and the tab returns to width w1.
                    // tphde does the same when mixes exist.
                    dataGridView2.Focus();
                    dataGridView2.CurrentCell.Selected = true;
                    dataGridView2.CurrentCell.ToolTipText = comboBox333.Text + mcs;
                    label8.Visible = false;
                    label7.Visible = false;
                    label4.Visible = false;
                    comboBox333.Visible = false;
                    comboBox222.Visible = false;
                    comboBox444.Visible = false;
                    comboBox222.DroppedDown = false;
                    tabControl2.Width = w1;
                }
                doc.Save();
            }
        }
        /// <summary>
        /// Enables the dialog's OK button on a cell click. The button is already enabled when it is
        /// built.
        /// </summary>
        private void dataview_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            btnok.Enabled = true;
        }

        /// <summary>
        /// Applies the norm for one mix process named phgxmc, or opens the library pickers when
        /// that process has no file under docpath. On success it adds this mix to the ph*
        /// accumulators, rewrites the six 配合 parameters and recurses for the next phgx entry while
        /// phsl stays above zero.
        /// </summary>
        void tphde(string phgxmc)
        {
            if (File.Exists(docpath+"\\"+phgxmc+".txt"))//如果该配合工序存在就套用定额
            {
                string nrrr = File.ReadAllText(docpath + "\\" + phgxmc+".txt");
                // The process file is comma text: field 0 names a process file, and field 1 names
                // a norm file whose first five characters are its code.
                string[] nrr = nrrr.Split(',');

                if (File.Exists(docpath + "\\" + nrr[1].Substring(0, 5)+".txt"))
                {
                    // Deletes any file in docpath named by the five-character code of this norm.
                    File.Delete(docpath + "\\" + nrr[1].Substring(0, 5)+".txt");
                }
                // gxss keeps its value between calls, and each call adds "&" followed by the
                // process text. The Substring(1) drops the "&" only when it leads the text, as in
                // tphde1.
                gxss = gxss + "&" + File.ReadAllText(docpath + "\\" + nrr[0]+".txt"); //配合工序
                if (gxss != "")
                {
                    gxss = gxss.StartsWith("&") ? gxss.Substring(1) : gxss;
                }
                else
                {
                    return;
                }
                // Reads the same layout as the selection handler, but every material and machine
                // row is kept whole. There is no grade prefix, no empty-quantity filter and no
                // alternative choice.
                StreamReader read = new StreamReader(docpath + "\\" + nrr[1]+".txt");  //导入定额
                string rgs = "";
                string des = "";
                string cls = "";
                string jxs = "";

                // Same composition as the handler: first line, then the norm name from its sixth
                // character on.
                des = read.ReadLine() + "," + nrr[1].Substring(5);
                for (int i = 1; i <= 4; i++)
                {
                    rgs = rgs + ";" + read.ReadLine();
                }
                rgs = read.ReadLine() + rgs;

                cls = read.ReadLine();
                string[] strl = cls.Split(',');
                int j = int.Parse(strl[0].Replace("材料", "").Trim());
                string gs = "";
                for (int i = 1; i <= j; i++)
                {
                    gs = gs + "," + read.ReadLine() + ";";
                }
                // When the count is 0, gs stays empty.
                if (gs != "")
                {
                    gs = gs.Remove(gs.Length - 1);
                }

                // Machine header count, parsed like the material count. Parse errors here are not
                // caught in this method.
                string jxsx = read.ReadLine();
                string[] jxsxx = jxsx.Split(',');
                int jxsn = int.Parse(jxsxx[0].Replace("机械", "").Trim());
                for (int i = 1; i <= jxsn; i++)
                {
                    jxs = jxs + "," + read.ReadLine() + ";";
                }
                read.Close();
                if(jxs!="")
                {
                    jxs = jxs.Remove(jxs.Length - 1);
                }
                // Each mix becomes one "&" segment. Substring(1) drops the lead "&", which holds
                // only if the accumulators start empty; the final call clears them. After two
                // calls, "&d1&d2" gives "d1&d2".
                phdes = phdes + "&" + des;
                phrgs = phrgs + "&" + rgs;
                phcls = phcls + "&" + gs;
                phjxs = phjxs + "&" + jxs;

                string peihe1 = phdes.Substring(1);
                string peihe2 = phrgs.Substring(1);
                string peihe3 = phcls.Substring(1);
                string peihe4 = phjxs.Substring(1);

                // The element id is read again from column 7 and set on all three parameter
                // helpers.
                nameid = System.Convert.ToString(dataGridView2.CurrentRow.Cells[7].Value);
                有无参数.elemid = nameid;
                添加参数.elemid = nameid;
                修改参数.elemid = nameid;
                有无参数 有无 = new 有无参数();
                添加参数 添加 = new 添加参数();
                修改参数 修改 = new 修改参数();

                有无参数.csmc = "配合定额";
                有无.Execute(cmdDataForm, ref msgForm, elementsForm);
                int x = 有无参数.gs;
                // The six 配合 parameters are created when 配合定额 is not yet on the element.
                if (x == 0)
                {
                    添加参数.csmc[1] = "配合定额";
                    添加参数.csmc[2] = "配合人工";
                    添加参数.csmc[3] = "配合材料";
                    添加参数.csmc[4] = "配合机械";
                    添加参数.csmc[5] = "配合工序";
                    添加参数.csmc[6] = "配合单价";
                    添加参数.csgs = 6;
                    添加.Execute(cmdDataForm, ref msgForm, elementsForm);
                }

                // Each call overwrites these with the text gathered so far, so after the last call
                // they hold every mix.
                修改参数.csmc = "配合定额";
                修改参数.csz = peihe1;
                修改.Execute(cmdDataForm, ref msgForm, elementsForm);

                修改参数.csmc = "配合工序";
                修改参数.csz = gxss;
                修改.Execute(cmdDataForm, ref msgForm, elementsForm);

                修改参数.csmc = "配合人工";
                修改参数.csz = peihe2;
                修改.Execute(cmdDataForm, ref msgForm, elementsForm);

                修改参数.csmc = "配合材料";
                修改参数.csz = peihe3;
                修改.Execute(cmdDataForm, ref msgForm, elementsForm);

                修改参数.csmc = "配合机械";
                修改参数.csz = peihe4;
                修改.Execute(cmdDataForm, ref msgForm, elementsForm);

                // With phsl 2, the first call drops it to 1 and recurses with phgx[1]. The second
                // call drops it to 0 and takes the final branch.
                phsl = phsl - 1;
                if (phsl > 0)
                {
                    k = k + 1;
                    string[] qq = phgx[k].Split(',');
                    phgxmc = qq[1];

                    // When the recursive call returns, the UI reset below runs again for this
                    // level.
                    tphde(qq[1]);
                }
                else//到最后一个配合，把定额汇总再写入到配合参数中
                {
                    读取参数.elemid = nameid;
                    读取参数 读取 = new 读取参数();

                    读取参数.csmc = "配合";
                    读取.Execute(cmdDataForm, ref msgForm, elementsForm);
                    // csz holds the 配合 text written by the selection handler, as ",name,unit,qty"
                    // entries joined by "&".
                    string nr = 读取参数.csz;
                    string[] ddr = nr.Split('&');
                    int dds = ddr.Length;
                    string htc = "";
                    for (int i = 0; i < dds; i++)
                    {
                        string[] zll = ddr[i].Split(',');
                        nrrr = File.ReadAllText(docpath + "\\" + zll[1]+".txt");
                        nrr = nrrr.Split(',');
                        string hh = nrr[1].Substring(0, 5);
                        // The empty field 0 is dropped and the norm code is put in front.
                        // ",mixA,m3,1" with a process file "p,12345Name" gives "12345,mixA,m3,1".
                        htc = htc + "&" + hh + "," + zll[1] + "," + zll[2] + "," + zll[3];
                    }
                    // Split returns at least one entry, so htc is non-empty here and the cut
                    // removes only the leading "&".
                    htc = htc.Substring(1);

                    //再把拌制混凝土写入图元参数中
                    修改参数.elemid = nameid;
                    修改参数.csmc = "配合";
                    修改参数.csz = htc;
                    修改.Execute(cmdDataForm, ref msgForm, elementsForm);
                    //再清空配合工序，确保不会连续配合。
                    phgxmc = "";
                    // The accumulators, gxs and gxss are cleared so the next norm starts with
                    // empty mix text.
                    phdes = "";
                    phrgs = "";
                    phcls = "";
                    phjxs = "";
                    gxs = "";
                    gxss = "";

                    //套用工序
                    dataGridView2.CurrentCell.Value = comboBox333.Text.Substring(0, 5);
                }

                dataGridView2.Focus();
                dataGridView2.CurrentCell.Selected = true;
                dataGridView2.CurrentCell.ToolTipText = comboBox333.Text;
                label8.Visible = false;
                label7.Visible = false;
                label4.Visible = false;
                comboBox333.Visible = false;
                comboBox222.Visible = false;
                comboBox444.Visible = false;
                comboBox222.DroppedDown = false;

                // The tab returns to width w1 once the pickers are hidden.
                tabControl2.Width = w1;
            }
            else//选择配合定额
            {
                // Runs when no file is named after this process. The user must pick its norm from
                // the library folders under dekmcpath.
                MessageBox.Show("需要给“" + phgxmc + "”套定额！");
                DirectoryInfo theFolder = new DirectoryInfo(dekmcpath);
                // Folders are sorted by name, ignoring case. The fixed indices used below are
                // positions in this order.
                DirectoryInfo[] dirInfo = theFolder.GetDirectories().OrderBy(x => x.Name, StringComparer.OrdinalIgnoreCase).ToArray();
                comboBox7.Items.Clear();
                foreach (DirectoryInfo NextFolder in dirInfo)
                {
                    comboBox7.Items.Add(NextFolder.Name);
                }

                comboBox444.Visible = false;
                comboBox222.Visible = false;
                comboBox333.Visible = false;
                comboBox7.Visible = true;
                comboBox6.Visible = true;
                comboBox5.Visible = true;
                //定义宽度
                int dkuan = 0;
                // Sums the widths of the visible columns left of the current one, giving the
                // current column's left offset.
                for (int i = dataGridView2.FirstDisplayedCell.ColumnIndex; i < dataGridView2.CurrentCell.ColumnIndex; i++)
                {
                    dkuan = dkuan + dataGridView2.Columns[i].Width;
                }
                //定义高度
                int dgao = 0;
                // Runs through the current row plus one more, so the pickers sit one row below the
                // current cell. With row 0 first on screen, current row 2 and 22-pixel rows, i
                // goes 0 to 3 and dgao is 88.
                for (int i = dataGridView2.FirstDisplayedCell.RowIndex; i < dataGridView2.CurrentCell.RowIndex + 2; i++)
                {
                    dgao = dgao + dataGridView2.Rows[i].Height;
                }
                // With a 40-pixel row header, dkuan 200 and a 100-pixel column, wkd1 is 40 + 200 +
                // 50 - 6 = 284.
                int wkd1 = dataGridView2.RowHeadersWidth + dkuan + dataGridView2.Columns[dataGridView2.CurrentCell.ColumnIndex].Width / 2 - 6; //定位编辑框左边距离dataGridView2左边距离
                int wkd2 = dataGridView2.ColumnHeadersHeight + dgao - 5;  //定位编辑框顶部距离dataGridView2顶部高度
                comboBox7.Left = wkd1;
                comboBox7.Top = wkd2;
                // The gaps between the three pickers come from the widths of comboBox444 and
                // comboBox222, not from comboBox7 and comboBox6.
                comboBox6.Left = wkd1 + comboBox444.Width;
                comboBox6.Top = wkd2;
                comboBox5.Left = wkd1 + comboBox444.Width + comboBox222.Width;
                comboBox5.Top = wkd2;
                // The form and the tab are widened so all three pickers fit to the right of wkd1.
                this.Width = wkd1 + comboBox7.Width + comboBox6.Width + comboBox5.Width + 30;
                tabControl2.Width = wkd1 + comboBox7.Width + comboBox6.Width + comboBox5.Width + 10;
                // Preselects the library folder at index 3 for mixing (拌制) or concrete transport,
                // and index 1 for rock-waste (石渣) processes. The subfolder list is then filtered
                // by keyword. These indices are positions in the folder list under dekmcpath, sorted by name.
                if (phgxmc.Contains("拌制"))
                {
                    comboBox7.SelectedIndex = 3;
                    string theFolder2 = dekmcpath + "\\" + comboBox7.Text;
                    DirectoryInfo dirInfo2 = new DirectoryInfo(theFolder2);
                    DirectoryInfo[] dirInfo3 = dirInfo2.GetDirectories();
                    comboBox6.Items.Clear();
                    foreach (DirectoryInfo NextFolder in dirInfo3)
                    {
                        if (NextFolder.Name.Contains("拌制"))
                        {
                            comboBox6.Items.Add(NextFolder.Name);
                        }
                    }
                }
                if (phgxmc.Contains("混凝土运输"))
                {
                    comboBox7.SelectedIndex = 3;
                    string theFolder2 = dekmcpath + "\\" + comboBox7.Text;
                    DirectoryInfo dirInfo2 = new DirectoryInfo(theFolder2);
                    DirectoryInfo[] dirInfo3 = dirInfo2.GetDirectories();
                    comboBox6.Items.Clear();
                    foreach (DirectoryInfo NextFolder in dirInfo3)
                    {
                        if (NextFolder.Name.Contains("运混凝土"))
                        {
                            comboBox6.Items.Add(NextFolder.Name);
                        }
                    }
                }
                if (phgxmc.Contains("石渣"))
                {
                    comboBox7.SelectedIndex = 1;
                    string theFolder2 = dekmcpath + "\\" + comboBox7.Text;
                    DirectoryInfo dirInfo2 = new DirectoryInfo(theFolder2);
                    DirectoryInfo[] dirInfo3 = dirInfo2.GetDirectories();
                    comboBox6.Items.Clear();
                    foreach (DirectoryInfo NextFolder in dirInfo3)
                    {
                        if (NextFolder.Name.Contains("运输"))
                        {
                            comboBox6.Items.Add(NextFolder.Name);
                        }
                    }
                }
                // Opens the filtered subfolder list so the user can go straight to choosing the
                // mix norm.
                comboBox6.DroppedDown = true;
            }
        }
    }
}
