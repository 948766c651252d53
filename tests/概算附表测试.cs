/*
 * Drives the 水利工程概算 form through its estimate-table pages and checks what each page shows, saves
 * and exports. 准备 and the file helpers rewrite the sample model text and project folder before the
 * form opens. 打开 then builds the Revit command data from that model and shows the form. The
 * helpers switch tabs, click buttons or call private handlers by reflection, and pump the message
 * queue after each step so handlers finish before the asserts. Results are read back from the
 * grids, from text files under the project folder, from global parameters reopened from the model,
 * and from the Excel workbooks and Word document. Several tests close and reopen the form to check
 * that saved state loads again.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using Autodesk.Revit.DB;
using Xunit;
using Excel = Microsoft.Office.Interop.Excel;
using Form = System.Windows.Forms.Form;

using static 造价.Tests.窗体;

namespace 造价.Tests
{
    /// <summary>
    /// 独立费、工程部分概算表、工程概算总表、概算附表各页、导出 Excel、编写和生成概算报告（J37–J52）。
    /// </summary>
    public class 概算附表测试
    {
        /// <summary>
        /// Looks up a non-public instance method of the form by name and invokes it with the given
        /// arguments. A misspelled name makes GetMethod return null, so Invoke fails with
        /// NullReferenceException rather than skipping the step.
        /// </summary>
        static void 调(水利工程概算 f, string mc, params object[] cs)
        {
            typeof(水利工程概算).GetMethod(mc, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(f, cs);
            // Pumps pending window messages so work the handler queued runs before the caller
            // asserts.
            Application.DoEvents();
        }

        static void 点(水利工程概算 f, string an)
        {
            取<Button>(f, an).PerformClick();
            Application.DoEvents();
        }

        static void 页(水利工程概算 f, string tc, int i)
        {
            // Setting SelectedIndex to the index already shown raises no change event, so callers
            // that need a page to reload switch to another page first.
            取<TabControl>(f, tc).SelectedIndex = i;
            Application.DoEvents();
        }

        // 点格子（先设当前格，再调 CellClick/CellEndEdit）
        static void 格(水利工程概算 f, string g, int r, int c, string sj)
        {
            // Making the cell current first means handlers that read CurrentCell rather than the
            // event arguments see the same row and column.
            DataGridView dgv = 取<DataGridView>(f, g);
            dgv.CurrentCell = dgv.Rows[r].Cells[c];
            // DataGridViewCellEventArgs takes the column first and then the row, the reverse of
            // this helper's parameters.
            调(f, sj, dgv, new DataGridViewCellEventArgs(c, r));
        }

        static string 行(DataGridView g, int r, int n)
        {
            // Joins the first n cells of row r with commas. Convert.ToString turns a null cell
            // into an empty string, so blank cells show up as empty fields, e.g.
            // "1,建设管理费,一至四部分建安工作量,135000,4.5".
            return string.Join(",", Enumerable.Range(0, n).Select(c => Convert.ToString(g.Rows[r].Cells[c].Value)));
        }

        internal static string 项目(模型 m, string mc)
        {
            // Callers pass Windows-style relative names such as "gsfb\\建筑单价汇总表.txt". Backslashes
            // become '/', which Path.Combine and the file APIs accept as a separator, all under
            // the 示例工程 folder in m.Dir.
            return Path.Combine(m.Dir, "示例工程", mc.Replace('\\', '/'));
        }

        static string 全局(string rvt, string mc)
        {
            // The model file is reopened from disk, so this sees only what the form saved before
            // it closed.
            Document doc = Document.Open(rvt);
            ElementId id = GlobalParametersManager.FindByName(doc, mc);
            // Returns null when no global parameter has that name, otherwise its string value.
            return id == ElementId.InvalidElementId ? null : ((doc.GetElement(id) as GlobalParameter).GetValue() as StringParameterValue).Value;
        }

        /// <summary>
        /// 示例模型上的一份概算：四部分的划分（存进全局参数 建筑/机电/金结/临时，同 button6 的存法），构件带划分、
        /// 数量、单位和单价参数（不套定额，直接给工程单价/设备单价/安装单价），工程性质“枢纽工程”，建筑定额库已选。
        /// 构件号照 Revit 的写法，模型用反斜杠路径打开（导出的工作簿按 docpath 最后一个“\”后的名字取名）。
        /// </summary>
        internal static void 准备(模型 m, string 补充 = "")
        {
            // The jcdj folder must exist before the form opens.
            Directory.CreateDirectory(项目(m, "jcdj"));
            // Writes 工程性质 index 0. The summary above calls the project type 枢纽工程, and the 4.5%
            // rate in J37 comes from it.
            File.WriteAllText(项目(m, "工程性质.txt"), "0");
            // The library choice is stored as a position among the subfolders of suport/dek in the
            // test output folder. Array.IndexOf gives -1 if 水利建筑工程概算定额 is missing.
            string[] ks = new DirectoryInfo(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "suport", "dek")).GetDirectories().Select(x => x.Name).ToArray();
            File.WriteAllText(项目(m, "建筑定额库.txt"), Array.IndexOf(ks, "水利建筑工程概算定额").ToString());
            // Maps a component name to its parameter lines. '|' separates parameters and {0} is
            // replaced by the element id, so each component's 项目划分 entry carries its own id.
            var cs = new Dictionary<string, string>
            {
                { "左闸墩", "项目划分=jz,4,1.1.1.1,左闸墩,{0},|数量=100=体积100×1|单位=m3|工程单价=250" },
                { "闸室底板", "项目划分=jz,5,1.1.1.2,闸室底板,{0},|数量=200=体积200×1|单位=m3|工程单价=300" },
                { "基坑开挖", "项目划分=jz,7,1.1.2.1,基坑开挖,{0},|数量=1500=体积1500×1|单位=m3|工程单价=12" },
                { "排水泵", "项目划分=jd,3,1.1.1,排水泵,{0},|数量=2|单位=台|定额=|设备单价=50000|安装单价=3000" },
                { "工作闸门", "项目划分=jj,3,1.1.1,工作闸门,{0},|数量=1|单位=t|定额=|设备单价=80000|安装单价=6000" },
                { "上游围堰", "项目划分=ls,4,1.1.1.1,上游围堰,{0},|数量=500=体积500×1|单位=m3|工程单价=40" },
            };
            string t = Regex.Replace(File.ReadAllText(m.PathName), @"(?m)^element (\d+) FamilyInstance.*\n  param 名称=(.*)$", x =>
                x.Value + (cs.ContainsKey(x.Groups[2].Value) ? "\n  param " + string.Format(cs[x.Groups[2].Value], x.Groups[1].Value).Replace("|", "\n  param ") : ""));
            // Each global holds ';'-separated entries of index, code, name and a level letter (Z,
            // D, L). 补充 goes at the very end, so extra globals such as 独立 must end in their own
            // newline.
            t += "global 建筑=0,壹,建筑工程,jz;1,1,主体建筑工程,Z;2,1.1,XX水闸工程,D;3,1.1.1,混凝土工程,L;6,1.1.2,土方开挖工程,L\n"
               + "global 机电=0,贰,机电设备及安装工程,jd;1,1,泵站设备及安装工程,Z;2,1.1,水力机械设备,D\n"
               + "global 金结=0,叁,金属结构设备及安装工程,jj;1,1,挡水工程,Z;2,1.1,闸门设备,D\n"
               + "global 临时=0,肆,施工临时工程,ls;1,1,导流工程,Z;2,1.1,围堰工程,D;3,1.1.1,土石方工程,L\n" + 补充;
            File.WriteAllText(m.PathName, t);
        }

        // 独立费只有建设管理费一项（4.5% × 一至四部分建安工作量）时存下的全局参数
        internal const string 独立 = "global 独立=1,1,建设管理费,一至四部分建安工作量,135000,4.5,;2,2,工程建设监理费,,,,\n";

        static 水利工程概算 打开(模型 m, 对话框 yd)
        {
            // '/' is turned into '\\' so the document path has a backslash before the file name.
            // The exported workbooks take their names from the text after it, e.g. 示例工程概算表.xlsx.
            m.App = new Autodesk.Revit.UI.UIApplication(m.PathName.Replace('/', '\\'));
            m.Cmd = new Autodesk.Revit.UI.ExternalCommandData(m.App);
            // The form is created with an empty message and an empty ElementSet, the same
            // arguments as a plain command call.
            var form = new 水利工程概算(m.Cmd, "", new ElementSet());
            yd.保留(form);
            form.Show();
            Application.DoEvents();
            // The static Excel application field is cleared after each open, so a form opened
            // later in the same test starts with it null. The Excel-lookup test checks that it is
            // null again after a failed run.
            打开Excel表.app = null;
            return form;
        }

        // 概算编制选项卡，依次打开建筑、机电、金结、临时（各表从模型算出合计）
        static void 算表(水利工程概算 f)
        {
            // The 概算编制 page must be shown before its inner tabs load anything.
            页(f, "tabControl1", 1);
            // Goes to index 1 and then back to 0. The inner control may already be on 0, and
            // selecting the current index raises no change event, so the 建筑 page would not load.
            for (int i = 1; i >= 0; i--) 页(f, "tabControl2", i);
            // The 机电, 金结 and 临时 pages each compute their totals from the model as they are shown.
            // The 独立费 and part-estimate pages later build on these totals.
            for (int i = 1; i <= 3; i++) 页(f, "tabControl2", i);
        }

        [Fact]
        public void J37独立费按菜单取基础插入移动删除重排合计并存入模型()
        {
            using (模型 m = new 模型())
            using (对话框 yd = new 对话框 { 答 = DialogResult.Yes })
            {
                // Without 补充, no 独立 global exists, so the page starts from its default list of 17
                // rows.
                准备(m);
                水利工程概算 f = 打开(m, yd);
                算表(f);
                页(f, "tabControl2", 4);
                DataGridView g = 取<DataGridView>(f, "dataGridView13");
                Assert.Equal(17, g.Rows.Count);
                Assert.Equal("6.2,其他税费", 行(g, 15, 2));
                // 建设管理费：一至四部分建安工作量 = 103000 + 6000 + 6000 + 20000，费率按枢纽工程 4.5%
                格(f, "dataGridView13", 1, 2, "dataGridView13_CellClick");
                Assert.True(取<ToolStripMenuItem>(f, "toolStripMenuItem16").Enabled);
                // The menu item is clicked only after the cell click has enabled it; the line
                // above asserts that.
                取<ToolStripMenuItem>(f, "toolStripMenuItem16").PerformClick();
                // Clicking the rate column fills 4.5 without an answer being queued, as the row
                // assert below shows.
                格(f, "dataGridView13", 1, 4, "dataGridView13_CellClick");
                // 工器具及生产家具购置费：设备费 100000 + 80000，费率从输入框
                格(f, "dataGridView13", 9, 2, "dataGridView13_CellClick");
                取<ToolStripMenuItem>(f, "toolStripMenuItem17").PerformClick();
                // 照录输入框给的范围文字：合计时不算这一项，不出错
                yd.答复.Enqueue("0.15～0.35");
                格(f, "dataGridView13", 9, 4, "dataGridView13_CellClick");
                // Runs the total with the range text still in the rate cell. Reaching the next
                // line shows the total does not throw.
                点(f, "button133");
                yd.答复.Enqueue("0.15");
                格(f, "dataGridView13", 9, 4, "dataGridView13_CellClick");
                // 工程保险费：一至四部分投资合计 = 建安工作量 + 设备费
                格(f, "dataGridView13", 14, 2, "dataGridView13_CellClick");
                取<ToolStripMenuItem>(f, "toolStripMenuItem18").PerformClick();
                yd.答复.Enqueue("0.45");
                格(f, "dataGridView13", 14, 4, "dataGridView13_CellClick");
                Assert.Equal("1,建设管理费,一至四部分建安工作量,135000,4.5", 行(g, 1, 5));
                Assert.Equal("4.5,工器具及生产家具购置费,设备费,180000,0.15", 行(g, 9, 5));
                Assert.Equal("6.1,工程保险费,一至四部分投资合计,315000,0.45", 行(g, 14, 5));
                // 在“6 其他”下插入一行，下移到末尾，重排序号；删除“其他税费”，再上移一行并重排
                g.CurrentCell = g.Rows[13].Cells[0];
                点(f, "button127");
                Assert.Equal("6.3", 行(g, 14, 1));
                g.Rows[14].Cells[1].Value = "其他费用";
                g.CurrentCell = g.Rows[14].Cells[0];
                // Two moves down take the new row from index 14 to 16, past 工程保险费 and 其他税费.
                // Renumbering then gives 6.1, 6.2, 6.3 in row order.
                点(f, "button130");
                点(f, "button130");
                点(f, "button128");
                Assert.Equal("6.1,工程保险费|6.2,其他税费|6.3,其他费用", string.Join("|", new[] { 14, 15, 16 }.Select(r => 行(g, r, 2))));
                g.CurrentCell = g.Rows[15].Cells[0];
                点(f, "button131");
                // The confirmation text is built from the row's code and name. The answer is Yes,
                // so the row is deleted.
                Assert.Equal("确实要删除“6.2其他税费”这一行吗？", yd.消息.Last());
                g.CurrentCell = g.Rows[15].Cells[0];
                // Row 15 now holds 其他费用, which moves up to 14. After renumbering it becomes 6.1
                // and 工程保险费 becomes 6.2.
                点(f, "button129");
                Assert.Equal("6.3,其他费用", 行(g, 14, 2));
                点(f, "button128");
                点(f, "button133");
                // 6075 + 270 + 1417.5
                Assert.Equal("7762.5", Convert.ToString(g.Rows[0].Cells[5].Value));
                // 其他费用 has no base or rate, so the subtotal of "6 其他" is only the insurance fee.
                Assert.Equal("1417.5", Convert.ToString(g.Rows[13].Cells[5].Value));
                // Saves the rows into the model's 独立 global. The form is closed before 全局 reads
                // the file again.
                点(f, "button132");
                f.Close();
                string dl = 全局(m.PathName, "独立");
                // The saved first entry carries a seventh field, a text for the 枢纽工程 rate band,
                // which the menu fill added.
                Assert.StartsWith("1,1,建设管理费,一至四部分建安工作量,135000,4.5,枢纽工程：一至四部分建安工作量50000万元及以内4.5%+辅助参数0万元;", dl);
                // Entries are numbered in row order, so 其他费用 (15th row) is saved as 14 ahead of
                // 工程保险费 as 15, after the deletion.
                Assert.EndsWith(";13,6,其他,,,,;14,6.1,其他费用,,,,;15,6.2,工程保险费,一至四部分投资合计,315000,0.45,按工程一至四部分投资合计的 4.5‰～5.0‰计算", dl);

                // 重开：按存下的全局参数 独立 列出并合计
                f = 打开(m, yd);
                算表(f);
                页(f, "tabControl2", 4);
                g = 取<DataGridView>(f, "dataGridView13");
                Assert.Equal("6.1,其他费用|6.2,工程保险费", 行(g, 14, 2) + "|" + 行(g, 15, 2));
                Assert.Equal("7762.5", Convert.ToString(g.Rows[0].Cells[5].Value));
                f.Close();
            }
        }

        [Fact]
        public void J38J39部分概算表和总表随各表合计并留住预备费率和征地环保水保()
        {
            using (模型 m = new 模型())
            using (对话框 yd = new 对话框 { 答 = DialogResult.Yes })
            {
                // The 独立 global supplies the independent fee, so the tables are checked without
                // visiting the 独立费 page. The 建筑 to 临时 pages are not visited either; tab 5 still
                // shows each part's total.
                准备(m, 独立);
                水利工程概算 f = 打开(m, yd);
                页(f, "tabControl1", 1);
                页(f, "tabControl2", 5);
                DataGridView g14 = 取<DataGridView>(f, "dataGridView14");
                // 万元：建筑 103000，机电安装 6000/设备 100000，金结 6000/80000，临时 20000，独立 135000×4.5%
                Assert.Equal(new[] { "壹,建筑工程,10.3,,", "贰,机电设备及安装工程,0.6,10,", "叁,金属结构设备及安装工程,0.6,8,", "肆,施工临时工程,2,,", "伍,独立费用,,,0.61" },
                    Enumerable.Range(0, 5).Select(r => 行(g14, r, 5)));
                Assert.Equal("在此输入基本预备费比例，不要输%", g14.Rows[6].Cells[4].Value);
                // The rate is written into the cell and then the end-edit handler is called. That
                // is the step that saves 基本预备费率.txt and recomputes.
                g14.Rows[6].Cells[4].Value = "10";
                格(f, "dataGridView14", 6, 4, "dataGridView14_CellEndEdit");
                Assert.Equal("10", File.ReadAllText(项目(m, "基本预备费率.txt")));
                // Row 5 is the sum of the five parts: 10.3 + 0.6 + 10 + 0.6 + 8 + 2 + 0.61 =
                // 32.11. Row 7 = 32.11 + row 6 (3) = 35.11.
                Assert.Equal("32.11,3,35.11", string.Join(",", new[] { 5, 6, 7 }.Select(r => Convert.ToString(g14.Rows[r].Cells[5].Value))));
                // 10.3 / 32.11 = 0.32077, shown as 32.08% in the share column.
                Assert.Equal("32.08%", g14.Rows[0].Cells[6].Value);

                页(f, "tabControl2", 6);
                DataGridView g15 = 取<DataGridView>(f, "dataGridView15");
                Assert.Equal("壹,建筑工程,10.3,,,10.3", 行(g15, 1, 6));
                // The total table picks up the static investment 35.11 from the part table, so tab
                // 5 has to be visited first.
                Assert.Equal(",静态投资,,,,35.11", 行(g15, 8, 6));
                // Only the last edit triggers the end-edit handler. The three earlier values are
                // picked up because that handler reads the whole column.
                g15.Rows[10].Cells[5].Value = "5";
                g15.Rows[16].Cells[5].Value = "1";
                g15.Rows[18].Cells[5].Value = "0.6";
                g15.Rows[22].Cells[5].Value = "2";
                格(f, "dataGridView15", 22, 5, "dataGridView15_CellEndEdit");
                // TrimStart removes a leading U+FEFF byte-order mark if the file was written with
                // one. The fields follow the editable rows; 43.71 = 35.11 + 6.6 + 2.
                Assert.Equal("5,,,,,,1,6,0.6,,6.6,,2,,,,43.71,,", File.ReadAllText(项目(m, "征地环保水保.txt")).TrimStart('\uFEFF'));
                // 6 = 5 + 1 and 6.6 = 6 + 0.6. Rows 26 and 29 both come to 43.71.
                Assert.Equal("6,6.6,43.71,43.71", string.Join(",", new[] { 17, 20, 26, 29 }.Select(r => Convert.ToString(g15.Rows[r].Cells[5].Value))));
                f.Close();

                // 重开：费率与征地环保水保从文件读回，进页即按费率合计，投资文字带上各部分的数
                f = 打开(m, yd);
                页(f, "tabControl1", 1);
                页(f, "tabControl2", 5);
                g14 = 取<DataGridView>(f, "dataGridView14");
                // The rate reads back from 基本预备费率.txt into the prompt cell that held the hint text
                // before.
                Assert.Equal("10", g14.Rows[6].Cells[4].Value);
                Assert.Equal("35.11", Convert.ToString(g14.Rows[7].Cells[5].Value));
                // 工程部分投资.txt is written under the 概算报告 folder when the page loads.
                Assert.StartsWith("建筑工程投资10.3万元，占一至五部分投资的32.08%；", File.ReadAllText(项目(m, "概算报告\\工程部分投资.txt")));
                页(f, "tabControl2", 6);
                g15 = 取<DataGridView>(f, "dataGridView15");
                Assert.Equal("6,6.6,43.71,43.71", string.Join(",", new[] { 17, 20, 26, 29 }.Select(r => Convert.ToString(g15.Rows[r].Cells[5].Value))));
                f.Close();
            }
        }

        // 表格第 r 行前 n 列与工作表第 r+3 行 A.. 列逐格相同（表里空行不导出）
        static void 对表(DataGridView g, Excel.Worksheet ws, int n)
        {
            for (int r = 0; r < g.Rows.Count; r++)
            {
                // Convert.ToString gives "" for a null cell, so rows with an empty first column
                // are skipped. The sheet row is still r + 3 for the rows that are compared.
                if (Convert.ToString(g.Rows[r].Cells[0].Value) == "") continue;
                for (int c = 0; c < n; c++)
                {
                    // Worksheet rows and columns are 1-based, and data starts at sheet row 3, so
                    // grid cell (r, c) is sheet cell (r + 3, c + 1).
                    Assert.Equal(Convert.ToString(g.Rows[r].Cells[c].Value), Convert.ToString(ws.GetValue(r + 3, c + 1)));
                }
            }
        }

        [Fact]
        public void J40J41导出Excel全选写入各概算表并导出工程量表()
        {
            using (模型 m = new 模型())
            using (对话框 yd = new 对话框 { 答 = DialogResult.Yes })
            {
                准备(m, 独立);
                File.WriteAllText(m.PathName, File.ReadAllText(m.PathName).Replace("土石方工程,L\n", "土石方工程,L;5,2,其他施工临时工程,Z\n"));
                // With the rate file written before opening, the part table reads 10 as soon as it
                // is shown.
                File.WriteAllText(项目(m, "基本预备费率.txt"), "10");
                水利工程概算 f = 打开(m, yd);
                算表(f);
                页(f, "tabControl2", 5);
                // Tabs 5 and 6 are visited so the part and total tables hold values before tab 7
                // exports them.
                页(f, "tabControl2", 6);
                页(f, "tabControl2", 7);
                // All seven table check boxes start checked, so one export writes every sheet
                // checked below.
                Assert.True(new[] { "checkBox18", "checkBox21", "checkBox23", "checkBox19", "checkBox25", "checkBox26", "checkBox24" }.All(x => 取<CheckBox>(f, x).Checked));
                点(f, "button177");
                Assert.Equal("导出完毕！", yd.消息.Last());
                Excel.Workbook wb = Excel.Application.LastOpened("示例工程概算表.xlsx");
                Assert.True(File.Exists(项目(m, "示例工程概算表.xlsx")));

                Excel.Worksheet ws = wb.Sheet("建筑概算表");
                对表(取<DataGridView>(f, "dataGridView2"), ws, 6);
                // Sheet row 8 is 闸室底板. The amount is written as the formula quantity × unit price
                // rather than a number.
                Assert.Equal("1.1.1.2,闸室底板,m3,200,,300,=D8*F8", string.Join(",", Enumerable.Range(1, 7).Select(c => Convert.ToString(ws.GetValue(8, c)))));
                // The parent row sums the sheet rows of its two children, 左闸墩 at 7 and 闸室底板 at 8.
                Assert.Equal("=SUM(G7,G8)", ws.GetFormula(6, 7));
                ws = wb.Sheet("机电概算表");
                对表(取<DataGridView>(f, "dataGridView9"), ws, 7);
                Assert.Equal("=D6*F6,=D6*G6", ws.GetFormula(6, 8) + "," + ws.GetFormula(6, 9));
                对表(取<DataGridView>(f, "dataGridView11"), wb.Sheet("金结概算表"), 7);
                ws = wb.Sheet("施工临时概算表");
                对表(取<DataGridView>(f, "dataGridView12"), ws, 6);
                // 没有下级的一级项“2 其他施工临时工程”不写求和公式
                Assert.Equal("2,", ws.GetValue(8, 1) + "," + ws.GetFormula(8, 7));
                ws = wb.Sheet("独立费");
                Assert.Equal("1,建设管理费,一至四部分建安工作量", string.Join(",", Enumerable.Range(1, 3).Select(c => Convert.ToString(ws.GetValue(4, c)))));
                Assert.Equal("4.5", Convert.ToString(ws.GetValue(4, 5)));
                // The fee is base × rate / 100 because the rate is stored as a percent.
                Assert.Equal("=D4*E4/100", ws.GetFormula(4, 6));
                ws = wb.Sheet("工程部分概算表");
                // The part table links to the 建筑 sheet total and divides by 10000 to give 万元.
                Assert.Equal("=建筑概算表!G3/10000", ws.GetFormula(3, 3));
                Assert.Equal("10", Convert.ToString(ws.GetValue(9, 5)));
                ws = wb.Sheet("工程概算总表");
                Assert.Equal("壹,建筑工程", ws.GetValue(4, 1) + "," + ws.GetValue(4, 2));
                // Basic reserve = static total F9 × rate E10 / 100.
                Assert.Equal("=F9*E10/100", ws.GetFormula(10, 6));

                // 导出工程量（建筑页上）：建筑表的前四列到 示例工程工程量表.xlsx 的“工程量表”
                页(f, "tabControl2", 0);
                点(f, "button143");
                ws = Excel.Application.LastOpened("示例工程工程量表.xlsx").Sheet("工程量表");
                对表(取<DataGridView>(f, "dataGridView2"), ws, 4);
                Assert.Equal("1.1.2.1,基坑开挖,m3,1500", string.Join(",", Enumerable.Range(1, 4).Select(c => Convert.ToString(ws.GetValue(10, c)))));
                f.Close();
            }
        }

        [Fact]
        public void 未划分时建筑表为空导出工程量只留模板表头()
        {
            using (模型 m = new 模型())
            using (对话框 yd = new 对话框 { 答 = DialogResult.Yes })
            {
                准备(m);
                // Drops every global line, so the model has no partition at all.
                File.WriteAllLines(m.PathName, File.ReadAllLines(m.PathName).Where(x => !x.StartsWith("global ")));
                水利工程概算 f = 打开(m, yd);
                页(f, "tabControl1", 1);
                // Visiting tab 1 and then 0 makes 0 a real change, so the 建筑 page loads and shows
                // the partition prompt.
                页(f, "tabControl2", 1);
                页(f, "tabControl2", 0);
                Assert.Equal("请先进行项目划分！", yd.消息.Last());
                点(f, "button143");
                Excel.Worksheet ws = Excel.Application.LastOpened("示例工程工程量表.xlsx").Sheet("工程量表");
                // Row 2 keeps the template heading; row 3 is empty because the grid has no rows.
                Assert.NotNull(ws.GetValue(2, 1));
                Assert.Null(ws.GetValue(3, 1));
                f.Close();
            }
        }

        [Fact]
        public void 缺概预算模板时导出Excel抛出找不到文件()
        {
            using (模型 m = new 模型())
            using (对话框 yd = new 对话框 { 答 = DialogResult.Yes })
            {
                准备(m);
                水利工程概算 f = 打开(m, yd);
                页(f, "tabControl1", 1);
                页(f, "tabControl2", 7);
                // 加载项文件夹里有 Excel模板 文件夹，缺 概预算模板.xlsx
                string path = 水利工程概算.path;
                Directory.CreateDirectory(Path.Combine(m.Dir, "suport", "Excel模板"));
                水利工程概算.path = m.Dir + "/";
                try
                {
                    // The FileNotFoundException comes out of PerformClick. No output workbook
                    // exists afterwards.
                    Assert.Throws<FileNotFoundException>(() => 取<Button>(f, "button177").PerformClick());
                    Assert.False(File.Exists(项目(m, "示例工程概算表.xlsx")));
                }
                finally
                {
                    水利工程概算.path = path;
                }
                f.Close();
            }
        }

        [Fact]
        public void 单价表算不出时建筑和临时表照样导出完_找不到工作表时退出Excel()
        {
            using (模型 m = new 模型())
            using (对话框 yd = new 对话框 { 答 = DialogResult.Yes })
            {
                // 左闸墩、上游围堰套了定额又有工程单价，但没有人工预算单价，单价表为空
                准备(m, 独立);
                File.WriteAllText(项目(m, "基本预备费率.txt"), "10");
                string de = "\n  param 定额=40001,100m3,水利建筑工程概算定额,闸墩混凝土浇筑";
                // Both 250 and 40 are rewritten as prices per 100m3, and each component gets the
                // 定额 parameter line.
                File.WriteAllText(m.PathName, File.ReadAllText(m.PathName).Replace("工程单价=250", "工程单价=25000/100m3" + de).Replace("工程单价=40", "工程单价=4000/100m3" + de));
                水利工程概算 f = 打开(m, yd);
                算表(f);
                页(f, "tabControl2", 7);
                点(f, "button177");
                Assert.Equal("导出完毕！", yd.消息.Last());
                Excel.Worksheet ws = Excel.Application.LastOpened("示例工程概算表.xlsx").Sheet("建筑工程单价汇总表");
                // The unit-price summary sheet still gets sequence numbers 1 and 2 in rows 7 and
                // 8, so the export runs to its end.
                Assert.Equal("1,2", ws.GetValue(7, 1) + "," + ws.GetValue(8, 1));

                // gzbmc is static. After this line it names a sheet the workbook lacks, for any
                // later use in this process.
                打开Excel表.gzbmc = "没有这张表";
                string 消息 = "";
                // Execute throws; afterwards the static app field is cleared and the workbook is
                // no longer open.
                Assert.ThrowsAny<Exception>(() => new 打开Excel表().Execute(m.Cmd, ref 消息, new ElementSet()));
                Assert.Null(打开Excel表.app);
                Assert.False(Excel.Application.LastOpened("示例工程概算表.xlsx").IsOpen);
                f.Close();
            }
        }

        [Fact]
        public void J42建筑单价按建筑表逐行算单价汇总保存并在进页时读回()
        {
            using (模型 m = new 模型())
            using (对话框 dk = new 对话框())
            {
                水利工程概算 f = 概算编制测试.准备(m, dk, "建筑", new[] { "XX水闸工程/右闸墩", "XX水闸工程/左岸挡土墙" });
                DataGridView g2 = 取<DataGridView>(f, "dataGridView2");
                // Only 右闸墩 gets a 定额. 左岸挡土墙 stays without one, so it is left out of the summary.
                概算编制测试.套闸墩(f, g2, 概算编制测试.行(g2, "右闸墩"));
                // 进“建筑单价”页（不留新行），重新汇总：套了定额的行逐行双击算出单价表，取各项费用（左岸挡土墙没套定额，不列）
                页(f, "tabControl1", 4);
                页(f, "tabControl6", 1);
                页(f, "tabControl6", 0);
                点(f, "button137");
                DataGridView g = 取<DataGridView>(f, "dataGridView16");
                string[] hs = { "1,右闸墩,100m3,40001,3787.84,2920.3,0,0,73.01,254.43,227.34,0,312.76" };
                Assert.Equal(hs, Enumerable.Range(0, g.Rows.Count).Select(r => 行(g, r, 13)));
                点(f, "button138");
                Assert.Equal(hs, File.ReadAllLines(项目(m, "gsfb\\建筑单价汇总表.txt")));
                // Clearing the grid and returning to the page shows the rows come from the saved
                // file, not from what was left in the grid.
                g.Rows.Clear();
                页(f, "tabControl6", 1);
                页(f, "tabControl6", 0);
                Assert.Equal(hs, Enumerable.Range(0, g.Rows.Count).Select(r => 行(g, r, 13)));
                f.Close();
            }
        }

        [Fact]
        public void J42安装单价按机电表逐行算单价汇总百分率定额加百分号并保存()
        {
            using (模型 m = new 模型())
            using (对话框 dk = new 对话框())
            {
                水利工程概算 f = 概算编制测试.准备(m, dk, "机电", new[] { "水力机械辅助设备及安装工程/排水泵", "电气设备及安装工程/低压配电柜" });
                DataGridView g9 = 取<DataGridView>(f, "dataGridView9");
                int r = 概算编制测试.行(g9, "排水泵"), r2 = 概算编制测试.行(g9, "低压配电柜");
                // 概算编制测试.菜单 sets the unit and the quantity through the row's context menu before
                // the 定额 is applied.
                概算编制测试.菜单(f, dk, g9, r, 2, "dataGridView9_CellClick", "toolStripMenuItem13", "台");
                概算编制测试.菜单(f, dk, g9, r, 3, "dataGridView9_CellClick", "toolStripMenuItem14", "1");
                概算编制测试.套定额(f, g9, r, "dataGridView9_CellClick", new[] { "comboBox43", "第一章水泵安装", "comboBox42", "第一节卧式离心水泵", "comboBox41", "01001卧式离心泵设备重量1t以内" });
                概算编制测试.菜单(f, dk, g9, r2, 5, "dataGridView9_CellClick", "设备单价ToolStripMenuItem", "30000");
                概算编制测试.套定额(f, g9, r2, "dataGridView9_CellClick", new[] { "comboBox43", "第二章电气设备安装", "comboBox42", "第二节低压电气设备", "comboBox41", "02002低压配电盘柜安装（%）" });
                概算编制测试.族图片(m, 10108);
                概算编制测试.族图片(m, 10109);
                页(f, "tabControl1", 4);
                页(f, "tabControl6", 1);
                点(f, "button145");
                // 单价同 J35；百分率定额的行各项加“%”，价差、未计价装置性材料两格写作“装置”“性材料…%”
                string[] hs = { "1,排水泵,台,01001,2682.89,1295.97,0,0,32.4,971.98,161.02,0,0,221.52", "2,低压配电柜,台,02002,15.53%,4.5%,1.2%,2%,0.24%,3.38%,0.93%,装置,性材料2%,1.28%" };
                DataGridView g = 取<DataGridView>(f, "dataGridView17");
                // Fourteen columns are compared because the install summary has one column more
                // than the 建筑 one.
                Assert.Equal(hs, Enumerable.Range(0, g.Rows.Count).Select(x => 行(g, x, 14)));
                点(f, "button144");
                Assert.Equal(hs, File.ReadAllLines(项目(m, "gsfb\\安装单价汇总表.txt")));
                f.Close();
            }
        }

        // 材机统计与基础单价留下的文件：材料价格表（12 列）、各部分材料编号、砼/砂浆所用材料
        internal static void 材料(模型 m)
        {
            // The four part folders must exist before the material number files are written into
            // them.
            foreach (string b in new[] { "jzcj", "jdcj", "jjcj", "lscj" }) Directory.CreateDirectory(项目(m, b));
            // Each row has 12 comma-separated fields. 风, 水 and 电 have their own codes F, S and D,
            // and the 次材 test leaves them out.
            File.WriteAllLines(项目(m, "jcdj\\材料价格表.txt"), new[] { "C001,钢筋,t,4000,60,80,40,20,4200,2560,1640,2560", "C002,水泥42.5,t,400,30,10,5,5,450,255,195,255", "C003,中砂,m3,60,20,2,1,1,84,70,14,70",
                "C004,电焊条,kg,7,0.1,0.1,0,0,7.2,0,0,7.2", "C005,铁钉,kg,6,0.1,0.1,0,0,6.2,0,0,6.2", "C006,汽油,kg,9,0.2,0.2,0,0,9.4,3.075,6.325,3.075", "C007,柴油,kg,8,0.2,0.2,0,0,8.4,2.99,5.41,2.99",
                "F,风,m3,0.15,0,0,0,0,0.15,0,0,0.15", "S,水,m3,0.6,0,0,0,0,0.6,0,0,0.6", "D,电,kWh,0.9,0,0,0,0,0.9,0,0,0.9" });
            File.WriteAllLines(项目(m, "jzcj\\材料编号.txt"), new[] { "1,C001,钢筋,t,12.5", "2,C004,电焊条,kg,80", "3,C005,铁钉,kg,5" });
            File.WriteAllLines(项目(m, "jdcj\\材料编号.txt"), new[] { "1,C004,电焊条,kg,3" });
            // 金结 uses no materials, so its number file is empty rather than missing.
            File.WriteAllText(项目(m, "jjcj\\材料编号.txt"), "");
            File.WriteAllLines(项目(m, "lscj\\材料编号.txt"), new[] { "1,C005,铁钉,kg,2" });
            File.WriteAllLines(项目(m, "jcdj\\砼所用材料.txt"), new[] { "水泥,水泥42.5,C002,255,195", "砂,中砂,C003,70,14" });
            File.WriteAllLines(项目(m, "jcdj\\水泥砂浆所用材料.txt"), new[] { "水泥,水泥42.5,C002,255,195" });
        }

        // 材机统计留下的各部分机械编号（序号,编号,名称,单位,数量），人工预算单价，机械燃料价格（汽油、柴油、电、风、水、煤的采用价，汽油、柴油的价差）
        internal static void 机械(模型 m)
        {
            foreach (string b in new[] { "jzcj", "jdcj", "jjcj", "lscj" }) Directory.CreateDirectory(项目(m, b));
            // The first two lines are the project type and area; the rest are labor grade, unit,
            // and two prices.
            File.WriteAllLines(项目(m, "jcdj\\人工单价查询结果.txt"), new[] { "枢纽工程", "一般地区", "工长,工时,11.55,11.55", "高级工,工时,10.67,10.67", "中级工,工时,8.9,8.9", "初级工,工时,6.13,6.13" });
            File.WriteAllText(项目(m, "jcdj\\机械燃料价格.txt"), "3.08,2.99,0.9,0.15,0.6,900,6.33,5.41");
            // 1001 is also added to 临时 in J45 to check that each machine is listed once.
            File.WriteAllLines(项目(m, "jzcj\\机械编号.txt"), new[] { "1,1001,单斗挖掘机1m3,台时,10", "2,2002,振动器1.1kW,台时,40" });
            File.WriteAllText(项目(m, "jdcj\\机械编号.txt"), "");
            File.WriteAllText(项目(m, "jjcj\\机械编号.txt"), "");
            File.WriteAllLines(项目(m, "lscj\\机械编号.txt"), new[] { "1,3001,自卸汽车8t,台时,8.9" });
        }

        // 主要材料量要的：材料编号里的混凝土C25（按本工程纯混凝土材料预算量表拆成水泥、砂、石），主材目录和目录里每种主材存过的文件
        internal static void 主材(模型 m)
        {
            // Appends to the 材料 file, so 材料 must be called before this.
            File.AppendAllLines(项目(m, "jzcj\\材料编号.txt"), new[] { "4,C008,混凝土C25,m3,300" });
            // One row per concrete grade: each named material with its amount per m3 and a price.
            // 300 m3 × 0.25 t gives 75 t of cement in J47.
            File.WriteAllLines(项目(m, "jcdj\\本工程纯混凝土材料预算量表.txt"), new[] { "混凝土C25,水泥42.5,0.25,450,中砂,0.5,90,碎石,0.75,80" });
            Directory.CreateDirectory(项目(m, "jcdj\\zycl"));
            File.WriteAllLines(项目(m, "jcdj\\zycl\\主材目录.txt"), new[] { "钢筋", "水泥", "柴油" });
            // The ninth field True marks the row as a main material.
            File.WriteAllLines(项目(m, "jcdj\\zycl\\钢筋.txt"), new[] { "1,钢筋,t,4200,4000,80,20,40,True" });
            File.WriteAllLines(项目(m, "jcdj\\zycl\\水泥.txt"), new[] { "1,水泥42.5,t,450,400,10,5,5,True" });
            File.WriteAllLines(项目(m, "jcdj\\zycl\\柴油.txt"), new[] { "1,柴油,kg,8.4,8,0.2,0,0,True" });
        }

        static void 选节点(水利工程概算 f, string mc)
        {
            TreeView tv = 取<TreeView>(f, "treeView3");
            // "主要材料" picks the root node; any other name picks the first child with that text, and
            // First throws if none has it.
            tv.SelectedNode = mc == "主要材料" ? tv.Nodes[0] : tv.Nodes[0].Nodes.Cast<TreeNode>().First(x => x.Text == mc);
            Application.DoEvents();
        }

        [Fact]
        public void J43J44J49主材次材价格汇总保存并导出概算附表()
        {
            using (模型 m = new 模型())
            using (对话框 yd = new 对话框 { 答 = DialogResult.Yes })
            {
                准备(m);
                材料(m);
                // 临时 also lists 柴油, by code C007 as in the price table.
                File.AppendAllLines(项目(m, "lscj\\材料编号.txt"), new[] { "2,C007,柴油,kg,50" });
                水利工程概算 f = 打开(m, yd);
                页(f, "tabControl1", 4);
                页(f, "tabControl6", 2);
                // 临时工程也用柴油作材料，只列一次
                Assert.Equal(new[] { "钢筋", "电焊条", "铁钉", "柴油", "水泥42.5", "中砂", "汽油" }, File.ReadAllLines(项目(m, "jcdj\\zycl\\不重复主要材料.txt")));
                TreeView tv = 取<TreeView>(f, "treeView3");
                Assert.Equal(15, tv.Nodes[0].Nodes.Count);
                DataGridView g18 = 取<DataGridView>(f, "dataGridView18");
                // 选材料节点：按名称从材料价格表列出（名称,单位,预算价,原价,…,主材），改价后保存为 zycl\<节点>.txt
                选节点(f, "钢筋");
                Assert.Equal("1,钢筋,t,4200,4000,80,20,40,True", 行(g18, 0, 9));
                点(f, "button151");
                Assert.Equal("1,钢筋,t,4200,4000,80,20,40,True", File.ReadAllText(项目(m, "jcdj\\zycl\\钢筋.txt")).Trim());
                // Saving a node colors it red. After reopening, nodes with a saved file are red
                // again.
                Assert.Equal(System.Drawing.Color.Red, tv.SelectedNode.ForeColor);
                选节点(f, "中砂");
                // The price is changed in the grid before saving. The root summary then shows 90
                // for 中砂.
                g18.Rows[0].Cells[3].Value = "90";
                点(f, "button151");
                // 根节点：汇总各节点里勾为主材的行，存 gsfb 与 zycl\主要材料.txt
                选节点(f, "主要材料");
                // The root summary lists only the two nodes saved with True, in save order, and
                // renumbers them.
                Assert.Equal(new[] { "1,钢筋,t,4200,4000,80,20,40", "2,中砂,m3,90,60,2,1,1" }, Enumerable.Range(0, 2).Select(r => 行(g18, r, 8)));
                点(f, "button151");
                // The gsfb copy keeps a trailing empty field; the zycl copy does not.
                Assert.Equal(new[] { "1,钢筋,t,4200,4000,80,20,40,", "2,中砂,m3,90,60,2,1,1," }, File.ReadAllLines(项目(m, "gsfb\\主要材料预算价格汇总表.txt")));
                Assert.Equal(new[] { "1,钢筋,t,4200,4000,80,20,40", "2,中砂,m3,90,60,2,1,1" }, File.ReadAllLines(项目(m, "jcdj\\zycl\\主要材料.txt")));
                // 添加节点、存目录、删除节点
                yd.答复.Enqueue("石灰");
                点(f, "button150");
                点(f, "button156");
                Assert.Equal("石灰", File.ReadAllLines(项目(m, "jcdj\\zycl\\主材目录.txt")).Last());
                选节点(f, "石灰");
                点(f, "button153");
                // The node count is back to 15 after 石灰 is removed.
                Assert.Equal(15, tv.Nodes[0].Nodes.Count);

                // 次材价格：主材以外的材料（不含风水电），名称,单位,原价,…,预算价
                页(f, "tabControl6", 3);
                DataGridView g19 = 取<DataGridView>(f, "dataGridView19");
                // 钢筋 and 中砂, saved as main materials above, are left out. 风, 水 and 电 are left out
                // too.
                Assert.Equal(new[] { "1,电焊条,kg,7,0.1,7.2", "2,铁钉,kg,6,0.1,6.2", "3,柴油,kg,8,0.2,8.4", "4,水泥42.5,t,400,10,450", "5,汽油,kg,9,0.2,9.4" },
                    Enumerable.Range(0, 5).Select(r => 行(g19, r, 6)));
                点(f, "button148");
                Assert.Equal("5,汽油,kg,9,0.2,9.4", File.ReadAllLines(项目(m, "gsfb\\次要材料预算价格汇总表.txt")).Last());

                // 导出概算附表：只勾主材与次材两张
                页(f, "tabControl6", 8);
                // Checkboxes 5–8 are cleared. Only two sheets are checked below, and neither shows
                // leftover rows.
                foreach (string x in new[] { "checkBox5", "checkBox6", "checkBox7", "checkBox8" }) 取<CheckBox>(f, x).Checked = false;
                点(f, "button161");
                Excel.Workbook wb = Excel.Application.LastOpened("示例工程概算表.xlsx");
                // 各表文件逐行逐格写到第 3 行起
                foreach (string b in new[] { "主要材料预算价格汇总表", "次要材料预算价格汇总表" })
                {
                    Excel.Worksheet ws = wb.Sheet(b);
                    string[] hs = File.ReadAllLines(项目(m, "gsfb\\" + b + ".txt"));
                    for (int r = 0; r < hs.Length; r++)
                        Assert.Equal(hs[r], string.Join(",", Enumerable.Range(1, hs[r].Split(',').Length).Select(c => Convert.ToString(ws.GetValue(r + 3, c)))));
                    // The row after the last file line is empty.
                    Assert.Null(ws.GetValue(hs.Length + 3, 1));
                }
                f.Close();

                // 重开：汇总表读回，存过的节点标红
                f = 打开(m, yd);
                页(f, "tabControl1", 4);
                页(f, "tabControl6", 2);
                Assert.Equal("2,中砂,m3,90,60,2,1,1", 行(取<DataGridView>(f, "dataGridView18"), 1, 8));
                tv = 取<TreeView>(f, "treeView3");
                Assert.Equal(new[] { "钢筋", "中砂" }, tv.Nodes[0].Nodes.Cast<TreeNode>().Where(x => x.ForeColor == System.Drawing.Color.Red).Select(x => x.Text));
                f.Close();
            }
        }

        [Fact]
        public void J45机械台时费按各部分机械编号从机械定额算出并保存()
        {
            using (模型 m = new 模型())
            using (对话框 yd = new 对话框 { 答 = DialogResult.Yes })
            {
                准备(m);
                机械(m);
                // 临时工程也用挖掘机：每种机械只列一行
                File.AppendAllLines(项目(m, "lscj\\机械编号.txt"), new[] { "2,1001,单斗挖掘机1m3,台时,5" });
                水利工程概算 f = 打开(m, yd);
                页(f, "tabControl1", 4);
                页(f, "tabControl6", 4);
                // 台时费 = 一类费用 + 燃料×采用价 + 人工×中级工单价 + 汽油柴油×价差，如挖掘机 63.3 + 14.9×2.99 + 2.7×8.9 + 14.9×5.41 = 212.49；
                // 其后为折旧、修理、安拆、人工、动力燃料（按采用价）
                string[] hs = { "1,单斗挖掘机1m3,212.49,35.63,25.49,2.18,24.03,44.551", "2,振动器1.1kW,2.26,0.32,1.22,0,0,0.72", "3,自卸汽车8t,132.14,21.81,13.08,0,11.57,30.498" };
                DataGridView g = 取<DataGridView>(f, "dataGridView20");
                // Each row is code, name, hourly cost, then the cost parts listed above it. 3001
                // from 临时 comes last, after the 建筑 machines.
                Assert.Equal(hs, Enumerable.Range(0, 3).Select(r => 行(g, r, 8)));
                点(f, "button146");
                Assert.Equal(hs, File.ReadAllLines(项目(m, "gsfb\\施工机械台时费汇总表.txt")));
                f.Close();
            }
        }

        [Fact]
        public void J46主要工程量按建筑表汇总删列保存导出并重开读回()
        {
            using (模型 m = new 模型())
            using (对话框 yd = new 对话框 { 答 = DialogResult.Yes })
            {
                准备(m);
                水利工程概算 f = 打开(m, yd);
                算表(f);
                页(f, "tabControl1", 4);
                页(f, "tabControl6", 5);
                DataGridView g = 取<DataGridView>(f, "dataGridView21");
                // 列：建筑表里编号以 1 起的工程类别（L 行，名称去“工程”加单位），行：工程项目（D 行），值为类别的工程量
                Assert.Equal("混凝土(m3),土方开挖(m3)", string.Join(",", g.Columns.Cast<DataGridViewColumn>().Skip(2).Select(x => x.HeaderText)));
                // 300 = 100 (左闸墩) + 200 (闸室底板) under the one D row XX水闸工程. Values have three
                // decimals.
                Assert.Equal("1,XX水闸工程,300.000,1500.000", 行(g, 0, 4));
                // 重新汇总：删去各列，按建筑表重建
                点(f, "button164");
                // Rebuilding after button164 gives the same row, so the rebuild only reads the 建筑
                // table.
                Assert.Equal("1,XX水闸工程,300.000,1500.000", 行(g, 0, 4));
                g.Rows[0].Cells[3].Value = "1600";
                // Selecting column 2 (混凝土) before button149 picks which column is deleted. The
                // edit to 1600 in column 3 survives and moves to column 2.
                g.CurrentCell = g.Rows[0].Cells[2];
                点(f, "button149");
                点(f, "button147");
                // The saved file starts with a header row built from the column titles.
                Assert.Equal(new[] { "序号,项目,土方开挖(m3)", "1,XX水闸工程,1600" }, File.ReadAllLines(项目(m, "gsfb\\主要工程量汇总表.txt")));
                页(f, "tabControl6", 8);
                foreach (string x in new[] { "checkBox3", "checkBox4", "checkBox5", "checkBox7", "checkBox8" }) 取<CheckBox>(f, x).Checked = false;
                点(f, "button161");
                Excel.Worksheet ws = Excel.Application.LastOpened("示例工程概算表.xlsx").Sheet("主要工程量汇总表");
                // This sheet starts at row 2 with the header, unlike 对表's data starting at row 3.
                Assert.Equal("序号,项目,土方开挖(m3)|1,XX水闸工程,1600", string.Join("|", new[] { 2, 3 }.Select(r => string.Join(",", Enumerable.Range(1, 3).Select(c => Convert.ToString(ws.GetValue(r, c)))))));
                f.Close();

                f = 打开(m, yd);
                页(f, "tabControl1", 4);
                页(f, "tabControl6", 5);
                g = 取<DataGridView>(f, "dataGridView21");
                // Column layout and values come back from the saved file, not from a rebuild.
                Assert.Equal("土方开挖(m3)", g.Columns[2].HeaderText);
                Assert.Equal("1,XX水闸工程,1600", 行(g, 0, 3));
                f.Close();
            }
        }

        // 用户用鼠标点选项卡上的页（选项卡照 .NET 区分用户点选和代码切页，见 src/选项卡.cs）
        static void 点页(水利工程概算 f, string tc, int i)
        {
            TabControl t = 取<TabControl>(f, tc);
            // Clicks at the centre of the tab's rectangle, so the control resolves the point to
            // that page.
            System.Drawing.Rectangle jx = t.GetTabRect(i);
            // OnMouseDown is protected on Control, so it is invoked by reflection with a single
            // left click.
            typeof(Control).GetMethod("OnMouseDown", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(t, new object[] { new MouseEventArgs(MouseButtons.Left, 1, jx.X + jx.Width / 2, jx.Y + jx.Height / 2, 0) });
            Application.DoEvents();
        }

        [Fact]
        public void J47主要材料量点页时按主材目录汇总保存重新汇总并重开读回()
        {
            using (模型 m = new 模型())
            using (对话框 yd = new 对话框 { 答 = DialogResult.Yes })
            {
                准备(m);
                材料(m);
                机械(m);
                主材(m);
                水利工程概算 f = 打开(m, yd);
                页(f, "tabControl1", 4);
                // 点“主要材料量”：先切到主材价格、机械台时费装数据，再切回本页，重入的那次加列；本次按主材目录逐种合计。
                // 钢筋取材料编号 12.5；水泥取混凝土C25 300m3 × 0.25t/m3 = 75，柴油取机械用量 14.9×10 + 10.2×8.9，各计一次
                点页(f, "tabControl6", 6);
                DataGridView g = 取<DataGridView>(f, "dataGridView22");
                // 239.78 = 14.9×10 + 10.2×8.9 = 149 + 90.78. The header row is part of the saved
                // file.
                string[] hs = { "序号,项目,钢筋(t),水泥(t),柴油(kg)", "1,本工程全部,12.5,75,239.78" };
                Assert.Equal(hs[1], 行(g, 0, 5));
                Assert.Equal(hs[0], string.Join(",", g.Columns.Cast<DataGridViewColumn>().Select(x => x.HeaderText)));
                点(f, "button158");
                Assert.Equal(hs, File.ReadAllLines(项目(m, "gsfb\\主要材料量汇总表.txt")));
                // 重新汇总：删去存的汇总表，本页重算
                点(f, "button157");
                // button157 deletes the saved summary and the page rebuilds the same row from the
                // model.
                Assert.False(File.Exists(项目(m, "gsfb\\主要材料量汇总表.txt")));
                Assert.Equal(hs[1], 行(g, 0, 5));
                点(f, "button158");
                f.Close();

                f = 打开(m, yd);
                页(f, "tabControl1", 4);
                点页(f, "tabControl6", 6);
                g = 取<DataGridView>(f, "dataGridView22");
                // After reopening, both header and values come from the file.
                Assert.Equal(hs, new[] { string.Join(",", g.Columns.Cast<DataGridViewColumn>().Select(x => x.HeaderText)), 行(g, 0, 5) });
                f.Close();
            }
        }

        [Fact]
        public void J48工时数量按套了定额的构件合计工时保存并重新汇总()
        {
            using (模型 m = new 模型())
            using (对话框 dk = new 对话框())
            {
                水利工程概算 f = 概算编制测试.准备(m, dk, "建筑", new[] { "XX水闸工程/右闸墩" });
                DataGridView g2 = 取<DataGridView>(f, "dataGridView2");
                int r = 概算编制测试.行(g2, "右闸墩");
                概算编制测试.套闸墩(f, g2, r);
                // 构件“人工”参数的首段是合计 360.7 工时/100m3，乘右闸墩的数量。用代码切到本页（同“重新汇总”）：
                // 用户点页时还会先切到主要材料量页，那要主材目录
                string gs = Math.Round(360.7 / 100 * double.Parse(Convert.ToString(g2.Rows[r].Cells[3].Value)), 2).ToString();
                页(f, "tabControl1", 4);
                页(f, "tabControl6", 7);
                DataGridView g = 取<DataGridView>(f, "dataGridView23");
                Assert.Equal("1,本工程全部," + gs + ",", 行(g, 0, 4));
                点(f, "button162");
                Assert.Equal(new[] { "1,本工程全部," + gs + "," }, File.ReadAllLines(项目(m, "gsfb\\工时数量汇总表.txt")));
                g.Rows[0].Cells[2].Value = "0";
                // button163 rebuilds the value from the components, replacing the 0 typed into the
                // cell.
                点(f, "button163");
                Assert.Equal("1,本工程全部," + gs + ",", 行(g, 0, 4));
                // 看过机械台时费再点本页：先算主要材料量，加上其中的机上人工：1001 的 2.7 工时/台时 × 10 + 3001 的 1.3 × 8.9
                机械(m);
                主材(m);
                g.Rows.Clear();
                页(f, "tabControl6", 4);
                // Tab 4 loads 机械台时费 before the click on 7 goes through the 主要材料量 page. 38.57 =
                // 2.7×10 + 1.3×8.9 = 27 + 11.57.
                点页(f, "tabControl6", 7);
                Assert.Equal("1,本工程全部," + Math.Round(double.Parse(gs) + 38.57, 2) + ",", 行(g, 0, 4));
                f.Close();
            }
        }

        [Fact]
        public void J50导出概算附件人工单价和主要材料运输预算价格()
        {
            using (模型 m = new 模型())
            using (对话框 yd = new 对话框 { 答 = DialogResult.Yes })
            {
                准备(m);
                Directory.CreateDirectory(项目(m, "jcdj\\yunzaf"));
                Directory.CreateDirectory(项目(m, "jcdj\\zycl"));
                File.WriteAllLines(项目(m, "jcdj\\人工单价查询结果.txt"), new[] { "枢纽工程", "一般地区", "工长,工时,11.55,11.55", "高级工,工时,10.67,10.67", "中级工,工时,8.9,8.9", "初级工,工时,6.13,6.13" });
                // The first line is the material heading (name, code, unit, count); the second is
                // one transport leg.
                File.WriteAllLines(项目(m, "jcdj\\yunzaf\\钢筋.txt"), new[] { "钢筋,C001,t,1", "1,火车,钢厂,工地,100,0.2,20,,,20.5" });
                File.WriteAllLines(项目(m, "jcdj\\zycl\\不重复主要材料.txt"), new[] { "钢筋", "汽油", "柴油" });
                水利工程概算 f = 打开(m, yd);
                页(f, "tabControl1", 4);
                页(f, "tabControl6", 9);
                // Checks the four attachment sheets to export.
                foreach (string x in new[] { "checkBox17", "checkBox11", "checkBox13", "checkBox14" }) 取<CheckBox>(f, x).Checked = true;
                点(f, "button165");
                Excel.Workbook wb = Excel.Application.LastOpened("示例工程概算表.xlsx");
                Excel.Worksheet ws = wb.Sheet("人工预算单价计算表");
                // Project type and area go in row 2, columns B and D.
                Assert.Equal("枢纽工程,一般地区", ws.GetValue(2, 2) + "," + ws.GetValue(2, 4));
                Assert.Equal("中级工,工时,8.9,8.9", string.Join(",", Enumerable.Range(1, 4).Select(c => Convert.ToString(ws.GetValue(6, c)))));
                ws = wb.Sheet("主要材料运输费用计算表");
                Assert.Equal("钢筋,t,1", ws.GetValue(2, 2) + "," + ws.GetValue(2, 6) + "," + ws.GetValue(2, 10));
                Assert.Equal("1,火车,钢厂,工地,100,0.2,20,,,20.5", string.Join(",", Enumerable.Range(1, 10).Select(c => Convert.ToString(ws.GetValue(4, c)))));
                ws = wb.Sheet("主要材料预算价格计算表");
                Assert.Equal("C001,钢筋,t,1", string.Join(",", new[] { 1, 2, 3, 5 }.Select(c => Convert.ToString(ws.GetValue(4, c)))));
                // Price column G looks up the material by name in the main-material summary sheet,
                // returning the 4th column of B:H.
                Assert.Equal("=VLOOKUP(B4,主要材料预算价格汇总表!B:H,4,FALSE)", ws.GetFormula(4, 7));
                // No concrete data was prepared, so the concrete sheet has no rows.
                Assert.Null(wb.Sheet("混凝土材料单价计算表").GetValue(4, 2));
                f.Close();
            }
        }

        [Fact]
        public void J51J52编写概算报告保存重开读回并生成报告用Word打开()
        {
            using (模型 m = new 模型())
            using (对话框 yd = new 对话框 { 答 = DialogResult.Yes })
            {
                准备(m);
                材料(m);
                Directory.CreateDirectory(项目(m, "gsfb"));
                File.WriteAllLines(项目(m, "gsfb\\主要工程量汇总表.txt"), new[] { "序号,名称,混凝土(m3),土方开挖(m3)", "1,XX水闸工程,300,1500" });
                File.WriteAllLines(项目(m, "gsfb\\主要材料量汇总表.txt"), new[] { "序号,名称,钢筋(t),水泥(t)", "1,本工程全部,12.5,85" });
                File.WriteAllLines(项目(m, "jcdj\\人工单价查询结果.txt"), new[] { "枢纽工程", "一般地区", "工长,工时,11.55,11.55", "高级工,工时,10.67,10.67", "中级工,工时,8.9,8.9", "初级工,工时,6.13,6.13" });
                水利工程概算 f = 打开(m, yd);
                页(f, "tabControl1", 4);
                页(f, "tabControl6", 10);
                ComboBox c1 = 取<ComboBox>(f, "comboBox1"), c2 = 取<ComboBox>(f, "comboBox2");
                // No saved rules exist yet, so the combo box starts empty.
                Assert.Empty(c1.Items.Cast<object>());
                // 编规：按省份添加两条、删除一条；定额添加一条
                c1.Text = "浙江省";
                取<TextBox>(f, "textBox69").Text = "执行浙江省水利工程设计概（预）算编制规定。";
                点(f, "button167");
                c1.Text = "江苏省";
                取<TextBox>(f, "textBox69").Text = "执行江苏省编规。";
                点(f, "button167");
                Assert.Equal(new object[] { "浙江省", "江苏省" }, c1.Items.Cast<object>());
                // Choosing an existing rule fills the text box from its saved text.
                c1.SelectedIndex = 1;
                Assert.Equal("执行江苏省编规。", 取<TextBox>(f, "textBox69").Text);
                点(f, "button168");
                Assert.Equal("确实要删除江苏省编规吗？", yd.消息.Last());
                // Deleting a rule also removes its file under 概算报告\\编规.
                Assert.False(File.Exists(项目(m, "概算报告\\编规\\江苏省.txt")));
                c1.Text = "安徽省";
                取<TextBox>(f, "textBox69").Text = "执行安徽省编规。";
                点(f, "button167");
                c2.Text = "浙江省";
                取<TextBox>(f, "textBox70").Text = "采用浙江省水利水电建筑工程预算定额。";
                点(f, "button170");
                // Each 定额 entry is a file named after the province.
                Assert.Equal("采用浙江省水利水电建筑工程预算定额。", File.ReadAllText(项目(m, "概算报告\\定额\\浙江省.txt")));
                // 各段：自填与“添加”按钮取的
                取<TextBox>(f, "textBox80").Text = "某设计院";
                取<TextBox>(f, "textBox81").Text = "2024年5月";
                取<TextBox>(f, "textBox67").Text = "本工程为XX水闸。";
                取<TextBox>(f, "textBox68").Text = "工程部分投资32.11万元。";
                取<TextBox>(f, "textBox71").Text = "2024年一季度价格水平。";
                点(f, "button173");
                点(f, "button174");
                点(f, "button175");
                点(f, "button176");
                // Each 添加 button joins a gsfb table's header and first data row as "name value"
                // pairs, ending with a full stop.
                Assert.Equal("混凝土(m3)300，土方开挖(m3)1500。", 取<TextBox>(f, "textBox77").Text);
                Assert.Equal("钢筋(t)12.5，水泥(t)85。", 取<TextBox>(f, "textBox78").Text);
                // The machine labor sentence repeats the 中级工 price from the labor file.
                Assert.Equal("枢纽工程，一般地区，工长11.55元/工时，高级工10.67元/工时，中级工8.9元/工时，初级工6.13元/工时，机械工采用中级工8.9元/工时。", 取<TextBox>(f, "textBox73").Text);
                // Wind, water and power prices match the 材料 price table rows F, S and D.
                Assert.Equal("风价0.15元/m³，水价0.6元/t，电价0.9元/kwh。", 取<TextBox>(f, "textBox79").Text);
                c1.SelectedIndex = 0;
                c2.SelectedIndex = 0;
                点(f, "button171");
                Assert.Equal("保存成功！", yd.消息.Last());
                // 存的是按名称排的次序里的序号（重开时照这个次序列出）
                Assert.Equal("1", File.ReadAllText(项目(m, "概算报告\\编规.txt")));
                f.Close();

                // 重开进“概算报告”页：各框、编规/定额按存下的文字和序号填回
                f = 打开(m, yd);
                页(f, "tabControl1", 4);
                页(f, "tabControl6", 10);
                c1 = 取<ComboBox>(f, "comboBox1");
                c2 = 取<ComboBox>(f, "comboBox2");
                // Items are listed in sorted name order, not in the order they were added.
                Assert.Equal(new object[] { "安徽省", "浙江省" }, c1.Items.Cast<object>());
                Assert.Equal("浙江省,浙江省", c1.Text + "," + c2.Text);
                Assert.Equal("执行浙江省水利工程设计概（预）算编制规定。", 取<TextBox>(f, "textBox69").Text);
                Assert.Equal("采用浙江省水利水电建筑工程预算定额。", 取<TextBox>(f, "textBox70").Text);
                Assert.Equal("某设计院,2024年5月,本工程为XX水闸。,工程部分投资32.11万元。,钢筋(t)12.5，水泥(t)85。",
                    string.Join(",", new[] { "textBox80", "textBox81", "textBox67", "textBox68", "textBox78" }.Select(x => 取<TextBox>(f, x).Text)));

                // 生成概算报告：按页上标题写 示例工程概算报告.doc，用 Word 打开
                点(f, "button166");
                string bg = 项目(m, "示例工程概算报告.doc");
                // The report has one text per line: title, unit and date line, a blank line, then
                // headings with the saved sections. Headings with no text, such as (4)工程量依据, are
                // followed straight by the next heading.
                Assert.Equal(new[] { "示例工程概算", "某设计院  2024年5月", "", "编制说明", "1、工程概况", "本工程为XX水闸。", "1.1、主要工程量", "混凝土(m3)300，土方开挖(m3)1500。",
                    "1.2、主要材料量", "钢筋(t)12.5，水泥(t)85。", "2、工程投资指标", "工程部分投资32.11万元。", "3、编制原则和依据", "3.1、编制原则和依据",
                    "(1)编规", "执行浙江省水利工程设计概（预）算编制规定。", "(2)定额", "采用浙江省水利水电建筑工程预算定额。", "(3)价格水平", "2024年一季度价格水平。", "(4)工程量依据",
                    "3.2、基础单价计算依据", "(1)人工预算单价", 取<TextBox>(f, "textBox73").Text, "(2)主要材料预算价格", "(3)其他材料预算价格", "(4)风、水、电价格", "风价0.15元/m³，水价0.6元/t，电价0.9元/kwh。" },
                    File.ReadAllLines(bg));
                // The expected path swaps the .rvt extension for a folder of the same name that
                // holds the report, with backslash separators.
                Assert.Equal(m.PathName.Replace('/', '\\').Replace(".rvt", "\\示例工程概算报告.doc"), 打开Word.doc.FullName);
                Assert.True(打开Word.app.Visible);
                f.Close();
            }
        }
    }
}
