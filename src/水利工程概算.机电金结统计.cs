/*
 * Builds per-row material and machinery quantity lists for the electromechanical grid (folder
 * jdcj) and the metal-structure grid (folder jjcj) from Revit element parameters. Each list is
 * written as a text file, and the 材机统计 dialog is then opened on that folder; any new materials it
 * asks for are inserted into dataGridView4 afterwards. Parameter lookups go through 有无参数 and 读取参数.
 * Their inputs are set in static fields (elemid, csmc) before each Execute call, and their results
 * are read back from static fields (gs, csz) afterwards, so every call depends on the field values
 * set just before it. A separate handler rolls up quantity times unit price into three levels of
 * subtotals and a grand total in row 0. Another writes a percentage-based installation price back
 * to the Revit element inside a transaction.
 */
using Autodesk.Revit.DB;
using System;
using System.Linq;
using Autodesk.Revit.UI;
using System.Windows.Forms;
using System.IO;
using System.Text;
using Path = System.IO.Path;
using System.Drawing;

namespace 造价
{
    public partial class 水利工程概算 : System.Windows.Forms.Form
    {
        /// <summary>
        /// Runs the material/machinery tally for dataGridView9 into docpath\jdcj. It makes two
        /// passes over the same rows, one for the "材料" parameter and one for the "机械" parameter,
        /// then hands control to the 材机统计 dialog and reacts to what the dialog leaves behind.
        /// </summary>
        private void button104_Click(object sender, EventArgs e)
        {
            tabControl1.SelectedIndex = 2;

            tabControl3.SelectedIndex = 2;

            // The machinery-rate quota library chosen on the basic unit price tab is required,
            // because it is passed to the statistics dialog through a static field below.
            if (comboBox13.Text == "")
            {
                System.Windows.Forms.MessageBox.Show("“基础单价”选项卡中的机械台时费单价的定额库不能为空！");
            }
            else
            {
                // This static value is set before the dialog is constructed, so the 材机统计 instance
                // created later can read it.
                造价.材机统计.jxdekmc = comboBox13.Text;
                if (!System.IO.Directory.Exists(docpath + "\\jdcj"))
                {
                    System.IO.Directory.CreateDirectory(docpath + "\\jdcj");

                }

                // Earlier output files are removed here so that the existence check on jxybh.txt
                // after the dialog closes cannot see a file left by an earlier run.
                if (System.IO.File.Exists(docpath + "\\jdcj\\材料编号.txt"))
                {
                    System.IO.File.Delete(docpath + "\\jdcj\\材料编号.txt");
                }
                if (System.IO.File.Exists(docpath + "\\jdcj\\机械编号.txt"))
                {
                    System.IO.File.Delete(docpath + "\\jdcj\\机械编号.txt");
                }
                if (System.IO.File.Exists(docpath + "\\jdcj\\jxybh.txt"))
                {
                    System.IO.File.Delete(docpath + "\\jdcj\\jxybh.txt");
                }

                System.IO.StreamWriter s;

                // The append flag is false, so each run overwrites 材料统计.txt with UTF-8 text rather
                // than adding to it.
                s = new System.IO.StreamWriter(docpath + "\\jdcj\\" + "材料统计.txt", false, System.Text.Encoding.UTF8);

                for (int i = 0; i < dataGridView9.Rows.Count; i++)
                {
                    // Only rows with something in column 4 take part; rows with an empty column 4
                    // are passed over without a lookup.
                    if (System.Convert.ToString(dataGridView9.Rows[i].Cells[4].Value) != "")
                    {
                        // Column 9 holds the Revit element id as text, and values of three
                        // characters or fewer are treated as having no element.
                        if (System.Convert.ToString(dataGridView9.Rows[i].Cells[9].Value).Length > 3)
                        {
                            string idVal = System.Convert.ToString(dataGridView9.Rows[i].Cells[9].Value);
                            // The element id and parameter name go into static fields read by
                            // Execute; gs, read right after the call, is greater than zero when
                            // the element has a "定额" parameter.
                            有无参数.elemid = idVal;
                            有无参数.csmc = "定额";

                            有无参数 isTypeHavingElements = new 有无参数();

                            isTypeHavingElements.Execute(cmdDataForm, ref msgForm, elementsForm);
                            int num1 = 有无参数.gs;
                            if (num1 > 0)
                            {
                                // The same id and name are set on 读取参数, whose Execute leaves the
                                // parameter's text value in the static field csz.
                                读取参数.elemid = idVal;
                                读取参数.csmc = "定额";
                                读取参数 readparameter = new 读取参数();
                                readparameter.Execute(cmdDataForm, ref msgForm, elementsForm);

                                string idVals = 读取参数.csz;
                                if (idVals != "")
                                {

                                    // A quota value ending in the three characters "（%）" is
                                    // skipped, so percentage-based quotas add nothing to the
                                    // tally. This step needs at least three characters in the
                                    // value, and the split below needs at least one comma.
                                    if (idVals.Substring(idVals.Length - 3) != "（%）")
                                    {
                                        string[] dnarr = idVals.Split(',');
                                        // The second comma-separated field carries the quota's
                                        // unit. Its leading digits become the divisor num2, which
                                        // stays 1 when there are none. For example, "100m3" gives
                                        // 100, "10t" gives 10 and "m3" gives 1.
                                        string dn3 = dnarr[1];
                                        string dw1 = System.Convert.ToString(dataGridView9.Rows[i].Cells[2].Value);
                                        int num2 = 1;
                                        string tbref = string.Empty;
                                        if (dn3 != "")
                                        {
                                            int j = 0;
                                            // The scan stops at the first non-digit, so only the
                                            // leading run of digits counts; digits later in the
                                            // unit text are ignored.
                                            for (; j < dn3.Length; j++)
                                            {
                                                if (Char.IsDigit(dn3[j]))
                                                {
                                                    tbref += dn3[j];
                                                }
                                                else
                                                {
                                                    break;
                                                }
                                            }
                                            if (tbref.Length > 0)
                                            {
                                                num2 = int.Parse(tbref);
                                            }


                                        }
                                        // Column 3 holds the row quantity. A row whose quantity
                                        // is empty or non-numeric has nothing to scale and is
                                        // skipped.
                                        double dsl1;
                                        if (!double.TryParse(System.Convert.ToString(dataGridView9.Rows[i].Cells[3].Value), out dsl1))
                                        {
                                            // This continue moves straight to the next grid row,
                                            // so the material parameter is never read for a row
                                            // whose quantity fails to parse.
                                            continue;
                                        }

                                        // The same reader is reused with only the parameter name
                                        // changed; elemid still holds this row's id from the quota
                                        // lookup.
                                        读取参数.csmc = "材料";
                                        readparameter.Execute(cmdDataForm, ref msgForm, elementsForm);
                                        string cl1 = 读取参数.csz;
                                        if (cl1 != "")
                                        {
                                            // The material value is a list of entries separated by
                                            // semicolons. Each entry is split on commas: field 0
                                            // is written as the code, field 1 is the name, field 2
                                            // is passed through unchanged, and field 3 is the
                                            // per-quota-unit amount.
                                            string[] cl1s = cl1.Split(';');
                                            for (int h = 0; h < cl1s.Length; h++)
                                            {
                                                string[] cl2 = cl1s[h].Split(',');
                                                string cl1mc = cl2[1];
                                                // Entries with an empty amount are dropped. Every
                                                // entry must have at least four comma-separated
                                                // fields for the indexing here to succeed.
                                                if (cl2[3] != "")
                                                {
                                                    // The amount is scaled from the quota unit to the
                                                    // row quantity and rounded to two places. For
                                                    // example, an amount of 12 per 100m3 (num2 = 100)
                                                    // with a quantity of 250 gives 12 / 100 * 250 = 30.
                                                    string cl1zj = Math.Round(double.Parse(cl2[3]) / num2 * dsl1, 2).ToString();
                                                    // Miscellaneous and other-material lines, under
                                                    // either name form, are left out of the file. Other
                                                    // entries are written as code, name, field 2, scaled
                                                    // amount and element id.
                                                    if ((cl1mc != "其他材料费") && (cl1mc != "零星材料费") && (cl1mc != "其他材料") && (cl1mc != "零星材料"))
                                                    {
                                                        s.WriteLine(cl2[0] + "," + cl1mc + ',' + cl2[2] + "," + cl1zj + "," + idVal);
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

                // The material file is closed before the machinery pass opens its own writer.
                s.Close();

                System.IO.StreamWriter s2;
                // This machinery pass repeats the element check, quota lookup, divisor parse and
                // quantity parse of the material pass, row by row. The only difference is that it
                // reads the "机械" parameter and writes 机械统计.txt.
                s2 = new System.IO.StreamWriter(docpath + "\\jdcj\\" + "机械统计.txt", false, System.Text.Encoding.UTF8);
                for (int i = 0; i < dataGridView9.Rows.Count; i++)
                {
                    if (System.Convert.ToString(dataGridView9.Rows[i].Cells[4].Value) != "")
                    {
                        if (System.Convert.ToString(dataGridView9.Rows[i].Cells[9].Value).Length > 3)
                        {
                            string idVal = System.Convert.ToString(dataGridView9.Rows[i].Cells[9].Value);
                            有无参数.elemid = idVal;
                            有无参数.csmc = "定额";

                            有无参数 isTypeHavingElements = new 有无参数();

                            isTypeHavingElements.Execute(cmdDataForm, ref msgForm, elementsForm);
                            int num1 = 有无参数.gs;
                            if (num1 > 0)
                            {
                                读取参数.elemid = idVal;
                                读取参数.csmc = "定额";
                                读取参数 readparameter = new 读取参数();
                                readparameter.Execute(cmdDataForm, ref msgForm, elementsForm);

                                string idVals = 读取参数.csz;
                                if (idVals != "")
                                {

                                    if (idVals.Substring(idVals.Length - 3) != "（%）")
                                    {
                                        string[] dnarr = idVals.Split(',');
                                        // The divisor comes from the quota unit in exactly the
                                        // same way as in the material pass. For example, "100m3"
                                        // yields 100 and a unit with no leading digits yields 1.
                                        string dn3 = dnarr[1];
                                        string dw1 = System.Convert.ToString(dataGridView9.Rows[i].Cells[2].Value);
                                        string tbref = string.Empty;
                                        int num2 = 1;
                                        if (dn3 != "")
                                        {

                                            int j = 0;
                                            for (; j < dn3.Length; j++)
                                            {
                                                if (Char.IsDigit(dn3[j]))
                                                {
                                                    tbref += dn3[j];
                                                }
                                                else
                                                {
                                                    break;
                                                }
                                            }
                                            if (tbref.Length > 0)
                                            {
                                                num2 = int.Parse(tbref);
                                            }
                                        }
                                        double dsl1;
                                        if (!double.TryParse(System.Convert.ToString(dataGridView9.Rows[i].Cells[3].Value), out dsl1))
                                        {
                                            // As in the material pass, a row with a non-numeric
                                            // quantity skips straight to the next row.
                                            continue;
                                        }

                                        // The machinery list has the same semicolon and comma
                                        // layout as the material list, with field 3 as the
                                        // per-quota-unit amount.
                                        读取参数.csmc = "机械";
                                        readparameter.Execute(cmdDataForm, ref msgForm, elementsForm);
                                        string cl1 = 读取参数.csz;
                                        if (cl1 != "")
                                        {
                                            string[] cl1s = cl1.Split(';');
                                            for (int h = 0; h < cl1s.Length; h++)
                                            {
                                                string[] cl2 = cl1s[h].Split(',');
                                                string cl1mc = cl2[1];
                                                if (cl2[3] != "")
                                                {
                                                    // Machinery amounts are scaled the same way: amount
                                                    // / num2 * quantity, rounded to two places.
                                                    string cl1zj = Math.Round(double.Parse(cl2[3]) / num2 * dsl1, 2).ToString();
                                                    // Only the other-machinery lines are excluded here;
                                                    // every other machinery entry with an amount is
                                                    // written.
                                                    if ((cl1mc != "其他机械费") && (cl1mc != "其他机械"))
                                                    {
                                                        s2.WriteLine(cl2[0] + "," + cl1mc + ',' + cl2[2] + "," + cl1zj + "," + idVal);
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

                // Both output files are closed by this point, so the dialog opened next can read
                // them.
                s2.Close();




                MessageBox.Show("统计完毕！");



                // zhuanye is set to the folder name after construction but before ShowDialog, and
                // the call blocks until the dialog closes.
                材机统计 材机统计 = new 材机统计(cmdDataForm, msgForm, elementsForm);
                造价.材机统计.zhuanye = "jdcj";
                材机统计.ShowDialog();

                // xinjan is compared after the dialog returns. When it equals "新建", the materials
                // listed in 需新建的材料.txt are added to the material grid on the neighbouring tab.
                if (xinjan == "新建")
                {
                    tabControl1.SelectedIndex = 2;
                    tabControl3.SelectedIndex = 1;
                    string str1 = "";
                    if (System.IO.File.Exists(docpath + "\\jdcj\\需新建的材料.txt"))
                    {
                        System.IO.StreamReader sr1 = new System.IO.StreamReader(docpath + "\\jdcj\\需新建的材料.txt");
                        int j = 0;
                        // Each line is read as comma-separated text; its first two fields fill
                        // columns 1 and 2 of a newly inserted row.
                        while ((str1 = sr1.ReadLine()) != null)
                        {
                            int x = 0;
                            string[] strs1 = str1.Split(',');
                            // The insert point is the first row whose column 0 contains "HNT", or
                            // row 0 when there is no such row. Each insert pushes that row down
                            // one place, so the next search finds it one row lower and the new
                            // rows keep the file's order above it.
                            for (int ix = 0; ix < dataGridView4.Rows.Count; ix++)
                            {
                                if (Convert.ToString(dataGridView4.Rows[ix].Cells[0].Value).Contains("HNT"))
                                {
                                    x = ix;
                                    break;
                                }

                            }
                            // j counts the rows inserted so far and is used only to choose the
                            // scroll position.
                            j += 1;

                            dataGridView4.Rows.Insert(x);
                            dataGridView4.Rows[x].Cells[1].Value = strs1[0];
                            dataGridView4.Rows[x].Cells[2].Value = strs1[1];
                            dataGridView4.Rows[x].Cells[1].Selected = true;
                            // The grid scrolls so that the block of new rows ends near the insert
                            // point. For example, with the HNT row at index 20 after two earlier
                            // inserts (j = 3), the first visible row becomes 17; when x is not
                            // greater than j it falls back to row 1.
                            if (x > j)
                            {
                                dataGridView4.FirstDisplayedScrollingRowIndex = x - j;
                            }
                            else
                            {
                                dataGridView4.FirstDisplayedScrollingRowIndex = 1;
                            }


                        }
                        sr1.Close();
                    }
                }
                // The flag is cleared on every run, so a later tally does not repeat the insert
                // unless the dialog sets it again.
                xinjan = "";

                // jxybh.txt was deleted at the start of this handler, so if it exists here it was
                // written during this run. In that case button21 is highlighted in red and
                // enabled; otherwise button25's click handler runs instead.
                if (System.IO.File.Exists(docpath + "\\jdcj\\jxybh.txt"))
                {

                    this.button21.BackColor = System.Drawing.Color.Red;
                    this.button21.ForeColor = System.Drawing.Color.White;
                    this.button21.Enabled = true;
                }
                else
                {
                    this.button25.PerformClick();
                }
            }
        }

        /// <summary>
        /// Recomputes the price columns of dataGridView9 and rolls them up by item code. Row 0 is
        /// reserved for the grand total, so every pass starts at row 1. The steps run from the
        /// deepest level to the top, because each level sums the totals written by the level below
        /// it.
        /// </summary>
        private void button112_Click(object sender, EventArgs e)
        {
            //计算合价
            for (int i = 1; i < dataGridView9.Rows.Count; i++)
            {
                // Only rows that carry an element id in column 9 have their line amounts computed;
                // heading rows keep whatever is already in columns 7 and 8.
                string id = System.Convert.ToString(dataGridView9.Rows[i].Cells[9].Value);
                if (id.Length > 3)
                {
                    string rc = System.Convert.ToString(dataGridView9.Rows[i].Cells[3].Value);
                    string dj1 = System.Convert.ToString(dataGridView9.Rows[i].Cells[5].Value);
                    string dj2 = System.Convert.ToString(dataGridView9.Rows[i].Cells[6].Value);
                    double rcn = 0;
                    double dj1n = 0;
                    double dj2n = 0;
                    
                    // An empty quantity counts as 0. Non-empty quantity and price cells are read
                    // with double.Parse and must hold numbers.
                    if (rc != "")
                    {
                        rcn = double.Parse(rc);
                    }

                    // Column 7 is quantity times the column 5 unit price, rounded to two places.
                    // When the price cell is empty, column 7 keeps its previous value.
                    if (dj1 != "")
                    {
                        dj1n = double.Parse(dj1);
                        dataGridView9.Rows[i].Cells[7].Value = Math.Round(rcn * dj1n, 2).ToString();
                    }


                    // Column 8 is computed the same way from the column 6 unit price. For example,
                    // a quantity of 3 with a unit price of 1250.5 gives 3751.5.
                    if (dj2 != "")
                    {
                        dj2n = double.Parse(dj2);
                        dataGridView9.Rows[i].Cells[8].Value = Math.Round(rcn * dj2n, 2).ToString();
                    }


                }
            }

            //计算三级合计
            for (int i = 1; i < dataGridView9.Rows.Count; i++)
            {
                // Column 0 holds a dotted item code. A code with three parts, such as "2.1.3", is
                // a third-level heading whose children have four parts.
                string tbref = Convert.ToString(dataGridView9.Rows[i].Cells[0].Value);

                string[] tbreff = tbref.Split('.');
                if (tbreff.Length == 3)
                {
                    double hjzbjs = 0;
                    double hjanfy = 0;

                    // Every later row is checked, not just the rows up to the next heading. A
                    // child is matched by its code prefix wherever it sits below the parent.
                    for (int j = i + 1; j < dataGridView9.Rows.Count; j++)
                    {



                        string tbref1 = Convert.ToString(dataGridView9.Rows[j].Cells[0].Value);
                        string[] tbreff1 = tbref1.Split('.');
                        if (tbreff1.Length == 4)
                        {
                            int xx = tbref1.LastIndexOf(".");

                            if (tbref1.Substring(0, xx) == tbref)
                            {
                                string tbz1 = Convert.ToString(dataGridView9.Rows[j].Cells[7].Value);
                                if (tbz1 != "")
                                {
                                    hjzbjs = hjzbjs + double.Parse(tbz1);
                                    // The running sum is written after each child is added. If no
                                    // child has a value in this column, the heading's cell is not
                                    // touched and keeps its old content.
                                    dataGridView9.Rows[i].Cells[7].Value = hjzbjs;
                                }


                                // Column 8 is summed the same way, independently: a child with an
                                // empty column 7 can still add to column 8.
                                string tbz2 = Convert.ToString(dataGridView9.Rows[j].Cells[8].Value);
                                if (tbz2 != "")
                                {
                                    hjanfy = hjanfy + double.Parse(tbz2);
                                    dataGridView9.Rows[i].Cells[8].Value = hjanfy;
                                }


                            }
                        }

                    }

                }
            }

            //计算二级合计
            for (int i = 1; i < dataGridView9.Rows.Count; i++)
            {
                string tbref = Convert.ToString(dataGridView9.Rows[i].Cells[0].Value);

                string[] tbreff = tbref.Split('.');
                // Second-level codes with two parts, such as "2.1", sum the three-part rows under
                // them. These rows must already have been totalled by the loop above, which is why
                // this loop runs second.
                if (tbreff.Length == 2)
                {
                    double hjzbjs = 0;
                    double hjanfy = 0;

                    for (int j = i + 1; j < dataGridView9.Rows.Count; j++)
                    {



                        string tbref1 = Convert.ToString(dataGridView9.Rows[j].Cells[0].Value);
                        string[] tbreff1 = tbref1.Split('.');
                        if (tbreff1.Length == 3)
                        {
                            int xx = tbref1.LastIndexOf(".");

                            if (tbref1.Substring(0, xx) == tbref)
                            {
                                string tbz1 = Convert.ToString(dataGridView9.Rows[j].Cells[7].Value);
                                if (tbz1 != "")
                                {
                                    hjzbjs = hjzbjs + double.Parse(tbz1);
                                    dataGridView9.Rows[i].Cells[7].Value = hjzbjs;
                                }


                                string tbz2 = Convert.ToString(dataGridView9.Rows[j].Cells[8].Value);
                                if (tbz2 != "")
                                {
                                    hjanfy = hjanfy + double.Parse(tbz2);
                                    dataGridView9.Rows[i].Cells[8].Value = hjanfy;
                                }
                            }
                        }

                    }

                }
            }

            //计算一级合计
            for (int i = 1; i < dataGridView9.Rows.Count; i++)
            {
                string tbref = Convert.ToString(dataGridView9.Rows[i].Cells[0].Value);

                // A code with no dot is a top-level item. It sums the two-part rows whose text
                // before the last dot equals its own code; for example, "2.1" and "2.5" both feed
                // "2".
                if (!tbref.Contains("."))
                {

                    double hjzbjs = 0;
                    double hjanfy = 0;

                    for (int j = i + 1; j < dataGridView9.Rows.Count; j++)
                    {


                        string tbref1 = Convert.ToString(dataGridView9.Rows[j].Cells[0].Value);
                        string[] tbreff1 = tbref1.Split('.');
                        if (tbreff1.Length == 2)
                        {
                            int xx = tbref1.LastIndexOf(".");

                            if (tbref1.Substring(0, xx) == tbref)
                            {
                                string tbz1 = Convert.ToString(dataGridView9.Rows[j].Cells[7].Value);
                                if (tbz1 != "")
                                {
                                    hjzbjs = hjzbjs + double.Parse(tbz1);
                                    dataGridView9.Rows[i].Cells[7].Value = hjzbjs;
                                }


                                string tbz2 = Convert.ToString(dataGridView9.Rows[j].Cells[8].Value);
                                if (tbz2 != "")
                                {
                                    hjanfy = hjanfy + double.Parse(tbz2);
                                    dataGridView9.Rows[i].Cells[8].Value = hjanfy;
                                }
                            }
                        }

                    }

                }
            }

            //计算总计
            double zbjszj = 0;
            double zhjanfyhj = 0;
            // The grand total in row 0 adds only the top-level rows, which already include
            // everything below them. Row 0 is left unchanged when none of them has a value.
            for (int i = 1; i < dataGridView9.Rows.Count; i++)
            {
                string tbref = Convert.ToString(dataGridView9.Rows[i].Cells[0].Value);

                if (!tbref.Contains("."))
                {
                    string tbz1 = Convert.ToString(dataGridView9.Rows[i].Cells[7].Value);
                    if (tbz1 != "")
                    {
                        zbjszj = zbjszj + double.Parse(tbz1);
                        dataGridView9.Rows[0].Cells[7].Value = zbjszj;
                    }


                    string tbz2 = Convert.ToString(dataGridView9.Rows[i].Cells[8].Value);
                    if (tbz2 != "")
                    {
                        zhjanfyhj = zhjanfyhj + double.Parse(tbz2);
                        dataGridView9.Rows[0].Cells[8].Value = zhjanfyhj;
                    }

                }
            }
        }

        /// <summary>
        /// Sets the installation unit price in column 6 of the current row as a percentage of the
        /// equipment unit price in column 5. The result is written both to the grid and to the
        /// element's "安装单价" parameter in the Revit model.
        /// </summary>
        private void 安装费率ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (dataGridView9.CurrentRow != null)
            {
                //为控制字段安装费率 字段： 安装单价费率% 单价，按单价百分比显示

                //计算出百分比，得到安装单价，按单价百分比显示
                if (Convert.ToString(dataGridView9.CurrentRow.Cells[5].Value) != "")
                {
                    //只能有一个选择

                    if ((dataGridView9.SelectedRows.Count > 1))
                    {
                        MessageBox.Show("一次只能选择一项！");
                        return;
                    }

                    // The prompt appears only when the active cell is in the installation price
                    // column, column 6.
                    if (dataGridView9.CurrentCell.ColumnIndex == 6)
                    {

                        string idVals_1 = Convert.ToString(dataGridView9.CurrentRow.Cells[9].Value);
                        // The row must carry an element id, because the new price is also written
                        // to that element.
                        if (idVals_1.Length > 3)
                        {
                            // The prompt is prefilled with the cell's current value. An empty
                            // answer leaves the row unchanged.
                            string s = InputBox("安装费率", "请输入安装单价费率%：", Convert.ToString(dataGridView9.CurrentCell.Value));
                            if (s != "")
                            {
                                double value1 = double.Parse(Convert.ToString(dataGridView9.CurrentRow.Cells[5].Value));
                                double value2;
                                // A non-numeric percentage is refused before anything is written
                                // to the grid or to the model.
                                if (!double.TryParse(s, out value2))
                                {
                                    MessageBox.Show("安装单价费率必须为数字！");
                                    return;
                                }
                                // For example, an equipment price of 5000 with a rate of 8 gives
                                // 5000 * 8 / 100 = 400.00.
                                double value = Math.Round((value1 * value2) / 100, 2);

                                dataGridView9.CurrentCell.Value = value;
                                // The tooltip records the rate that was used, because the cell
                                // itself holds only the resulting price.
                                dataGridView9.CurrentCell.ToolTipText = "按设备单价的“" + s + "%”计算的安装单价";

                                // The id text from column 9 is parsed as an integer to build the
                                // ElementId used to look up the element in doc.
                                ElementId idVal = new ElementId(int.Parse(idVals_1));
                                Element element = doc.GetElement(idVal);
                                Parameter p1 = element.LookupParameter("安装单价");

                                // Revit allows model changes only inside an open transaction, so
                                // the parameter is set between Start and Commit. The price is
                                // stored as text.
                                Transaction transaction11 = new Transaction(doc, "安装单价");
                                transaction11.Start();
                                p1.Set(value.ToString());
                                transaction11.Commit();
                            }
                        }
                    }
                }
                // Totals are recalculated whenever there is a current row, so columns 7 and 8 and
                // the rolled-up subtotals reflect any new installation price.
                button112.PerformClick();
            }
            else
            {
                MessageBox.Show("设备单价不能为空！");
            }
        }

        /// <summary>
        /// Unlocks comboBox46 for editing.
        /// </summary>
        private void button118_Click(object sender, EventArgs e)
        {
            comboBox46.Enabled = true;
        }

        /// <summary>
        /// Runs the same two-pass material and machinery tally as the electromechanical handler,
        /// but reads dataGridView11 and writes to docpath\jjcj. When jxybh.txt appears it
        /// highlights button117, and it has no fallback action when the file is absent.
        /// </summary>
        private void button120_Click(object sender, EventArgs e)
        {
            tabControl1.SelectedIndex = 2;

            tabControl3.SelectedIndex = 2;

            // The same machinery-rate quota library must be chosen first, because it is passed to
            // the statistics dialog.
            if (comboBox13.Text == "")
            {
                System.Windows.Forms.MessageBox.Show("“基础单价”选项卡中的机械台时费单价的定额库不能为空！");
            }
            else
            {
                造价.材机统计.jxdekmc = comboBox13.Text;
                if (!System.IO.Directory.Exists(docpath + "\\jjcj"))
                {
                    System.IO.Directory.CreateDirectory(docpath + "\\jjcj");

                }

                // Leftover output from an earlier run in jjcj is removed, so the jxybh.txt check
                // at the end reflects only this run.
                if (System.IO.File.Exists(docpath + "\\jjcj\\材料编号.txt"))
                {
                    System.IO.File.Delete(docpath + "\\jjcj\\材料编号.txt");
                }
                if (System.IO.File.Exists(docpath + "\\jjcj\\机械编号.txt"))
                {
                    System.IO.File.Delete(docpath + "\\jjcj\\机械编号.txt");
                }
                if (System.IO.File.Exists(docpath + "\\jjcj\\jxybh.txt"))
                {
                    System.IO.File.Delete(docpath + "\\jjcj\\jxybh.txt");
                }

                System.IO.StreamWriter s;

                s = new System.IO.StreamWriter(docpath + "\\jjcj\\" + "材料统计.txt", false, System.Text.Encoding.UTF8);

                // The material pass uses this grid's column 4 as the filter and column 9 as the
                // element id, as in the jdcj tally.
                for (int i = 0; i < dataGridView11.Rows.Count; i++)
                {
                    if (System.Convert.ToString(dataGridView11.Rows[i].Cells[4].Value) != "")
                    {
                        if (System.Convert.ToString(dataGridView11.Rows[i].Cells[9].Value).Length > 3)
                        {
                            string idVal = System.Convert.ToString(dataGridView11.Rows[i].Cells[9].Value);
                            有无参数.elemid = idVal;
                            有无参数.csmc = "定额";

                            有无参数 isTypeHavingElements = new 有无参数();

                            isTypeHavingElements.Execute(cmdDataForm, ref msgForm, elementsForm);
                            int num1 = 有无参数.gs;
                            if (num1 > 0)
                            {
                                读取参数.elemid = idVal;
                                读取参数.csmc = "定额";
                                读取参数 readparameter = new 读取参数();
                                readparameter.Execute(cmdDataForm, ref msgForm, elementsForm);

                                string idVals = 读取参数.csz;
                                if (idVals != "")
                                {

                                    // Percentage-based quotas, ending in "（%）", are skipped here
                                    // as well.
                                    if (idVals.Substring(idVals.Length - 3) != "（%）")
                                    {
                                        string[] dnarr = idVals.Split(',');
                                        string dn3 = dnarr[1];
                                        string dw1 = System.Convert.ToString(dataGridView11.Rows[i].Cells[2].Value);
                                        int num2 = 1;
                                        string tbref = string.Empty;
                                        if (dn3 != "")
                                        {
                                            int j = 0;
                                            for (; j < dn3.Length; j++)
                                            {
                                                if (Char.IsDigit(dn3[j]))
                                                {
                                                    tbref += dn3[j];
                                                }
                                                else
                                                {
                                                    break;
                                                }
                                            }
                                            // The divisor is the leading digits of the quota unit,
                                            // or 1 when there are none. For example, "1t" gives 1
                                            // and "100m2" gives 100.
                                            if (tbref.Length > 0)
                                            {
                                                num2 = int.Parse(tbref);
                                            }


                                        }
                                        double dsl1;
                                        if (!double.TryParse(System.Convert.ToString(dataGridView11.Rows[i].Cells[3].Value), out dsl1))
                                        {
                                            // A row whose column 3 quantity is not numeric is
                                            // skipped before its material list is read.
                                            continue;
                                        }

                                        读取参数.csmc = "材料";
                                        readparameter.Execute(cmdDataForm, ref msgForm, elementsForm);
                                        string cl1 = 读取参数.csz;
                                        if (cl1 != "")
                                        {
                                            string[] cl1s = cl1.Split(';');
                                            for (int h = 0; h < cl1s.Length; h++)
                                            {
                                                string[] cl2 = cl1s[h].Split(',');
                                                string cl1mc = cl2[1];
                                                if (cl2[3] != "")
                                                {
                                                    // Each material amount is divided by the quota unit
                                                    // count and multiplied by the row quantity, then
                                                    // rounded to two places.
                                                    string cl1zj = Math.Round(double.Parse(cl2[3]) / num2 * dsl1, 2).ToString();
                                                    if ((cl1mc != "其他材料费") && (cl1mc != "零星材料费") && (cl1mc != "其他材料") && (cl1mc != "零星材料"))
                                                    {
                                                        s.WriteLine(cl2[0] + "," + cl1mc + ',' + cl2[2] + "," + cl1zj + "," + idVal);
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

                s.Close();

                System.IO.StreamWriter s2;
                // The machinery pass writes to jjcj\机械统计.txt and overwrites any earlier content.
                s2 = new System.IO.StreamWriter(docpath + "\\jjcj\\" + "机械统计.txt", false, System.Text.Encoding.UTF8);
                for (int i = 0; i < dataGridView11.Rows.Count; i++)
                {
                    if (System.Convert.ToString(dataGridView11.Rows[i].Cells[4].Value) != "")
                    {
                        if (System.Convert.ToString(dataGridView11.Rows[i].Cells[9].Value).Length > 3)
                        {
                            string idVal = System.Convert.ToString(dataGridView11.Rows[i].Cells[9].Value);
                            有无参数.elemid = idVal;
                            有无参数.csmc = "定额";

                            有无参数 isTypeHavingElements = new 有无参数();

                            isTypeHavingElements.Execute(cmdDataForm, ref msgForm, elementsForm);
                            int num1 = 有无参数.gs;
                            if (num1 > 0)
                            {
                                读取参数.elemid = idVal;
                                读取参数.csmc = "定额";
                                读取参数 readparameter = new 读取参数();
                                readparameter.Execute(cmdDataForm, ref msgForm, elementsForm);

                                string idVals = 读取参数.csz;
                                if (idVals != "")
                                {

                                    if (idVals.Substring(idVals.Length - 3) != "（%）")
                                    {
                                        string[] dnarr = idVals.Split(',');
                                        string dn3 = dnarr[1];
                                        string dw1 = System.Convert.ToString(dataGridView11.Rows[i].Cells[2].Value);
                                        string tbref = string.Empty;
                                        int num2 = 1;
                                        if (dn3 != "")
                                        {

                                            int j = 0;
                                            for (; j < dn3.Length; j++)
                                            {
                                                if (Char.IsDigit(dn3[j]))
                                                {
                                                    tbref += dn3[j];
                                                }
                                                else
                                                {
                                                    break;
                                                }
                                            }
                                            if (tbref.Length > 0)
                                            {
                                                num2 = int.Parse(tbref);
                                            }
                                        }
                                        double dsl1;
                                        if (!double.TryParse(System.Convert.ToString(dataGridView11.Rows[i].Cells[3].Value), out dsl1))
                                        {
                                            // A non-numeric quantity skips the row here too.
                                            continue;
                                        }

                                        读取参数.csmc = "机械";
                                        readparameter.Execute(cmdDataForm, ref msgForm, elementsForm);
                                        string cl1 = 读取参数.csz;
                                        if (cl1 != "")
                                        {
                                            string[] cl1s = cl1.Split(';');
                                            for (int h = 0; h < cl1s.Length; h++)
                                            {
                                                string[] cl2 = cl1s[h].Split(',');
                                                string cl1mc = cl2[1];
                                                if (cl2[3] != "")
                                                {
                                                    // Machinery amounts are scaled by the same formula;
                                                    // other-machinery lines are filtered out below.
                                                    string cl1zj = Math.Round(double.Parse(cl2[3]) / num2 * dsl1, 2).ToString();
                                                    if ((cl1mc != "其他机械费") && (cl1mc != "其他机械"))
                                                    {
                                                        s2.WriteLine(cl2[0] + "," + cl1mc + ',' + cl2[2] + "," + cl1zj + "," + idVal);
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

                s2.Close();




                MessageBox.Show("统计完毕！");



                // The dialog is told to work on the jjcj folder instead of jdcj.
                材机统计 材机统计 = new 材机统计(cmdDataForm, msgForm, elementsForm);
                造价.材机统计.zhuanye = "jjcj";
                材机统计.ShowDialog();

                // New materials requested by the dialog are inserted into the same material grid,
                // dataGridView4, above the first "HNT" row, in file order.
                if (xinjan == "新建")
                {
                    tabControl1.SelectedIndex = 2;
                    tabControl3.SelectedIndex = 1;
                    string str1 = "";
                    if (System.IO.File.Exists(docpath + "\\jjcj\\需新建的材料.txt"))
                    {
                        System.IO.StreamReader sr1 = new System.IO.StreamReader(docpath + "\\jjcj\\需新建的材料.txt");
                        int j = 0;
                        while ((str1 = sr1.ReadLine()) != null)
                        {
                            int x = 0;
                            string[] strs1 = str1.Split(',');
                            for (int ix = 0; ix < dataGridView4.Rows.Count; ix++)
                            {
                                if (Convert.ToString(dataGridView4.Rows[ix].Cells[0].Value).Contains("HNT"))
                                {
                                    x = ix;
                                    break;
                                }

                            }
                            j += 1;

                            dataGridView4.Rows.Insert(x);
                            dataGridView4.Rows[x].Cells[1].Value = strs1[0];
                            dataGridView4.Rows[x].Cells[2].Value = strs1[1];
                            dataGridView4.Rows[x].Cells[1].Selected = true;
                            // The scroll position follows the same rule as in the jdcj handler: x
                            // - j when the insert point lies beyond the count of inserted rows,
                            // otherwise row 1.
                            if (x > j)
                            {
                                dataGridView4.FirstDisplayedScrollingRowIndex = x - j;
                            }
                            else
                            {
                                dataGridView4.FirstDisplayedScrollingRowIndex = 1;
                            }


                        }
                        sr1.Close();
                    }
                }
                // The flag is cleared so that a later tally starts without a pending insert.
                xinjan = "";

                // Only button117 is highlighted when the dialog has produced jxybh.txt; no other
                // action runs when the file is absent.
                if (System.IO.File.Exists(docpath + "\\jjcj\\jxybh.txt"))
                {

                    this.button117.BackColor = System.Drawing.Color.Red;
                    this.button117.ForeColor = System.Drawing.Color.White;
                    this.button117.Enabled = true;
                }
            }
        }
    }
}
