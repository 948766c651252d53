/*
 * Runs the quantity-takeoff context menu of the estimate form on the 建筑 grid (dataGridView2) or
 * the 临时 grid (dataGridView12). In these grids column 7 holds a Revit element id as text, column 1
 * the item name, column 2 the unit, column 3 the quantity and column 5 the unit price. Each
 * handler works out a quantity from Revit parameters such as 体积 or 估计的钢筋体积, or from typed input,
 * and shows it in the grid. It writes the value back to the element's 数量 parameter, either inside
 * a Transaction or through 修改参数, whose inputs are static fields set just before Execute. After a
 * change the handlers click button125 or button126, and several then call doc.Save. Row indices
 * kept in fields such as dqhh, gjzahh, mbhh and xbjghh choose the target rows for rebar, formwork
 * and detail-structure results, and the last handlers fill the quota comboboxes from folders under
 * dekmcpath.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Autodesk.Revit.UI;
using Autodesk.Revit.DB;
using Autodesk.Revit.Attributes;
using Autodesk.Revit.UI.Selection;
using System.IO;
using Color = System.Drawing.Color;

namespace 造价
{
    public partial class 水利工程概算 : System.Windows.Forms.Form
    {
        #region 表格中快捷菜单5个子菜单

        /// <summary>
        /// 调整工程量系数
        /// </summary>
        private void 工程数量调整ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The branch is chosen by the caption of the selected tab; the 临时 branch below repeats
            // these steps on dataGridView12, and neither branch runs for any other caption.
            if (tabControl2.SelectedTab.Text == "建筑")
            {
                // Only whole-row selection counts; a selected cell whose row is not selected leads
                // to the message below.
                if (dataGridView2.SelectedRows.Count > 0)
                {
                    // An empty answer ends the handler before any row is touched, so nothing is
                    // changed or saved.
                    string s = InputBox("调整工程量", "请输入工程量调整系数：", "");

                    double d = 0;
                    if (s != "")
                    {
                        // double.Parse throws on text that is not a number, so a mistyped factor
                        // stops the handler before any row is changed.
                        d = double.Parse(s);
                    }
                    else
                    {
                        return;
                    }

                    // Every row is visited and each selected one is processed on its own, so the
                    // factor applies to every selected row.
                    for (int i = 0; i < dataGridView2.Rows.Count; i++)
                    {
                        if (dataGridView2.Rows[i].Selected)
                        {
                            string vv = Convert.ToString(dataGridView2.Rows[i].Cells[1].Value);
                            string jj = Convert.ToString(dataGridView2.Rows[i].Cells[7].Value);
                            // Column 7 holds the linked element id as text; an id three characters
                            // or shorter is treated as no linked element and the row is skipped.
                            if (jj.Length > 3)
                            {
                                Autodesk.Revit.DB.ElementId elemid = new ElementId(int.Parse(jj));
                                Autodesk.Revit.DB.Element elem = doc.GetElement(elemid);//视图中的图元变量
                                // 体积 is the base of the quantity and 数量 is the text parameter that
                                // receives the result; LookupParameter returns null when the
                                // element has no parameter with that name.
                                Parameter parameterG = elem.LookupParameter(("体积"));
                                Parameter parameterS = elem.LookupParameter(("数量"));
                                double dd = parameterG.AsDouble();//这是参数值体积
                                // Revit keeps volume in cubic feet, so multiplying by 0.3048³
                                // gives cubic metres, rounded to three places: 100 ft³ × 0.0283168
                                // = 2.83168 → 2.832.
                                double d1 = Math.Round(dd * Math.Pow(0.3048, 3), 3, MidpointRounding.AwayFromZero);
                                // A name ending in "×n" stands for n identical members, so the
                                // volume is multiplied by n before the factor is applied.
                                if (vv.Contains("×"))
                                {
                                    int n = 0;
                                    // LastIndexOf means only the text after the final "×" is read
                                    // as the count, e.g. "梁×2×4" gives 4.
                                    int lj = vv.LastIndexOf("×");
                                    string ma = vv.Substring(lj + 1);
                                    // With nothing after the last "×", or text that is not an
                                    // integer, n stays 0 and the quantity comes out as zero.
                                    if (ma != "")
                                    {
                                        int.TryParse(ma, out n);
                                    }
                                    double d3 = d1 * n;
                                    // Trace: volume 2.832, name "梁×4", factor 1.05 gives 2.832 × 4
                                    // = 11.328, then × 1.05 = 11.8944, shown as "11.894".
                                    string mm = Math.Round(d3 * d, 3, MidpointRounding.AwayFromZero).ToString("0.000");
                                    dataGridView2.Rows[i].Cells[3].Value = mm;
                                    // The tooltip and the 数量 parameter both keep the formula, e.g.
                                    // "11.894=体积2.832×4×1.05", so the grid and the model show how
                                    // the figure was formed.
                                    dataGridView2.Rows[i].Cells[3].ToolTipText = mm + "=体积" + d1 + "×" + n + "×" + d;
                                    // Each row is written in its own transaction, which Revit
                                    // requires for parameter changes; rows already committed stay
                                    // changed if a later row throws.
                                    Transaction trans = new Transaction(doc, "调整工程量");
                                    trans.Start();
                                    parameterS.Set(mm + "=体积" + d1 + "×" + n + "×" + d);
                                    trans.Commit();
                                }
                                else
                                {
                                    // Without a count the quantity is volume × factor only, e.g.
                                    // 2.832 × 0.9 = 2.5488 → "2.549".
                                    string mm = Math.Round(d1 * d, 3, MidpointRounding.AwayFromZero).ToString("0.000");
                                    dataGridView2.Rows[i].Cells[3].Value = mm;
                                    dataGridView2.Rows[i].Cells[3].ToolTipText = mm + "=体积" + d1 + "×" + d;
                                    Transaction trans = new Transaction(doc, "调整工程量");
                                    trans.Start();
                                    parameterS.Set(mm + "=体积" + d1 + "×" + d);
                                    trans.Commit();
                                }
                                // button125 is clicked once for every processed row, each time
                                // after that row's transaction has committed.
                                button125.PerformClick();
                            }
                        }
                    }
                    // The document is saved once, after all selected rows are done.
                    doc.Save();
                }
                else
                {
                    System.Windows.Forms.MessageBox.Show("请选中要调整工程量的整行(一行或多行都可以)！");
                }
            }
            // The 临时 branch follows the same steps, but ignores any "×n" in the name and clicks
            // button126.
            if (tabControl2.SelectedTab.Text == "临时")
            {
                if (dataGridView12.SelectedRows.Count > 0)
                {
                    string s = InputBox("调整工程量", "请输入工程量调整系数：", "");

                    double d = 0;
                    if (s != "")
                    {
                        d = double.Parse(s);
                    }
                    else
                    {
                        return;
                    }

                    for (int i = 0; i < dataGridView12.Rows.Count; i++)
                    {
                        if (dataGridView12.Rows[i].Selected)
                        {
                            string jj = Convert.ToString(dataGridView12.Rows[i].Cells[7].Value);
                            if (jj.Length > 3)
                            {
                                Autodesk.Revit.DB.ElementId elemid = new ElementId(int.Parse(jj));
                                Autodesk.Revit.DB.Element elem = doc.GetElement(elemid);//视图中的图元变量
                                Parameter parameterG = elem.LookupParameter(("体积"));
                                Parameter parameterS = elem.LookupParameter(("数量"));
                                double dd = parameterG.AsDouble();//这是参数值体积
                                // Same ft³ to m³ conversion as on the 建筑 tab; here the result is
                                // multiplied only by the factor.
                                double d1 = Math.Round(dd * Math.Pow(0.3048, 3), 3, MidpointRounding.AwayFromZero);                               
                                string mm = Math.Round(d1 * d, 3, MidpointRounding.AwayFromZero).ToString("0.000");
                                dataGridView12.Rows[i].Cells[3].Value = mm;
                                dataGridView12.Rows[i].Cells[3].ToolTipText = mm + "=体积" + d1 + "×" + d;
                                Transaction trans = new Transaction(doc, "调整工程量");
                                trans.Start();
                                parameterS.Set(mm + "=体积" + d1 + "×" + d);
                                trans.Commit();
                                button126.PerformClick();
                            }
                        }
                    }
                    doc.Save();
                }
                else
                {
                    System.Windows.Forms.MessageBox.Show("请选中要调整工程量的整行(一行或多行都可以)！");
                }
            }
        }
        /// <summary>
        /// 修改工程量
        /// </summary>
        private void 工程数量修改ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (tabControl2.SelectedTab.Text == "建筑")
            {
                // CurrentRow is null when the grid has no current cell, and then nothing happens.
                if (dataGridView2.CurrentRow != null)
                {
                    // A manual quantity applies to a single element, so a multi-row selection is
                    // refused.
                    if (dataGridView2.SelectedRows.Count > 1)
                    {
                        System.Windows.Forms.MessageBox.Show("一次只能选择一行！");
                        return;
                    }

                    // Only the quantity column (index 3) can be edited this way; with any other
                    // column current the handler does nothing.
                    if (dataGridView2.CurrentCell.ColumnIndex == 3)
                    {
                        string str = Convert.ToString(dataGridView2.CurrentRow.Cells[7].Value);
                        if (str.Length > 3)
                        {
                            // The current cell text is offered as the default, so the user edits
                            // the existing value.
                            string ss = InputBox("工程数量修改", "请修改工程数量：", Convert.ToString(dataGridView2.CurrentCell.Value));
                            if (ss != "")
                            {
                                // The typed text is stored as entered, with no number check; the
                                // 含筋率 and 细部结构 handlers later read column 3 with double.Parse.
                                dataGridView2.CurrentCell.Value = ss;
                                dataGridView2.CurrentCell.ToolTipText = "自己修改的工程量";
                                Autodesk.Revit.DB.ElementId elemid = new ElementId(int.Parse(str));
                                Autodesk.Revit.DB.Element elem = doc.GetElement(elemid);//视图中的图元变量
                                Parameter parameterS = elem.LookupParameter(("数量"));
                                Transaction trans = new Transaction(doc, "修改工程量");
                                trans.Start();
                                // The parameter keeps the "value=explanation" form used by the
                                // adjustment handler, marking the quantity as entered by hand.
                                parameterS.Set(ss + "=自己修改的工程量");
                                trans.Commit();
                                // Only one row changes, so the save and the button125 click follow
                                // at once.
                                doc.Save();
                                button125.PerformClick();
                            }
                        }
                    }
                }
            }
            if (tabControl2.SelectedTab.Text == "临时")
            {
                if (dataGridView12.CurrentRow != null)
                {
                    if (dataGridView12.SelectedRows.Count > 1)
                    {
                        System.Windows.Forms.MessageBox.Show("一次只能选择一行！");
                        return;
                    }

                    // Same rule as on the 建筑 tab: only the quantity column of one row can be
                    // edited.
                    if (dataGridView12.CurrentCell.ColumnIndex == 3)
                    {
                        string str = Convert.ToString(dataGridView12.CurrentRow.Cells[7].Value);
                        if (str.Length > 3)
                        {
                            string ss = InputBox("工程数量修改", "请修改工程数量：", Convert.ToString(dataGridView12.CurrentCell.Value));
                            if (ss != "")
                            {
                                dataGridView12.CurrentCell.Value = ss;
                                dataGridView12.CurrentCell.ToolTipText = "自己修改的工程量";
                                Autodesk.Revit.DB.ElementId elemid = new ElementId(int.Parse(str));
                                Autodesk.Revit.DB.Element elem = doc.GetElement(elemid);//视图中的图元变量
                                Parameter parameterS = elem.LookupParameter(("数量"));
                                Transaction trans = new Transaction(doc, "修改工程量");
                                trans.Start();
                                parameterS.Set(ss + "=自己修改的工程量");
                                trans.Commit();
                                doc.Save();
                                // button126 is clicked for this tab.
                                button126.PerformClick();
                            }
                        }
                    }
                }
            }
        }
        /// <summary>
        /// 修改工程单位
        /// </summary>
        private void 工程单位修改ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (tabControl2.SelectedTab.Text == "建筑")
            {
                if (dataGridView2.CurrentRow != null)
                {
                    if (dataGridView2.SelectedRows.Count > 1)
                    {
                        System.Windows.Forms.MessageBox.Show("一次只能选择一项！");
                        return;
                    }
                    // Only the unit column (index 2) triggers the edit.
                    if (dataGridView2.CurrentCell.ColumnIndex == 2)
                    {
                        string ss = InputBox("工程单位修改", "请修改工程单位：", Convert.ToString(dataGridView2.CurrentCell.Value));
                        if (ss != "")
                        {
                            // The grid cell is updated even when the row has no linked element;
                            // only the model write below depends on the id length.
                            dataGridView2.CurrentCell.Value = ss;
                            string str = Convert.ToString(dataGridView2.CurrentRow.Cells[7].Value);
                            if (str.Length > 3)
                            {
                                修改参数 xgcs = new 修改参数();
                                // 修改参数 takes the element id, the parameter name and the new value
                                // through static fields, so they are set before Execute runs on
                                // the instance.
                                修改参数.elemid = str; 修改参数.csmc = "单位"; 修改参数.csz = ss;
                                xgcs.Execute(cmdDataForm, ref msgForm, elementsForm);
                                // Unlike the quantity edits, no button is clicked after a unit
                                // change; only the document is saved.
                                doc.Save();
                            }
                        }
                    }
                }
            }
            if (tabControl2.SelectedTab.Text == "临时")
            {
                if (dataGridView12.CurrentRow != null)
                {
                    if (dataGridView12.SelectedRows.Count > 1)
                    {
                        System.Windows.Forms.MessageBox.Show("一次只能选择一项！");
                        return;
                    }
                    if (dataGridView12.CurrentCell.ColumnIndex == 2)
                    {
                        string ss = InputBox("工程单位修改", "请修改工程单位：", Convert.ToString(dataGridView12.CurrentCell.Value));
                        if (ss != "")
                        {
                            dataGridView12.CurrentCell.Value = ss;
                            string str = Convert.ToString(dataGridView12.CurrentRow.Cells[7].Value);
                            if (str.Length > 3)
                            {
                                修改参数 xgcs = new 修改参数();
                                // Same static-field handoff as on the 建筑 tab, with "单位" as the
                                // parameter name.
                                修改参数.elemid = str; 修改参数.csmc = "单位"; 修改参数.csz = ss;
                                xgcs.Execute(cmdDataForm, ref msgForm, elementsForm);
                                doc.Save();
                            }
                        }
                    }
                }
            }
        }

        private void 模板面积计算ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // lbl is hidden at the start and shown again only when nothing usable was selected.
            lbl.Visible = false;
            FilteredElementCollector ms1 = new FilteredElementCollector(doc);
            ms1.OfClass(typeof(FamilyInstance));//过滤族实例
            FilteredElementCollector ms12 = new FilteredElementCollector(doc);
            // A second collector picks every element in the rebar category.
            ElementFilter ff = new ElementCategoryFilter(BuiltInCategory.OST_Rebar);//根据类别过滤，类别是BuiltInCategory.OST_Rebar
            ms12.WherePasses(ff);
            IList<Autodesk.Revit.DB.ElementId> fil = ms1.ToElementIds().ToList();//将族过滤器中的族实例序列复制到另一个序列
            ICollection<Autodesk.Revit.DB.ElementId> fil22 = ms12.ToElementIds().ToList();
            foreach (Autodesk.Revit.DB.ElementId qq in fil22)
            {
                // The rebar ids are appended to the family-instance ids, so fil lists both kinds
                // of element.
                fil.Add(qq);
            }
            // Two parallel lists are filled in the same order: item names from column 1 and
            // element ids from column 7 of the selected linked rows.
            List<string> hntgjmcs = new List<string>();
            IList<Autodesk.Revit.DB.ElementId> eleids = new List<Autodesk.Revit.DB.ElementId>();
            for (int i = 0; i < dataGridView2.Rows.Count; i++)
            {
                if (Convert.ToString(dataGridView2.Rows[i].Cells[7].Value).Length > 3)//说明有关联的图元
                {
                    if (dataGridView2.Rows[i].Selected)
                    {
                        string ww = Convert.ToString(dataGridView2.Rows[i].Cells[1].Value);
                        hntgjmcs.Add(ww);//加入到构造物名称列表中
                        string v = Convert.ToString(dataGridView2.Rows[i].Cells[7].Value);
                        // int.Parse throws if column 7 holds text that is not an integer.
                        int vid = int.Parse(v);
                        Autodesk.Revit.DB.ElementId hntgj1id = new ElementId(vid);
                        eleids.Add(hntgj1id);//加入到图元ID列表中
                    }
                }
            }
            // The selection and the full id list reach 模板统计 through static fields that are set
            // before the dialog is built, so the dialog sees this selection.
            模板统计.hntgjmcs = hntgjmcs;
            模板统计.eleids = eleids;
            模板统计.alleleids = fil;
            // With no linked row selected, no dialog opens and lbl is shown again.
            if (hntgjmcs.Count == 0)
            {
                System.Windows.Forms.MessageBox.Show("没有选中任何混凝土构件！");
                lbl.Visible = true;
            }
            else
            {
                // The host's bounds are saved before it is disposed, so the rebuilt host can take
                // the same place.
                int left = elementHost1.Left;
                int top = elementHost1.Top;
                int width = elementHost1.Width;
                int height = elementHost1.Height;
                // The preview host is disposed before the modal dialog and rebuilt after it, with
                // a fresh PreviewControl.
                elementHost1.Dispose();
                模板统计 mbtj = new 模板统计(cmdDataForm, msgForm, elementsForm);
                // ShowDialog blocks until the dialog closes; the read-back below runs only after
                // that.
                mbtj.ShowDialog();
                mbtj.Dispose();
                // The result is read from the element whose id is in mbgcid; 读取参数 takes its inputs
                // and returns csz through static fields, and that 数量 text goes into column 3 of
                // row dqhh.
                读取参数.elemid = mbgcid;
                读取参数.csmc = "数量";
                读取参数 dqcs = new 读取参数();
                dqcs.Execute(cmdDataForm, ref msgForm, elementsForm);
                dataGridView2.Rows[dqhh].Cells[3].Value = 读取参数.csz;
                dataGridView2.Rows[dqhh].DefaultCellStyle.SelectionForeColor = Color.Black;
                dataGridView2.Rows[dqhh].DefaultCellStyle.ForeColor = Color.Black;
                // This handler disables its own menu item after a run.
                模板面积计算ToolStripMenuItem.Enabled = false;
                button125.PerformClick();

                elementHost1 = new System.Windows.Forms.Integration.ElementHost();
                // The new host is placed on the second page of tabControl1 with the saved bounds.
                elementHost1.Parent = tabControl1.TabPages[1];
                elementHost1.Left = left; elementHost1.Top = top; elementHost1.Width = width; elementHost1.Height = height;
                PreviewControl previewControl1 = elementHost1.Child as PreviewControl;
                // The preview shows the document's active view.
                elementHost1.Child = new PreviewControl(doc, doc.ActiveView.Id);
            }          
        }
        #endregion
        #region 表格选中时按Esc键

        private void dataGridView2_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == (char)Keys.Escape)
            {
                // The row reset runs only while lbl is visible.
                if (lbl.Visible == true)
                {
                    // Selecting the first cell moves the selection away from the rows the user had
                    // chosen.
                    dataGridView2.Rows[0].Cells[0].Selected = true;
                    lbl.Visible = false;
                    // gjzahh, mbhh and xbjghh must be valid row indices of dataGridView2, or the
                    // indexer throws.
                    dataGridView2.Rows[gjzahh].DefaultCellStyle.SelectionForeColor = Color.Black;
                    dataGridView2.Rows[gjzahh].DefaultCellStyle.ForeColor = Color.Black;
                    dataGridView2.Rows[mbhh].DefaultCellStyle.SelectionForeColor = Color.Black;
                    dataGridView2.Rows[mbhh].DefaultCellStyle.ForeColor = Color.Black;
                    dataGridView2.Rows[xbjghh].DefaultCellStyle.SelectionForeColor = Color.Black;
                    dataGridView2.Rows[xbjghh].DefaultCellStyle.ForeColor = Color.Black;
                }
                // The three calculation items are disabled on every Esc, whether or not lbl was
                // visible.
                钢筋数量计算ToolStripMenuItem.Enabled = false;
                细部结构计算ToolStripMenuItem.Enabled = false;
                模板面积计算ToolStripMenuItem.Enabled = false;
            }

        }
        #endregion

        private void 读模型钢筋量ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (tabControl2.SelectedTab.Text == "建筑")
            {
                有无参数 ddcs = new 有无参数();
                读取参数 dqcs = new 读取参数();
                double dj01 = 0;//钢筋体积合计
                for (int i = 0; i < dataGridView2.Rows.Count; i++)
                {
                    // The id is parsed for every linked row, selected or not, so a non-integer in
                    // column 7 throws even on an unselected row.
                    if (Convert.ToString(dataGridView2.Rows[i].Cells[7].Value).Length > 3)
                    {
                        string v = Convert.ToString(dataGridView2.Rows[i].Cells[7].Value);
                        int vid = int.Parse(v);
                        Autodesk.Revit.DB.ElementId hntgj1id = new ElementId(vid);
                        if (dataGridView2.Rows[i].Selected)
                        {
                            string vv = Convert.ToString(dataGridView2.Rows[i].Cells[1].Value);
                            // 有无参数 takes the element id and parameter name through static fields;
                            // a result gs greater than zero lets the row add to the total.
                            有无参数.elemid = v; 有无参数.csmc = "估计的钢筋体积";
                            ddcs.Execute(cmdDataForm, ref msgForm, elementsForm);
                            int zt = 有无参数.gs;
                            if (zt > 0)//有钢筋体积
                            {
                                Autodesk.Revit.DB.Element hntgj1 = doc.GetElement(hntgj1id);//视图中的图元变量
                                Autodesk.Revit.DB.Parameter rebarth = hntgj1.LookupParameter(("估计的钢筋体积"));
                                // The display string carries a cm³ unit, so the text before the
                                // last "cm" is parsed and divided by 1,000,000: "1250.00 cm³" →
                                // 1250 → 0.00125 m³.
                                string dafg = rebarth.AsValueString();//参数值字符串带单位cm
                                int suoy = dafg.LastIndexOf("cm");
                                double bchds = double.Parse(dafg.Remove(suoy)) / 1000000;//单个构件的钢筋体积cm³转成m³
                                if (vv.Contains("×"))
                                {
                                    int lj = vv.LastIndexOf("×");
                                    string ma = vv.Substring(lj + 1);
                                    int n = 0;
                                    if (ma != "" && int.TryParse(ma, out n))
                                    {
                                        // The per-element rebar volume is multiplied by the member
                                        // count taken from the "×n" suffix; if no integer follows the
                                        // "×", the volume is added once.
                                        bchds = bchds * n;
                                    }
                                }
                                // The total adds every selected element, e.g. 0.00125 m³ for a
                                // "×4" row gives 0.005.
                                dj01 = dj01 + bchds;
                            }
                        }
                    }
                }
                // return leaves the whole handler, so neither the 临时 branch nor doc.Save runs.
                if (dj01 == 0)
                {
                    System.Windows.Forms.MessageBox.Show("选中的钢筋混凝土构件都没有配筋！");
                    return;
                }
                // The m³ total is multiplied by 7.85 and rounded to three places: 0.005 × 7.85 =
                // 0.03925 → 0.039.
                dj01 = Math.Round(dj01 * 7.85, 3);
                // The figure appears in row dqhh, while the 数量 parameter and the tooltip go to the
                // element and cell of row gjzahh.
                dataGridView2.Rows[dqhh].Cells[3].Value = dj01;
                dataGridView2.Rows[dqhh].DefaultCellStyle.SelectionForeColor = Color.Black;
                dataGridView2.Rows[dqhh].DefaultCellStyle.ForeColor = Color.Black;
                nameid = Convert.ToString(dataGridView2.Rows[gjzahh].Cells[7].Value);
                // The value is passed to 修改参数 as the text of the rounded double.
                修改参数.elemid = nameid; 修改参数 xgcs = new 修改参数();
                修改参数.csmc = "数量"; 修改参数.csz = dj01.ToString();
                xgcs.Execute(cmdDataForm, ref msgForm, elementsForm);
                dataGridView2.Rows[gjzahh].Cells[3].ToolTipText = "此钢筋数量是读取的钢筋混凝土构件的配筋数量";
                button125.PerformClick();
            }
            if (tabControl2.SelectedTab.Text == "临时")
            {
                // Only the 临时 branch hides lbl here.
                lbl.Visible = false;
                有无参数 ddcs = new 有无参数();
                读取参数 dqcs = new 读取参数();
                double dj01 = 0;//钢筋体积合计
                // Unlike the 建筑 branch, no "×n" count from the name is applied in this loop.
                for (int i = 0; i < dataGridView12.Rows.Count; i++)
                {
                    if (Convert.ToString(dataGridView12.Rows[i].Cells[7].Value).Length > 3)
                    {
                        string v = Convert.ToString(dataGridView12.Rows[i].Cells[7].Value);
                        int vid = int.Parse(v);
                        Autodesk.Revit.DB.ElementId hntgj1id = new ElementId(vid);
                        if (dataGridView12.Rows[i].Selected)
                        {
                            有无参数.elemid = v; 有无参数.csmc = "估计的钢筋体积";
                            ddcs.Execute(cmdDataForm, ref msgForm, elementsForm);
                            int zt = 有无参数.gs;
                            if (zt > 0)//有钢筋体积
                            {
                                Autodesk.Revit.DB.Element hntgj1 = doc.GetElement(hntgj1id);//视图中的图元变量
                                Autodesk.Revit.DB.Parameter rebarth = hntgj1.LookupParameter(("估计的钢筋体积"));
                                // Here the raw internal value from AsDouble (ft³) is summed, not
                                // the display string used on the 建筑 tab.
                                double bchds = rebarth.AsDouble();//这是参数值单个构件的钢筋体积
                                dj01 = dj01 + bchds;
                            }
                        }
                    }
                }
                if (dj01 == 0)
                {
                    System.Windows.Forms.MessageBox.Show("选中的钢筋混凝土构件都没有配筋！");
                    return;
                }
                // The summed ft³ are turned into m³ (× 0.3048³) and then multiplied by 7.85 before
                // rounding to three places.
                dj01 = Math.Round(dj01 * Math.Pow(0.3048, 3) * 7.85, 3);
                dataGridView12.Rows[dqhh].Cells[3].Value = dj01;
                dataGridView12.Rows[dqhh].DefaultCellStyle.SelectionForeColor = Color.Black;
                dataGridView12.Rows[dqhh].DefaultCellStyle.ForeColor = Color.Black;
                // The element of row gjzahh in dataGridView12 receives the 数量 parameter.
                nameid = Convert.ToString(dataGridView12.Rows[gjzahh].Cells[7].Value);
                修改参数.elemid = nameid; 修改参数 xgcs = new 修改参数();
                修改参数.csmc = "数量"; 修改参数.csz = dj01.ToString();
                xgcs.Execute(cmdDataForm, ref msgForm, elementsForm);
                dataGridView12.Rows[gjzahh].Cells[3].ToolTipText = "此钢筋数量是读取的钢筋混凝土构件的配筋数量";
                button126.PerformClick();
            }
            // Reached after either branch finishes, but skipped when a branch returns because its
            // total is zero.
            doc.Save();
        }

        private void 按含筋率算量ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (tabControl2.SelectedTab.Text == "建筑")
            {
                if (dataGridView2.SelectedRows.Count > 0)
                {
                    double d1 = 0;
                    for (int i = 0; i < dataGridView2.Rows.Count; i++)
                    {
                        // The base is the sum of column 3 over selected linked rows; empty cells
                        // are skipped and non-numeric text throws.
                        if (dataGridView2.Rows[i].Selected && Convert.ToString(dataGridView2.Rows[i].Cells[7].Value).Length > 3)
                        {
                            string s = Convert.ToString(dataGridView2.Rows[i].Cells[3].Value);
                            if (s != "")
                            {
                                d1 += double.Parse(s);
                            }
                        }
                    }
                    // The rate prompt appears even when the summed volume is zero.
                    string s1 = InputBox("混凝土含筋率", "请输入混凝土含筋率（kg/m³)：", "");

                    double d2 = 0;
                    if (s1 != "")
                    {
                        d2 = double.Parse(s1);
                    }
                    else
                    {
                        return;
                    }
                    // Volume × rate ÷ 1000, rounded to three places: 12.5 m³ × 80 kg/m³ = 1000, ÷
                    // 1000 = 1.
                    double d3 = Math.Round(d1 * d2 / 1000, 3);
                    // The result goes to column 3 of row gjzahh, while the colour reset below is
                    // on row dqhh.
                    dataGridView2.Rows[gjzahh].Cells[3].Value = d3;
                    dataGridView2.Rows[dqhh].DefaultCellStyle.SelectionForeColor = Color.Black;
                    dataGridView2.Rows[dqhh].DefaultCellStyle.ForeColor = Color.Black;
                    nameid = Convert.ToString(dataGridView2.Rows[gjzahh].Cells[7].Value);
                    修改参数.elemid = nameid; 修改参数 xgcs = new 修改参数();
                    修改参数.csmc = "数量"; 修改参数.csz = d3.ToString();
                    xgcs.Execute(cmdDataForm, ref msgForm, elementsForm);
                    // The tooltip records the rate text exactly as typed.
                    dataGridView2.Rows[gjzahh].Cells[3].ToolTipText = "此钢筋数量按照" + s1 + "kg/m³的含筋率计算";
                    钢筋数量计算ToolStripMenuItem.Enabled = false;
                }
                else
                {
                    System.Windows.Forms.MessageBox.Show("请选择钢筋混凝土构件！");
                }
                // The button125 click runs even when no rows were selected, but not after an empty
                // rate answer, which returns earlier.
                button125.PerformClick();
            }
            if (tabControl2.SelectedTab.Text == "临时")
            {
                if (dataGridView12.SelectedRows.Count > 0)
                {
                    double d1 = 0;
                    for (int i = 0; i < dataGridView12.Rows.Count; i++)
                    {
                        if (dataGridView12.Rows[i].Selected && Convert.ToString(dataGridView12.Rows[i].Cells[7].Value).Length > 3)
                        {
                            string s = Convert.ToString(dataGridView12.Rows[i].Cells[3].Value);
                            if (s != "")
                            {
                                d1 += double.Parse(s);
                            }
                        }
                    }
                    string s1 = InputBox("混凝土含筋率", "请输入混凝土含筋率（kg/m³)：", "");

                    double d2 = 0;
                    if (s1 != "")
                    {
                        d2 = double.Parse(s1);
                    }
                    else
                    {
                        return;
                    }
                    double d3 = Math.Round(d1 * d2 / 1000, 3);
                    dataGridView12.Rows[gjzahh].Cells[3].Value = d3;
                    dataGridView12.Rows[dqhh].DefaultCellStyle.SelectionForeColor = Color.Black;
                    dataGridView12.Rows[dqhh].DefaultCellStyle.ForeColor = Color.Black;
                    nameid = Convert.ToString(dataGridView12.Rows[gjzahh].Cells[7].Value);
                    修改参数.elemid = nameid; 修改参数 xgcs = new 修改参数();
                    修改参数.csmc = "数量"; 修改参数.csz = d3.ToString();
                    xgcs.Execute(cmdDataForm, ref msgForm, elementsForm);
                    dataGridView12.Rows[gjzahh].Cells[3].ToolTipText = "此钢筋数量按照" + s1 + "kg/m³的含筋率计算";
                    钢筋数量计算ToolStripMenuItem.Enabled = false;
                }
                else
                {
                    System.Windows.Forms.MessageBox.Show("请选择钢筋混凝土构件！");
                }
                button126.PerformClick();
            }
            // The save runs after the message branches too; an empty rate answer returns before
            // it.
            doc.Save();
        }

        private void 细部结构计算ToolStripMenuItem_Click(object sender, EventArgs e)
        {         
            double d1 = 0;
            // Only dataGridView2 is read, whichever tab is selected.
            for (int i = 0; i < dataGridView2.Rows.Count; i++)
            {
                if (dataGridView2.Rows[i].Selected && Convert.ToString(dataGridView2.Rows[i].Cells[7].Value).Length > 3)
                {
                    string s = Convert.ToString(dataGridView2.Rows[i].Cells[3].Value);
                    if (s != "")
                    {
                        d1 += double.Parse(s);
                    }
                }
            }
            // A zero sum, whether from no usable selection or from values adding to zero, shows a
            // message and nothing is written.
            if (d1 == 0)
            {
                System.Windows.Forms.MessageBox.Show("先选择细部结构的计算基础，如：混凝土构件！");
            }
            else
            {
                // The base is rounded to two places, e.g. 10.4 + 5.126 = 15.526 → 15.53.
                d1 = Math.Round(d1, 2);
                dataGridView2.Rows[xbjghh].Cells[3].Value = d1;
                nameid = Convert.ToString(dataGridView2.Rows[xbjghh].Cells[7].Value);
                修改参数.elemid = nameid; 修改参数 xgcs = new 修改参数();
                修改参数.csmc = "数量"; 修改参数.csz = d1.ToString();
                // The base quantity is written to the 数量 parameter of row xbjghh's element before
                // either dialog opens.
                xgcs.Execute(cmdDataForm, ref msgForm, elementsForm);
                细部结构指标 xbjg = new 细部结构指标();
                // 细部结构指标 is shown modally with nothing passed to it from here, and nothing is read
                // back from it.
                xbjg.ShowDialog();
                string jg = Convert.ToString(dataGridView2.Rows[xbjghh].Cells[7].Value);
                // The element id reaches 细部结构计算表 through a static field set before the dialog is
                // built.
                细部结构计算表.xbjgid = jg;
                细部结构计算表 xbjgb = new 细部结构计算表(cmdDataForm, msgForm, elementsForm);
                xbjgb.ShowDialog();
                xbjgb.Dispose();
                // After the table dialog closes, 工程单价 of the same element is read back through
                // 读取参数's static fields.
                读取参数.elemid = jg;
                读取参数.csmc = "工程单价";
                读取参数 dqcs = new 读取参数();
                dqcs.Execute(cmdDataForm, ref msgForm, elementsForm);
                string v1 = 读取参数.csz;//全费用单价
                // Text from the first "/" on is dropped, e.g. "356.20/m³" → "356.20"; text without
                // "/" is kept whole.
                if(v1.Contains("/"))
                {
                    int js = v1.IndexOf("/");
                    v1 = v1.Remove(js);
                }
                dataGridView2.Rows[xbjghh].Cells[5].Value = v1;
                dataGridView2.Rows[xbjghh].Cells[5].ToolTipText = "此工程单价是包含各种费用和税金的全费用单价";
                细部结构计算ToolStripMenuItem.Enabled = false;
                // This handler calls no doc.Save; the written parameters are saved only by a later
                // save.
                button125.PerformClick();
            }
        }

        #region 定额参数设置

        private void comboBox7_SelectedIndexChanged(object sender, EventArgs e)
        {            
            // The folder path is dekmcpath plus the chosen item; GetDirectories throws if that
            // folder does not exist.
            string jpath444 = dekmcpath + "\\" + comboBox7.Text;
            DirectoryInfo Folder444 = new DirectoryInfo(jpath444);//创建一个DirectoryInfo对象
            DirectoryInfo[] dircInfo = Folder444.GetDirectories();//获取子目录的信息           
            // The list is cleared first, so entries from an earlier choice do not pile up.
            comboBox6.Items.Clear();           
            foreach (DirectoryInfo d in dircInfo)
            {
                comboBox6.Items.Add(d.Name);//依次添加子目录名
            }
        }

        private void comboBox6_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The chosen quota folder is kept in the field jiepath as well as listed below.
            jiepath = dekmcpath + "\\" + comboBox7.Text + "\\" + comboBox6.Text;//读取子目录下的定额文件
            DirectoryInfo Folder5555 = new DirectoryInfo(jiepath);
            FileInfo[] fileInfo = Folder5555.GetFiles();
            comboBox5.Items.Clear();           
            foreach (FileInfo f in fileInfo)
            {
                // Files whose names contain "上一个添加的定额名称" or the current text of comboBox222 are
                // left out of the list.
                if (!f.Name.Contains("上一个添加的定额名称") && !f.Name.Contains(comboBox222.Text))
                {
                    // Replace removes every ".txt" in the file name, not only the ending.
                    comboBox5.Items.Add(f.Name.Replace(".txt", ""));//去掉.txt扩展名再显示
                }
            }
        }

        #endregion

        private void dataGridView2_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            // Any finished cell edit in dataGridView2 triggers button125, the same click the menu
            // handlers make after changing a row.
            button125.PerformClick();
        }
    }
}
