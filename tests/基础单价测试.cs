/*
 * Drives the 基础单价 sub-pages of the main window through their private controls, found by name, and
 * checks both the grids and the text files written under 示例工程/jcdj. Most tests open the form
 * through 打开, which writes a project nature of "0" and then selects the outer page and a sub-page.
 * Saved data is proven by closing the form and opening it again on the same m.Dir. Grid rows are
 * compared as comma-joined strings built by 行.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

using static 造价.Tests.窗体;

namespace 造价.Tests
{
    /// <summary>
    /// 基础单价选项卡：人工、材料、机械台时、混凝土材料、设备单价（J12、J13、J14、J19、J20）。
    /// </summary>
    public class 基础单价测试
    {
        /// <summary>打开主窗口（完整 Load），转到“基础单价”（载入选中的第一个子选项卡）的第 ye 个子选项卡。</summary>
        static 水利工程概算 打开(模型 m, Action<Form> 保留, int ye)
        {
            // The folder and 工程性质.txt are written before the form is constructed, so they already
            // exist when Show runs Load.
            Directory.CreateDirectory(Path.Combine(m.Dir, "示例工程"));
            File.WriteAllText(Path.Combine(m.Dir, "示例工程", "工程性质.txt"), "0");
            水利工程概算 form = new 水利工程概算(m.Cmd, "", new Autodesk.Revit.DB.ElementSet());
            保留(form);
            form.Show();
            // Outer index 2 is the basic-price page, and ye picks its sub-page: 0 labour, 1
            // materials, 2 machine hours, 7 concrete and mortar (8, equipment, is selected by
            // 设备表). DoEvents lets the selection handlers load that page.
            取<TabControl>(form, "tabControl1").SelectedIndex = 2;
            取<TabControl>(form, "tabControl3").SelectedIndex = ye;
            Application.DoEvents();
            return form;
        }

        static string 文件(模型 m, string mc)
        {
            return Path.Combine(m.Dir, "示例工程", "jcdj", mc);
        }

        static List<string> 行(DataGridView dgv, int ls)
        {
            // The uncommitted new row is skipped, and only the first ls cells are joined.
            // Convert.ToString turns a null cell into "", so blank cells appear as empty fields,
            // as in "C003,砂,,,,,,,,,,". An ls larger than the column count throws.
            return dgv.Rows.Cast<DataGridViewRow>().Where(r => !r.IsNewRow).Select(r => string.Join(",", Enumerable.Range(0, ls).Select(j => Convert.ToString(r.Cells[j].Value)))).ToList();
        }

        [Fact]
        public void J12人工预算单价按工程性质和地区类别查询并保存()
        {
            using (模型 m = new 模型())
            using (对话框 dk = new 对话框())
            {
                水利工程概算 form = 打开(m, dk.保留, 0);
                ComboBox gcxz = 取<ComboBox>(form, "comboBox12");
                ComboBox dq = 取<ComboBox>(form, "comboBox11");
                DataGridView dgv = 取<DataGridView>(form, "dataGridView3");
                // Choosing a project nature enables the region box. Indexes 1 and 2 show up as
                // 引水工程 and 二类区 in the saved file.
                gcxz.SelectedIndex = 1;
                Assert.True(dq.Enabled);
                dq.SelectedIndex = 2;
                // The grid is filled as soon as the region is chosen, with no button press. Each
                // row holds a name, a unit and two prices.
                Assert.Equal(new[] { "工长,工时,11.20,11.20", "高级工,工时,10.30,10.30", "中级工,工时,8.62,8.62", "初级工,工时,6.05,6.05" }, 行(dgv, 4));
                点(form, "button26");
                Assert.Contains("保存成功！", dk.消息);
                string[] hs = File.ReadAllLines(文件(m, "人工单价查询结果.txt"));
                // The file stores the two combo texts first and the grid rows after them. The
                // reopen below restores all three from it.
                Assert.Equal(new[] { "引水工程", "二类区", "工长,工时,11.20,11.20", "高级工,工时,10.30,10.30", "中级工,工时,8.62,8.62", "初级工,工时,6.05,6.05" }, hs);
                form.Close();

                // 重新打开项目：选项卡从保存的结果载入
                form = 打开(m, dk.保留, 0);
                Assert.Equal("引水工程", 取<ComboBox>(form, "comboBox12").Text);
                Assert.Equal("二类区", 取<ComboBox>(form, "comboBox11").Text);
                Assert.Equal("中级工,工时,8.62,8.62", 行(取<DataGridView>(form, "dataGridView3"), 4)[2]);
                form.Close();
            }
        }

        [Fact]
        public void J13材料价格表插入添加删除后保存并重新载入()
        {
            using (模型 m = new 模型())
            using (对话框 dk = new 对话框 { 答 = DialogResult.Yes })
            {
                水利工程概算 form = 打开(m, f => { }, 1);
                DataGridView dgv = 取<DataGridView>(form, "dataGridView4");
                Assert.Empty(行(dgv, 12));
                // 用户录入的三行
                dgv.Rows.Add("C001", "水泥", "t", "400", "0", "20", "12.6", "1.2", "433.8", "255", "178.8", "255");
                dgv.Rows.Add("C002", "柴油", "t", "7000", "0", "100", "142", "7", "7249", "2990", "4259", "2990");
                // This row fills only 4 of the 12 cells, and the remaining 8 are saved as empty
                // fields.
                dgv.Rows.Add("C004", "碎石", "m3", "60");
                dgv.CurrentCell = dgv.Rows[0].Cells[1];
                // button28 inserts a blank row under the current row (水泥, row 0), which gives the
                // order checked next.
                点(form, "button28");
                Assert.Contains("在“水泥”下方添加材料吗？", dk.消息);
                Assert.Equal(new[] { "水泥", "", "柴油", "碎石" }, dgv.Rows.Cast<DataGridViewRow>().Select(r => Convert.ToString(r.Cells[1].Value)));
                dgv.Rows[1].Cells[0].Value = "C003";
                dgv.Rows[1].Cells[1].Value = "砂";
                dgv.CurrentCell = dgv.Rows[2].Cells[1];
                // button31 deletes the current row. The inserted blank row has pushed 柴油 to index
                // 2.
                点(form, "button31");
                Assert.Contains("确定要删除“柴油”这一行吗？", dk.消息);
                点(form, "button32");
                Assert.Contains("保存成功！", dk.消息);
                string[] hs = File.ReadAllLines(文件(m, "材料价格表.txt"));
                Assert.Equal(new[] { "C001,水泥,t,400,0,20,12.6,1.2,433.8,255,178.8,255", "C003,砂,,,,,,,,,,", "C004,碎石,m3,60,,,,,,,," }, hs);
                // button30 turns on AllowUserToAddRows, which the next test uses to type into the
                // new row.
                点(form, "button30");
                Assert.True(dgv.AllowUserToAddRows);
                form.Close();

                form = 打开(m, f => { }, 1);
                Assert.Equal(hs, 行(取<DataGridView>(form, "dataGridView4"), 12));
                form.Close();
            }
        }

        // 用户在格里输入：进入编辑、键入、结束编辑
        static void 输(DataGridView dgv, int r, int l, string z)
        {
            // EndEdit commits the typed text and raises the grid's own end-edit events. If
            // BeginEdit cannot start editing, for example on a read-only cell, EditingControl is
            // null and the next line throws.
            dgv.CurrentCell = dgv.Rows[r].Cells[l];
            dgv.BeginEdit(true);
            dgv.EditingControl.Text = z;
            dgv.EndEdit();
        }

        [Fact]
        public void J13改价即算合计添加的新材料连合计保存()
        {
            using (模型 m = new 模型())
            using (对话框 dk = new 对话框())
            {
                Directory.CreateDirectory(Path.Combine(m.Dir, "示例工程", "jcdj"));
                // The saved total is 484.19 = 380 + 0 + 80 + 16.99 + 7.2. The edits below change
                // only the price in column 3.
                File.WriteAllLines(文件(m, "材料价格表.txt"), new[] { "C001,水泥,t,380,0,80,16.99,7.2,484.19,0,0,484.19" });
                水利工程概算 form = 打开(m, dk.保留, 1);
                DataGridView dgv = 取<DataGridView>(form, "dataGridView4");
                // 打开后和保存后的第一次修改都算合计：400 + 0 + 80 + 16.99 + 7.2 = 504.19
                输(dgv, 0, 3, "400");
                Assert.Equal("504.19", dgv.Rows[0].Cells[11].Value);
                点(form, "button32");
                输(dgv, 0, 3, "410");
                // After a save, the next edit is totalled again: 410 + 0 + 80 + 16.99 + 7.2 =
                // 514.19. This value appears in columns 8 and 11 of the saved line.
                Assert.Equal("514.19", dgv.Rows[0].Cells[11].Value);
                // 添加：在新行输入一项材料
                点(form, "button30");
                Assert.True(dgv.Rows[1].IsNewRow);
                // The name is typed before the code. On save, untouched numeric cells become 0,
                // and 55 + 5 = 60 fills columns 8 and 11.
                输(dgv, 1, 1, "碎石");
                输(dgv, 1, 0, "C002");
                输(dgv, 1, 2, "m3");
                输(dgv, 1, 3, "55");
                输(dgv, 1, 5, "5");
                点(form, "button32");
                Assert.Equal(new[] { "C001,水泥,t,410,0,80,16.99,7.2,514.19,0,0,514.19", "C002,碎石,m3,55,0,5,0,0,60,0,0,60" }, File.ReadAllLines(文件(m, "材料价格表.txt")));
                // 双击采保费、运保费输入费率：不是数字时提示，费用不变
                foreach (int l in new[] { 6, 7 })
                {
                    dgv.CurrentCell = dgv.Rows[0].Cells[l];
                    // Each double-click takes the queued answer "三" as the rate. The text is not a
                    // number, so the message names 采 for column 6 and 运 for column 7, and both
                    // costs stay 16.99 and 7.2.
                    dk.答复.Enqueue("三");
                    调(form, "dataGridView4_CellDoubleClick", dgv, new DataGridViewCellEventArgs(l, 0));
                    Assert.Equal((l == 6 ? "采" : "运") + "保费率必须为数字！", dk.消息.Last());
                }
                Assert.Equal("16.99,7.2", dgv.Rows[0].Cells[6].Value + "," + dgv.Rows[0].Cells[7].Value);
                form.Close();
            }
        }

        [Fact]
        public void 材料重名被拒绝且不保存()
        {
            using (模型 m = new 模型())
            using (对话框 dk = new 对话框())
            {
                水利工程概算 form = 打开(m, dk.保留, 1);
                DataGridView dgv = 取<DataGridView>(form, "dataGridView4");
                // Two rows share the name 水泥. The end-edit handler on row 1 rejects the duplicate,
                // and the save then refuses, so no 材料价格表.txt is written.
                dgv.Rows.Add("C001", "水泥", "t");
                dgv.Rows.Add("C002", "水泥", "t");
                dgv.CurrentCell = dgv.Rows[1].Cells[1];
                调(form, "dataGridView4_CellEndEdit", dgv, new DataGridViewCellEventArgs(1, 1));
                Assert.Contains("已经有“水泥”这项材料！", dk.消息);
                点(form, "button32");
                Assert.Contains("有两个相同的“水泥”！要删除一个", dk.消息);
                Assert.False(File.Exists(文件(m, "材料价格表.txt")));
                form.Close();
            }
        }

        [Fact]
        public void J14机械台时费库更换打开修改保存添加重命名查找删除()
        {
            using (模型 m = new 模型())
            using (对话框 dk = new 对话框 { 答 = DialogResult.Yes })
            {
                // 在机械库的副本上操作，发布的 suport 文件不动
                string yk = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "suport", "jcdj", "jxdek");
                string fb = Path.Combine(m.Dir, "jxdek");
                foreach (string f in Directory.GetFiles(yk, "*", SearchOption.AllDirectories))
                {
                    string d = fb + f.Substring(yk.Length);
                    Directory.CreateDirectory(Path.GetDirectoryName(d));
                    File.Copy(f, d);
                }
                水利工程概算 form = 打开(m, f => { }, 2);
                // The private jxdepath is pointed at the copy, with a trailing slash. The check of
                // the suport file after saving shows the copy is what gets written.
                typeof(水利工程概算).GetField("jxdepath", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(form, fb + "/");
                ComboBox k = 取<ComboBox>(form, "comboBox13");
                TreeView tv = 取<TreeView>(form, "treeView1");
                DataGridView dgv = 取<DataGridView>(form, "dataGridView5");
                string lib = "水利工程施工机械台时费定额";
                string cat = Path.Combine(fb, lib, "第1类土石方机械");

                // 更换定额库：新库只有根节点并生成 xml，再换回
                k.Items.Add("自编台时费定额");
                // button37 is pressed before each change of comboBox13. Choosing the added library
                // creates its xml with only a root node. Switching back writes the library name to
                // jxdefult.txt and shows its 6 categories.
                点(form, "button37");
                k.SelectedIndex = 1;
                Assert.Equal("自编台时费定额", tv.Nodes[0].Text);
                Assert.True(File.Exists(Path.Combine(fb, "自编台时费定额.xml")));
                点(form, "button37");
                k.SelectedIndex = 0;
                Assert.Equal(lib, File.ReadAllText(Path.Combine(fb, "jxdefult.txt")));
                Assert.Equal(6, tv.Nodes[0].Nodes.Count);

                // 打开、修改、保存
                tv.SelectedNode = tv.Nodes[0].Nodes[0].Nodes[0];
                Assert.Equal("1001单斗挖掘机1m3", dgv.Columns[2].HeaderCell.Value);
                Assert.Equal(11, dgv.Rows.Count);
                Assert.Equal("折旧费,元,35.63", string.Join(",", dgv.Rows[0].Cells[0].Value, dgv.Rows[0].Cells[1].Value, dgv.Rows[0].Cells[2].Value));
                Assert.Equal("柴油", dgv.Rows[6].Cells[0].Value);
                dgv.Rows[0].Cells[2].Value = "36.00";
                点(form, "button36");
                Assert.Contains("1001单斗挖掘机1m3已保存！", dk.消息);
                string[] hs = File.ReadAllLines(Path.Combine(cat, "1001单斗挖掘机1m3.txt"));
                Assert.Equal(new[] { "36.00", "25.49", "2.18", "63.3", "2.7", "", "14.9", "", "", "", "" }, hs);
                Assert.Equal("35.63", File.ReadAllLines(Path.Combine(yk, lib, "第1类土石方机械", "1001单斗挖掘机1m3.txt"))[0]);

                // 添加
                tv.SelectedNode = tv.Nodes[0].Nodes[0];
                // The two queued answers are the code and the name. The node text, the file in the
                // category folder and the xml entry all use their concatenation plus .txt.
                dk.答复.Enqueue("1003");
                dk.答复.Enqueue("装载机2m3");
                点(form, "button40");
                Assert.Equal("1003装载机2m3.txt", tv.SelectedNode.Text);
                Assert.True(File.Exists(Path.Combine(cat, "1003装载机2m3.txt")));
                Assert.Equal(11, dgv.Rows.Count);
                Assert.Contains("1003装载机2m3.txt", File.ReadAllText(Path.Combine(fb, lib + ".xml")));

                // 重命名
                dk.答复.Enqueue("1003装载机3m3.txt");
                点(form, "button33");
                Assert.Equal("1003装载机3m3.txt", tv.SelectedNode.Text);
                Assert.True(File.Exists(Path.Combine(cat, "1003装载机3m3.txt")));
                Assert.False(File.Exists(Path.Combine(cat, "1003装载机2m3.txt")));

                // 查找
                dk.答复.Enqueue("装载机");
                // After a search, the search button reads 取消, and pressing it again restores 查找.
                点(form, "button38");
                Assert.Contains("共找到1处！", dk.消息);
                Assert.Equal("取消", 取<Button>(form, "button38").Text);
                点(form, "button38");
                Assert.Equal("查找", 取<Button>(form, "button38").Text);

                // 删除
                tv.SelectedNode = tv.Nodes[0].Nodes[0].Nodes[2];
                点(form, "button39");
                Assert.Contains("确定要删除选中的“1003装载机3m3.txt”吗？", dk.消息);
                Assert.False(File.Exists(Path.Combine(cat, "1003装载机3m3.txt")));
                Assert.Equal(2, tv.Nodes[0].Nodes[0].Nodes.Count);
                Assert.DoesNotContain("装载机", File.ReadAllText(Path.Combine(fb, lib + ".xml")));
                form.Close();
            }
        }

        [Fact]
        public void J19混凝土砂浆材料计算预算量表并查看()
        {
            using (模型 m = new 模型())
            using (对话框 dk = new 对话框())
            {
                水利工程概算 form = 打开(m, dk.保留, 7);
                DataGridView hnt = 取<DataGridView>(form, "dataGridView6");
                DataGridView sj = 取<DataGridView>(form, "dataGridView24");
                // Each row gives a name, spec, code, price and a fifth value. In the expected C20
                // line, cement reads 400 while its row holds 500 and 100, and the other materials
                // keep 80, 90 and 0.5. button160 is pressed before button76 runs the calculation.
                hnt.Rows.Add("水泥", "水泥P.O42.5", "C001", "500", "100");
                hnt.Rows.Add("砂", "中砂", "C002", "80", "");
                hnt.Rows.Add("石子", "碎石", "C003", "90", "0");
                hnt.Rows.Add("水", "水", "C004", "0.5", "0");
                sj.Rows.Add("水泥", "水泥P.O32.5", "C005", "450", "50");
                sj.Rows.Add("砂", "中砂", "C002", "80", "0");
                点(form, "button160");
                点(form, "button76");
                Assert.Contains("计算完成！", dk.消息);
                string[] hs = File.ReadAllLines(文件(m, "本工程纯混凝土材料预算量表.txt"));
                Assert.Contains("混凝土C20二级配,水泥P.O42.5,0.28,400,中砂,0.52,80,碎石,0.84,90,水,0.16,0.5", hs);
                Assert.Equal(6, hs.Length);
                hs = File.ReadAllLines(文件(m, "本工程水泥砂浆材料预算量表.txt"));
                Assert.Contains("水泥砂浆M7.5,水泥P.O32.5,0.26,中砂,1.08", hs);

                // After both grids are cleared, button75 reloads them, and the rows come back
                // exactly as entered.
                hnt.Rows.Clear();
                sj.Rows.Clear();
                点(form, "button75");
                Assert.Equal("水,水,C004,0.5,0", 行(hnt, 5)[3]);
                Assert.Equal(new[] { "水泥,水泥P.O32.5,C005,450,50", "砂,中砂,C002,80,0" }, 行(sj, 5));
                form.Close();
            }
        }

        static DataGridView 设备表(水利工程概算 form)
        {
            DataGridView dgv = 取<DataGridView>(form, "dataGridView10");
            // The grid reference is taken first and the sub-page selected afterwards. The grid
            // object is the same either way, and selecting the page makes it load its file.
            取<TabControl>(form, "tabControl3").SelectedIndex = 8;
            return dgv;
        }

        [Fact]
        public void J20设备单价表计算并保存后重新载入()
        {
            using (模型 m = new 模型())
            using (对话框 dk = new 对话框())
            {
                水利工程概算 form = 打开(m, dk.保留, 0);
                DataGridView dgv = 设备表(form);
                Assert.Empty(行(dgv, 10));
                点(form, "button109");
                // The row gives price 100000 and rate 5. The saved line has 5000 = 100000 × 5% and
                // a total of 105735 = 100000 + 5000 + 735.
                dgv.Rows.Add("1", "水轮机", "台", "100000", "5");
                dgv.CurrentCell = dgv.Rows[0].Cells[4];
                // The rate cell's end-edit and then the click on column 6 are raised directly with
                // their event args, before the save with button111.
                调(form, "dataGridView10_CellEndEdit", dgv, new DataGridViewCellEventArgs(4, 0));
                dgv.CurrentCell = dgv.Rows[0].Cells[6];
                调(form, "dataGridView10_CellClick", dgv, new DataGridViewCellEventArgs(6, 0));
                点(form, "button111");
                Assert.Contains("保存成功！", dk.消息);
                Assert.Equal(new[] { "1,水轮机,台,100000,5,5000,735,,,105735" }, File.ReadAllLines(文件(m, "设备单价表.txt")));
                form.Close();

                form = 打开(m, dk.保留, 0);
                Assert.Equal(new[] { "1,水轮机,台,100000,5,5000,735,,,105735" }, 行(设备表(form), 10));
                form.Close();
            }
        }

        [Fact]
        public void J33设备对话框新建的设备放在设备单价表的新行()
        {
            using (模型 m = new 模型())
            {
                对话框 dk = new 对话框();
                水利工程概算 f = 概算编制测试.准备(m, dk, "机电", "水力机械辅助设备及安装工程/排水泵=深井泵");
                // The equipment file is written after the 机电 estimate is prepared, and its two
                // rows do not include 深井泵.
                File.WriteAllLines(文件(m, "设备单价表.txt"), new[] { "1,水轮机,台,100000,5,5000,735,,,105735", "2,排水泵,台,20000,5,1000,147,,,21147" });
                dk.Dispose();
                // 设备单价表里没有深井泵：点设备单价格打开设备对话框，点“新建”
                DataGridView g9 = 取<DataGridView>(f, "dataGridView9");
                int r = 概算编制测试.行(g9, "深井泵");
                // The cell click is invoked synchronously, so the dialog is answered from the 50
                // ms timer's Tick. The Tick finds the visible 设备对话框, stops the timer so it clicks
                // only once, and presses 新建.
                using (Timer t = new Timer { Interval = 50 })
                {
                    t.Tick += (s, e) =>
                    {
                        Form d = Application.OpenForms.Cast<Form>().FirstOrDefault(x => x.Text == "设备对话框" && x.Visible);
                        if (d != null)
                        {
                            t.Stop();
                            d.Controls.OfType<Button>().First(b => b.Text == "新建").PerformClick();
                        }
                    };
                    t.Start();
                    g9.CurrentCell = g9.Rows[r].Cells[5];
                    调(f, "dataGridView9_CellClick", g9, new DataGridViewCellEventArgs(5, r));
                }
                // 新建 appends a row after the existing two that holds only the name 深井泵.
                Assert.Equal(new[] { "1,水轮机,台,100000,5,5000,735,,,105735", "2,排水泵,台,20000,5,1000,147,,,21147", ",深井泵,,,,,,,," }, 行(取<DataGridView>(f, "dataGridView10"), 10));
                using (new 对话框(f))
                {
                    f.Close();
                }
            }
        }

        [Fact]
        public void 新项目没有基础单价文件时各页表格为空()
        {
            using (模型 m = new 模型())
            using (对话框 dk = new 对话框())
            {
                水利工程概算 form = 打开(m, dk.保留, 0);
                TabControl t3 = 取<TabControl>(form, "tabControl3");
                // Selecting every sub-page from 1 on runs each page's loading with no saved files.
                // button75 then reloads the concrete grids as well.
                for (int i = 1; i < t3.TabCount; i++)
                {
                    t3.SelectedIndex = i;
                }
                点(form, "button75");
                foreach (string mc in new[] { "dataGridView3", "dataGridView4", "dataGridView6", "dataGridView24", "dataGridView10" })
                {
                    // Only column 0 is read, so this checks that no committed rows exist.
                    Assert.Empty(行(取<DataGridView>(form, mc), 1));
                }
                Assert.True(Directory.Exists(Path.Combine(m.Dir, "示例工程", "jcdj")));
                foreach (string mc in new[] { "comboBox19", "comboBox21", "comboBox25" })
                {
                    // With nothing saved, each of the three combo boxes lists only the default
                    // machine library name.
                    Assert.Equal(new object[] { "水利工程施工机械台时费定额" }, 取<ComboBox>(form, mc).Items.Cast<object>().ToArray());
                }
                form.Close();
            }
        }
    }
}
