/*
 * Exercises the 定额库 tab of 水利工程概算 end to end: libraries are created, renamed and deleted, the
 * chapter/section/item tree is rebuilt, edited, searched, copied and marked, and a quota item's
 * resource grid is edited and saved, including the unpriced-material view of the install library.
 * Every test first calls 打开, which points the form at a fresh copy of the shipped dek folder under
 * m.Dir, then drives the form by control name, answers its dialogs through the 对话框 queues and
 * checks the files in that copy. The static path that 打开 overwrites is kept in 原path and put back
 * by 关, so each test ends by passing its form to 关.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

using static 造价.Tests.窗体;

namespace 造价.Tests
{
    /// <summary>
    /// 定额库页（tabPage4）：在 m.Dir 下的 suport\dek 副本上操作，随包的定额库不动。
    /// </summary>
    public class 定额管理测试
    {
        /// <summary>
        /// The two shipped library names in the order dek.txt lists them; the J21 assertions
        /// compare whole line arrays, so the order matters.
        /// </summary>
        const string 建筑 = "水利建筑工程概算定额";
        const string 安装 = "水利水电设备安装工程概算定额";

        /// <summary>
        /// Looks up a non-public instance method of 水利工程概算 by exact name and invokes it with form
        /// as sender and e, or EventArgs.Empty when e is null, as the event would. A misspelt name
        /// makes GetMethod return null and the Invoke call throw NullReferenceException; an
        /// exception thrown inside the handler arrives wrapped in TargetInvocationException.
        /// </summary>
        static void 调(水利工程概算 form, string mc, object e = null)
        {
            typeof(水利工程概算).GetMethod(mc, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(form, new object[] { form, e ?? EventArgs.Empty });
        }

        /// <summary>
        /// PerformClick raises the item's Click event, so context-menu actions are reached without
        /// opening the menu.
        /// </summary>
        static void 菜单(水利工程概算 form, string mc)
        {
            取<ToolStripMenuItem>(form, mc).PerformClick();
        }

        /// <summary>
        /// Depth-first, pre-order search over the whole tree: a node is tested before its children
        /// and siblings are tried in order, so the first exact Text match wins and null comes back
        /// when nothing matches. A name that occurs twice, such as 40001闸墩混凝土浇筑.txt once its copy
        /// is pasted, therefore needs the search started from the intended parent's Nodes.
        /// </summary>
        static TreeNode 节点(TreeNodeCollection nodes, string text)
        {
            foreach (TreeNode n in nodes)
            {
                if (n.Text == text) return n;
                TreeNode z = 节点(n.Nodes, text);
                if (z != null) return z;
            }
            return null;
        }

        /// <summary>
        /// Setting SelectedNode raises the TreeView's selection events, which is how the tests make
        /// the form load a node; a name that 节点 cannot find assigns null and leaves nothing
        /// selected.
        /// </summary>
        static void 选(水利工程概算 form, string text)
        {
            TreeView tv = 取<TreeView>(form, "treeView2");
            tv.SelectedNode = 节点(tv.Nodes, text);
        }

        // 消息框答“是”
        static void 是(对话框 dk, Action a)
        {
            // The finally restores OK even when a throws, so a failing step cannot leave later
            // message boxes answered Yes.
            dk.答 = DialogResult.Yes;
            try { a(); }
            finally { dk.答 = DialogResult.OK; }
        }

        /// <summary>
        /// Holds the static 水利工程概算.path between 打开 and 关; xUnit runs the tests of one class one at
        /// a time, so one field serves them all.
        /// </summary>
        static string 原path;

        /// <summary>
        /// Closes the form first and then puts back the static path that 打开 redirected to m.Dir, so
        /// forms created by other tests see the original location.
        /// </summary>
        static void 关(水利工程概算 form)
        {
            form.Close();
            水利工程概算.path = 原path;
        }

        // 打开主窗口，把 path/depath 指到 m.Dir 下的 suport\dek 副本，再切到“定额库”页
        static 水利工程概算 打开(模型 m, 对话框 dk, out string dek)
        {
            水利工程概算 form = new 水利工程概算(m.Cmd, "", new Autodesk.Revit.DB.ElementSet());
            // The main form is registered with 对话框 so its timer leaves it alone and only handles
            // the dialogs it opens.
            dk.保留(form);
            form.Show();
            dek = Path.Combine(m.Dir, "suport", "dek");
            string yb = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "suport", "dek");
            // Folders are recreated before any file is copied so every File.Copy target folder
            // exists; Replace swaps the shipped root yb for dek inside each full path. File.Copy
            // is called without overwrite, so the copy throws if m.Dir already holds these files.
            foreach (string d in Directory.GetDirectories(yb, "*", SearchOption.AllDirectories))
            {
                Directory.CreateDirectory(d.Replace(yb, dek));
            }
            // Creates dek itself even when yb has no subfolders; otherwise the loop above has
            // already created it as a parent.
            Directory.CreateDirectory(dek);
            foreach (string f in Directory.GetFiles(yb, "*", SearchOption.AllDirectories))
            {
                File.Copy(f, f.Replace(yb, dek));
            }
            // Saved before the static path is changed, since 关 restores exactly this value.
            原path = 水利工程概算.path;
            水利工程概算.path = m.Dir + "/";
            // depath is private and set by reflection; it ends up naming the same folder as dek,
            // written with the static path's "/" and a trailing backslash.
            typeof(水利工程概算).GetField("depath", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(form, 水利工程概算.path + "suport\\dek\\");
            // Index 3 is the fourth page, tabPage4; selecting it is what triggers the page load
            // that J21 checks first.
            取<TabControl>(form, "tabControl1").SelectedIndex = 3;
            return form;
        }

        [Fact]
        public void J21_新建重命名删除定额库()
        {
            using (模型 m = new 模型())
            using (对话框 dk = new 对话框())
            {
                string dek;
                水利工程概算 form = 打开(m, dk, out dek);
                ComboBox cb = 取<ComboBox>(form, "comboBox32");
                TreeView tv = 取<TreeView>(form, "treeView2");
                // 打开页面即按 dek.txt 列出库、按 defult.txt 选中并读入目录树
                Assert.Equal(new[] { 建筑, 安装 }, cb.Items.Cast<string>());
                Assert.Equal(建筑, cb.Text);
                Assert.False(cb.Enabled);
                Assert.Equal(7, tv.Nodes.Count);
                Assert.Equal(9, 取<ComboBox>(form, "comboBox31").Items.Count);

                // Each queued answer is consumed by the next input dialog the form opens: button78
                // asks for a name, creates a folder of that name under dek and appends it to
                // dek.txt.
                dk.答复.Enqueue("补充定额");
                点(form, "button78");
                Assert.True(Directory.Exists(Path.Combine(dek, "补充定额")));
                Assert.Equal(new[] { 建筑, 安装, "补充定额" }, File.ReadAllLines(Path.Combine(dek, "dek.txt")));
                // Selecting the new empty library writes its name to defult.txt and shows a notice
                // instead of a tree.
                cb.SelectedIndex = 2;
                Assert.Contains("补充定额还没有添加任何内容，请点击添加按钮添加章节和定额子目！", dk.消息);
                Assert.Empty(tv.Nodes);
                Assert.Equal("补充定额", File.ReadAllText(Path.Combine(dek, "defult.txt")));
                // A first chapter is added through button90 before the rename; nothing about it is
                // asserted here.
                dk.答复.Enqueue("第1章");
                点(form, "button90");

                // button106 renames the selected library: its folder, its dek.txt line and its
                // .xml tree file all take the new name.
                dk.答复.Enqueue("补充定额二");
                点(form, "button106");
                Assert.False(Directory.Exists(Path.Combine(dek, "补充定额")));
                Assert.True(Directory.Exists(Path.Combine(dek, "补充定额二")));
                Assert.Equal(new[] { 建筑, 安装, "补充定额二" }, File.ReadAllLines(Path.Combine(dek, "dek.txt")));
                Assert.True(File.Exists(Path.Combine(dek, "补充定额二.xml")));
                Assert.False(File.Exists(Path.Combine(dek, "补充定额.xml")));

                // 库名为空时删除什么也不删
                cb.Text = "";
                是(dk, () => 点(form, "button77"));
                Assert.True(Directory.Exists(Path.Combine(dek, "补充定额二")));
                // With the library selected again, Yes to the confirmation deletes the folder, its
                // dek.txt line and its combo entry.
                cb.SelectedIndex = 2;
                是(dk, () => 点(form, "button77"));
                Assert.Contains("确实要删除“补充定额二”吗？删除后将不能恢复！", dk.消息);
                Assert.False(Directory.Exists(Path.Combine(dek, "补充定额二")));
                Assert.Equal(new[] { 建筑, 安装 }, File.ReadAllLines(Path.Combine(dek, "dek.txt")));
                Assert.Equal(new[] { 建筑, 安装 }, cb.Items.Cast<string>());
                关(form);
            }
        }

        [Fact]
        public void J21_新建同名定额库被拒()
        {
            using (模型 m = new 模型())
            using (对话框 dk = new 对话框())
            {
                string dek;
                水利工程概算 form = 打开(m, dk, out dek);
                // Answering with an existing library name only produces a message; dek.txt and the
                // combo list keep their two entries.
                dk.答复.Enqueue(安装);
                点(form, "button78");
                Assert.Contains("“" + 安装 + "”已经存在！，请在定额库下拉列表框选择！", dk.消息);
                Assert.Equal(new[] { 建筑, 安装 }, File.ReadAllLines(Path.Combine(dek, "dek.txt")));
                Assert.Equal(2, 取<ComboBox>(form, "comboBox32").Items.Count);
                关(form);
            }
        }

        [Fact]
        public void J22_维护定额目录树()
        {
            using (模型 m = new 模型())
            using (对话框 dk = new 对话框())
            {
                string dek;
                水利工程概算 form = 打开(m, dk, out dek);
                TreeView tv = 取<TreeView>(form, "treeView2");
                string lib = Path.Combine(dek, 建筑);
                string xml = Path.Combine(dek, 建筑 + ".xml");

                // 更新目录：由文件夹按名重建（去掉节说明文件），保存目录，同随包的目录
                string ml = File.ReadAllText(xml);
                // Deleting the tree file first makes the next assertion prove that button79 wrote
                // it anew, equal to the shipped one.
                File.Delete(xml);
                点(form, "button79");
                Assert.Equal(ml, File.ReadAllText(xml));
                Assert.NotNull(节点(tv.Nodes, "40003搅拌机拌制混凝土0.4m3.txt"));
                Assert.Null(节点(tv.Nodes, "第一节墩墙.txt"));
                点(form, "button80");
                Assert.Contains("树目录已保存！", dk.消息);

                // 添加节、子目
                选(form, "第1章土方开挖工程");
                dk.答复.Enqueue("第三节人工挖沟槽");
                点(form, "button90");
                string jie = Path.Combine(lib, "第1章土方开挖工程", "第三节人工挖沟槽");
                Assert.True(Directory.Exists(jie));
                // With the new section selected, button90 asks twice, number then name, and takes
                // the two queued answers in that order: 10004 and 人工挖沟槽 give the file
                // 10004人工挖沟槽.txt holding just the number, and the pair is remembered in
                // 上一个添加的定额名称.txt.
                选(form, "第三节人工挖沟槽");
                dk.答复.Enqueue("10004");
                dk.答复.Enqueue("人工挖沟槽");
                点(form, "button90");
                Assert.Equal("10004", File.ReadAllText(Path.Combine(jie, "10004人工挖沟槽.txt")));
                Assert.Equal("10004,人工挖沟槽", File.ReadAllText(Path.Combine(jie, "上一个添加的定额名称.txt")));
                Assert.Equal("10004人工挖沟槽.txt", tv.SelectedNode.Text);

                // 重命名
                dk.答复.Enqueue("10004人工挖沟槽Ⅲ类土.txt");
                点(form, "button105");
                Assert.True(File.Exists(Path.Combine(jie, "10004人工挖沟槽Ⅲ类土.txt")));
                Assert.False(File.Exists(Path.Combine(jie, "10004人工挖沟槽.txt")));
                Assert.Contains("10004人工挖沟槽Ⅲ类土.txt", File.ReadAllText(xml));

                // 上移、下移
                选(form, "第三节人工挖沟槽");
                // Parent and index are captured before the move so the assertions can check the
                // neighbouring position; Nodes[wz - 1] needs the section not to be first in its
                // chapter.
                TreeNode zhang = tv.SelectedNode.Parent;
                int wz = tv.SelectedNode.Index;
                // button83 moves the node up one and keeps it selected; button82 then moves it
                // back down to where it started.
                点(form, "button83");
                Assert.Equal("第三节人工挖沟槽", zhang.Nodes[wz - 1].Text);
                Assert.Equal("第三节人工挖沟槽", tv.SelectedNode.Text);
                点(form, "button82");
                Assert.Equal("第三节人工挖沟槽", zhang.Nodes[wz].Text);

                // 查找、取消；查不到
                dk.答复.Enqueue("人工挖");
                点(form, "button87");
                Assert.Contains("共找到3处！", dk.消息);
                Assert.Equal("取消", 取<Button>(form, "button87").Text);
                点(form, "button87");
                Assert.Equal("查找", 取<Button>(form, "button87").Text);
                dk.答复.Enqueue("闸门");
                点(form, "button87");
                Assert.Contains("共找到0处！", dk.消息);
                点(form, "button87");

                // 复制子目，粘贴到新节
                选(form, "40001闸墩混凝土浇筑.txt");
                菜单(form, "toolStripMenuItem15");
                选(form, "第三节人工挖沟槽");
                菜单(form, "粘贴ToolStripMenuItem1");
                Assert.Equal(File.ReadAllText(Path.Combine(lib, "第4章混凝土工程", "第一节墩墙", "40001闸墩混凝土浇筑.txt")), File.ReadAllText(Path.Combine(jie, "40001闸墩混凝土浇筑.txt")));
                Assert.NotNull(节点(节点(tv.Nodes, "第三节人工挖沟槽").Nodes, "40001闸墩混凝土浇筑.txt"));

                // 未完善、已完善；勾上又取消的子目不在内
                tv.SelectedNode = 节点(节点(tv.Nodes, "第三节人工挖沟槽").Nodes, "40001闸墩混凝土浇筑.txt");
                点(form, "button89");
                TreeNode gx = 节点(tv.Nodes, "10004人工挖沟槽Ⅲ类土.txt");
                // Checking and then unchecking gx leaves nothing checked, so the first 未完善 acts
                // only on the selected copy: its file gains (未完善), its node turns red, and
                // 10004人工挖沟槽Ⅲ类土.txt keeps its name.
                gx.Checked = true;
                gx.Checked = false;
                菜单(form, "未完善ToolStripMenuItem");
                Assert.True(File.Exists(Path.Combine(jie, "40001闸墩混凝土浇筑(未完善).txt")));
                Assert.True(File.Exists(Path.Combine(jie, "10004人工挖沟槽Ⅲ类土.txt")));
                Assert.Equal(System.Drawing.Color.Red, tv.SelectedNode.ForeColor);
                // With gx checked, 未完善 renames gx; after unchecking it, 已完善 restores only the
                // selected copy, so gx keeps its (未完善) suffix.
                gx.Checked = true;
                菜单(form, "未完善ToolStripMenuItem");
                gx.Checked = false;
                菜单(form, "已完善ToolStripMenuItem");
                Assert.True(File.Exists(Path.Combine(jie, "40001闸墩混凝土浇筑.txt")));
                Assert.False(File.Exists(Path.Combine(jie, "40001闸墩混凝土浇筑(未完善).txt")));
                Assert.True(File.Exists(Path.Combine(jie, "10004人工挖沟槽Ⅲ类土(未完善).txt")));

                // 删除子目
                是(dk, () => 菜单(form, "删除ToolStripMenuItem"));
                Assert.Contains("确定要删除选中的子目吗？", dk.消息);
                Assert.False(File.Exists(Path.Combine(jie, "40001闸墩混凝土浇筑.txt")));
                Assert.True(File.Exists(Path.Combine(lib, "第4章混凝土工程", "第一节墩墙", "40001闸墩混凝土浇筑.txt")));
                Assert.Null(节点(节点(tv.Nodes, "第三节人工挖沟槽").Nodes, "40001闸墩混凝土浇筑.txt"));
                Assert.Single(File.ReadAllLines(xml), x => x.Contains("40001闸墩混凝土浇筑.txt"));

                // 复制节，粘贴到另一章：节连同其文件
                选(form, "第二节混凝土拌制");
                菜单(form, "toolStripMenuItem15");
                选(form, "第1章土方开挖工程");
                菜单(form, "粘贴ToolStripMenuItem1");
                Assert.Equal(new[] { "40003搅拌机拌制混凝土0.4m3.txt", "第二节混凝土拌制.txt" }, Directory.GetFiles(Path.Combine(lib, "第1章土方开挖工程", "第二节混凝土拌制")).Select(Path.GetFileName).OrderBy(x => x));
                Assert.NotNull(节点(节点(tv.Nodes, "第1章土方开挖工程").Nodes, "第二节混凝土拌制"));

                // 重命名名字也在章名里的节：只换节自己的名字（菜单和按钮）
                选(form, "第1章土方开挖工程");
                // The new section 土方开挖 is a substring of its chapter's name 第1章土方开挖工程, so the path
                // checks below confirm the chapter folder keeps its name through both renames.
                dk.答复.Enqueue("土方开挖");
                点(form, "button90");
                选(form, "土方开挖");
                dk.答复.Enqueue("土方开挖Ⅰ");
                菜单(form, "重命名ToolStripMenuItem");
                Assert.True(Directory.Exists(Path.Combine(lib, "第1章土方开挖工程", "土方开挖Ⅰ")));
                dk.答复.Enqueue("土方开挖Ⅱ");
                点(form, "button105");
                Assert.True(Directory.Exists(Path.Combine(lib, "第1章土方开挖工程", "土方开挖Ⅱ")));
                关(form);
            }
        }

        [Fact]
        public void J23_编辑定额子目()
        {
            using (模型 m = new 模型())
            using (对话框 dk = new 对话框())
            {
                string dek;
                水利工程概算 form = 打开(m, dk, out dek);
                DataGridView dg = 取<DataGridView>(form, "dataGridView7");
                ComboBox dw = 取<ComboBox>(form, "comboBox31");
                TextBox gz = 取<TextBox>(form, "textBox57");
                string jie = Path.Combine(dek, 建筑, "第1章土方开挖工程", "第一节人工挖一般土方");
                string zm = Path.Combine(jie, "10001人工挖一般土方Ⅰ～Ⅱ类土.txt");

                选(form, "10001人工挖一般土方Ⅰ～Ⅱ类土.txt");
                // The shipped 10001 item loads as 8 grid rows: five labour rows ending in 合计, then
                // three rows ending in 零星材料费 and 机械0.
                Assert.Equal(8, dg.Rows.Count);
                Assert.Equal("10001", 取<TextBox>(form, "textBox44").Text);
                Assert.Equal("100m3", dw.Text);
                Assert.Equal("适用范围/工作内容：挖松、就近堆放，修整底边。", gz.Text);

                // 改高级工工时，点合计格求和
                dg.Rows[1].Cells[2].Value = "2";
                // Clicking the 合计 cell sums the labour hours above it: 1.5 + 2 + 74.6 = 78.1, the
                // empty 中级工 cell adding nothing.
                dg.CurrentCell = dg.Rows[4].Cells[2];
                调(form, "dataGridView7_CellClick", new DataGridViewCellEventArgs(2, 4));
                Assert.Equal("78.1", dg.Rows[4].Cells[2].Value);

                // 在“机械0”上插入一行材料，上移到零星材料费前；再插一行删掉
                dg.CurrentCell = dg.Rows[7].Cells[0];
                点(form, "button86");
                // SetValues fills the row inserted at index 7, which pushes 机械0 to 8; row 5 is
                // renamed so the later moves can be followed by name.
                dg.Rows[7].SetValues("铁锹", "把", "1");
                dg.Rows[5].Cells[0].Value = "材料2";
                dg.CurrentCell = dg.Rows[7].Cells[0];
                // button85 moves 铁锹 up one, swapping it with 零星材料费.
                点(form, "button85");
                Assert.Equal("铁锹", dg.Rows[6].Cells[0].Value);
                Assert.Equal("零星材料费", dg.Rows[7].Cells[0].Value);
                // button84 and button85 move 铁锹 down and back up, leaving the current row at 6, so
                // button86 inserts a blank row there: 8 loaded rows plus two inserts make 10.
                点(form, "button84");
                点(form, "button85");
                点(form, "button86");
                Assert.Equal(10, dg.Rows.Count);
                // 空行上移、“材料2”（只有名称）下移，再移回
                dg.CurrentCell = dg.Rows[6].Cells[0];
                // Moving the blank row up from 6 swaps it with 材料2, which lands at 6; 材料2 is then
                // moved down to 7 and back up.
                点(form, "button85");
                Assert.Equal("材料2", dg.Rows[6].Cells[0].Value);
                dg.CurrentCell = dg.Rows[6].Cells[0];
                点(form, "button84");
                Assert.Equal("材料2", dg.Rows[7].Cells[0].Value);
                点(form, "button85");
                // Row 5 is blank here; moving it down puts 材料2 back at 5 and the blank at 6, which
                // button88 deletes, leaving 9 rows in the order saved below.
                dg.CurrentCell = dg.Rows[5].Cells[0];
                点(form, "button84");
                Assert.Equal("铁锹", dg.Rows[7].Cells[0].Value);
                dg.CurrentCell = dg.Rows[6].Cells[0];
                点(form, "button88");
                Assert.Equal(9, dg.Rows.Count);

                // 定额单位（离开时记入定额单位.txt）、工作内容，保存
                dw.Text = "100m3自然方";
                // comboBox31_Leave is invoked directly; it appends the new unit to 定额单位.txt after
                // the existing last entry 个.
                调(form, "comboBox31_Leave");
                Assert.EndsWith(",个,100m3自然方", File.ReadAllText(Path.Combine(dek, "定额单位.txt")));
                gz.Text = "适用范围/工作内容：挖松、就近堆放，修整底边，清理。";
                // button81 writes the item file as a header line of number, unit and library
                // followed by one name,unit,quantity line per row, empty cells kept as empty
                // fields; the work content goes to the section's own description file.
                点(form, "button81");
                Assert.Contains("10001人工挖一般土方Ⅰ～Ⅱ类土已保存！", dk.消息);
                Assert.Equal(new[] { "10001,100m3自然方," + 建筑, "工长,工时,1.5", "高级工,工时,2", "中级工,工时,", "初级工,工时,74.6", "合计,工时,78.1", "材料2,,", "铁锹,把,1", "零星材料费,%,5", "机械0,," }, File.ReadAllLines(zm));
                Assert.Equal(gz.Text, File.ReadAllText(Path.Combine(jie, "第一节人工挖一般土方.txt")));

                // 再打开：看到改动
                选(form, "10002人工挖一般土方Ⅲ类土.txt");
                Assert.Equal("10002", 取<TextBox>(form, "textBox44").Text);
                选(form, "10001人工挖一般土方Ⅰ～Ⅱ类土.txt");
                Assert.Equal(9, dg.Rows.Count);
                Assert.Equal("铁锹", dg.Rows[6].Cells[0].Value);
                Assert.Equal("100m3自然方", dw.Text);
                Assert.Equal("适用范围/工作内容：挖松、就近堆放，修整底边，清理。", gz.Text);

                // 复制工时一列，粘贴到 10002 的同一列；改完离开节点即自动保存
                dg.ClearSelection();
                // Only the first five cells of column 2 are selected: the labour hours including
                // 合计.
                for (int i = 0; i < 5; i++) dg.Rows[i].Cells[2].Selected = true;
                菜单(form, "复制ToolStripMenuItem");
                选(form, "10002人工挖一般土方Ⅲ类土.txt");
                dg.CurrentCell = dg.Rows[0].Cells[2];
                菜单(form, "粘贴一列ToolStripMenuItem");
                // CellEndEdit is raised after the paste so 10002 counts as changed; leaving its
                // node then saves it without any button, and Skip(1) passes over the header line.
                调(form, "dataGridView7_CellEndEdit", new DataGridViewCellEventArgs(2, 0));
                选(form, "10001人工挖一般土方Ⅰ～Ⅱ类土.txt");
                Assert.Equal(new[] { "工长,工时,1.5", "高级工,工时,2", "中级工,工时,", "初级工,工时,74.6", "合计,工时,78.1" }, File.ReadAllLines(Path.Combine(jie, "10002人工挖一般土方Ⅲ类土.txt")).Skip(1).Take(5));

                // 清空
                菜单(form, "清空ToolStripMenuItem");
                Assert.Empty(dg.Rows);

                // 安装定额库：未计价材料
                点(form, "button91");
                取<ComboBox>(form, "comboBox32").SelectedIndex = 1;
                Button wjj = 取<Button>(form, "button134");
                Assert.True(wjj.Visible);
                string dl = Path.Combine(dek, 安装, "第二章电气设备安装", "第一节电力电缆", "02001电缆敷设截面120mm2以内");
                选(form, "02001电缆敷设截面120mm2以内.txt");
                Assert.Equal(System.Drawing.Color.Red, wjj.ForeColor);
                // 改了子目没保存就看未计价：先保存子目
                dg.Rows[0].Cells[2].Value = "3";
                调(form, "dataGridView7_CellEndEdit", new DataGridViewCellEventArgs(2, 0));
                点(form, "button134");
                Assert.Equal("工长,工时,3", File.ReadAllLines(dl + ".txt")[1]);
                Assert.Equal("返回", wjj.Text);
                Assert.Equal(2, dg.Rows.Count);
                Assert.Equal("电力电缆", dg.Rows[0].Cells[0].Value);
                // 粘贴行、粘贴一列：剪贴板按 CRLF 分行且以换行结尾
                Clipboard.SetText("接头\t个\t4\r\n线夹\t个\t6\r\n");
                // The two pasted lines become rows 2 and 3 after the existing two; the trailing
                // CRLF adds no empty row.
                菜单(form, "粘贴ToolStripMenuItem");
                Assert.Equal("4", dg.Rows[2].Cells[2].Value);
                dg.CurrentCell = dg.Rows[0].Cells[2];
                // One value pasted down a column from row 0 replaces only that cell.
                Clipboard.SetText("102\r\n");
                菜单(form, "粘贴一列ToolStripMenuItem");
                Assert.Equal("102", dg.Rows[0].Cells[2].Value);
                // Saving in the unpriced view writes the four rows to the item's （未计价） file
                // instead of the item file.
                点(form, "button81");
                Assert.Contains("未计价材料已保存！", dk.消息);
                Assert.Equal(new[] { "电力电缆,m,102", "电缆终端头,个,2", "接头,个,4", "线夹,个,6" }, File.ReadAllLines(dl + "（未计价）.txt"));
                点(form, "button134");
                Assert.Equal("未计价", wjj.Text);
                Assert.Equal("工长", dg.Rows[0].Cells[0].Value);

                // 重命名子目（按钮、菜单）：未计价文件随之改名
                dk.答复.Enqueue("02001电缆敷设截面120mm2以内甲.txt");
                点(form, "button105");
                Assert.Equal(4, File.ReadAllLines(dl + "甲（未计价）.txt").Length);
                dk.答复.Enqueue("02001电缆敷设截面120mm2以内.txt");
                菜单(form, "重命名ToolStripMenuItem");
                Assert.Equal(4, File.ReadAllLines(dl + "（未计价）.txt").Length);

                // 没有未计价文件的子目：看过未计价再返回，保存的仍是子目本身
                string bz = Path.Combine(dek, 安装, "第一章水泵安装", "第一节卧式离心水泵", "01001卧式离心泵设备重量1t以内");
                选(form, "01001卧式离心泵设备重量1t以内.txt");
                点(form, "button134");
                // The unpriced view of an item without such a file is empty; after returning,
                // button81 saves the item itself and creates no （未计价） file.
                Assert.Empty(dg.Rows);
                点(form, "button134");
                点(form, "button81");
                Assert.Contains("01001卧式离心泵设备重量1t以内已保存！", dk.消息);
                Assert.False(File.Exists(bz + "（未计价）.txt"));
                关(form);
            }
        }
    }
}
