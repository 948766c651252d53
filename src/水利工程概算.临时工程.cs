/*
 * Event handlers of the estimate form that price rows of several grids and copy the results onto
 * Revit elements whose ids are kept in a grid column. Installation prices come from an equipment
 * price and a rate, and are written straight into the element inside a Revit transaction. The
 * temporary-works handlers pass element id, parameter name and value to 有无参数, 添加参数 and 修改参数
 * through static fields, then call Execute on a fresh instance. The 其他施工临时 and 文化福利 rows depend on
 * each other: a rate is first entered on the 其他施工临时 row, then 施工文化福利 prices its row from that
 * rate, then the 其他施工临时 handler is run again with the rate unchanged to price its own row. Both
 * handlers read totals from row 0 of dataGridView2, dataGridView9 and dataGridView11, and stop
 * with a prompt when one is empty.
 */
using System;
using System.IO;
using System.Windows.Forms;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;

namespace 造价 {
    public partial class 水利工程概算 : Form {
        /// <summary>
        /// Blanks cell 5 of every selected dataGridView2 row that has a value there. For rows whose
        /// id in cell 7 is longer than 3 characters, it also clears the element's 工程单价 parameter.
        /// Rows with an empty cell 5 are skipped entirely, so their element is not touched.
        /// </summary>
        private void 清除工程单价ToolStripMenuItem_Click(object sender, EventArgs e) {
            for (int i = 0; i < this.dataGridView2.Rows.Count; i++) {
                if(this.dataGridView2.Rows[i].Selected == true) {
                    if (Convert.ToString(this.dataGridView2.Rows[i].Cells[5].Value) != "") {
                        this.dataGridView2.Rows[i].Cells[5].Value = "";
                        if (Convert.ToString(this.dataGridView2.Rows[i].Cells[7].Value).Length > 3) {
                            string s = Convert.ToString(this.dataGridView2.Rows[i].Cells[7].Value);
                            // 修改参数 takes its target from static fields, so elemid, csmc and csz
                            // are set on the type and must be assigned again for each row before
                            // Execute runs; the instance only carries the Execute call.
                            修改参数 修改参数1 = new 修改参数();
                            修改参数.elemid = s;
                            修改参数.csmc = "工程单价";
                            修改参数.csz = "";
                            修改参数1.Execute(cmdDataForm, ref msgForm, this.elementsForm);
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Sets the installation price of the current row as a percentage of the equipment price in
        /// cell 5, then stores it on the element whose id is in cell 9. The row comes from the 机电
        /// grid (dataGridView9) or the 金结 grid (dataGridView11), chosen by the selected tab's text.
        /// The price goes into the current cell, whichever column that is. The menu item is
        /// disabled at the end unless an early return (several rows selected, rate not a number)
        /// skips that line.
        /// </summary>
        private void 安装费率ToolStripMenuItem1_Click(object sender, EventArgs e) {
            if (this.tabControl2.SelectedTab.Text == "机电") {
                // More than one selected row is refused up front; with one or no selected row the
                // method works on CurrentRow.
                if (dataGridView9.SelectedRows.Count > 1) { MessageBox.Show("一次只能选择一项！"); return; }
                if(this.dataGridView9.CurrentRow.Cells[5].Value != null) {
                    string id = Convert.ToString(this.dataGridView9.CurrentRow.Cells[9].Value);
                    // An id of 3 characters or fewer skips the prompt and the element update, but
                    // cell 4 is still cleared and the button is still clicked below.
                    if (id.Length > 3) {
                        // The current cell's value is the default answer; an empty answer leaves
                        // the cell and the element unchanged.
                        string fl = 水利工程概算.InputBox("安装费率", "请输入安装单价费率%(不要输入%)：", Convert.ToString(this.dataGridView9.CurrentCell.Value));
                        if (fl != "") {
                            double 设备 = double.Parse(Convert.ToString(this.dataGridView9.CurrentRow.Cells[5].Value));
                            double shuzi;
                            if (!double.TryParse(fl, out shuzi)) { MessageBox.Show("安装单价费率必须为数字！"); return; }
                            // A rate that is not a number is refused; the equipment price goes through double.Parse.
                            double 安装 = Math.Round(设备 * shuzi / 100, 2);
                            // The price is rounded to 2 places: an equipment price of 12000 at a
                            // rate of 8 gives 12000 × 8 / 100 = 960.
                            this.dataGridView9.CurrentCell.Value = 安装;
                            this.dataGridView9.CurrentCell.ToolTipText = "按设备单价的“" + fl + "%”计算的安装单价";
                            // The id text must parse as an integer for the ElementId; the element
                            // is looked up in doc and its 安装单价 parameter is found by name.
                            ElementId eid = new ElementId(int.Parse(id));
                            Element e1 = this.doc.GetElement(eid);
                            Parameter p = e1.LookupParameter("安装单价");
                            // Revit accepts model changes only inside a started transaction;
                            // Commit applies the value, which Set(string) writes as text.
                            Transaction transaction = new Transaction(this.doc, "安装单价");
                            transaction.Start();
                            p.Set((安装).ToString());
                            transaction.Commit();
                            this.doc.Save();
                        }
                    }
                    // Cell 4 is cleared and button112 clicked whenever cell 5 is not null, even
                    // when the id was too short or the answer was empty.
                    this.dataGridView9.CurrentRow.Cells[4].Value = "";
                    button112.PerformClick();
                }
                else {
                    MessageBox.Show("设备单价不能为空！");
                }
            }
            // Same steps for the 金结 tab on dataGridView11, clicking button113 afterwards; this
            // branch commits the parameter but does not call doc.Save.
            if(this.tabControl2.SelectedTab.Text == "金结") {
                if (dataGridView11.SelectedRows.Count > 1) { MessageBox.Show("一次只能选择一项！"); return; }
                if(this.dataGridView11.CurrentRow.Cells[5].Value != null) {
                    string id = Convert.ToString(this.dataGridView11.CurrentRow.Cells[9].Value);
                    if (id.Length > 3) {
                        string fl = 水利工程概算.InputBox("安装费率", "请输入安装单价费率%：", Convert.ToString(this.dataGridView11.CurrentCell.Value));
                        if (fl != "") {
                            double 设备 = double.Parse(Convert.ToString(this.dataGridView11.CurrentRow.Cells[5].Value));
                            double shuzi;
                            if (!double.TryParse(fl, out shuzi)) { MessageBox.Show("安装单价费率必须为数字！"); return; }
                            double 安装 = Math.Round(设备 * shuzi / 100, 2);
                            this.dataGridView11.CurrentCell.Value = 安装;
                            this.dataGridView11.CurrentCell.ToolTipText = "按设备单价的“" + fl + "%”计算的安装单价";
                            ElementId eid = new ElementId(int.Parse(id));
                            Element e1 = this.doc.GetElement(eid);
                            Parameter p = e1.LookupParameter("安装单价");
                            Transaction transaction = new Transaction(this.doc, "安装单价");
                            transaction.Start();
                            p.Set((安装).ToString());
                            transaction.Commit();
                        }
                    }
                    this.dataGridView11.CurrentRow.Cells[4].Value = "";
                    this.button113.PerformClick();
                }
                else {
                    MessageBox.Show("设备单价不能为空！");
                }
            }
            // Also reached when the selected tab is neither 机电 nor 金结, so the item is disabled
            // without any change.
            this.安装费率ToolStripMenuItem1.Enabled = false;
        }
        /// <summary>
        /// Switches tabControl1 to its third tab and leaves tabControl3 with no selected tab.
        /// </summary>
        private void button102_Click_1(object sender, EventArgs e) {
            this.tabControl1.SelectedIndex = 2;
            this.tabControl3.SelectedTab = null;
        }
        /// <summary>
        /// Loads the two lines of jcdj\人工单价查询结果.txt under docpath into comboBox12 and comboBox11.
        /// It then replays a double-click on cell 5 of every dataGridView12 row that has a value in
        /// cell 4 and an id longer than 3 characters. Without the file it stops with a prompt
        /// before any row is touched.
        /// </summary>
        private void button119_Click(object sender, EventArgs e) {
            if (File.Exists(docpath + "\\jcdj\\人工单价查询结果.txt")) {
                StreamReader r = new StreamReader(docpath + "\\jcdj\\人工单价查询结果.txt");
                // The first line goes to comboBox12 and the second to comboBox11, so line order in
                // the file decides which box gets which value.
                string gz = r.ReadLine();
                string dd = r.ReadLine();
                r.Close();
                this.comboBox12.Text = gz;
                this.comboBox11.Text = dd;
            }
            else {
                MessageBox.Show("请先到基础单价选项卡中设置人工预算单价！");
                return;
            }
            for (int i = 0; i < this.dataGridView12.Rows.Count; i++) {
                if (Convert.ToString(this.dataGridView12.Rows[i].Cells[4].Value) != "" && Convert.ToString(this.dataGridView12.Rows[i].Cells[7].Value).Length > 3) {
                    this.dataGridView12.Rows[i].Selected = true;
                    // Scrolls in steps of 20 so row i is in view. The last j with i > 20 × j wins:
                    // row 45 sets the first shown row to 40, row 20 changes nothing, and the value
                    // is capped at 580 (j = 29).
                    for (int j = 1; j < 30; j++) {
                        if(i > 20 * j) {
                            this.dataGridView12.FirstDisplayedScrollingRowIndex = 20 * j;
                        }
                    }
                    // CurrentCell is set to the same cell the DataGridViewCellEventArgs names, so
                    // grid state matches the synthetic double-click.
                    this.dataGridView12.CurrentCell = this.dataGridView12.Rows[i].Cells[5];
                    this.dataGridView12_CellDoubleClick(sender, new DataGridViewCellEventArgs(5, i));
                }
            }
        }
        /// <summary>
        /// Prices the current dataGridView12 row, which must be the 文化福利建筑 row. The base is the
        /// three grid totals plus the amounts of items whose 序号 is one character, raised by the
        /// 其他施工临时 rate. The result is then written to that row's element as 工程单价, 单位 and 定额.
        /// </summary>
        private void 施工文化福利ToolStripMenuItem_Click(object sender, EventArgs e) {
            // Both indices stay 0 when no row matches, and a later match overwrites an earlier
            // one.
            int qtrow = 0;
            int whrow = 0;
            for(int i = 0;i< this.dataGridView12.Rows.Count; i++) {
                string str = Convert.ToString(this.dataGridView12.Rows[i].Cells[1].Value);
                if (str.Contains("文化福利建筑")) {
                    this.dataGridView12.Rows[i].Cells[6].Value = "";
                    whrow = i;
                }
                if (str.Contains("其他施工临时")) {
                    this.dataGridView12.Rows[i].Cells[6].Value = "";
                    qtrow = i;
                    if(Convert.ToString(this.dataGridView12.Rows[i].Cells[4].Value) == "" && Convert.ToString(this.dataGridView12.Rows[i].Cells[7].Value).Length > 3) {
                        MessageBox.Show("请先输入“其他施工临时工程”的百分率!");
                        return;
                    }
                }
            }
            this.button126.PerformClick();
            // The current row must be the 文化福利建筑 row found above; when none was found whrow is 0,
            // so row 0 passes this test.
            if (whrow != this.dataGridView12.CurrentRow.Index) {
                MessageBox.Show("请选中“办公、生活及文化福利建筑”这一行！");
            }
            else {
                // Totals come from row 0: cell 6 of dataGridView2 and cell 8 of dataGridView9 and
                // dataGridView11. They are only parsed further down, after button126 runs again.
                string gg = Convert.ToString(this.dataGridView2.Rows[0].Cells[6].Value);
                string jx = Convert.ToString(this.dataGridView9.Rows[0].Cells[8].Value);
                string jj = Convert.ToString(this.dataGridView11.Rows[0].Cells[8].Value);
                // The rate cell may hold a trailing "%", so it is stripped before parsing. An
                // empty cell stops the method here with a prompt. The loop above only rejects an empty
                // rate when the row's id is longer than 3 characters.
                string str = Convert.ToString(this.dataGridView12.Rows[qtrow].Cells[4].Value).Replace("%","");
                if (str == "") {
                    MessageBox.Show("请先输入“其他施工临时工程”的百分率!");
                    return;
                }
                // The rate becomes a fraction here, so "3" or "3%" gives 0.03.
                double qtfl = double.Parse(str) / 100;
                // Both special rows lose their old price and amount before button126 runs again
                // and before the sum below reads cell 6.
                this.dataGridView12.CurrentRow.Cells[5].Value = "";
                this.dataGridView12.CurrentRow.Cells[6].Value = "";
                this.dataGridView12.Rows[qtrow].Cells[5].Value = "";
                this.dataGridView12.Rows[qtrow].Cells[6].Value = "";
                this.button126.PerformClick();
                double tfzj = 0;
                // Sums cell 6 from row 1 down, over rows whose 序号 in cell 0 is exactly one
                // character, skipping empty amounts; row 0 is never added.
                for(int i = 1; i < this.dataGridView12.Rows.Count; i++) {
                    string 序号str = Convert.ToString(this.dataGridView12.Rows[i].Cells[0].Value);
                    if(序号str.Length == 1) {
                        string a = Convert.ToString(this.dataGridView12.Rows[i].Cells[6].Value);
                        if (a != "") {
                            tfzj += double.Parse(a);
                        }
                    } 
                }
                double jgzj = 0, jxzj = 0, jjzj = 0;
                // An empty total stops the method with a prompt to open that tab first, leaving
                // the special rows' cells blank.
                if (gg != "") {
                    jgzj = double.Parse(gg);
                }
                else {
                    MessageBox.Show("请先选择“建筑”选项卡后再回来！");
                    return;
                }
                if (jx != "") {
                    jxzj = double.Parse(jx);
                }
                else {
                    MessageBox.Show("请先选择“机电”选项卡后再回来！");
                    return;
                }
                if (jj != "") {
                    jjzj = double.Parse(jj);
                }
                else {
                    MessageBox.Show("请先选择“金结”选项卡后再回来！");
                    return;
                }
                // The base is the three totals plus the dataGridView12 sum, times 1 plus the rate:
                // 1000 + 500 + 300 + 200 = 2000 at 3% gives 2060.
                double 基础 = Math.Round((jgzj + jxzj + jjzj + tfzj) * (1+qtfl), 2);
                string shu = "";
                // The base is handed to the 文化福利 dialog through its static jagzl, and the price is
                // read from the static 水利工程概算.whfl after the modal dialog closes. shu stays empty
                // here, so the 定额 text below starts with a bare "%".
                if (this.comboBox38.Text == "枢纽工程") {
                    文化福利.jagzl = 基础;
                    文化福利 whfl = new 文化福利();
                    whfl.ShowDialog();
                    this.dataGridView12.CurrentRow.Cells[5].Value = 水利工程概算.whfl.ToString();
                    this.dataGridView12.CurrentRow.Cells[4].ToolTipText = "此项费用按枢纽工程公式计算";
                }
                if (this.comboBox38.Text == "引水工程") {
                    // For water-diversion and river projects the user types a percentage without
                    // "%". The result is base × rate / 100, so 2060 at 1.5% gives 30.90. An empty
                    // answer leaves the price cell blank; text that is not a number is refused.
                    shu = 水利工程概算.InputBox("办公、生活及文化福利建筑百分率", "引水工程工期≤3年1.5%～2.0%，工期＞3年1.0%～1.5%", "不要输入%");
                    double 率;
                    if (shu != "" && !double.TryParse(shu, out 率)) {
                        MessageBox.Show("百分率必须为数字！");
                        return;
                    }
                    if (shu != "") {
                        this.dataGridView12.CurrentRow.Cells[5].Value = Math.Round(基础 * double.Parse(shu) / 100, 2);
                        this.dataGridView12.CurrentRow.Cells[4].Value = shu + "%";
                        this.dataGridView12.CurrentRow.Cells[4].ToolTipText = "按工程一至四部分建安工作量[(不包括办公、生活及文化福利建筑和其他施工临时工程)之和乘以(1+其他施工临时工程百分率)]乘以" +shu + "%计算";
                    }
                }
                // Same prompt and formula as 引水工程, with the 河道工程 range in the message. If
                // comboBox38 holds none of the three texts, this method sets no price in cell 5.
                if (this.comboBox38.Text == "河道工程") {
                    shu = 水利工程概算.InputBox("办公、生活及文化福利建筑百分率", "河道工程工期≤3年1.5%～2.0%，工期＞3年1.0%～1.5%", "不要输入%");
                    double 率;
                    if (shu != "" && !double.TryParse(shu, out 率)) {
                        MessageBox.Show("百分率必须为数字！");
                        return;
                    }
                    if (shu != "") {
                        this.dataGridView12.CurrentRow.Cells[5].Value = Math.Round(基础 * double.Parse(shu) / 100, 2);
                        this.dataGridView12.CurrentRow.Cells[4].Value = shu + "%";
                        this.dataGridView12.CurrentRow.Cells[4].ToolTipText = "按工程一至四部分建安工作量[(不包括办公、生活及文化福利建筑和其他施工临时工程)之和乘以(1+其他施工临时工程百分率)]乘以" + shu + "%计算";
                    }
                }
                // Unit, price and id are read back from the current row after pricing; with an
                // empty answer cell 5 was not set here, so whatever it holds after the earlier
                // blanking is written.
                string 单位str = Convert.ToString(this.dataGridView12.CurrentRow.Cells[2].Value);
                string 工程单价 = Convert.ToString(this.dataGridView12.CurrentRow.Cells[5].Value);
                string id = Convert.ToString(this.dataGridView12.CurrentRow.Cells[7].Value);
                // 添加或修改单位、工程单价参数
                有无参数.elemid = id;
                // The three helper types take their arguments from static fields, so elemid is set
                // on each type before any Execute call.
                添加参数.elemid = id;
                修改参数.elemid = id;
                有无参数 havin = new 有无参数();
                添加参数 addp = new 添加参数();
                修改参数 changep = new 修改参数();
                有无参数.csmc = "工程单价";
                // Checks the element for a 工程单价 parameter. A gs of 0 afterwards leads to adding it
                // through 添加参数, with the name in csmc[1] and csgs = 1, before any value is
                // written.
                havin.Execute(this.cmdDataForm, ref this.msgForm, this.elementsForm);
                int gs = 有无参数.gs;
                if (gs == 0) {
                    添加参数.csmc[1] = "工程单价";
                    添加参数.csgs = 1;
                    addp.Execute(this.cmdDataForm, ref this.msgForm, this.elementsForm);
                }
                // The same check-then-add is repeated for 单位; the shared static csmc must be
                // reassigned before each Execute.
                有无参数.csmc = "单位";
                havin.Execute(this.cmdDataForm, ref this.msgForm, this.elementsForm);
                int gs1 = 有无参数.gs;
                if (gs1 == 0) {
                    添加参数.csmc[1] = "单位";
                    添加参数.csgs = 1;
                    addp.Execute(this.cmdDataForm, ref this.msgForm, this.elementsForm);
                }
                修改参数.csmc = "工程单价";
                // 工程单价 is stored as price and unit joined by "/", so a price of 30.9 with unit U
                // gives "30.9/U".
                修改参数.csz = 工程单价 + "/" + 单位str;
                changep.Execute(this.cmdDataForm, ref this.msgForm, this.elementsForm);
                修改参数.csmc = "单位";
                修改参数.csz = 单位str;
                changep.Execute(this.cmdDataForm, ref this.msgForm, this.elementsForm);
                修改参数.csmc = "定额";
                // 定额 holds the percentage and the cell 4 tooltip, separated by ",,,".
                修改参数.csz = shu + "%,,," + this.dataGridView12.CurrentRow.Cells[4].ToolTipText;
                changep.Execute(this.cmdDataForm, ref this.msgForm, this.elementsForm);
                // The 其他施工临时 row is blanked again, so its own handler prices it afresh from the
                // rate it holds.
                this.dataGridView12.Rows[qtrow].Cells[5].Value = "";
                this.dataGridView12.Rows[qtrow].Cells[6].Value = "";
            }
        }
        /// <summary>
        /// Prices the 其他施工临时 row in two passes. With no rate in cell 4, it only asks for one and
        /// stops, telling the user to compute 文化福利 first. With a rate, it asks again and goes on
        /// only if the answer equals the stored text. The price is the three grid totals plus row
        /// 0's amount in dataGridView12, times the rate; it is written to the element's parameters
        /// and the document is saved.
        /// </summary>
        private void 其他施工临时ToolStripMenuItem_Click(object sender, EventArgs e) {
            // A row is refused only when its name lacks 其他施工临时 and its id is shorter than 3
            // characters; either condition alone lets it through.
            if (Convert.ToString(this.dataGridView12.CurrentRow.Cells[1].Value).Contains("其他施工临时") == false && Convert.ToString(this.dataGridView12.CurrentRow.Cells[7].Value).Length < 3) {
                MessageBox.Show("请选中“其他施工临时工程”这一行！");
            }
            else {
                string 原始 = "";
                if (Convert.ToString(this.dataGridView12.CurrentRow.Cells[4].Value) != "") {
                    原始 = Convert.ToString(this.dataGridView12.CurrentRow.Cells[4].Value);
                    string 百分率 = "";
                    if (this.comboBox38.Text == "枢纽工程") {
                        // The stored rate is the default answer; a non-empty answer replaces cell
                        // 4 and its tooltip, and an empty one keeps them.
                        百分率 = 水利工程概算.InputBox("其他施工临时工程百分率", "枢纽工程3.0%～4.0%", 原始);
                        if (百分率 != "") {
                            this.dataGridView12.CurrentRow.Cells[4].Value = 百分率;
                            this.dataGridView12.CurrentRow.Cells[4].ToolTipText = "按工程一至四部分建安工作量(不包括其他施工临时工程)之和乘以" + 百分率 + "计算";
                        }
                    }
                    if (this.comboBox38.Text == "引水工程") {
                        百分率 = 水利工程概算.InputBox("其他施工临时工程百分率", "引水工程2.5%～3.0%", 原始);
                        if (百分率 != "") {
                            this.dataGridView12.CurrentRow.Cells[4].Value = 百分率;
                            this.dataGridView12.CurrentRow.Cells[4].ToolTipText = "按工程一至四部分建安工作量(不包括其他施工临时工程)之和乘以" + 百分率 + "计算";
                        }
                    }
                    if (this.comboBox38.Text == "河道工程") {
                        百分率 = 水利工程概算.InputBox("其他施工临时工程百分率", "河道工程0.5%～1.5%", 原始);
                        if (百分率 != "") {
                            this.dataGridView12.CurrentRow.Cells[4].Value = 百分率;
                            this.dataGridView12.CurrentRow.Cells[4].ToolTipText = "按工程一至四部分建安工作量(不包括其他施工临时工程)之和乘以" + 百分率 + "计算";
                        }
                    }
                    // Going on needs the answer to match the stored text exactly. An empty answer,
                    // a different rate, or a comboBox38 text outside the three project types all
                    // end here. A changed rate is already in cell 4, so confirming it on a later
                    // run proceeds.
                    if (百分率 != 原始) {
                        MessageBox.Show("其他施工临时百分率由“" + 原始 + "”修改为“" + 百分率 + "”，文化福利和其他施工临时都需要重新计算!");
                        return;
                    }
                }
                else {
                    // With no rate yet, the prompt default is the hint "要输入%". Whatever is entered
                    // is stored, and this branch always returns after asking.
                    原始 = "要输入%";
                    string 百分率 = "";
                    if (this.comboBox38.Text == "枢纽工程") {
                        百分率 = 水利工程概算.InputBox("其他施工临时工程百分率", "枢纽工程3.0%～4.0%", 原始);
                        if (百分率 != "") {
                            this.dataGridView12.CurrentRow.Cells[4].Value = 百分率;
                            this.dataGridView12.CurrentRow.Cells[4].ToolTipText = "按工程一至四部分建安工作量(不包括其他施工临时工程)之和乘以" + 百分率 + "计算";
                        }
                    }
                    if (this.comboBox38.Text == "引水工程") {
                        百分率 = 水利工程概算.InputBox("其他施工临时工程百分率", "引水工程2.5%～3.0%", 原始);
                        if (百分率 != "") {
                            this.dataGridView12.CurrentRow.Cells[4].Value = 百分率;
                            this.dataGridView12.CurrentRow.Cells[4].ToolTipText = "按工程一至四部分建安工作量(不包括其他施工临时工程)之和乘以" + 百分率 + "计算";
                        }
                    }
                    if (this.comboBox38.Text == "河道工程") {
                        百分率 = 水利工程概算.InputBox("其他施工临时工程百分率", "河道工程0.5%～1.5%", 原始);
                        if (百分率 != "") {
                            this.dataGridView12.CurrentRow.Cells[4].Value = 百分率;
                            this.dataGridView12.CurrentRow.Cells[4].ToolTipText = "按工程一至四部分建安工作量(不包括其他施工临时工程)之和乘以" + 百分率 + "计算";
                        }
                    }
                    MessageBox.Show("先去算文化福利！");
                    return;
                }
                string gg = Convert.ToString(this.dataGridView2.Rows[0].Cells[6].Value);
                string jx = Convert.ToString(this.dataGridView9.Rows[0].Cells[8].Value);
                string jj = Convert.ToString(this.dataGridView11.Rows[0].Cells[8].Value);
                double jgzj = 0, jxzj = 0, jjzj = 0;
                if (gg != "") {
                    jgzj = double.Parse(gg);
                }
                else {
                    MessageBox.Show("请先选择“建筑”选项卡后再回来！");
                    return;
                }
                if (jx != "") {
                    jxzj = double.Parse(jx);
                }
                else {
                    MessageBox.Show("请先选择“机电”选项卡后再回来！");
                    return;
                }
                if (jj != "") {
                    jjzj = double.Parse(jj);
                }
                else {
                    MessageBox.Show("请先选择“金结”选项卡后再回来！");
                    return;
                }
                // This row's price and amount are blanked before button126 runs and before row 0's
                // cell 6 of dataGridView12 is read, the same clear-then-click order as in 施工文化福利.
                this.dataGridView12.CurrentRow.Cells[5].Value = "";
                this.dataGridView12.CurrentRow.Cells[6].Value = "";
                this.button126.PerformClick();
                double whfl = double.Parse(Convert.ToString(this.dataGridView12.Rows[0].Cells[6].Value));
                // The rate is divided by 100 here rather than on parsing: 1000 + 500 + 300 + 200 =
                // 2000 at 3% gives 60.
                double jbzj = Math.Round(jgzj + jxzj + jjzj + whfl, 2);
                double qtfl = 0;
                // A "%" typed by the user is stripped before parsing; an empty cell gives a rate
                // of 0 and a price of 0.
                if(Convert.ToString(this.dataGridView12.CurrentRow.Cells[4].Value) != "") {
                    qtfl = double.Parse(Convert.ToString(this.dataGridView12.CurrentRow.Cells[4].Value).Replace("%", ""));
                }
                double qt = Math.Round(jbzj * qtfl / 100, 2);
                // The price is written as text and button126 is clicked again before unit, price
                // and rate are read back for the element.
                this.dataGridView12.CurrentRow.Cells[5].Value = qt.ToString();
                this.button126.PerformClick();
                string 单位str = Convert.ToString(this.dataGridView12.CurrentRow.Cells[2].Value);
                string 工程单价 = Convert.ToString(this.dataGridView12.CurrentRow.Cells[5].Value);
                string id = Convert.ToString(this.dataGridView12.CurrentRow.Cells[7].Value);
                // fl keeps any "%" the user typed, so 定额 below records the rate as entered.
                string fl = Convert.ToString(this.dataGridView12.CurrentRow.Cells[4].Value);
                // 添加或修改单位、工程单价参数
                有无参数 havin = new 有无参数();
                添加参数 addp = new 添加参数();
                修改参数 changep = new 修改参数();
                有无参数.elemid = id;
                添加参数.elemid = id;
                修改参数.elemid = id;
                有无参数.csmc = "工程单价";
                // Same check-then-add-then-modify sequence as in 施工文化福利: 工程单价 and 单位 are added
                // when gs reads 0, then 工程单价 (price/unit), 单位 and 定额 (rate,,,tooltip) are written.
                havin.Execute(this.cmdDataForm, ref this.msgForm, this.elementsForm);
                int gs = 有无参数.gs;
                if (gs == 0) {
                    添加参数.csmc[1] = "工程单价";
                    添加参数.csgs = 1;
                    addp.Execute(this.cmdDataForm, ref this.msgForm, this.elementsForm);
                }
                有无参数.csmc = "单位";
                havin.Execute(this.cmdDataForm, ref this.msgForm, this.elementsForm);
                int gs1 = 有无参数.gs;
                if (gs1 == 0) {
                    添加参数.csmc[1] = "单位";
                    添加参数.csgs = 1;
                    addp.Execute(this.cmdDataForm, ref this.msgForm, this.elementsForm);
                }
                修改参数.csmc = "工程单价";
                修改参数.csz = 工程单价 + "/" + 单位str;
                changep.Execute(this.cmdDataForm, ref this.msgForm, this.elementsForm);
                修改参数.csmc = "单位";
                修改参数.csz = 单位str;
                changep.Execute(this.cmdDataForm, ref this.msgForm, this.elementsForm);
                修改参数.csmc = "定额";
                修改参数.csz = fl + ",,," + this.dataGridView12.CurrentRow.Cells[4].ToolTipText;
                changep.Execute(this.cmdDataForm, ref this.msgForm, this.elementsForm);
                this.doc.Save();
            }
        }
    }
}
