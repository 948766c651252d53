/*
 * Drives the 概算编制 tab: each test builds its scene with 准备, applies quotas to rows of one part's
 * grid (dataGridView2 for 建筑, 9 for 机电, 11 for 金结, 12 for 临时), lets the form compute the
 * unit-price analysis in dataGridView8, and checks grid cells, element parameters read with 参数 and
 * files written under 示例工程. 准备 must run first: it edits the model text, writes the labour-price
 * and indirect-rate files, creates the fee-rate global parameters, assigns the project division
 * and material prices, and picks the quota libraries. Later steps depend on earlier ones within a
 * test, since a row must hold a quota before it can be priced.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using Xunit;

using static 造价.Tests.窗体;

namespace 造价.Tests
{
    /// <summary>
    /// 概算编制（J24–J36）：建筑、机电、金结、临时四个工程表套定额，算单价分析表和工程单价，编辑并保存。
    /// </summary>
    public class 概算编制测试
    {
        /// <summary>
        /// Selects an item by its text; text that is missing gives IndexOf -1, which clears the
        /// selection rather than throwing. The change raises SelectedIndexChanged, so the form
        /// reacts as it would to a user's choice.
        /// </summary>
        static void 选(水利工程概算 f, string mc, string x)
        {
            ComboBox c = 取<ComboBox>(f, mc);
            c.SelectedIndex = c.Items.IndexOf(x);
        }

        /// <summary>
        /// Index of the first row whose column 1 holds mc; First throws InvalidOperationException
        /// when none does, so a misspelt name fails right there.
        /// </summary>
        internal static int 行(DataGridView g, string mc)
        {
            return g.Rows.Cast<DataGridViewRow>().First(x => Convert.ToString(x.Cells[1].Value) == mc).Index;
        }

        /// <summary>
        /// Convert.ToString turns a null cell into an empty string, so empty cells compare equal to
        /// "".
        /// </summary>
        static string 格(DataGridView g, int r, int l)
        {
            return Convert.ToString(g.Rows[r].Cells[l].Value);
        }

        // 单价分析表中名称为 mc 的行的合计
        static string 单价表(水利工程概算 f, string mc)
        {
            // Searches column 2 and takes the last match, so for a name in several rows the lowest
            // row's column 6 is returned.
            DataGridView g = 取<DataGridView>(f, "dataGridView8");
            return 格(g, g.Rows.Cast<DataGridViewRow>().Last(x => Convert.ToString(x.Cells[2].Value) == mc).Index, 6);
        }

        /// <summary>
        /// Returns null when the element lacks the parameter and "" when it exists but is empty;
        /// the 配合定额 and 费率 checks rely on that difference.
        /// </summary>
        static string 参数(Document doc, int id, string mc)
        {
            Parameter p = doc.GetElement(new ElementId(id)).LookupParameter(mc);
            return p == null ? null : p.AsString();
        }

        static string 文件(模型 m, string mc)
        {
            return Path.Combine(m.Dir, "示例工程", mc);
        }

        /// <summary>
        /// 打开主窗口：模型副本的临时构件补上空的“数量”（如同族里带的参数，工程数量修改要用）；
        /// 人工预算单价（基础单价页的结果文件）、费率（全局参数和间接费率）；项目划分；材料预算单价；
        /// 进概算编制选好定额库，停在“部分”所在的表。划分写作“父项/构件”或“父项/构件=新名称”。
        /// </summary>
        internal static 水利工程概算 准备(模型 m, 对话框 dk, string 部分, params string[] 划分)
        {
            // The (?m) flag lets ^ and $ match at each line; every FamilyInstance element line is
            // written back unchanged except 10112's, which gains an empty 数量 parameter on the next
            // line. The 临时 tests later write 5000=自己修改的工程量 into that parameter.
            File.WriteAllText(m.PathName, Regex.Replace(File.ReadAllText(m.PathName), @"(?m)^element (\d+) FamilyInstance.*$", x => x.Value + (int.Parse(x.Groups[1].Value) == 10112 ? "\n  param 数量=" : "")));
            // App and Cmd are rebuilt from the rewritten file, and the form below is created from
            // this new Cmd.
            m.App = new UIApplication(m.PathName);
            m.Cmd = new ExternalCommandData(m.App);
            Directory.CreateDirectory(文件(m, "jcdj"));
            File.WriteAllText(文件(m, "工程性质.txt"), "0");
            // Labour prices: two header lines, then name, unit and two price columns; 11.55,
            // 10.67, 8.9 and 6.13 per 工时 are the factors in every labour trace below.
            File.WriteAllLines(Path.Combine(文件(m, "jcdj"), "人工单价查询结果.txt"), new[] { "枢纽工程", "一般地区", "工长,工时,11.55,11.55", "高级工,工时,10.67,10.67", "中级工,工时,8.9,8.9", "初级工,工时,6.13,6.13" });
            // The three rates are created as text global parameters in one transaction; they
            // reappear as the first, third and fourth values of the 费率 parameter, as in
            // 2.5,8.5,7,9.
            Transaction t = new Transaction(m.Doc, "费率");
            t.Start();
            foreach (string[] x in new[] { new[] { "其他直接费率", "2.5" }, new[] { "利润率", "7" }, new[] { "税率", "9" } })
            {
                GlobalParameter.Create(m.Doc, x[0], ParameterType.Text).SetValue(new StringParameterValue(x[1]));
            }
            t.Commit();
            // Thirteen identical lines of 8.5 mean any row or column gives an indirect rate of
            // 8.5, the second 费率 value.
            File.WriteAllLines(文件(m, "间接费率.txt"), Enumerable.Repeat("8.5,8.5,8.5", 13));

            水利工程概算 f = new 水利工程概算(m.Cmd, "", new ElementSet());
            dk.保留(f);
            f.Show();
            // Part index 0–3 selects button92–button95; an unknown part gives -1 and so button91.
            int bf = Array.IndexOf(new[] { "建筑", "机电", "金结", "临时" }, 部分);
            点(f, "button" + (92 + bf));
            点(f, "button11");
            ListView lv = 取<ListView>(f, "listView1");
            DataGridView g1 = 取<DataGridView>(f, "dataGridView1");
            foreach (string x in 划分)
            {
                // Split on both separators: 导流洞工程/上游围堰=导流洞衬砌 becomes parent 导流洞工程, model item 上游围堰
                // and new name 导流洞衬砌, while a two-part entry skips the rename. Names therefore
                // must not contain / or =.
                string[] xx = x.Split('/', '=');
                // The parent row of dataGridView1 is made current and the model item is found by
                // the text of its second column.
                g1.CurrentCell = g1.Rows[行(g1, xx[0])].Cells[0];
                lv.Items.Cast<ListViewItem>().First(y => y.SubItems[1].Text == xx[1]).Selected = true;
                if (xx.Length > 2)
                {
                    //双击模型列表改名
                    dk.答复.Enqueue(xx[2]);
                    调(f, "listView1_DoubleClick", lv, EventArgs.Empty);
                }
                点(f, "button1");
            }
            点(f, "button6");

            //材料预算单价：编号,名称,单位,原价,包装费,运杂费,采保费,运保费,预算价,限价,价差,采用价
            取<TabControl>(f, "tabControl1").SelectedIndex = 2;
            取<TabControl>(f, "tabControl3").SelectedIndex = 1;
            DataGridView g4 = 取<DataGridView>(f, "dataGridView4");
            // The material grid is refilled in the column order of the comment above: original
            // price, four zero charges, budget price equal to the original, then limit, difference
            // and adopted price, with adopted equal to limit. For diesel 8000,5010,2990 the
            // adopted 2990 and difference 5010 are the 2.99 and 5.01 factors in the J28 traces.
            g4.Rows.Clear();
            foreach (string h in new[] { "C01,混凝土,m3,350,0,350", "C02,钢板,kg,5.5,0,5.5", "QY,汽油,kg,9500,6425,3075", "CY,柴油,kg,8000,5010,2990", "D,电,kWh,0.8,0,0.8", "F,风,m3,0.15,0,0.15", "S,水,m3,0.5,0,0.5", "M,煤,t,900,0,900" })
            {
                string[] x = h.Split(',');
                g4.Rows.Add(x[0], x[1], x[2], x[3], "0", "0", "0", "0", x[3], x[5], x[4], x[5]);
            }
            点(f, "button32");

            取<TabControl>(f, "tabControl1").SelectedIndex = 1;
            TabControl t2 = 取<TabControl>(f, "tabControl2");
            // Switching to 1 and back to 0 raises SelectedIndexChanged even when the control
            // already showed page 0, since the event fires only on a change.
            t2.SelectedIndex = 1;
            t2.SelectedIndex = 0;
            选(f, "comboBox10", "水利建筑工程概算定额");
            // 机电 and 金结 also need the install library, chosen on their own page's combo.
            if (部分 == "机电" || 部分 == "金结")
            {
                t2.SelectedIndex = bf;
                选(f, 部分 == "机电" ? "comboBox40" : "comboBox46", "水利水电设备安装工程概算定额");
            }
            // Leaving for another page and returning makes the part's page load afresh with the
            // chosen libraries; 建筑 goes round via page 3, the others via page 0.
            t2.SelectedIndex = bf == 0 ? 3 : 0;
            t2.SelectedIndex = bf;
            // Messages from the setup are dropped so each test sees only its own.
            dk.消息.Clear();
            return f;
        }

        // 用户点一格（CellClick）
        static void 点格(水利工程概算 f, DataGridView g, int r, int l, string 事件)
        {
            g.CurrentCell = g.Rows[r].Cells[l];
            // DataGridViewCellEventArgs takes the column index first, then the row.
            调(f, 事件, g, new DataGridViewCellEventArgs(l, r));
        }

        // 用户在表格里敲入一格（表格自己的编辑框）
        static void 改(DataGridView g, int r, int l, string z)
        {
            g.CurrentCell = g.Rows[r].Cells[l];
            // BeginEdit(true) opens the grid's editing control with its text selected; EndEdit
            // commits the typed text and raises CellEndEdit, which a direct Value assignment does
            // not.
            g.BeginEdit(true);
            g.EditingControl.Text = z;
            g.EndEdit();
        }

        // 点定额编号格，在下拉框里依次选章、节、定额
        internal static void 套定额(水利工程概算 f, DataGridView g, int r, string 事件, params string[] xz)
        {
            点格(f, g, r, 4, 事件);
            // xz holds pairs of combo name and item text, applied in order, so a chapter is chosen
            // before its section and quota; an odd count throws at xz[i + 1].
            for (int i = 0; i < xz.Length; i += 2)
            {
                选(f, xz[i], xz[i + 1]);
            }
        }

        static void 双击(水利工程概算 f, DataGridView g, int r, int l, string 事件)
        {
            g.CurrentCell = g.Rows[r].Cells[l];
            调(f, 事件, g, new DataGridViewCellEventArgs(l, r));
        }

        // 菜单项：先点格（启用菜单），再答输入框
        internal static void 菜单(水利工程概算 f, 对话框 dk, DataGridView g, int r, int l, string 事件, string 项, string 答)
        {
            点格(f, g, r, l, 事件);
            // An empty answer is still typed and confirmed by 对话框; only a null entry would cancel,
            // and the tests use "" to show that an empty entry changes nothing.
            dk.答复.Enqueue(答);
            取<ToolStripMenuItem>(f, 项).PerformClick();
        }

        // 机电/金结双击前要有族图片（“三维模型”按钮所存的那张），这里直接放一张
        internal static void 族图片(模型 m, int id)
        {
            Directory.CreateDirectory(文件(m, "族图片"));
            using (var bmp = new System.Drawing.Bitmap(10, 10))
            using (var fs = File.Create(Path.Combine(文件(m, "族图片"), m.Doc.GetElement(new ElementId(id)).Name + ".jpg")))
            {
                bmp.Save(fs, System.Drawing.Imaging.ImageFormat.Jpeg);
            }
        }

        // 把当前节复制到 m.Dir 下，定额编号首位换作“Z”，在下拉框 cb 里选它
        static void 选Z定额(模型 m, 水利工程概算 f, string cb, string mc)
        {
            // jiepath is private and must already name a section folder, set by an earlier section
            // choice. Each file there is copied into m.Dir\节 with mc renamed, e.g.
            // 40001闸墩混凝土浇筑.txt becomes Z0001闸墩混凝土浇筑.txt while other files keep their names;
            // File.Copy does not overwrite, so one call per test.
            FieldInfo jie = typeof(水利工程概算).GetField("jiepath", BindingFlags.NonPublic | BindingFlags.Instance);
            string xj = Path.Combine(m.Dir, "节");
            Directory.CreateDirectory(xj);
            foreach (string x in Directory.GetFiles((string)jie.GetValue(f)))
            {
                File.Copy(x, Path.Combine(xj, Path.GetFileName(x).Replace(mc, "Z" + mc.Substring(1))));
            }
            // The form is then pointed at the copy, and the Z name is added to cb and selected,
            // raising its selection handler.
            jie.SetValue(f, xj);
            取<ComboBox>(f, cb).Items.Add("Z" + mc.Substring(1));
            选(f, cb, "Z" + mc.Substring(1));
        }

        internal static void 套闸墩(水利工程概算 f, DataGridView g2, int r)
        {
            套定额(f, g2, r, "dataGridView2_CellClick", "comboBox444", "第4章混凝土工程", "comboBox222", "第一节墩墙", "comboBox333", "40001闸墩混凝土浇筑");
        }

        [Fact]
        public void J24费率表按钮打开费率表并消除红色提示_基础单价按钮转到基础单价()
        {
            using (模型 m = new 模型())
            using (对话框 dk = new 对话框())
            {
                水利工程概算 f = 准备(m, dk, "建筑", "XX水闸工程/右闸墩");
                Button b24 = 取<Button>(f, "button24");
                // Both the red colour and yywz = 1 are set beforehand so the assertions show that
                // button24 resets them.
                b24.BackColor = System.Drawing.Color.Red;
                费率表.yywz = 1;
                点(f, "button24");
                Assert.Equal("枢纽工程", 费率表.gcxzs);
                Assert.Equal(0, 费率表.yywz);
                Assert.NotEqual(System.Drawing.Color.Red, b24.BackColor);
                // button18 switches tabControl1 to index 2, the page 准备 used for material prices.
                点(f, "button18");
                Assert.Equal(2, 取<TabControl>(f, "tabControl1").SelectedIndex);
                f.Close();
            }
        }

        [Fact]
        public void J25配合工序选定额后写链接文件续套并计入单价表_滚动收起下拉框()
        {
            using (模型 m = new 模型())
            using (对话框 dk = new 对话框())
            {
                水利工程概算 f = 准备(m, dk, "建筑", "XX水闸工程/右闸墩", "XX水闸工程/左岸挡土墙", "XX水闸工程/闸室底板");
                // 定额库副本：闸墩浇筑带配合工序“混凝土拌制”（程序给拌制预选按名排第4个的章）
                string dek = Path.Combine(m.Dir, "dek") + Path.DirectorySeparatorChar;
                复制(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "suport", "dek", "水利建筑工程概算定额"), dek + "水利建筑工程概算定额");
                // The appended row 混凝土拌制,m3,106 makes 40001 carry a process that needs its own
                // quota.
                File.AppendAllText(dek + "水利建筑工程概算定额/第4章混凝土工程/第一节墩墙/40001闸墩混凝土浇筑.txt", "\n混凝土拌制,m3,106\n");
                typeof(水利工程概算).GetField("depath", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(f, dek);
                DataGridView g2 = 取<DataGridView>(f, "dataGridView2");
                int r = 行(g2, "右闸墩");
                套闸墩(f, g2, r);
                // Applying the quota first asks for the process's quota: column 4 stays empty and
                // comboBox5 appears with 第4章混凝土工程 preselected.
                Assert.Contains("需要给“混凝土拌制”套定额！", dk.消息);
                Assert.Equal("", 格(g2, r, 4));
                ComboBox c5 = 取<ComboBox>(f, "comboBox5");
                Assert.True(c5.Visible);
                Assert.Equal("第4章混凝土工程", 取<ComboBox>(f, "comboBox7").Text);
                // Switching the chapter away and back refills comboBox6 each time, so the section
                // list follows the chosen chapter.
                选(f, "comboBox7", "第1章土方开挖工程");
                Assert.Contains("第二节挖掘机挖运土", 取<ComboBox>(f, "comboBox6").Items.Cast<string>());
                选(f, "comboBox7", "第4章混凝土工程");
                选(f, "comboBox6", "第二节混凝土拌制");
                选(f, "comboBox5", "40003搅拌机拌制混凝土0.4m3");

                // Choosing the process quota writes the link file 混凝土拌制.txt as section,quota,
                // copies the section description and quota files beside it, hides comboBox5 and
                // only now fills column 4 and the 配合 parameters of element 10102.
                Assert.Equal("第二节混凝土拌制,40003搅拌机拌制混凝土0.4m3", File.ReadAllText(文件(m, "混凝土拌制.txt")));
                Assert.StartsWith("适用范围/工作内容：场内配运", File.ReadAllText(文件(m, "第二节混凝土拌制.txt")));
                Assert.StartsWith("40003,100m3,", File.ReadAllText(文件(m, "40003搅拌机拌制混凝土0.4m3.txt")));
                Assert.False(c5.Visible);
                Assert.Equal("40001", 格(g2, r, 4));
                Assert.Equal("40003,混凝土拌制,m3,106", 参数(m.Doc, 10102, "配合"));
                Assert.Equal("40003,100m3,水利建筑工程概算定额,搅拌机拌制混凝土0.4m3", 参数(m.Doc, 10102, "配合定额"));

                //配合单价 = 拌制定额的基本直接费 / 100：126.2×8.9 + 163.8×6.13 = 2127.27，零星材料费 2% 42.55 → 21.7
                双击(f, g2, r, 5, "dataGridView2_CellDoubleClick");
                DataGridView g8 = 取<DataGridView>(f, "dataGridView8");
                // Check: 2127.27 + 42.55 = 2169.82, divided by 100 gives 21.70, and 106 × 21.7 =
                // 2300.2; the row numbered 1.4 carries it, the next row starts section 2, and 21.7
                // is also at index 5 of 40003.txt's lines.
                int ph = g8.Rows.Cast<DataGridViewRow>().First(x => 格(g8, x.Index, 0) == "1.4").Index;
                Assert.Equal("40003,混凝土拌制,m3,106,21.7,2300.2", string.Join(",", Enumerable.Range(1, 6).Select(l => 格(g8, ph, l))));
                Assert.Equal("2", 格(g8, ph + 1, 0));
                Assert.Equal("21.7", File.ReadAllLines(文件(m, "40003.txt"))[5]);
                // button103 saves; opening the document again from its path shows that 配合单价
                // reached the file.
                点(f, "button103");
                Assert.Equal("21.7", 参数(Document.Open(m.PathName), 10102, "配合单价"));
                // 再套一次：配合工序只是这一道的内容，不带上次的
                套闸墩(f, g2, r);
                Assert.Equal(File.ReadAllText(文件(m, "第二节混凝土拌制.txt")), 参数(m.Doc, 10102, "配合工序"));
                // 先复制带配合的定额、再复制不带配合的，粘贴的只是后一个
                int r2 = 行(g2, "左岸挡土墙"), r3 = 行(g2, "闸室底板");
                套定额(f, g2, r2, "dataGridView2_CellClick", "comboBox444", "第4章混凝土工程", "comboBox222", "第一节墩墙", "comboBox333", "40002挡土墙混凝土浇筑");
                foreach (int i in new[] { r, r2 })
                {
                    点格(f, g2, i, 4, "dataGridView2_CellClick");
                    取<ToolStripMenuItem>(f, "复制定额编号ToolStripMenuItem").PerformClick();
                }
                点格(f, g2, r3, 4, "dataGridView2_CellClick");
                取<ToolStripMenuItem>(f, "粘贴定额编号ToolStripMenuItem").PerformClick();
                Assert.Equal("40002", 格(g2, r3, 4));
                Assert.Null(参数(m.Doc, 10103, "配合定额"));

                // Scrolling the grid hides the quota combos that the click opened.
                点格(f, g2, r, 4, "dataGridView2_CellClick");
                Assert.True(取<ComboBox>(f, "comboBox444").Visible);
                调(f, "dataGridView2_Scroll", g2, new ScrollEventArgs(ScrollEventType.SmallIncrement, 0, 1, ScrollOrientation.VerticalScroll));
                Assert.False(取<ComboBox>(f, "comboBox444").Visible);
                Assert.False(取<ComboBox>(f, "comboBox333").Visible);
                f.Close();
            }
        }

        static void 复制(string a, string b)
        {
            // Recursive copy: files first, then each subfolder; File.Copy does not overwrite, so b
            // must not already hold these files.
            Directory.CreateDirectory(b);
            foreach (string x in Directory.GetFiles(a))
            {
                File.Copy(x, Path.Combine(b, Path.GetFileName(x)));
            }
            foreach (string x in Directory.GetDirectories(a))
            {
                复制(x, Path.Combine(b, Path.GetFileName(x)));
            }
        }

        [Fact]
        public void J28临时工程表套定额改单位数量后选机械算出含价差的工程单价()
        {
            using (模型 m = new 模型())
            using (对话框 dk = new 对话框())
            {
                水利工程概算 f = 准备(m, dk, "临时", "土石围堰工程/上游围堰");
                DataGridView g12 = 取<DataGridView>(f, "dataGridView12");
                int r = 行(g12, "上游围堰");
                套定额(f, g12, r, "dataGridView12_CellClick", "comboBox53", "第1章土方开挖工程", "comboBox52", "第二节挖掘机挖运土", "comboBox51", "10003挖掘机装自卸汽车运土Ⅲ类土运距1km");
                // Unit m3 and quantity 5000 are set through the menus; the quantity lands in the
                // 数量 parameter that 准备 added to element 10112.
                菜单(f, dk, g12, r, 2, "dataGridView12_CellClick", "工程单位修改ToolStripMenuItem", "m3");
                菜单(f, dk, g12, r, 3, "dataGridView12_CellClick", "工程数量修改ToolStripMenuItem", "5000");
                Assert.Equal("5000=自己修改的工程量", 参数(m.Doc, 10112, "数量"));

                //按“5.工程单价”：人工 6.6×6.13 = 40.46，零星材料费 4%（机械还没有编号）
                点(f, "button119");
                Assert.Equal("40.46", 单价表(f, "人工费"));
                Assert.Equal("1.62", 单价表(f, "零星材料费"));
                // 40.46 × 4% = 1.62; the total 54.59 is per 100m3, so column 5 shows 54.59 / 100 =
                // 0.5459 as 0.55.
                Assert.Equal("0.55", 格(g12, r, 5));
                Assert.Equal("54.59/100m3", 参数(m.Doc, 10112, "工程单价"));

                //单价表里给三台机械选编号：台时费 = 一类费用 + 柴油×2.99 + 人工×8.9，价差 = 柴油×5.01
                DataGridView g8 = 取<DataGridView>(f, "dataGridView8");
                // The three machine rows follow the 机械使用费 header row; for each, category and name
                // are chosen, comboBox35 shows the four-character number and button101 confirms.
                int jx = g8.Rows.Cast<DataGridViewRow>().First(x => 格(g8, x.Index, 2) == "机械使用费").Index;
                string[][] jxs = { new[] { "第1类土石方机械", "1001单斗挖掘机1m3" }, new[] { "第1类土石方机械", "1002推土机74kW" }, new[] { "第3类运输机械", "3001自卸汽车8t" } };
                for (int i = 0; i < 3; i++)
                {
                    g8.CurrentCell = g8.Rows[jx + 1 + i].Cells[1];
                    选(f, "comboBox37", jxs[i][0]);
                    选(f, "comboBox36", jxs[i][1]);
                    Assert.Equal(jxs[i][1].Substring(0, 4), 取<ComboBox>(f, "comboBox35").Text);
                    点(f, "button101");
                }
                // 63.3+14.9×2.99+2.7×8.9 = 131.88；42.67+10.6×2.99+2.4×8.9 = 95.72；34.89+10.2×2.99+1.3×8.9 = 76.96
                Assert.Equal("1001,单斗挖掘机1m3,台时,1.0,131.88,131.88,74.65", string.Join(",", Enumerable.Range(1, 7).Select(l => 格(g8, jx + 1, l))));
                // Amounts are hours × rate: 1.0 × 131.88, 0.5 × 95.72 = 47.86 and 684.93 for 8.9
                // hours, summing to 864.67; the 74.65 in column 7 is 14.9 × 5.01, the diesel
                // difference of the first machine.
                Assert.Equal("131.88,47.86,684.93", string.Join(",", Enumerable.Range(1, 3).Select(i => 格(g8, jx + i, 6))));
                Assert.Equal("864.67", 单价表(f, "机械使用费"));
                // 价差：74.65 + 0.5×10.6×5.01 + 8.9×10.2×5.01 = 556.01；零星材料费 4%×(40.46+864.67)
                Assert.Equal("556.01", 单价表(f, "机械价差"));
                Assert.Equal("556.01", 单价表(f, "价差"));
                Assert.Equal("36.21", 单价表(f, "零星材料费"));
                // After saving, the machine list is stored as code,name,unit,hours entries joined
                // by semicolons.
                点(f, "button103");
                Assert.Equal("1001,单斗挖掘机1m3,台时,1.0;1002,推土机74kW,台时,0.5;3001,自卸汽车8t,台时,8.9", 参数(Document.Open(m.PathName), 10112, "机械"));
                //保存把单价表的工程单价写回构件和临时工程表
                Assert.Equal("1827.03", 单价表(f, "工程单价"));
                // 1827.03 per 100m3 gives 18.27 per m3, and 5000 × 18.27 = 91350 in the total
                // column.
                Assert.Equal("1827.03/100m3", 参数(m.Doc, 10112, "工程单价"));
                Assert.Equal("18.27,91350", 格(g12, r, 5) + "," + 格(g12, r, 6));
                f.Close();
            }
        }

        [Fact]
        public void J28临时工程表定额格按名称关键字落到按名排序的章()
        {
            using (模型 m = new 模型())
            using (对话框 dk = new 对话框())
            {
                水利工程概算 f = 准备(m, dk, "临时", "导流洞工程/上游围堰=导流洞衬砌");
                DataGridView g12 = 取<DataGridView>(f, "dataGridView12");
                // Clicking the quota cell of a row named 导流洞衬砌 preselects 第3章砌筑工程 from the name,
                // leaving one section to choose.
                点格(f, g12, 行(g12, "导流洞衬砌"), 4, "dataGridView12_CellClick");
                Assert.Equal("第3章砌筑工程", 取<ComboBox>(f, "comboBox53").Text);
                Assert.Equal(new[] { "第一节浆砌块石" }, 取<ComboBox>(f, "comboBox52").Items.Cast<string>());

                // 没设费率、没有间接费率文件、定额编号首位不是 1～9：提示，不写费率
                选(f, "comboBox52", "第一节浆砌块石");
                Transaction t = new Transaction(m.Doc, "费率");
                t.Start();
                // With 税率 deleted, choosing the quota stops at the fee-rate message.
                m.Doc.Delete(GlobalParametersManager.FindByName(m.Doc, "税率"));
                t.Commit();
                选(f, "comboBox51", "30001浆砌块石挡土墙");
                Assert.Equal("先点击“费率表”按钮设置费率！", dk.消息.Last());
                t = new Transaction(m.Doc, "费率");
                t.Start();
                GlobalParameter.Create(m.Doc, "税率", ParameterType.Text).SetValue(new StringParameterValue("9"));
                t.Commit();
                File.Move(文件(m, "间接费率.txt"), 文件(m, "间接费率.bak"));
                // The selection is unchanged, so selecting again would not raise
                // SelectedIndexChanged; 调 is given the handler name while the rate file is moved
                // away.
                调(f, "comboBox51_SelectedIndexChanged", null, EventArgs.Empty);
                Assert.Equal("点击“费率表”按钮设置间接费率！", dk.消息.Last());
                File.Move(文件(m, "间接费率.bak"), 文件(m, "间接费率.txt"));
                // The Z copy makes the quota number start with a letter, so no indirect-rate row
                // applies and 费率 stays empty.
                选Z定额(m, f, "comboBox51", "30001浆砌块石挡土墙");
                Assert.Equal("定额编号的首位不是1～9，没有对应的间接费率！", dk.消息.Last());
                Assert.Equal("", 参数(m.Doc, 10112, "费率"));
                f.Close();
            }
        }

        [Fact]
        public void 临时工程表自定工程单价带单位_重开时按单价算合价()
        {
            using (模型 m = new 模型())
            using (对话框 dk = new 对话框())
            {
                水利工程概算 f = 准备(m, dk, "临时", "土石围堰工程/上游围堰");
                DataGridView g12 = 取<DataGridView>(f, "dataGridView12");
                int r = 行(g12, "上游围堰");
                // Quantity 2 and unit 项 are set first; the custom price 25.1 is then stored with
                // the row's unit as 25.1/项.
                菜单(f, dk, g12, r, 3, "dataGridView12_CellClick", "工程数量修改ToolStripMenuItem", "2");
                菜单(f, dk, g12, r, 2, "dataGridView12_CellClick", "工程单位修改ToolStripMenuItem", "项");
                菜单(f, dk, g12, r, 5, "dataGridView12_CellClick", "自定工程单价ToolStripMenuItem", "25.1");
                Assert.Equal("25.1/项", 参数(m.Doc, 10112, "工程单价"));
                // 取消输入什么也不改
                菜单(f, dk, g12, r, 5, "dataGridView12_CellClick", "自定工程单价ToolStripMenuItem", "");
                Assert.Equal("25.1/项", 参数(m.Doc, 10112, "工程单价"));
                // Switching to page 0 and back to 3 reloads the 临时 grid from the model: unit,
                // quantity, empty quota, price, and total 2 × 25.1 = 50.2.
                TabControl t2 = 取<TabControl>(f, "tabControl2");
                t2.SelectedIndex = 0;
                t2.SelectedIndex = 3;
                Assert.Equal("项,2,,25.1,50.2", string.Join(",", Enumerable.Range(2, 5).Select(l => 格(g12, r, l))));
                // 定额参数只有编号（不足四段）时照样读出
                string msg = "";
                // 添加参数 and 修改参数 take their input from static fields; here 定额 is created on 10112
                // and given just 10003 instead of the four comma fields a quota choice writes.
                添加参数.elemid = "10112";
                添加参数.csmc[1] = "定额";
                添加参数.csgs = 1;
                new 添加参数().Execute(m.Cmd, ref msg, new ElementSet());
                修改参数.elemid = "10112";
                修改参数.csmc = "定额";
                修改参数.csz = "10003";
                new 修改参数().Execute(m.Cmd, ref msg, new ElementSet());
                t2.SelectedIndex = 0;
                t2.SelectedIndex = 3;
                Assert.Equal("10003,25.1,50.2", string.Join(",", Enumerable.Range(4, 3).Select(l => 格(g12, r, l))));
                f.Close();
            }
        }

        [Fact]
        public void 临时工程表复制粘贴和清除定额编号()
        {
            using (模型 m = new 模型())
            using (对话框 dk = new 对话框 { 答 = DialogResult.Yes })
            {
                // dk answers message boxes Yes from the start, so confirmations pass until 答 is
                // changed below.
                水利工程概算 f = 准备(m, dk, "临时", "混凝土围堰工程/上游围堰", "混凝土围堰工程/基坑开挖");
                DataGridView g12 = 取<DataGridView>(f, "dataGridView12");
                int r = 行(g12, "上游围堰"), r2 = 行(g12, "基坑开挖");
                套定额(f, g12, r, "dataGridView12_CellClick", "comboBox53", "第1章土方开挖工程", "comboBox52", "第二节挖掘机挖运土", "comboBox51", "10003挖掘机装自卸汽车运土Ⅲ类土运距1km");
                点格(f, g12, r, 4, "dataGridView12_CellClick");
                取<ToolStripMenuItem>(f, "复制定额编号ToolStripMenuItem").PerformClick();
                点格(f, g12, r2, 4, "dataGridView12_CellClick");
                Assert.True(取<ToolStripMenuItem>(f, "粘贴定额编号ToolStripMenuItem").Enabled);
                取<ToolStripMenuItem>(f, "粘贴定额编号ToolStripMenuItem").PerformClick();
                Assert.Equal("10003", 格(g12, r2, 4));
                Assert.StartsWith("10003,", 参数(m.Doc, 10107, "定额"));
                // 套了定额而没填工程数量（基坑开挖连数量参数也没有）：重开时各列不移位，合价为 0
                string msg = "";
                // Element 10107 gets a price of 250/100m3 directly; after reloading, 上游围堰 with no
                // quantity shows total 0, and 基坑开挖, which lacks even a 数量 parameter, shows quota,
                // 250 and 0 in their usual columns.
                修改参数.elemid = "10107";
                修改参数.csmc = "工程单价";
                修改参数.csz = "250/100m3";
                new 修改参数().Execute(m.Cmd, ref msg, new ElementSet());
                TabControl t2 = 取<TabControl>(f, "tabControl2");
                t2.SelectedIndex = 0;
                t2.SelectedIndex = 3;
                Assert.Equal("0", 格(g12, r, 6));
                Assert.Equal("10003,250,0", string.Join(",", Enumerable.Range(4, 3).Select(l => 格(g12, r2, l))));

                // 混凝土类别下：光标移到顶行再清除什么也不做；答“否”不清除，也不删配合的链接文件
                g12.Rows[行(g12, "混凝土围堰工程")].Cells[7].Value = "L";
                File.WriteAllText(文件(m, "混凝土拌制.txt"), "第二节混凝土拌制,40003搅拌机拌制混凝土0.4m3");
                点格(f, g12, r, 4, "dataGridView12_CellClick");
                g12.CurrentCell = g12.Rows[0].Cells[1];
                取<ToolStripMenuItem>(f, "清除定额编号ToolStripMenuItem").PerformClick();
                // With No, the quota and link file stay; the current cell is still r's quota cell
                // when Yes is given, so the next clear needs no new click.
                dk.答 = DialogResult.No;
                点格(f, g12, r, 4, "dataGridView12_CellClick");
                取<ToolStripMenuItem>(f, "清除定额编号ToolStripMenuItem").PerformClick();
                Assert.Equal("10003", 格(g12, r, 4));
                Assert.True(File.Exists(文件(m, "混凝土拌制.txt")));
                dk.答 = DialogResult.Yes;
                取<ToolStripMenuItem>(f, "清除定额编号ToolStripMenuItem").PerformClick();
                Assert.Equal("确定要清除上游围堰的定额编号吗？", dk.消息.Last());
                Assert.Equal("", 格(g12, r, 4));
                // Clearing empties the 定额 parameter and deletes 混凝土拌制.txt, while r2's quota is
                // left alone.
                Assert.Equal("", 参数(m.Doc, 10112, "定额"));
                Assert.False(File.Exists(文件(m, "混凝土拌制.txt")));
                Assert.Equal("10003", 格(g12, r2, 4));
                f.Close();
            }
        }

        [Fact]
        public void 临时工程表钢筋制安行选构件后读模型钢筋量()
        {
            using (模型 m = new 模型())
            using (对话框 dk = new 对话框())
            {
                // The rebar volume is added to 上游围堰 in the model text before 准备, which rewrites
                // and reloads that file, so both edits are present.
                File.WriteAllText(m.PathName, File.ReadAllText(m.PathName).Replace("param 名称=上游围堰", "param 名称=上游围堰\n  number 估计的钢筋体积=100000 cm³"));
                水利工程概算 f = 准备(m, dk, "临时", "土石围堰工程/闸墩钢筋=闸墩钢筋制安", "土石围堰工程/上游围堰");
                DataGridView g12 = 取<DataGridView>(f, "dataGridView12");
                int r = 行(g12, "闸墩钢筋制安");
                菜单(f, dk, g12, r, 2, "dataGridView12_CellClick", "工程单位修改ToolStripMenuItem", "t");
                // Double-clicking the rebar row with unit t marks it and shows a message starting
                // 钢筋这一行变红后.
                双击(f, g12, r, 1, "dataGridView12_CellDoubleClick");
                Assert.StartsWith("钢筋这一行变红后", dk.消息.Last());
                //选中构件那一行，钢筋数量计算仍可用
                点格(f, g12, 行(g12, "上游围堰"), 1, "dataGridView12_CellClick");
                Assert.True(取<ToolStripMenuItem>(f, "钢筋数量计算ToolStripMenuItem").Enabled);
                取<ToolStripMenuItem>(f, "读模型钢筋量ToolStripMenuItem").PerformClick();
                // 100000 cm³ = 0.1 m³，×7.85 t/m³
                Assert.Equal("0.785", 格(g12, r, 3));
                Assert.Equal("0.785", 参数(m.Doc, 10105, "数量"));
                f.Close();
            }
        }

        [Fact]
        public void 宿舍文化和室外工程按比例算的项数量为1()
        {
            using (模型 m = new 模型())
            using (对话框 dk = new 对话框())
            {
                水利工程概算 f = 准备(m, dk, "建筑", "XX水闸工程/右闸墩", "值班宿舍及文化福利房屋建筑/左闸墩=值班宿舍", "室外工程/闸室底板=室外工程道路");
                DataGridView g2 = 取<DataGridView>(f, "dataGridView2");
                int r = 行(g2, "值班宿舍"), r2 = 行(g2, "室外工程道路");
                // A custom price of 1000 is set on 右闸墩, and an empty answer afterwards leaves it
                // at 1000/m3.
                菜单(f, dk, g2, 行(g2, "右闸墩"), 5, "dataGridView2_CellClick", "自定工程单价ToolStripMenuItem", "1000");
                菜单(f, dk, g2, 行(g2, "右闸墩"), 5, "dataGridView2_CellClick", "自定工程单价ToolStripMenuItem", "");
                Assert.Equal("1000/m3", 参数(m.Doc, 10102, "工程单价"));
                // zt is column 6 of row 1, the base for the ratio; with 1.2% the 值班宿舍 row becomes
                // unit 项, quantity 1, no quota, and price and total both zt × 1.2 / 100 rounded to
                // 2 places, e.g. 4000 gives 48.
                string zt = 格(g2, 1, 6);
                菜单(f, dk, g2, r, 1, "dataGridView2_CellClick", "宿舍文化比例ToolStripMenuItem", "一点二");
                // A non-numeric ratio is rejected with a message.
                Assert.Equal("百分率必须为数字！", dk.消息.Last());
                菜单(f, dk, g2, r, 1, "dataGridView2_CellClick", "宿舍文化比例ToolStripMenuItem", "1.2");
                string dj = Math.Round(double.Parse(zt) * 1.2 / 100, 2).ToString();
                Assert.Equal("项,1,," + dj + "," + dj, string.Join(",", Enumerable.Range(2, 5).Select(l => 格(g2, r, l))));
                Assert.Equal("1", 参数(m.Doc, 10101, "数量"));
                //室外工程按永久房屋建筑（只有值班宿舍这一项）的 15%
                菜单(f, dk, g2, r2, 1, "dataGridView2_CellClick", "室外工程比例ToolStripMenuItem", "15");
                string dj2 = Math.Round(double.Parse(dj) * 0.15, 2).ToString();
                Assert.Equal("1," + dj2 + "," + dj2, 格(g2, r2, 3) + "," + 格(g2, r2, 5) + "," + 格(g2, r2, 6));
                TabControl t2 = 取<TabControl>(f, "tabControl2");
                t2.SelectedIndex = 3;
                t2.SelectedIndex = 0;
                Assert.Equal("1," + dj, 格(g2, 行(g2, "值班宿舍"), 3) + "," + 格(g2, 行(g2, "值班宿舍"), 6));
                f.Close();
            }
        }

        [Fact]
        public void J31双击钢筋制安行标红并启用钢筋数量计算()
        {
            using (模型 m = new 模型())
            using (对话框 dk = new 对话框())
            {
                水利工程概算 f = 准备(m, dk, "建筑", "XX水闸工程/闸墩钢筋=闸墩钢筋制安");
                DataGridView g2 = 取<DataGridView>(f, "dataGridView2");
                int r = 行(g2, "闸墩钢筋制安");
                // With unit kg the double-click only asks for t; once the unit is t, which is also
                // written to element 10105, the row turns red, gjzahh holds its index and the
                // rebar menu is enabled.
                菜单(f, dk, g2, r, 2, "dataGridView2_CellClick", "工程单位修改ToolStripMenuItem", "kg");
                双击(f, g2, r, 1, "dataGridView2_CellDoubleClick");
                Assert.Equal("把钢筋的单位修改成“t”后再双击这一行！", dk.消息.Last());
                菜单(f, dk, g2, r, 2, "dataGridView2_CellClick", "工程单位修改ToolStripMenuItem", "t");
                Assert.Equal("t", 参数(m.Doc, 10105, "单位"));
                双击(f, g2, r, 1, "dataGridView2_CellDoubleClick");
                Assert.StartsWith("钢筋这一行变红后", dk.消息.Last());
                Assert.Equal(System.Drawing.Color.Red, g2.Rows[r].DefaultCellStyle.ForeColor);
                Assert.Equal(r, 取<int>(f, "gjzahh"));
                Assert.True(取<ToolStripMenuItem>(f, "钢筋数量计算ToolStripMenuItem").Enabled);
                f.Close();
            }
        }

        [Fact]
        public void J33设备单价菜单写设备单价并重算设备合价()
        {
            using (模型 m = new 模型())
            using (对话框 dk = new 对话框())
            {
                水利工程概算 f = 准备(m, dk, "机电", "水力机械辅助设备及安装工程/排水泵");
                DataGridView g9 = 取<DataGridView>(f, "dataGridView9");
                int r = 行(g9, "排水泵");
                // Quantity 2 is set through toolStripMenuItem14 before the price, so the price
                // 12000 gives 2 × 12000 = 24000 in column 7, also shown in row 0, and disables the
                // price menu.
                菜单(f, dk, g9, r, 3, "dataGridView9_CellClick", "toolStripMenuItem14", "2");
                套定额(f, g9, r, "dataGridView9_CellClick", "comboBox43", "第一章水泵安装", "comboBox42", "第一节卧式离心水泵", "comboBox41", "01001卧式离心泵设备重量1t以内");
                菜单(f, dk, g9, r, 5, "dataGridView9_CellClick", "设备单价ToolStripMenuItem", "12000");
                Assert.Equal("12000", 格(g9, r, 5));
                Assert.Equal("24000", 格(g9, r, 7));
                Assert.Equal("24000", 格(g9, 0, 7));
                Assert.Equal("12000", 参数(m.Doc, 10108, "设备单价"));
                Assert.False(取<ToolStripMenuItem>(f, "设备单价ToolStripMenuItem").Enabled);
                f.Close();
            }
        }

        [Fact]
        public void 设备单价菜单给没有该参数的设备添加参数_没有数量的设备重开时各列不移位()
        {
            using (模型 m = new 模型())
            using (对话框 dk = new 对话框())
            {
                水利工程概算 f = 准备(m, dk, "机电", "水力机械辅助设备及安装工程/排水泵");
                DataGridView g9 = 取<DataGridView>(f, "dataGridView9");
                int r = 行(g9, "排水泵");
                // The price is set before any unit or quantity exists, which adds the 设备单价
                // parameter; after reloading, the unit and quantity cells stay empty while quota
                // and price keep columns 4 and 5.
                菜单(f, dk, g9, r, 5, "dataGridView9_CellClick", "设备单价ToolStripMenuItem", "12000");
                Assert.Equal("12000", 参数(m.Doc, 10108, "设备单价"));
                套定额(f, g9, r, "dataGridView9_CellClick", "comboBox43", "第一章水泵安装", "comboBox42", "第一节卧式离心水泵", "comboBox41", "01001卧式离心泵设备重量1t以内");
                TabControl t2 = 取<TabControl>(f, "tabControl2");
                t2.SelectedIndex = 0;
                t2.SelectedIndex = 1;
                //单位、数量两列空着
                Assert.Equal(",,01001,12000", string.Join(",", Enumerable.Range(2, 4).Select(l => 格(g9, r, l))));
                f.Close();
            }
        }

        [Fact]
        public void J35建筑工程表复制粘贴定额编号后按工程单价逐行算出单价表和工程单价()
        {
            using (模型 m = new 模型())
            using (对话框 dk = new 对话框())
            {
                水利工程概算 f = 准备(m, dk, "建筑", "XX水闸工程/右闸墩", "XX水闸工程/左岸挡土墙");
                DataGridView g2 = 取<DataGridView>(f, "dataGridView2");
                int r = 行(g2, "右闸墩"), r2 = 行(g2, "左岸挡土墙");
                套闸墩(f, g2, r);
                Assert.Equal("40001", 格(g2, r, 4));
                Assert.Equal("40001,100m3,水利建筑工程概算定额,闸墩混凝土浇筑", 参数(m.Doc, 10102, "定额"));
                Assert.Equal("2.5,8.5,7,9", 参数(m.Doc, 10102, "费率"));
                // The quota is copied from r and pasted onto r2, so both rows share 40001 and
                // button22 prices both.
                点格(f, g2, r, 4, "dataGridView2_CellClick");
                取<ToolStripMenuItem>(f, "复制定额编号ToolStripMenuItem").PerformClick();
                点格(f, g2, r2, 4, "dataGridView2_CellClick");
                取<ToolStripMenuItem>(f, "粘贴定额编号ToolStripMenuItem").PerformClick();
                Assert.Equal("40001", 格(g2, r2, 4));

                点(f, "button22");
                // 人工 10.8×11.55+18×10.67+205.4×8.9+126.5×6.13 = 2920.3，材料、机械还没有编号（无价）
                Assert.Equal("40001", 取<TextBox>(f, "textBox63").Text);
                Assert.Equal("100m3", 取<TextBox>(f, "textBox64").Text);
                Assert.Equal("右闸墩", 取<Label>(f, "label109").Text);
                Assert.Equal("2920.3", 单价表(f, "人工费"));
                Assert.Equal("124.74", 单价表(f, "工长"));
                // Each charge builds on the previous subtotal: other direct 2.5% × 2920.3 = 73.01;
                // indirect 8.5% × 2993.31 = 254.43; profit 7% × 3247.74 = 227.34; tax 9% × 3475.08
                // = 312.76; total 3787.84.
                Assert.Equal("73.01", 单价表(f, "其他直接费"));
                Assert.Equal("254.43", 单价表(f, "间接费"));
                Assert.Equal("227.34", 单价表(f, "利润"));
                Assert.Equal("312.76", 单价表(f, "税金"));
                Assert.Equal("3787.84", 单价表(f, "工程单价"));
                // The per-unit price 3787.84 / 100 = 37.88 goes to column 5 of both rows; the
                // total is quantity × 37.88 rounded to 2 places, and both elements get
                // 3787.84/100m3.
                Assert.Equal("37.88", 格(g2, r, 5));
                Assert.Equal("37.88", 格(g2, r2, 5));
                Assert.Equal(Math.Round(double.Parse(格(g2, r, 3)) * 37.88, 2).ToString(), 格(g2, r, 6));
                Assert.Equal("3787.84/100m3", 参数(m.Doc, 10102, "工程单价"));
                Assert.Equal("3787.84/100m3", 参数(m.Doc, 10104, "工程单价"));
                f.Close();
            }
        }

        [Fact]
        public void 建筑工程表改单位后重开工程单价记新单位_改工程性质后按定额编号取间接费率()
        {
            using (模型 m = new 模型())
            using (对话框 dk = new 对话框())
            {
                水利工程概算 f = 准备(m, dk, "建筑", "XX水闸工程/右闸墩");
                DataGridView g2 = 取<DataGridView>(f, "dataGridView2");
                TabControl t1 = 取<TabControl>(f, "tabControl1"), t2 = 取<TabControl>(f, "tabControl2");
                int r = 行(g2, "右闸墩");
                套闸墩(f, g2, r);
                点(f, "button22");
                // Changing the unit to m2 after pricing and reloading keeps the number 3787.84 but
                // stores it with the new unit.
                菜单(f, dk, g2, r, 2, "dataGridView2_CellClick", "工程单位修改ToolStripMenuItem", "m2");
                t2.SelectedIndex = 3;
                t2.SelectedIndex = 0;
                Assert.Equal("3787.84/m2", 参数(m.Doc, 10102, "工程单价"));

                //间接费率第 n 行为“n,n.5,n.25”：闸墩浇筑 40001 属第 5 行，引水工程取第 2 列
                File.WriteAllLines(文件(m, "间接费率.txt"), Enumerable.Range(1, 13).Select(i => i + "," + (i + 0.5) + "," + (i + 0.25)));
                t1.SelectedIndex = 0;
                // button141 on page 0 and comboBox38 index 1 change the project nature; reloading
                // tabControl2's page 0 then rereads the rate file and yields 5.5 as the indirect
                // rate.
                点(f, "button141");
                取<ComboBox>(f, "comboBox38").SelectedIndex = 1;
                t1.SelectedIndex = 1;
                t2.SelectedIndex = 3;
                t2.SelectedIndex = 0;
                Assert.Equal("2.5,5.5,7,9", 参数(m.Doc, 10102, "费率"));

                // 定额编号首位不是 1～9：提示，费率不变
                套定额(f, g2, r, "dataGridView2_CellClick", "comboBox444", "第4章混凝土工程", "comboBox222", "第一节墩墙");
                选Z定额(m, f, "comboBox333", "40001闸墩混凝土浇筑");
                Assert.Equal("定额编号的首位不是1～9，没有对应的间接费率！", dk.消息.Last());
                Assert.Equal("2.5,5.5,7,9", 参数(m.Doc, 10102, "费率"));
                f.Close();
            }
        }

        [Fact]
        public void J35机电设备按安装单价逐行算出安装单价表()
        {
            using (模型 m = new 模型())
            using (对话框 dk = new 对话框())
            {
                水利工程概算 f = 准备(m, dk, "机电", "水力机械辅助设备及安装工程/排水泵");
                DataGridView g9 = 取<DataGridView>(f, "dataGridView9");
                int r = 行(g9, "排水泵");
                菜单(f, dk, g9, r, 2, "dataGridView9_CellClick", "toolStripMenuItem13", "台");
                套定额(f, g9, r, "dataGridView9_CellClick", "comboBox43", "第一章水泵安装", "comboBox42", "第一节卧式离心水泵", "comboBox41", "01001卧式离心泵设备重量1t以内");
                // button20 saves the family picture, 22kW.jpg here, and button21 prices the row.
                点(f, "button20");
                Assert.True(File.Exists(Path.Combine(文件(m, "族图片"), "22kW.jpg")));
                点(f, "button21");
                // 人工 6×11.55+30×10.67+75×8.9+39×6.13 = 1295.97，间接费按人工费的75%
                Assert.Equal("1295.97", 单价表(f, "人工费"));
                // Indirect 75% × 1295.97 = 971.98; the unpriced-material line is 0, and the total
                // 2682.89 goes to column 6 and to 安装单价.
                Assert.Equal("971.98", 单价表(f, "间接费"));
                Assert.Equal("0", 单价表(f, "未计价装置性材料费"));
                Assert.Equal("2682.89", 单价表(f, "工程单价"));
                Assert.Equal("01001", 取<TextBox>(f, "textBox63").Text);
                Assert.StartsWith("适用范围/工作内容：基础清理", 取<TextBox>(f, "textBox65").Text);
                Assert.Equal("2682.89", 格(g9, r, 6));
                Assert.Equal("2682.89", 参数(m.Doc, 10108, "安装单价"));
                // Without the labour-price file, a double-click on the price cell only shows the
                // message.
                File.Delete(Path.Combine(文件(m, "jcdj"), "人工单价查询结果.txt"));
                双击(f, g9, r, 6, "dataGridView9_CellDoubleClick");
                Assert.Equal("请先到基础单价选项卡中设置人工预算单价！", dk.消息.Last());
                f.Close();
            }
        }

        [Fact]
        public void J35金结设备带未计价材料算出安装单价表()
        {
            using (模型 m = new 模型())
            using (对话框 dk = new 对话框())
            {
                水利工程概算 f = 准备(m, dk, "金结", "闸门设备及安装工程/工作闸门");
                // 电缆敷设带未计价材料，单位 m 对定额单位 100m
                DataGridView g11 = 取<DataGridView>(f, "dataGridView11");
                int r = 行(g11, "工作闸门");
                // Unit m against the quota unit 100m makes the per-m price the total divided by
                // 100: 894.29 gives 8.94.
                菜单(f, dk, g11, r, 2, "dataGridView11_CellClick", "toolStripMenuItem13", "m");
                套定额(f, g11, r, "dataGridView11_CellClick", "comboBox45", "第二章电气设备安装", "comboBox44", "第一节电力电缆", "comboBox39", "02001电缆敷设截面120mm2以内");
                Assert.Equal(new object[] { "02001电缆敷设截面120mm2以内" }, 取<ComboBox>(f, "comboBox39").Items.Cast<object>());
                // button116 and button117 price the row; 未计价装置性材料费 is section 五, followed by the
                // rows 电力电缆 and 电缆终端头, then sections 六 and 七.
                点(f, "button116");
                点(f, "button117");
                DataGridView g8 = 取<DataGridView>(f, "dataGridView8");
                int zz = g8.Rows.Cast<DataGridViewRow>().First(x => 格(g8, x.Index, 2) == "未计价装置性材料费").Index;
                Assert.Equal("五,六,七", 格(g8, zz, 0) + "," + 格(g8, zz + 3, 0) + "," + 格(g8, zz + 4, 0));
                Assert.Equal("电力电缆,电缆终端头", 格(g8, zz + 1, 2) + "," + 格(g8, zz + 2, 2));
                Assert.Equal("431.99", 单价表(f, "人工费"));
                Assert.Equal("894.29", 单价表(f, "工程单价"));
                Assert.Equal("8.94", 格(g11, r, 6));
                Assert.Equal("8.94", 参数(m.Doc, 10110, "安装单价"));
                //单价表里改工长工时后保存：安装单价按新的工程单价写回构件和金结表
                改(g8, g8.Rows.Cast<DataGridViewRow>().First(x => 格(g8, x.Index, 2) == "工长").Index, 4, "20");
                // 人工 431.99 + 18×11.55 = 639.89
                Assert.Equal("639.89", 单价表(f, "人工费"));
                // 工长 went from 2 to 20 hours, 18 × 11.55 = 207.9 more; after saving, 1324.7 / 100
                // = 13.247 is stored as 13.25.
                Assert.Equal("1324.7", 单价表(f, "工程单价"));
                点(f, "button103");
                Assert.Equal("13.25", 参数(m.Doc, 10110, "安装单价"));
                Assert.Equal("13.25", 格(g11, r, 6));
                // 安装单价写作百分率：按设备单价的百分率算安装合价
                g11.Rows[r].Cells[3].Value = "2";
                g11.Rows[r].Cells[5].Value = "8000";
                g11.Rows[r].Cells[6].Value = "5%";
                // button113 recomputes the row: quantity 2 × price 8000 × 5% = 800 in column 8.
                点(f, "button113");
                Assert.Equal("800", 格(g11, r, 8));
                f.Close();
            }
        }

        [Fact]
        public void 百分率定额的机电设备按设备单价的百分率算安装单价()
        {
            using (模型 m = new 模型())
            using (对话框 dk = new 对话框())
            {
                水利工程概算 f = 准备(m, dk, "机电", "电气设备及安装工程/低压配电柜");
                DataGridView g9 = 取<DataGridView>(f, "dataGridView9");
                int r = 行(g9, "低压配电柜");
                菜单(f, dk, g9, r, 5, "dataGridView9_CellClick", "设备单价ToolStripMenuItem", "30000");
                套定额(f, g9, r, "dataGridView9_CellClick", "comboBox43", "第二章电气设备安装", "comboBox42", "第二节低压电气设备", "comboBox41", "02002低压配电盘柜安装（%）");
                // The family picture for 10109 must exist before the double-click; the analysis
                // shows unit % and a rate of 15.53, so the install price is 30000 × 15.53% = 4659.
                族图片(m, 10109);
                双击(f, g9, r, 6, "dataGridView9_CellDoubleClick");
                Assert.Equal("%", 格(取<DataGridView>(f, "dataGridView8"), 0, 3));
                Assert.Equal("15.53", 单价表(f, "工程单价"));
                Assert.Equal("4659", 格(g9, r, 6));
                点(f, "button103");
                Assert.Equal("4659", 参数(m.Doc, 10109, "安装单价"));
                f.Close();
            }
        }

        [Fact]
        public void J36单价表中选材料机械确定_用户修改记为未保存_保存写入模型()
        {
            using (模型 m = new 模型())
            using (对话框 dk = new 对话框())
            {
                水利工程概算 f = 准备(m, dk, "建筑", "XX水闸工程/右闸墩");
                DataGridView g2 = 取<DataGridView>(f, "dataGridView2");
                int r = 行(g2, "右闸墩");
                套闸墩(f, g2, r);
                // ValueChanged is 1 right after computing, so values the program fills count as
                // saved.
                双击(f, g2, r, 5, "dataGridView2_CellDoubleClick");
                Assert.Equal("1", 取<string>(f, "ValueChanged"));
                DataGridView g8 = 取<DataGridView>(f, "dataGridView8");
                //材料：光标在编号列，查找同名材料，确定
                foreach (int i in new[] { 8, 9 })
                {
                    // Rows 8 and 9 are the two material rows; button27 finds the same-named
                    // material and button99 confirms, leaving comboBox4 on the last one, S.
                    g8.CurrentCell = g8.Rows[i].Cells[1];
                    点(f, "button27");
                    点(f, "button99");
                }
                Assert.Equal("C01,混凝土,m3,106,350,37100", string.Join(",", Enumerable.Range(1, 6).Select(l => 格(g8, 8, l))));
                Assert.Equal("S", 取<ComboBox>(f, "comboBox4").Text);
                // Other materials 1% × (37100 + 70 × 0.5) = 371.35; material cost 37100 + 35 +
                // 371.35 = 37506.35.
                Assert.Equal("371.35", 格(g8, 10, 6));
                Assert.Equal("37506.35", 单价表(f, "材料费"));
                //机械：类别 → 名称或编号，确定
                Assert.Equal("水利工程施工机械台时费定额", 取<ComboBox>(f, "comboBox9").Text);
                g8.CurrentCell = g8.Rows[12].Cells[1];
                // The first machine is picked by name, the second by number, which fills in its
                // name.
                选(f, "comboBox37", "第2类混凝土机械");
                选(f, "comboBox36", "2002振动器1.1kW");
                点(f, "button101");
                g8.CurrentCell = g8.Rows[13].Cells[1];
                选(f, "comboBox37", "第4类动力机械");
                选(f, "comboBox35", "4002");
                Assert.Equal("4002空压机9m3", 取<ComboBox>(f, "comboBox36").Text);
                点(f, "button101");
                // 振动器 1.54+0.8×0.8 = 2.18；空压机 12.19+46×0.8+1.3×8.9 = 60.56；其他机械费 10%
                Assert.Equal("2.18,60.56,35.97", 格(g8, 12, 5) + "," + 格(g8, 13, 5) + "," + 格(g8, 14, 6));
                // Other machine costs 10% × (40 × 2.18 + 4.5 × 60.56) = 10% × 359.72 = 35.97.
                Assert.Equal("52949.5", 单价表(f, "工程单价"));
                Assert.Equal("1", 取<string>(f, "ValueChanged"));

                //用户在表里改数量、敲编号：本行合价 = 数量 × 单价，合计随之，别的行不动
                改(g8, 9, 4, "80");
                // Typing 80 gives 80 × 0.5 = 40 in that row only, and the user edit turns the flag
                // and sfbc.txt to 0.
                Assert.Equal("40", 格(g8, 9, 6));
                Assert.Equal("52956.04", 单价表(f, "工程单价"));
                Assert.Equal("0", 取<string>(f, "ValueChanged"));
                Assert.Equal("0", File.ReadAllText(文件(m, "sfbc.txt")));
                // Restoring 70 and retyping C01 bring the row back to 35 before saving.
                改(g8, 9, 4, "70");
                改(g8, 8, 1, "C01");
                Assert.Equal("35", 格(g8, 9, 6));

                点(f, "button103");
                // Saving sets sfbc.txt to 1 and writes 52949.5 / 100 = 529.5 to column 5;
                // materials and machines are stored as code,name,unit,quantity entries joined by
                // semicolons, the other-cost lines with an empty code and %.
                Assert.Equal("1", File.ReadAllText(文件(m, "sfbc.txt")));
                Assert.Equal("529.5", 格(g2, r, 5));
                Document doc = Document.Open(m.PathName);
                Assert.Equal("C01,混凝土,m3,106;S,水,m3,70;,其他材料费,%,1", 参数(doc, 10102, "材料"));
                Assert.Equal("2002,振动器1.1kW,台时,40.0;4002,空压机9m3,台时,4.5;,其他机械费,%,10", 参数(doc, 10102, "机械"));
                Assert.Equal("2.5,8.5,7,9", 参数(doc, 10102, "费率"));
                Assert.Equal("52949.5/100m3", 参数(doc, 10102, "工程单价"));
                //再算一次：按保存的编号直接取材料价和台时费
                双击(f, g2, r, 5, "dataGridView2_CellDoubleClick");
                Assert.Equal("52949.5", 单价表(f, "工程单价"));
                //人工预算单价文件不在时敲机械编号：台时费不含人工 12.19+46×0.8 = 48.99
                File.Delete(Path.Combine(文件(m, "jcdj"), "人工单价查询结果.txt"));
                改(g8, 13, 1, "4002");
                Assert.Equal("48.99", 格(g8, 13, 5));
                f.Close();
            }
        }

        [Fact]
        public void 没套定额或没有人工预算单价时不算单价()
        {
            using (模型 m = new 模型())
            using (对话框 dk = new 对话框())
            {
                水利工程概算 f = 准备(m, dk, "建筑", "XX水闸工程/右闸墩", "XX水闸工程/左岸挡土墙");
                DataGridView g2 = 取<DataGridView>(f, "dataGridView2");
                int r = 行(g2, "右闸墩");
                // Before any quota is applied, a double-click only shows the message and the
                // analysis grid stays hidden.
                双击(f, g2, r, 5, "dataGridView2_CellDoubleClick");
                Assert.Equal("还没有套定额，请先点击该行“定额编号”列套定额！", dk.消息.Last());
                Assert.False(取<DataGridView>(f, "dataGridView8").Visible);

                套闸墩(f, g2, r);
                File.Delete(Path.Combine(文件(m, "jcdj"), "人工单价查询结果.txt"));
                dk.消息.Clear();
                // Both entry points, button22 and the double-click, stop with the same message
                // while the labour-price file is missing, leaving column 5 and 工程单价 empty.
                点(f, "button22");
                双击(f, g2, r, 5, "dataGridView2_CellDoubleClick");
                Assert.Equal(new[] { "请先到基础单价选项卡中设置人工预算单价！", "请先到基础单价选项卡中设置人工预算单价！" }, dk.消息.ToArray());
                Assert.Equal("", 格(g2, r, 5));
                Assert.Equal("", 参数(m.Doc, 10102, "工程单价"));
                f.Close();
            }
        }
    }
}
