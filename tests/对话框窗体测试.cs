/*
 * Opens four dialogs of 水利工程概算 through private handlers and checks what they leave behind. That
 * covers text files under m.Dir\示例工程, cells of the main form's grids, static fields, global and
 * element parameters in the model, and sheets of an Excel workbook. Each test tells 操作 which
 * dialog type to expect with 下次 before calling the handler that shows it, so the test's edits run
 * while that dialog is modal. Message boxes raised along the way are collected in 操作.消息. Tests
 * that need extra elements append them with 加构件 before 打开 builds the form.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using Xunit;
using Excel = Microsoft.Office.Interop.Excel;
using Form = System.Windows.Forms.Form;

using static 造价.Tests.窗体;

namespace 造价.Tests
{
    /// <summary>
    /// 从主窗口打开的四个对话框：材机统计（J34）、运杂费（J13）、费率表（J24）、文化福利（J32）。
    /// </summary>
    public class 对话框窗体测试
    {
        /// <summary>
        /// 关闭消息框并记下文字；要测的对话框一出现就交给测试操作（从消息循环里调，这时计时器还能关它弹出的消息框）；
        /// 别的模态窗体取消。只用这一个计时器，免得和 对话框 抢着关要测的窗体。
        /// </summary>
        sealed class 操作 : IDisposable
        {
            public List<string> 消息 = new List<string>();
            readonly Timer timer = new Timer { Interval = 20 };
            /// <summary>
            /// Dialogs already handed to the test action; later ticks skip them, so the timer never
            /// cancels a dialog the action is working on.
            /// </summary>
            readonly HashSet<Form> 已交 = new HashSet<Form>();
            Type lx;
            /// <summary>
            /// lx and dz are set by 下次. dz is cleared at handover, so only the first dialog of type
            /// lx receives the action.
            /// </summary>
            Action<Form> dz;

            public 操作()
            {
                timer.Tick += (s, e) =>
                {
                    // ToList takes a snapshot because setting DialogResult closes forms, which can
                    // change OpenForms during the loop.
                    foreach (Form f in Application.OpenForms.Cast<Form>().Where(x => x.Visible && x.Modal && !已交.Contains(x)).ToList())
                    {
                        FieldInfo fi = f.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance);
                        if (fi != null)
                        {
                            消息.Add((string)fi.GetValue(f));
                            f.DialogResult = DialogResult.OK;
                        }
                        else if (dz != null && f.GetType() == lx)
                        {
                            已交.Add(f);
                            // BeginInvoke queues the action on the dialog's message loop. It runs
                            // after this tick returns, so the timer can keep closing message boxes
                            // that the action raises.
                            f.BeginInvoke(dz, f);
                            dz = null;
                        }
                        else
                        {
                            f.DialogResult = DialogResult.Cancel;
                        }
                    }
                };
                timer.Start();
            }

            /// <summary>
            /// Must be called before the handler that shows the dialog; a second call made before
            /// then replaces the first.
            /// </summary>
            public void 下次<T>(Action<T> a) where T : Form
            {
                lx = typeof(T);
                dz = f => a((T)f);
            }

            /// <summary>
            /// True once the dialog has been handed over. dz is cleared before the action runs, so
            /// on its own this does not show the action finished.
            /// </summary>
            public bool 做完 { get { return dz == null; } }

            public void Dispose()
            {
                timer.Dispose();
            }
        }

        /// <summary>
        /// Recursive pre-order walk over nested controls. The cast goes through object because an
        /// unconstrained T cannot be cast from Control directly.
        /// </summary>
        static IEnumerable<T> 控件<T>(Control c)
        {
            foreach (Control x in c.Controls)
            {
                if (x is T) yield return (T)(object)x;
                foreach (T y in 控件<T>(x)) yield return y;
            }
        }

        static void 按(Form f, string wz)
        {
            // First throws InvalidOperationException when no button has exactly this text.
            控件<Button>(f).First(b => b.Text == wz).PerformClick();
        }

        /// <summary>模型里加几个构件（示例模型的 id 只有三位，材机统计只认三位以上的 id），重新打开。</summary>
        static void 加构件(模型 m, string wb)
        {
            // Appends element lines to the model file and rebuilds m.App and m.Cmd from it, so
            // only forms created after this call see the new elements.
            File.AppendAllText(m.PathName, wb);
            m.App = new UIApplication(m.PathName);
            m.Cmd = new ExternalCommandData(m.App);
        }

        static string 项目(模型 m, string mc)
        {
            return Path.Combine(m.Dir, "示例工程", mc);
        }

        static 水利工程概算 打开(模型 m)
        {
            // The project's jcdj folder and 工程性质.txt are written before the form is constructed;
            // tests then put further input files into jcdj.
            Directory.CreateDirectory(项目(m, "jcdj"));
            File.WriteAllText(项目(m, "工程性质.txt"), "0");
            水利工程概算 form = new 水利工程概算(m.Cmd, "", new ElementSet());
            form.Show();
            return form;
        }

        static string 全局(string rvt, string mc)
        {
            Document d = Document.Open(rvt);
            ElementId id = GlobalParametersManager.FindByName(d, mc);
            // An id that prints as -1 is treated as no such parameter and gives null; otherwise
            // the parameter's value is read as a StringParameterValue.
            return id.ToString() == "-1" ? null : ((d.GetElement(id) as GlobalParameter).GetValue() as StringParameterValue).Value;
        }

        #region 材机统计

        /// <summary>
        /// Two piers under quota 40001 with amounts per 100m3: 2001 has three materials and three
        /// machines, 2002 has one material and two machines.
        /// </summary>
        const string 两墩 =
            "element 2001 FamilyInstance family=闸墩 type=C25闸墩 category=常规模型 box=30,6,20 at=0,0,0\n" +
            "  param 定额=40001,100m3,水利建筑工程概算定额,闸墩混凝土浇筑\n" +
            "  param 材料=,C25混凝土,m3,106;,水,m3,70;,其他材料费,%,1\n" +
            "  param 机械=,振动器1.1kW,台时,40.0;,空压机9m3,台时,4.5;,其他机械费,%,10\n" +
            "element 2002 FamilyInstance family=闸墩 type=C25闸墩 category=常规模型 box=30,6,20 at=40,0,0\n" +
            "  param 定额=40001,100m3,水利建筑工程概算定额,闸墩混凝土浇筑\n" +
            "  param 材料=,C25混凝土,m3,106\n" +
            "  param 机械=,振动器1.1kW,台时,40.0;,搅拌机0.4m3,台时,18\n";

        /// <summary>建筑表两行（2001 浇 250m3、2002 浇 100m3），材料价格表只有水和一种混凝土，点“5.材机统计”。</summary>
        static 水利工程概算 统计(模型 m)
        {
            加构件(m, 两墩);
            水利工程概算 form = 打开(m);
            // The price table lists 水 as C001 and C20混凝土, but not C25混凝土, so C25 later gets no
            // code and is listed as a material to create.
            File.WriteAllLines(项目(m, "jcdj\\材料价格表.txt"), new[] { "C001,水,m3,0.5,,,,,0.5,0,0,0.5", "HNT1,C20混凝土,m3,300,,,,,300,0,0,300" });
            DataGridView dgv2 = 取<DataGridView>(form, "dataGridView2");
            // Columns 3, 4 and 7 hold each row's quantity, quota code and element id.
            dgv2.Rows.Add(2);
            dgv2.Rows[0].Cells[3].Value = "250"; dgv2.Rows[0].Cells[4].Value = "40001"; dgv2.Rows[0].Cells[7].Value = "2001";
            dgv2.Rows[1].Cells[3].Value = "100"; dgv2.Rows[1].Cells[4].Value = "40001"; dgv2.Rows[1].Cells[7].Value = "2002";
            // The 材机统计 dialog is shown during this call, so 下次 must already be set.
            调(form, "button25_Click", form, EventArgs.Empty);
            return form;
        }

        [Fact]
        public void J34材机统计按材料价格表和机械库编号并新建材料()
        {
            using (模型 m = new 模型())
            using (操作 cz = new 操作())
            {
                List<string> 显示 = new List<string>();
                // Both grids are read before any edit, so 显示 holds what the dialog first showed.
                cz.下次<材机统计>(f =>
                {
                    DataGridView[] gs = 控件<DataGridView>(f).ToArray();
                    foreach (DataGridViewRow r in gs[0].Rows.Cast<DataGridViewRow>().Concat(gs[1].Rows.Cast<DataGridViewRow>()))
                    {
                        显示.Add(string.Join(",", r.Cells.Cast<DataGridViewCell>().Select(c => c.Value)));
                    }
                    // 库里叫“混凝土搅拌机0.4m3”，用户填上编号
                    gs[1].Rows[2].Cells[1].Value = "2001";
                    按(f, "确定");
                });
                水利工程概算 form = 统计(m);
                Assert.True(cz.做完);
                Assert.Contains("统计完毕！", cz.消息);
                // Each amount is quantity/100 × the per-100m3 amount, summed over both rows:
                // C25混凝土 250/100×106 + 100/100×106 = 371, 水 250/100×70 = 175, 振动器 350/100×40 =
                // 140, 空压机 250/100×4.5 = 11.25, 搅拌机 100/100×18 = 18. Percentage rows such as 其他材料费
                // are not listed.
                Assert.Equal(new[] { "1,,C25混凝土,m3,371", "2,C001,水,m3,175", "1,2002,振动器1.1kW,台时,140", "2,4002,空压机9m3,台时,11.25", "3,,搅拌机0.4m3,台时,18" }, 显示);
                Assert.Equal(new[] { "1,,C25混凝土,m3,371", "2,C001,水,m3,175" }, File.ReadAllLines(项目(m, "jzcj\\材料编号.txt")));
                // The code the user typed for the third machine is kept in 机械编号.txt, and with
                // every machine coded jxybh.txt is written.
                Assert.Equal(new[] { "1,2002,振动器1.1kW,台时,140", "2,4002,空压机9m3,台时,11.25", "3,2001,搅拌机0.4m3,台时,18" }, File.ReadAllLines(项目(m, "jzcj\\机械编号.txt")));
                Assert.Equal(new[] { "C25混凝土,m3" }, File.ReadAllLines(项目(m, "jzcj\\需新建的材料.txt")));
                Assert.True(File.Exists(项目(m, "jzcj\\jxybh.txt")));
                // 新材料插在混凝土行之前，工程单价按钮亮起
                DataGridView dgv4 = 取<DataGridView>(form, "dataGridView4");
                Assert.Equal(new[] { "水", "C25混凝土", "C20混凝土" }, dgv4.Rows.Cast<DataGridViewRow>().Where(r => !r.IsNewRow).Select(r => Convert.ToString(r.Cells[1].Value)));
                Assert.Equal(System.Drawing.Color.Red, 取<Button>(form, "button22").BackColor);
                Assert.Equal("", 水利工程概算.xinjan);
                form.Close();
            }
        }

        [Fact]
        public void 材机统计库中没有的机械不编号()
        {
            using (模型 m = new 模型())
            using (操作 cz = new 操作())
            {
                cz.下次<材机统计>(f => 按(f, "确定"));
                水利工程概算 form = 统计(m);
                // Confirming without a code for 搅拌机0.4m3 reports it, saves that row with an empty
                // code, writes no jxybh.txt and leaves button22 unlit.
                Assert.Contains("“搅拌机0.4m3”在“水利工程施工机械台时费定额”中没有编号，机械未全部编号！", cz.消息);
                Assert.Equal("3,,搅拌机0.4m3,台时,18", File.ReadAllLines(项目(m, "jzcj\\机械编号.txt"))[2]);
                Assert.False(File.Exists(项目(m, "jzcj\\jxybh.txt")));
                Assert.NotEqual(System.Drawing.Color.Red, 取<Button>(form, "button22").BackColor);
                form.Close();
            }
        }

        [Fact]
        public void 材机统计取消什么也不写()
        {
            using (模型 m = new 模型())
            using (操作 cz = new 操作())
            {
                cz.下次<材机统计>(f => 按(f, "取消"));
                水利工程概算 form = 统计(m);
                Assert.True(cz.做完);
                // 材料统计.txt already exists when the dialog is cancelled; none of the coded lists or
                // the new-material list are written.
                Assert.True(File.Exists(项目(m, "jzcj\\材料统计.txt")));
                Assert.False(File.Exists(项目(m, "jzcj\\材料编号.txt")));
                Assert.False(File.Exists(项目(m, "jzcj\\机械编号.txt")));
                Assert.False(File.Exists(项目(m, "jzcj\\需新建的材料.txt")));
                Assert.DoesNotContain(取<DataGridView>(form, "dataGridView4").Rows.Cast<DataGridViewRow>(), r => Convert.ToString(r.Cells[1].Value) == "C25混凝土");
                form.Close();
            }
        }

        #endregion

        #region 运杂费

        /// <summary>材料预算单价表里双击水泥的运杂费格。</summary>
        static 水利工程概算 双击运杂费(模型 m)
        {
            水利工程概算 form = 打开(m);
            // A single price-table line for 水泥 (C001, t); cell 5 of its grid row shows 20, the
            // value the cancel test expects to survive.
            File.WriteAllLines(项目(m, "jcdj\\材料价格表.txt"), new[] { "C001,水泥,t,400,0,20,12.6,1.2,433.8,255,178.8,255" });
            取<TabControl>(form, "tabControl1").SelectedIndex = 2;
            TabControl t3 = 取<TabControl>(form, "tabControl3");
            t3.SelectedTab = null;
            t3.SelectedIndex = 1;
            DataGridView dgv4 = 取<DataGridView>(form, "dataGridView4");
            dgv4.CurrentCell = dgv4.Rows[0].Cells[5];
            // Double-clicking cell 5 of row 0 shows the 运杂费 dialog during this call.
            调(form, "dataGridView4_CellDoubleClick", dgv4, new DataGridViewCellEventArgs(5, 0));
            return form;
        }

        [Fact]
        public void J13运杂费按运输段计算并存计算表供概算附件导出()
        {
            using (模型 m = new 模型())
            using (操作 cz = new 操作())
            {
                cz.下次<运杂费>(f =>
                {
                    // The first text box takes the unit gross weight; 1.05 reappears as the last
                    // field of the saved file's header.
                    控件<TextBox>(f).First().Text = "1.05";
                    DataGridView g = 控件<DataGridView>(f).First();
                    // Row 0 is the road segment, 30 × 0.5 + 4 = 19, and row 2 (场内运输) gets 3, so
                    // the saved 合计 is 22 and the grid cell becomes 22 × 1.05 = 23.1.
                    g.Rows[0].Cells[2].Value = "水泥厂"; g.Rows[0].Cells[3].Value = "工地"; g.Rows[0].Cells[4].Value = "汽车";
                    g.Rows[0].Cells[5].Value = "30"; g.Rows[0].Cells[6].Value = "0.5"; g.Rows[0].Cells[7].Value = "4";
                    g.Rows[2].Cells[7].Value = "3";
                    按(f, "确定");
                });
                水利工程概算 form = 双击运杂费(m);
                Assert.True(cz.做完);
                // (30×0.5+4 + 3) 元/t × 1.05 t
                Assert.Equal("23.1", Convert.ToString(取<DataGridView>(form, "dataGridView4").Rows[0].Cells[5].Value));
                // Saved per material as jcdj\yunzaf\<name>.txt: a header of name, code, unit and
                // weight, three segment rows, then 合计.
                Assert.Equal(new[] { "水泥,C001,t,1.05", "1,公路运输,水泥厂,工地,汽车,30,0.5,4,,19", "2,铁路运输,,,,,,,,0", "3,场内运输,,,,,,3,,3", ",合计,,,,,,,,22" },
                    File.ReadAllLines(项目(m, "jcdj\\yunzaf\\水泥.txt")));

                // 概算附件导出两张表（Excel 已开着概算表）
                string gsb = 项目(m, "概算表.xlsx");
                // The workbook is copied from the shipped template and set on 打开Excel表 before
                // button165 runs. With the two boxes checked, button165 fills the two sheets read
                // below.
                File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "suport", "Excel模板", "概预算模板.xlsx"), gsb);
                打开Excel表.app = new Excel.Application();
                打开Excel表.wb = 打开Excel表.app.Workbooks.Open(gsb);
                取<CheckBox>(form, "checkBox11").Checked = true;
                取<CheckBox>(form, "checkBox13").Checked = true;
                调(form, "button165_Click", form, EventArgs.Empty);
                Excel.Worksheet ys = (Excel.Worksheet)打开Excel表.wb.Worksheets["主要材料运输费用计算表"];
                Assert.Equal(new[] { "水泥", "t", "1.05", "22" }, new[] { ys.GetText(2, 2), ys.GetText(2, 6), ys.GetText(2, 10), ys.GetText(7, 10) });
                Excel.Worksheet yj = (Excel.Worksheet)打开Excel表.wb.Worksheets["主要材料预算价格计算表"];
                Assert.Equal(new[] { "C001", "水泥", "t", "1.05" }, new[] { yj.GetText(4, 1), yj.GetText(4, 2), yj.GetText(4, 3), yj.GetText(4, 5) });
                打开Excel表.app = null;
                form.Close();
            }
        }

        [Fact]
        public void 运杂费取消或毛重为空时保持原值()
        {
            using (模型 m = new 模型())
            using (操作 cz = new 操作())
            {
                cz.下次<运杂费>(f =>
                {
                    // With an empty weight, 确定 only shows a message, so the same action then
                    // clicks 取消. The cell keeps 20 and no yunzaf folder is created.
                    控件<TextBox>(f).First().Text = "";
                    按(f, "确定");
                    按(f, "取消");
                });
                水利工程概算 form = 双击运杂费(m);
                Assert.True(cz.做完);
                Assert.Contains("单位毛重不能为空！", cz.消息);
                Assert.Equal("20", Convert.ToString(取<DataGridView>(form, "dataGridView4").Rows[0].Cells[5].Value));
                Assert.False(Directory.Exists(项目(m, "jcdj\\yunzaf")));
                form.Close();
            }
        }

        #endregion

        #region 费率表

        [Fact]
        public void J24费率表写全局参数和间接费率再打开时载入()
        {
            using (模型 m = new 模型())
            using (操作 cz = new 操作())
            {
                水利工程概算 form = 打开(m);
                string bt = null;
                cz.下次<费率表>(f =>
                {
                    bt = f.Text;
                    // These edits come back as 利润率 7.5 and as the leading 1.5 of 其他直接费率.
                    控件<TextBox>(f).First().Text = "7.5";
                    DataGridView[] gs = 控件<DataGridView>(f).ToArray();
                    gs[0].Rows[0].Cells[0].Value = "1.5";
                    gs[1].Rows[0].Cells[1].Value = "9";
                    按(f, "确定");
                });
                调(form, "button172_Click", form, EventArgs.Empty);
                Assert.Equal("费率表（枢纽工程）", bt);
                Assert.Contains("费率已保存！", cz.消息);
                Assert.Equal("1.5,0.5,0,3,2,1,8", 全局(m.PathName, "其他直接费率"));
                Assert.Equal("7.5", 全局(m.PathName, "利润率"));
                Assert.Equal("9", 全局(m.PathName, "税率"));
                string[] jj = File.ReadAllLines(项目(m, "间接费率.txt"));
                Assert.Equal(13, jj.Length);
                Assert.Equal("9,5,4", jj[0]);
                Assert.Equal("75,70,70", jj[12]);

                // 再打开：显示已存的费率，取消后不变
                string[] xs = null;
                cz.下次<费率表>(f =>
                {
                    DataGridView[] gs = 控件<DataGridView>(f).ToArray();
                    // The reopened dialog shows 利润率 7.5, the last item 8 of 其他直接费率 in cell 6 of
                    // row 0, and 9. The change to 10 is then discarded by 取消.
                    xs = new[] { 控件<TextBox>(f).First().Text, Convert.ToString(gs[0].Rows[0].Cells[6].Value), Convert.ToString(gs[1].Rows[0].Cells[1].Value) };
                    控件<TextBox>(f).First().Text = "10";
                    按(f, "取消");
                });
                调(form, "button172_Click", form, EventArgs.Empty);
                Assert.Equal(new[] { "7.5", "8", "9" }, xs);
                Assert.Equal("7.5", 全局(m.PathName, "利润率"));
                form.Close();
            }
        }

        [Fact]
        public void 费率表有空费率时不写()
        {
            using (模型 m = new 模型())
            using (操作 cz = new 操作())
            {
                水利工程概算 form = 打开(m);
                cz.下次<费率表>(f =>
                {
                    // Clearing one rate makes 确定 report it, so the action clicks 取消. No global
                    // parameter and no 间接费率.txt is written.
                    控件<DataGridView>(f).ToArray()[1].Rows[12].Cells[3].Value = "";
                    按(f, "确定");
                    按(f, "取消");
                });
                调(form, "button172_Click", form, EventArgs.Empty);
                Assert.True(cz.做完);
                Assert.Contains("费率不能为空！", cz.消息);
                Assert.Null(全局(m.PathName, "利润率"));
                Assert.False(File.Exists(项目(m, "间接费率.txt")));
                form.Close();
            }
        }

        #endregion

        #region 文化福利

        /// <summary>临时工程表：导流 200 万、其他施工临时 3%、文化福利行（选中），建筑/机电/金结合计 1000/300/100 万；右键“施工文化福利”。</summary>
        static 水利工程概算 文化福利行(模型 m)
        {
            // Ids 3001–3003 link the three temporary-works rows added below to elements through
            // column 7.
            加构件(m,
                "element 3001 FamilyInstance family=导流 type=导流 category=常规模型 box=1,1,1 at=0,0,0\n" +
                "element 3002 FamilyInstance family=其他临时 type=其他临时 category=常规模型 box=1,1,1 at=0,0,0\n" +
                "element 3003 FamilyInstance family=文化福利 type=文化福利 category=常规模型 box=1,1,1 at=0,0,0\n");
            水利工程概算 form = 打开(m);
            // The totals 1000/300/100 万 go into cell 6 of dataGridView2 and cell 8 of
            // dataGridView9 and dataGridView11, one row each.
            取<DataGridView>(form, "dataGridView2").Rows.Add();
            取<DataGridView>(form, "dataGridView2").Rows[0].Cells[6].Value = "10000000";
            取<DataGridView>(form, "dataGridView9").Rows.Add();
            取<DataGridView>(form, "dataGridView9").Rows[0].Cells[8].Value = "3000000";
            取<DataGridView>(form, "dataGridView11").Rows.Add();
            取<DataGridView>(form, "dataGridView11").Rows[0].Cells[8].Value = "1000000";
            DataGridView dgv12 = 取<DataGridView>(form, "dataGridView12");
            dgv12.Rows.Add("", "合计");
            dgv12.Rows.Add("1", "导流工程", "项", "1", "", "2000000", "2000000", "3001");
            dgv12.Rows.Add("2", "其他施工临时工程", "项", "1", "3%", "", "", "3002");
            dgv12.Rows.Add("3", "办公、生活及文化福利建筑", "项", "1", "", "", "", "3003");
            // Row 0 is 合计, so the 文化福利 row is index 3. It is made current before the menu handler
            // runs.
            dgv12.CurrentCell = dgv12.Rows[3].Cells[1];
            调(form, "施工文化福利ToolStripMenuItem_Click", form, EventArgs.Empty);
            return form;
        }

        [Fact]
        public void J32文化福利按建安工作量分档计算()
        {
            using (模型 m = new 模型())
            using (操作 cz = new 操作())
            {
                string jz = null;
                cz.下次<文化福利>(f =>
                {
                    jz = 控件<Label>(f).First().Text;
                    控件<TextBox>(f).First().Text = "1.2";
                    按(f, "确定");
                });
                水利工程概算 form = 文化福利行(m);
                Assert.True(cz.做完);
                // (1000+300+100+200)万 × 1.03 = 1648万，在第一档
                Assert.Equal("建安工作量：16480000元", jz);
                // 16480000 × 1.2 / 100 = 197760. The result goes to the static whfl, to cell 5 of
                // the row, and after saving to element 3003's 工程单价 with the row's unit 项.
                Assert.Equal(197760, 水利工程概算.whfl);
                Assert.Equal("197760", Convert.ToString(取<DataGridView>(form, "dataGridView12").Rows[3].Cells[5].Value));
                m.Doc.Save();
                Assert.Equal("197760/项", Document.Open(m.PathName).GetElement(new ElementId(3003)).LookupParameter("工程单价").AsString());
                form.Close();
            }
        }

        [Fact]
        public void 文化福利取消或费率为空时不变()
        {
            using (模型 m = new 模型())
            using (操作 cz = new 操作())
            {
                // whfl is preset so that keeping 123 shows neither the failed 确定 nor 取消 wrote it.
                水利工程概算.whfl = 123;
                cz.下次<文化福利>(f =>
                {
                    // The last text box is cleared, where the success test fills the first. 确定
                    // then reports an empty rate and 取消 closes the dialog.
                    控件<TextBox>(f).Last().Text = "";
                    按(f, "确定");
                    按(f, "取消");
                });
                水利工程概算 form = 文化福利行(m);
                Assert.True(cz.做完);
                Assert.Contains("费率不能为空！", cz.消息);
                Assert.Equal(123, 水利工程概算.whfl);
                form.Close();
            }
        }

        #endregion
    }
}
