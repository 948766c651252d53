/*
 * This partial form class works out totals for the budget summary grid. It also turns a leading
 * marker on and off in the sequence-number column and sets custom or percentage-based unit prices
 * on the selected row. Those prices are written back through the Execute calls of 有无参数, 添加参数 and
 * 修改参数, which share their inputs through static fields set just before each call. The CellEndEdit
 * handler rebuilds the unit-price analysis grid after an edit: labour, material and machinery rows
 * are summed into their header rows, and those header rows are summed into row 1. The last
 * handlers choose a quota library and load or save its XML tree.
 */
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Text;
using System.Windows.Forms;

namespace 造价
{
    public partial class 水利工程概算 : System.Windows.Forms.Form
    {
        /// <summary>
        /// Rebuilds the subtotals in column 5 of dataGridView15 from fixed row positions. It also
        /// adds up every row whose column 1 reads "静态投资". Blank cells count as 0, but any other
        /// text that is not a number makes double.Parse throw.
        /// </summary>
        void button139_Click(object sender, EventArgs e)
        {
            //有的系数是按照比例计算的
            double aa1 = 0;
            // Rows 10 to 16 are added into row 17. For example, 120, 80 and five blank cells give
            // 200.
            for (int i = 10; i <= 16; i++)
            {
                if (Convert.ToString(dataGridView15.Rows[i].Cells[5].Value) != "")
                {
                    aa1 = aa1 + double.Parse(Convert.ToString(dataGridView15.Rows[i].Cells[5].Value));
                }
            }
            dataGridView15.Rows[17].Cells[5].Value = aa1;
            //第一部分建筑工程
            double bb1 = 0;
            // Rows 18 and 19 are read on their own and added to the row 17 sum, and the result
            // goes to row 20.
            if (Convert.ToString(dataGridView15.Rows[18].Cells[5].Value) != "")
            {
                bb1 = double.Parse(Convert.ToString(dataGridView15.Rows[18].Cells[5].Value));
            }
            //第一部分建筑工程第二及以后几部分

            double bb2 = 0;
            if (Convert.ToString(dataGridView15.Rows[19].Cells[5].Value) != "")
            {
                bb2 = double.Parse(Convert.ToString(dataGridView15.Rows[19].Cells[5].Value));
            }
            //三个建筑工程
            dataGridView15.Rows[20].Cells[5].Value = aa1 + bb1 + bb2;
            //工程静态总投资
            double cc = 0;
            // One pass keeps a running total. The row labelled "静态总投资" gets the sum of the "静态投资"
            // rows above it only, so any "静态投资" row below it is not counted.
            for (int i = 0; i < dataGridView15.Rows.Count; i++)
            {
                string bhh = Convert.ToString(dataGridView15.Rows[i].Cells[1].Value);
                if (bhh == "静态投资")
                {
                    if (Convert.ToString(dataGridView15.Rows[i].Cells[5].Value) != "")
                    {
                        double dd2 = double.Parse(Convert.ToString(dataGridView15.Rows[i].Cells[5].Value));
                        cc = cc + dd2;
                    }
                }
                if (bhh == "静态总投资")
                {
                    dataGridView15.Rows[i].Cells[5].Value = cc;
                }
            }
            //建设期融资利息试验

            double ff = 0;
            // Rows 26, 27 and 28 are added into row 29, and blank cells are skipped. For example,
            // 50, blank and 12.5 give 62.5.
            if (Convert.ToString(dataGridView15.Rows[26].Cells[5].Value) != "")
            {
                ff = ff + double.Parse(Convert.ToString(dataGridView15.Rows[26].Cells[5].Value));
            }
            if (Convert.ToString(dataGridView15.Rows[27].Cells[5].Value) != "")
            {
                ff = ff + double.Parse(Convert.ToString(dataGridView15.Rows[27].Cells[5].Value));
            }
            if (Convert.ToString(dataGridView15.Rows[28].Cells[5].Value) != "")
            {
                ff = ff + double.Parse(Convert.ToString(dataGridView15.Rows[28].Cells[5].Value));
            }
            dataGridView15.Rows[29].Cells[5].Value = ff;
        }
        /// <summary>
        /// When the form closes while the "项目划分" tab is selected, button6's handler runs before
        /// Close is called again.
        /// </summary>
        private void 水利工程概算_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (tabControl1.SelectedTab.Text == "项目划分")
            {
                button6.PerformClick();
                this.Close();
            }
        }
        /// <summary>
        /// Turns a leading "X" on or off in column 0 of the current row of dataGridView7. For
        /// example, "2.1" becomes "X2.1", and clicking again gives back "2.1". An empty cell is
        /// left alone.
        /// </summary>
        private void button140_Click(object sender, EventArgs e)
        {//序号显隐操作
            string bh=Convert.ToString(dataGridView7.CurrentRow.Cells[0].Value);
            if(bh!="")
            {
                if(bh.Substring(0,1)!="X")
                {
                    dataGridView7.CurrentRow.Cells[0].Value = "X" + bh;
                }
                else
                {
                    dataGridView7.CurrentRow.Cells[0].Value = bh.Remove(0, 1);
                }
            }
        }
        /// <summary>
        /// Asks for a custom unit price for the current row and stores it in the grid. It also
        /// stores it in the 工程单价 and 单位 parameters of the item whose id is in column 7, then
        /// recalculates and saves. The 建筑 tab uses dataGridView2 and button125, and the 临时 tab uses
        /// dataGridView12 and button126.
        /// </summary>
        private void 自定工程单价ToolStripMenuItem_Click(object sender, EventArgs e)
        {//给柱子赋予工程单价，单位属性
            // Only the selected tab's branch does anything, because each tab test looks at the
            // same SelectedTab.Text.
            if (tabControl2.SelectedTab.Text == "建筑")
            {
                string dw = Convert.ToString(dataGridView2.CurrentRow.Cells[2].Value);
                if (dw == "")
                {
                    MessageBox.Show("先填写单位！");
                    return;
                }
                else if (dw == "m3")
                {
                    // Answering Yes stops here so the m3 unit can be changed first. Answering No
                    // goes on with m3.
                    int flag = (int)MessageBox.Show("单位是m3，要不要修改？", "警告", MessageBoxButtons.YesNo);
                    if (flag == (int)DialogResult.Yes)
                    {
                        return;
                    }

                }
                // The prompt shows the row's unit, so the price is entered per that unit.
                string danjia = InputBox("自定工程单价", "请输入自己定的工程单价“元/" + dw + "”！", "");
                // A cancelled or empty input changes nothing.
                if (danjia == "")
                {
                    return;
                }
                // elemid, csmc, csz and csgs are static, so every instance of these classes sees
                // them. They must be set before each Execute, and the values stay in place until
                // the next handler overwrites them.
                string elemid = Convert.ToString(dataGridView2.CurrentRow.Cells[7].Value);
                有无参数.elemid = elemid;
                添加参数.elemid = elemid;
                修改参数.elemid = elemid;
                有无参数 fg = new 有无参数();
                添加参数 tj = new 添加参数();
                修改参数 xg = new 修改参数();
                有无参数.csmc = "工程单价";
                // The check leaves its answer in the static gs, which is read right after each
                // Execute and before the next one. A gs of 0 makes 添加参数 run for that parameter
                // name, so the order is check, then add, then write.
                fg.Execute(cmdDataForm, ref msgForm, elementsForm);
                int a = 有无参数.gs;
                if (a == 0)
                {
                    // Only index 1 of the csmc array is set, and csgs is 1, so each add call
                    // handles one name.
                    添加参数.csmc[1] = "工程单价";
                    添加参数.csgs = 1;
                    tj.Execute(cmdDataForm, ref msgForm, elementsForm);
                }
                有无参数.csmc = "单位";
                fg.Execute(cmdDataForm, ref msgForm, elementsForm);
                int b = 有无参数.gs;
                if (b == 0)
                {
                    添加参数.csmc[1] = "单位";
                    添加参数.csgs = 1;
                    tj.Execute(cmdDataForm, ref msgForm, elementsForm);
                }
                // The price parameter stores the value with its unit. For example, price "35.5"
                // and unit "t" give "35.5/t". The 单位 parameter gets the bare unit.
                修改参数.csmc = "工程单价";
                修改参数.csz = danjia + "/" + dw;
                xg.Execute(cmdDataForm, ref msgForm, elementsForm);
                修改参数.csmc = "单位";
                修改参数.csz = dw;
                xg.Execute(cmdDataForm, ref msgForm, elementsForm);
                // Column 5 shows the bare number. button125's handler then recalculates before the
                // document is saved.
                dataGridView2.CurrentRow.Cells[5].Value = danjia;
                button125.PerformClick();
                doc.Save();
            }
            // This does the same steps as the 建筑 branch on dataGridView12. The empty-unit case
            // sits in an if/else instead of returning early.
            if (tabControl2.SelectedTab.Text == "临时")
            {
                string dw = Convert.ToString(dataGridView12.CurrentRow.Cells[2].Value);
                if (dw == "")
                {
                    MessageBox.Show("先填写单位！");
                }
                else
                {
                    if (dw == "m3")
                    {
                        int flag = (int)MessageBox.Show("单位是m3，要不要修改？", "警告", MessageBoxButtons.YesNo);
                        if (flag == (int)DialogResult.Yes)
                        {
                            return;
                        }

                    }
                    string danjia = InputBox("自定工程单价", "请输入自己定的工程单价“元/" + dw + "”！", "");
                    if (danjia == "")
                    {
                        return;
                    }
                    string elemid = Convert.ToString(dataGridView12.CurrentRow.Cells[7].Value);
                    有无参数.elemid = elemid;
                    添加参数.elemid = elemid;
                    修改参数.elemid = elemid;
                    有无参数 fg = new 有无参数();
                    添加参数 tj = new 添加参数();
                    修改参数 xg = new 修改参数();
                    有无参数.csmc = "工程单价";
                    fg.Execute(cmdDataForm, ref msgForm, elementsForm);
                    int a = 有无参数.gs;
                    if (a == 0)
                    {
                        添加参数.csmc[1] = "工程单价";
                        添加参数.csgs = 1;
                        tj.Execute(cmdDataForm, ref msgForm, elementsForm);
                    }
                    有无参数.csmc = "单位";
                    fg.Execute(cmdDataForm, ref msgForm, elementsForm);
                    int b = 有无参数.gs;
                    if (b == 0)
                    {
                        添加参数.csmc[1] = "单位";
                        添加参数.csgs = 1;
                        tj.Execute(cmdDataForm, ref msgForm, elementsForm);
                    }
                    修改参数.csmc = "工程单价";
                    修改参数.csz = danjia + "/" + dw;
                    xg.Execute(cmdDataForm, ref msgForm, elementsForm);
                    修改参数.csmc = "单位";
                    修改参数.csz = dw;
                    xg.Execute(cmdDataForm, ref msgForm, elementsForm);
                    dataGridView12.CurrentRow.Cells[5].Value = danjia;
                    button126.PerformClick();
                    doc.Save();
                }
            }
        }
        /// <summary>
        /// Prices the duty dormitory and welfare building line as a percentage of the main building
        /// investment, read from row 1, column 6. The unit is forced to "项" because the line is a
        /// lump sum, so its quantity is 1.
        /// </summary>
        private void 宿舍文化比例ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The unit is set to "项" before dw is read back, so dw is always "项". The stored price
            // therefore ends in "/项".
            dataGridView2.CurrentRow.Cells[2].Value = "项";
            string dw = Convert.ToString(dataGridView2.CurrentRow.Cells[2].Value);
            // Row 1, column 6 of dataGridView2 is the base amount. If it is blank, only a tooltip
            // is set, and text that is not a number makes double.Parse throw.
            string aa = Convert.ToString(dataGridView2.Rows[1].Cells[6].Value);
            if (aa != "")
            {
                double zt = double.Parse(aa);
                string bl;
                //根据工程性质进行判断
                string gcxz = comboBox38.Text;
                // tishi is a form field. If the project type is not one of the three listed cases,
                // the default branch leaves it as it was, so the prompt may show an older hint.
                switch (gcxz)
                {
                    case "枢纽工程":
                        // The hint band depends on the base amount. Above 1,000,000,000 gives
                        // 0.5–0.8%. From 500,000,001 to 1,000,000,000 gives 0.8–1.0%, and
                        // 500,000,000 or less gives 1.0–1.5%. For example, 600,000,000 falls in
                        // the middle band.
                        if (zt > 1000000000)
                        {
                            tishi = "按主体建筑工程投资的0.5%～0.8%";
                        }
                        else if (zt <= 1000000000 && zt > 500000000)

                        {
                            tishi = "按主体建筑工程投资的0.8%～1.0%";
                        }
                        else
                        {
                            tishi = "按主体建筑工程投资的1.0%～1.5%";
                        }
                        break;
                    case "引水工程":
                        tishi = "按主体建筑工程投资的0.4%～0.6%";
                        break;
                    case "河道工程":
                        tishi = "按主体建筑工程投资的0.4%";
                        break;
                    default:
                        break;
                }
                // The user types the percentage without "%". An empty answer does nothing.
                bl = InputBox("值班宿舍及文化福利房屋建筑投资比例,", tishi + "，不要输入%", "");
                if (bl != "")
                {
                    double bl1;
                    if (!double.TryParse(bl, out bl1))
                    {
                        MessageBox.Show("百分率必须为数字！");
                        return;
                    }
                    // The amount is the base times the percent divided by 100, rounded to 2
                    // places. For example, 600,000,000 × 0.9 / 100 = 5,400,000.
                    dataGridView2.CurrentRow.Cells[5].Value = Math.Round(zt * bl1 / 100, 2);
                    dataGridView2.CurrentRow.Cells[5].ToolTipText = "按主体投资的" + bl + "%计算";
                    string elemid = Convert.ToString(dataGridView2.CurrentRow.Cells[7].Value);
                    有无参数.elemid = elemid;
                    添加参数.elemid = elemid;
                    修改参数.elemid = elemid;
                    有无参数 fg = new 有无参数();
                    添加参数 tj = new 添加参数();
                    修改参数 xg = new 修改参数();
                    有无参数.csmc = "工程单价";
                    fg.Execute(cmdDataForm, ref msgForm, elementsForm);
                    int a = 有无参数.gs;
                    if (a == 0)
                    {
                        添加参数.csmc[1] = "工程单价";
                        添加参数.csgs = 1;
                        tj.Execute(cmdDataForm, ref msgForm, elementsForm);
                    }
                    有无参数.csmc = "单位";
                    fg.Execute(cmdDataForm, ref msgForm, elementsForm);
                    int b = 有无参数.gs;
                    if (b == 0)
                    {
                        添加参数.csmc[1] = "单位";
                        添加参数.csgs = 1;
                        tj.Execute(cmdDataForm, ref msgForm, elementsForm);
                    }
                    修改参数.csmc = "工程单价";
                    // The price parameter takes the rounded value from column 5 plus "/项", for
                    // example "5400000/项".
                    修改参数.csz = Convert.ToString(dataGridView2.CurrentRow.Cells[5].Value) + "/" + dw;
                    xg.Execute(cmdDataForm, ref msgForm, elementsForm);
                    修改参数.csmc = "单位";
                    修改参数.csz = dw;
                    xg.Execute(cmdDataForm, ref msgForm, elementsForm);
                    // A lump-sum line counts once.
                    dataGridView2.CurrentRow.Cells[3].Value = "1";
                    // The 数量 parameter is also set to 1 so the model agrees with column 3.
                    修改参数.csmc = "数量";
                    修改参数.csz = "1";
                    xg.Execute(cmdDataForm, ref msgForm, elementsForm);
                    // Here button125's handler runs without doc.Save being called.
                    button125.PerformClick();
                }
            }
            else
            {
                // With no base amount, only the tooltip tells the user why nothing was computed.
                dataGridView2.CurrentRow.Cells[5].ToolTipText = "此行按主体建筑工程投资的比例计算，此时主体建筑工程投资还没有数据！";
            }
        }
        /// <summary>
        /// Prices the outdoor-works line as a percentage of the first dataGridView2 row whose
        /// column 1 reads "永久房屋建筑". The amount is taken from that row's column 6, and the row is
        /// then written out as a lump sum with quantity 1.
        /// </summary>
        private void 室外工程比例ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            dataGridView2.CurrentRow.Cells[2].Value = "项";
            string dw = Convert.ToString(dataGridView2.CurrentRow.Cells[2].Value);
            string aa = "";
            // The loop stops at the first matching row, so later rows with the same label are
            // ignored.
            for (int i = 0; i < dataGridView2.Rows.Count; i++)
            {
                string refcode = Convert.ToString(dataGridView2.Rows[i].Cells[1].Value);
                if (refcode == "永久房屋建筑")
                {
                    aa = Convert.ToString(dataGridView2.Rows[i].Cells[6].Value);
                    break;
                }
            }
            if (aa != "")
            {
                double zt = double.Parse(aa);
                string bl = InputBox("室外工程投资比例", "一般按永久房屋建筑工程投资的15%～20%计算，不要输入%", "");
                if (bl != "")
                {
                    double bl1;
                    if (!double.TryParse(bl, out bl1))
                    {
                        MessageBox.Show("百分率必须为数字！");
                        return;
                    }
                    // For example, 2,000,000 × 15 / 100 = 300,000.00, which goes into column 5 as
                    // the lump-sum price.
                    dataGridView2.CurrentRow.Cells[5].Value = Math.Round(zt * bl1 / 100, 2);
                    dataGridView2.CurrentRow.Cells[5].ToolTipText = "按永久房屋建筑工程投资的" + bl + "%计算";
                    string elemid = Convert.ToString(dataGridView2.CurrentRow.Cells[7].Value);
                    有无参数.elemid = elemid;
                    添加参数.elemid = elemid;
                    修改参数.elemid = elemid;
                    有无参数 fg = new 有无参数();
                    添加参数 tj = new 添加参数();
                    修改参数 xg = new 修改参数();
                    有无参数.csmc = "工程单价";
                    fg.Execute(cmdDataForm, ref msgForm, elementsForm);
                    int a = 有无参数.gs;
                    if (a == 0)
                    {
                        添加参数.csmc[1] = "工程单价";
                        添加参数.csgs = 1;
                        tj.Execute(cmdDataForm, ref msgForm, elementsForm);
                    }
                    有无参数.csmc = "单位";
                    fg.Execute(cmdDataForm, ref msgForm, elementsForm);
                    int b = 有无参数.gs;
                    if (b == 0)
                    {
                        添加参数.csmc[1] = "单位";
                        添加参数.csgs = 1;
                        tj.Execute(cmdDataForm, ref msgForm, elementsForm);
                    }
                    修改参数.csmc = "工程单价";
                    修改参数.csz = Convert.ToString(dataGridView2.CurrentRow.Cells[5].Value) + "/" + dw;
                    xg.Execute(cmdDataForm, ref msgForm, elementsForm);
                    修改参数.csmc = "单位";
                    修改参数.csz = dw;
                    xg.Execute(cmdDataForm, ref msgForm, elementsForm);
                    // A lump-sum line counts once.
                    dataGridView2.CurrentRow.Cells[3].Value = "1";
                    修改参数.csmc = "数量";
                    修改参数.csz = "1";
                    xg.Execute(cmdDataForm, ref msgForm, elementsForm);
                    button125.PerformClick();
                }
            }
            else
            {
                // If no matching row is found, or its amount is blank, this shows a message and
                // sets a tooltip.
                MessageBox.Show("此行按永久房屋建筑工程投资的比例计算，此时永久房屋建筑工程投资还没有数据！");
                dataGridView2.CurrentRow.Cells[5].ToolTipText = "此行按永久房屋建筑工程投资的比例计算，此时永久房屋建筑工程投资还没有数据！";
            }
        }
        /// <summary>
        /// comboBox38 holds the project type used for the dormitory percentage hint. It is only
        /// enabled again after the user confirms.
        /// </summary>
        private void button141_Click(object sender, EventArgs e)
        {
            //锁定更改工程性质
            DialogResult result = MessageBox.Show("确实要更改工程性质吗？", "警告", MessageBoxButtons.YesNo);
            if (result == DialogResult.Yes)
            {
                comboBox38.Enabled = true;

            }
        }
        /// <summary>
        /// When the form has closed on the "项目划分" tab, button6's handler runs only if bcxmhf.txt
        /// holds exactly "0". A trailing newline or space counts as a different value.
        /// </summary>
        private void 水利工程概算_FormClosed_1(object sender, FormClosedEventArgs e)
        {
            if (tabControl1.SelectedTab.Text == "项目划分")
            {
                if (File.Exists(docpath + "\\bcxmhf.txt"))
                {

                    if (File.ReadAllText(docpath + "\\bcxmhf.txt") == "0")
                    {
                        button6.PerformClick();
                        this.Close();
                    }
                }
            }
        }
        /// <summary>
        /// Recalculates the unit-price analysis in dataGridView8 after a cell edit. Column 1 holds
        /// a code, column 2 a name and column 4 a quantity or percentage. Column 5 holds a unit
        /// price, and columns 6 and 7 hold amounts. The labour, material and machinery sections
        /// start at the header rows rgfhh, clfhh and jxfhh. Those headers hold the section totals,
        /// and row 1 gets their sum.
        /// </summary>
        private void dataGridView8_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            //改人工数量：本行合价 = 数量 × 单价，人工费随之
            if (dataGridView8.CurrentCell.ColumnIndex == 4 && dataGridView8.CurrentRow.Index > rgfhh && dataGridView8.CurrentRow.Index < clfhh)
            {
                double rgh = 0;
                if (Convert.ToString(dataGridView8.CurrentRow.Cells[4].Value) != "")
                {
                    // For example, 2.5 × 8.6 gives 21.50 in column 6.
                    dataGridView8.CurrentRow.Cells[6].Value = Math.Round(double.Parse(dataGridView8.CurrentRow.Cells[4].Value.ToString()) * double.Parse(Convert.ToString(dataGridView8.CurrentRow.Cells[5].Value)), 2);
                }
                for (int j = rgfhh + 1; j < clfhh; j++)
                {
                    if (Convert.ToString(dataGridView8.Rows[j].Cells[6].Value) != "")
                    {
                        rgh = rgh + double.Parse(Convert.ToString(dataGridView8.Rows[j].Cells[6].Value));
                    }
                }
                dataGridView8.Rows[rgfhh].Cells[6].Value = rgh;
            }
            // This step runs for a code or quantity edit in rows up to 7 + clsl. It fills the row
            // from the first cailiaos entry whose first field matches the code.
            if ((dataGridView8.CurrentCell.ColumnIndex == 1 || dataGridView8.CurrentCell.ColumnIndex == 4) && dataGridView8.CurrentRow.Index <= 7 + clsl)
            {
                //根据材料进行赋值
                for (int i = 0; i < ki; i++)
                {
                    // Each entry is a comma-separated line. Field 0 is matched against the code.
                    // Fields 1 and 2 fill the name and unit, and field 11 is the unit price. Field
                    // 10 gives the column 7 amount.
                    string[] arr = cailiaos[i].Split(',');
                    if (dataGridView8.CurrentRow.Cells[1].Value != null)
                    {
                        if (arr[0] == dataGridView8.CurrentRow.Cells[1].Value.ToString())
                        {
                            dataGridView8.CurrentRow.Cells[2].Value = arr[1];
                            dataGridView8.CurrentRow.Cells[3].Value = arr[2];
                            dataGridView8.CurrentRow.Cells[5].Value = arr[11];
                            if (Convert.ToString(dataGridView8.CurrentRow.Cells[4].Value) != "")
                            {
                                double jshl = double.Parse(dataGridView8.CurrentRow.Cells[4].Value.ToString());
                                // For example, with quantity 3 and field 11 equal to 12.5, column
                                // 6 gets 37.50.
                                dataGridView8.CurrentRow.Cells[6].Value = Math.Round(jshl * double.Parse(arr[11]), 2);
                                dataGridView8.CurrentRow.Cells[7].Value = Math.Round(jshl * double.Parse(arr[10]), 2);
                            }
                            double zhp = 0, zhh = 0;
                            // Adds up the material rows clfhh+1 to clfhh+clsl. Only rows that have
                            // both a code and a column 6 amount are counted, and their column 7
                            // amounts are added too.
                            for (int j = clfhh + 1; j <= clfhh + clsl; j++)
                            {
                                object mchobj = dataGridView8.Rows[j].Cells[1].Value;
                                if (mchobj != null && mchobj.ToString().Trim() != "")
                                {
                                    object hlobj = dataGridView8.Rows[j].Cells[6].Value;
                                    if (hlobj != null && hlobj.ToString().Trim() != "")
                                    {
                                        zhp = zhp + double.Parse(hlobj.ToString());
                                        zhh = zhh + double.Parse(Convert.ToString(dataGridView8.Rows[j].Cells[7].Value));
                                    }
                                }
                                object kzlobj = dataGridView8.Rows[j].Cells[2].Value;
                                if (kzlobj != null && kzlobj.ToString().Trim() != "")
                                {
                                    if (kzlobj.ToString().Trim().Length >= 4)
                                    {
                                        // A row whose name starts with 其他材料 is priced as a
                                        // percentage of the materials added so far, and that
                                        // amount joins the running total. For example, 1000 with 2
                                        // gives 20, for a total of 1020. Rows below it are not
                                        // part of its base.
                                        if (kzlobj.ToString().Trim().Substring(0, 4) == "其他材料")
                                        {
                                            object lhobj = dataGridView8.Rows[j].Cells[4].Value;
                                            if (lhobj != null && lhobj.ToString().Trim() != "")
                                            {
                                                double lh = double.Parse(lhobj.ToString().Trim()) / 100;
                                                dataGridView8.Rows[j].Cells[6].Value = Math.Round(zhp * lh, 2);
                                                zhp = zhp + Math.Round(zhp * lh, 2);
                                            }
                                        }
                                    }
                                }
                            }
                            // The material header gets the column 6 and column 7 totals before any
                            // 零星材料 adjustment is made.
                            dataGridView8.Rows[clfhh].Cells[6].Value = zhp;
                            dataGridView8.Rows[clfhh].Cells[7].Value = zhh;
                            //调整汇总
                            if (dataGridView8.CurrentCell.ColumnIndex == 1 && dataGridView8.CurrentRow.Index <= jxfhh + jxsl)
                            {
                                // This step runs only for a code edit at or above the last
                                // machinery row. A blank machinery header is set to "0" first, so
                                // the parse that follows can read it.
                                double ljzp = 0;
                                for (int j = clfhh + 1; j <= clfhh + clsl; j++)//材料数量
                                {
                                    if (dataGridView8.Rows[jxfhh].Cells[6].Value == null || dataGridView8.Rows[jxfhh].Cells[6].Value.ToString().Trim() == "")
                                    {
                                        dataGridView8.Rows[jxfhh].Cells[6].Value = "0";
                                    }
                                    double rgf = double.Parse(dataGridView8.Rows[rgfhh].Cells[6].Value.ToString().Trim());
                                    double jxf = double.Parse(dataGridView8.Rows[jxfhh].Cells[6].Value.ToString().Trim());
                                    object zhllh = dataGridView8.Rows[j].Cells[2].Value;
                                    //临建和零星材料
                                    if (zhllh != null && zhllh.ToString().Trim() != "")
                                    {
                                        if (zhllh.ToString().Trim().Length >= 4)
                                        {
                                            // The first row starting with 零星材料 is priced as labour
                                            // plus machinery times its percentage. For example,
                                            // (500 + 300) × 3 / 100 = 24.00. The loop stops there.
                                            if (zhllh.ToString().Trim().Substring(0, 4) == "零星材料")
                                            {
                                                object lhobj = dataGridView8.Rows[j].Cells[4].Value;
                                                if (lhobj != null && lhobj.ToString().Trim() != "")
                                                {
                                                    double lh = double.Parse(lhobj.ToString().Trim()) / 100;
                                                    dataGridView8.Rows[j].Cells[6].Value = Math.Round((rgf + jxf) * lh, 2);
                                                    ljzp = Math.Round((rgf + jxf) * lh, 2);
                                                }
                                                break;
                                            }
                                        }
                                    }
                                }
                                if (dataGridView8.Rows[clfhh].Cells[6].Value == null || dataGridView8.Rows[clfhh].Cells[6].Value.ToString().Trim() == "")
                                {
                                    dataGridView8.Rows[clfhh].Cells[6].Value = "0";
                                }
                                // The material header becomes the summed materials plus the 零星材料
                                // amount.
                                dataGridView8.Rows[clfhh].Cells[6].Value = zhp + ljzp;
                            }

                            double rgsl = double.Parse(dataGridView8.Rows[rgfhh].Cells[6].Value.ToString().Trim());
                            double clzj = double.Parse(dataGridView8.Rows[clfhh].Cells[6].Value.ToString().Trim());
                            double jxzj = double.Parse(dataGridView8.Rows[jxfhh].Cells[6].Value.ToString().Trim());
                            // Row 1 gets the labour, material and machinery totals added together,
                            // and then button97's handler runs.
                            dataGridView8.Rows[1].Cells[6].Value = Math.Round(rgsl + clzj + jxzj, 2);
                            button97.PerformClick();
                            // This stops the cailiaos search after the first code match.
                            break;
                        }
                    }
                }
            }
            //输入机械数据后计算
            if ((dataGridView8.CurrentCell.ColumnIndex == 1 || dataGridView8.CurrentCell.ColumnIndex == 4) && dataGridView8.CurrentRow.Index > 7 + clsl && dataGridView8.CurrentRow.Index <= 8 + clsl + jxsl)
            {
                //读取定额                
                object a = dataGridView8.CurrentRow.Cells[1].Value;
                // A blank code with a column 1 edit takes the else-if branch below, which clears
                // the row instead of pricing it.
                if (a != null && a.ToString().Trim() != "")
                {
                    if (comboBox9.Text != "")
                    {
                        // Selects the category whose second character matches the code's first
                        // character. This means comboBox37's items must be at least two characters
                        // long.
                        for (int i = 0; i < comboBox37.Items.Count; i++)
                        {
                            if (comboBox37.Items[i].ToString().Substring(1, 1) == a.ToString().Trim().Substring(0, 1))
                            {
                                comboBox37.SelectedIndex = i;
                                break;
                            }
                        }
                        if (comboBox37.Text != "")
                        {
                            // An exact match on the full code selects the item. Column 2 then
                            // takes comboBox36's text with the code removed.
                            for (int i = 0; i < comboBox35.Items.Count; i++)
                            {
                                if (comboBox35.Items[i].ToString() == a.ToString().Trim())
                                {
                                    comboBox35.SelectedIndex = i;
                                    dataGridView8.CurrentRow.Cells[2].Value = comboBox36.Text.Replace(comboBox35.Text, "");
                                    break;
                                }
                            }

                        }
                        else
                        {
                            MessageBox.Show("类别不能为空！");
                            return;
                        }
                    }
                    else
                    {
                        MessageBox.Show("机械定额库不能为空！");
                        return;
                    }


                    // The machinery file is found by library, category and item text. Each trimmed
                    // line is stored in order, and blank lines become "0". The array has room for
                    // 16 lines.
                    StreamReader sr = new StreamReader(jxpath + comboBox9.Text + "\\" + comboBox37.Text + "\\" + comboBox36.Text + ".txt");
                    string str = "";
                    string[] str_list = new string[16];
                    int i1 = 0;
                    while ((str = sr.ReadLine()) != null)
                    {
                        str_list[i1] = str.Trim();
                        if (str_list[i1] == "") str_list[i1] = "0";
                        i1 = i1 + 1;

                    }
                    sr.Close();
                    //人工工时费计算
                    string rgdj = "";
                    double rgf = 0;
                    if (File.Exists(docpath + "\\jcdj\\人工单价查询结果.txt"))
                    {
                        string[] str_list1 = new string[6];
                        StreamReader sr1;
                        sr1 = new StreamReader(docpath + "\\jcdj\\人工单价查询结果.txt");
                        // Only the fifth line of the labour-rate file is kept. Its field 3 is the
                        // hourly rate.
                        for (int j = 1; j <= 5; j++)
                        {
                            string str1 = sr1.ReadLine();
                            str_list1 = str1.Split(',');
                        }
                        sr1.Close();
                        rgdj = str_list1[3];
                    }
                    // Labour cost equals rate times hours. Example: 8.5 × 2 = 17.00. Without the
                    // labour-rate file rgdj stays "" and the labour cost stays 0.
                    if (rgdj != "") { rgf = Math.Round(double.Parse(rgdj) * double.Parse(str_list[4]), 2); }
                    //材料机械费计算
                    if (File.Exists(docpath + "\\jcdj\\机械燃料价格.txt"))
                    {
                        // The fuel-price file is one comma-separated line. Without it, the row
                        // gets no price or amounts.
                        string str2 = File.ReadAllText(docpath + "\\jcdj\\机械燃料价格.txt");
                        string[] str_list2 = str2.Split(',');
                        double jxl = double.Parse(str_list[3]);
                        for (int i2 = 5; i2 <= 10; i2++)
                        {
                            if (str_list[i2] != string.Empty)
                            {
                                jxl = jxl + double.Parse(str_list[i2]) * double.Parse(str_list2[i2 - 5]);
                            }
                        }
                        jxl = jxl + rgf;
                        dataGridView8.CurrentRow.Cells[5].Value = Math.Round(jxl, 2);
                        //折旧修配折算费
                        double zh = 0;
                        for (int i2 = 5; i2 <= 6; i2++)
                        {
                            if (str_list[i2] != string.Empty)
                            {
                                zh = zh + double.Parse(str_list[i2]) * double.Parse(str_list2[i2 + 1]);
                            }
                        }
                        // A null quantity leaves the amounts unchanged. Any other value is
                        // multiplied by both rates.
                        if (dataGridView8.CurrentRow.Cells[4].Value != null)
                        {
                            double jshl = double.Parse(dataGridView8.CurrentRow.Cells[4].Value.ToString());
                            dataGridView8.CurrentRow.Cells[6].Value = Math.Round(jshl * jxl, 2);
                            dataGridView8.CurrentRow.Cells[7].Value = Math.Round(jshl * zh, 2);
                        }
                    }
                }
                else if (dataGridView8.CurrentCell.ColumnIndex == 1)
                {
                    // Clearing the code drops the first four characters of comboBox36's text into
                    // column 2, and the price and amount cells are blanked.
                    dataGridView8.CurrentRow.Cells[2].Value = comboBox36.Text.Substring(4);
                    dataGridView8.CurrentRow.Cells[5].Value = "";
                    dataGridView8.CurrentRow.Cells[6].Value = "";
                    dataGridView8.CurrentRow.Cells[7].Value = "";
                }
                //其他机械费计算
                double qtjx = 0;
                // The base for "other machinery" is the sum of column 6, and column 7, over every
                // machinery row whose name does not start with 其他机械.
                double qtjxzh = 0;
                for (int j = jxfhh + 1; j <= jxfhh + jxsl; j++)
                {
                    object ooo = dataGridView8.Rows[j].Cells[6].Value;
                    object ppp = dataGridView8.Rows[j].Cells[7].Value;
                    if (ooo != null && ooo.ToString().Trim() != "")
                    {
                        // The suffix means even a short or empty name has four characters for
                        // Substring(0, 4).
                        string jxmc = dataGridView8.Rows[j].Cells[2].Value.ToString().Trim() + "机械名称";
                        if (jxmc.Substring(0, 4) != "其他机械")
                        {
                            qtjx = qtjx + double.Parse(ooo.ToString().Trim());
                            qtjxzh = qtjxzh + double.Parse(ppp.ToString().Trim());
                        }
                    }
                }
                // Each 其他机械 row is priced as a percentage of the running machinery total, and its
                // amount is then added in. For example, 800 with 5 gives 40, for a total of 840.
                for (int j = jxfhh + 1; j <= jxfhh + jxsl; j++)
                {
                    object mchobj = dataGridView8.Rows[j].Cells[2].Value;
                    if (mchobj != null && mchobj.ToString().Trim() != "")
                    {
                        if (mchobj.ToString().Trim().Length >= 4)
                        {
                            if (mchobj.ToString().Trim().Substring(0, 4) == "其他机械")
                            {
                                object lhobj = dataGridView8.Rows[j].Cells[4].Value;
                                if (lhobj != null && lhobj.ToString().Trim() != "")
                                {
                                    double ss1 = double.Parse(lhobj.ToString().Trim()) / 100;
                                    dataGridView8.Rows[j].Cells[6].Value = Math.Round(qtjx * ss1, 2);
                                    qtjx = qtjx + Math.Round(qtjx * ss1, 2);
                                }
                            }
                        }
                    }
                }
                // Column 6 of the header includes the 其他机械 amounts, while column 7 leaves them
                // out.
                dataGridView8.Rows[jxfhh].Cells[6].Value = qtjx;
                dataGridView8.Rows[jxfhh].Cells[7].Value = qtjxzh;
            }
            //修改材料数据或者机械数据影响定额数据调整
            if ((dataGridView8.CurrentCell.ColumnIndex == 1 || dataGridView8.CurrentCell.ColumnIndex == 4) && dataGridView8.CurrentRow.Index <= jxfhh + jxsl)
            {
                // For any code or quantity edit up to the last machinery row, the material total
                // is rebuilt from named rows. Rows with a blank name are skipped.
                double zhp = 0, ljzp = 0;
                for (int j = clfhh + 1; j <= clfhh + clsl; j++)//材料数量
                {
                    if (dataGridView8.Rows[jxfhh].Cells[6].Value == null || dataGridView8.Rows[jxfhh].Cells[6].Value.ToString().Trim() == "")
                    {
                        dataGridView8.Rows[jxfhh].Cells[6].Value = "0";
                    }
                    double rgf = double.Parse(dataGridView8.Rows[rgfhh].Cells[6].Value.ToString().Trim());
                    double jxf = double.Parse(dataGridView8.Rows[jxfhh].Cells[6].Value.ToString().Trim());
                    object zhllh = dataGridView8.Rows[j].Cells[2].Value;
                    //临建和零星材料
                    if (zhllh != null && zhllh.ToString().Trim() != "")
                    {
                        if (zhllh.ToString().Trim().Length >= 1)
                        {
                            // The 零星材料 row is priced from labour plus machinery, and the loop then
                            // ends. Material rows listed below it are not added, so it has to be
                            // the last material row.
                            if (zhllh.ToString().Trim().StartsWith("零星材料"))
                            {
                                object lhobj = dataGridView8.Rows[j].Cells[4].Value;
                                if (lhobj != null && lhobj.ToString().Trim() != "")
                                {
                                    double lh = double.Parse(lhobj.ToString().Trim()) / 100;
                                    dataGridView8.Rows[j].Cells[6].Value = Math.Round((rgf + jxf) * lh, 2);
                                    ljzp = Math.Round((rgf + jxf) * lh, 2);
                                }
                                break;
                            }
                            else
                            {
                                object zhpobj = dataGridView8.Rows[j].Cells[6].Value;
                                if (zhpobj != null && zhpobj.ToString().Trim() != "")
                                {
                                    zhp = zhp + double.Parse(zhpobj.ToString().Trim());
                                }

                            }
                        }
                    }
                }
                if (dataGridView8.Rows[clfhh].Cells[6].Value == null || dataGridView8.Rows[clfhh].Cells[6].Value.ToString().Trim() == "")
                {
                    dataGridView8.Rows[clfhh].Cells[6].Value = "0";
                }
                // The header becomes the named-row sum plus the 零星材料 amount. This replaces the
                // header value set in the earlier material step.
                dataGridView8.Rows[clfhh].Cells[6].Value = zhp + ljzp;
            }

            // This step runs after every edit, so the three header cells in column 6 must hold
            // numbers.
            double rgsl1 = double.Parse(dataGridView8.Rows[rgfhh].Cells[6].Value.ToString().Trim());
            double clsl1 = double.Parse(dataGridView8.Rows[clfhh].Cells[6].Value.ToString().Trim());
            double jxsl1 = double.Parse(dataGridView8.Rows[jxfhh].Cells[6].Value.ToString().Trim());
            dataGridView8.Rows[1].Cells[6].Value = Math.Round(rgsl1 + clsl1 + jxsl1, 2);
            button97.PerformClick();
            // On the 机电 and 金结 tabs, rows below zzhh are main-material rows. They are filled from
            // cailiaos and then added up separately.
            if (tabControl2.SelectedTab.Text == "机电" || tabControl2.SelectedTab.Text == "金结")
            {
                //机电的材料
                if (dataGridView8.CurrentRow.Index > zzhh)
                {
                    // There is no break, so if several entries share a code, the last match sets
                    // the row.
                    for (int i = 0; i < ki; i++)
                    {
                        string[] arr = cailiaos[i].Split(',');
                        if (Convert.ToString(dataGridView8.CurrentRow.Cells[1].Value) != "")
                        {
                            if (arr[0] == dataGridView8.CurrentRow.Cells[1].Value.ToString())
                            {
                                dataGridView8.CurrentRow.Cells[2].Value = arr[1];
                                dataGridView8.CurrentRow.Cells[3].Value = arr[2];
                                dataGridView8.CurrentRow.Cells[5].Value = arr[11];
                                if (Convert.ToString(dataGridView8.CurrentRow.Cells[4].Value) != "")
                                {
                                    double jshl = double.Parse(dataGridView8.CurrentRow.Cells[4].Value.ToString());
                                    dataGridView8.CurrentRow.Cells[6].Value = Math.Round(jshl * double.Parse(arr[11]), 2);
                                }
                            }
                        }
                    }
                    //材料汇总
                    double zhp1 = 0;
                    // Rows zzhh+1 to sjhh-1 are added into the zzhh header, and then button97's
                    // handler runs again.
                    for (int j = zzhh + 1; j < sjhh; j++)
                    {
                        string hobj = Convert.ToString(dataGridView8.Rows[j].Cells[6].Value);
                        if (hobj != "")
                        {
                            zhp1 = zhp1 + double.Parse(hobj);
                        }
                    }
                    dataGridView8.Rows[zzhh].Cells[6].Value = zhp1;
                    button97.PerformClick();
                }
            }
        }
        /// <summary>
        /// The quota-library combo box stays locked until this button enables it. Its change
        /// handler locks it again.
        /// </summary>
        private void button37_Click(object sender, EventArgs e)
        {
            //更改定额库
            comboBox13.Enabled = true;
        }

        /// <summary>
        /// Switching library remembers the choice in jxdefult.txt as UTF-8. It then loads that
        /// library's XML tree, or creates a file with a single root node.
        /// </summary>
        private void comboBox13_SelectedIndexChanged(object sender, EventArgs e)
        {
            comboBox13.ForeColor = System.Drawing.Color.Black;
            // An empty selection shows a message and returns, so the tree and the combo box's
            // enabled state stay as they were.
            if (comboBox13.Text != "")
            {
                //将上次选择保存至文件
                System.IO.File.WriteAllText(jxdepath + "jxdefult.txt", comboBox13.Text, System.Text.Encoding.UTF8);
            }
            else
            {
                MessageBox.Show("定额库不能为空！");
                return;
            }
            treeView1.Nodes.Clear();

            if (comboBox13.Text != "")
            {
                if (System.IO.File.Exists(jxdepath + comboBox13.Text + ".xml"))
                {
                    treeView1.Nodes.Clear();
                    // This local doc is an XmlDocument that hides the form's doc field inside this
                    // block.
                    System.Xml.XmlDocument doc = new System.Xml.XmlDocument();
                    doc.Load(jxdepath + comboBox13.Text + ".xml");
                    // The XML is rebuilt into treeView1's nodes, and only the first root is
                    // expanded.
                    treexml.RecursionTreeControl(doc.DocumentElement, treeView1.Nodes);
                    treeView1.Nodes[0].Expand();
                }
                else
                {
                    // A new library starts as one root node named after it, and this is saved at
                    // once so the next selection finds the file.
                    treeView1.Nodes.Add(comboBox13.Text);
                    treexml.savexml(treeView1.Nodes, jxdepath + comboBox13.Text + ".xml");
                }
            }
            else
            {
                MessageBox.Show("请选择定额库！");
            }
            // This locks the selector again, so the library can only be changed by pressing
            // button37.
            comboBox13.Enabled = false;

        }

        /// <summary>
        /// Writes the current tree to the XML file of the library shown in comboBox13. This
        /// overwrites what was loaded.
        /// </summary>
        private void button41_Click(object sender, EventArgs e)
        {
            //保存树目录
            treexml.savexml(this.treeView1.Nodes, jxdepath +comboBox13.Text+ ".xml");
            MessageBox.Show("树目录已保存！");
        }
    }
}
