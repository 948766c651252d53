/*
 * Drives the two side forms opened from the building table's context menu from end to end. 建筑表
 * rewrites the model file, rebuilds the command data, opens 水利工程概算 and fills its building table.
 * 标记 then double-clicks a table row and selects component rows, and a menu item opens the modal
 * side form. The side form is modal, so the test body cannot reach it directly: each test
 * registers an action per form type in 应答, whose timers answer message boxes and run that action
 * once the form is idle. After the menu click returns, the tests check the recorded messages, the
 * values in dataGridView2 and the parameters in a freshly opened copy of the saved model.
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
using Form = System.Windows.Forms.Form;

namespace 造价.Tests
{
    /// <summary>
    /// 建筑表右键菜单打开的侧窗体：模板统计（J53）、细部结构指标与细部结构计算表（J54）。
    /// </summary>
    public class 侧窗体测试
    {
        /// <summary>
        /// Reads a field by name, public or not, on the runtime type. A misspelled name makes
        /// GetField return null, so GetValue throws and the test fails at the lookup.
        /// </summary>
        static object 取(object o, string mc)
        {
            return o.GetType().GetField(mc, BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Public).GetValue(o);
        }

        /// <summary>
        /// Invokes a non-public instance method, such as an event handler, directly with the given
        /// arguments. Public methods are not found with these flags.
        /// </summary>
        static void 调(object o, string mc, params object[] cs)
        {
            o.GetType().GetMethod(mc, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(o, cs);
        }

        /// <summary>
        /// 消息框答“是”并记下文字；侧窗体（模态）出现时各跑一次给定的操作。两个计时器：Mono 的计时器不重入，
        /// 操作中弹出的消息框要由另一个关。
        /// </summary>
        sealed class 应答 : IDisposable
        {
            /// <summary>
            /// Texts of every message box that was answered, in the order they were closed. Tests
            /// check them with Contains.
            /// </summary>
            public List<string> 消息 = new List<string>();
            /// <summary>
            /// Action to run for each side-form type. The key is the exact runtime type, so a
            /// subclass would not match.
            /// </summary>
            public Dictionary<Type, Action<Form>> 操作 = new Dictionary<Type, Action<Form>>();
            /// <summary>
            /// Holds the exception from an action that threw. Tests assert that it stays null.
            /// </summary>
            public Exception 异常;
            /// <summary>
            /// Form instances already driven, so a form that stays open after its action is never
            /// driven again.
            /// </summary>
            readonly HashSet<Form> 做过 = new HashSet<Form>();
            /// <summary>
            /// Candidate form seen on the previous tick. An action runs only when the same form is
            /// found on two ticks in a row.
            /// </summary>
            Form 候;
            /// <summary>
            /// Both are Windows Forms timers ticking every 50 ms on the UI thread, so they fire
            /// only while a modal loop or DoEvents is pumping messages.
            /// </summary>
            readonly Timer t1 = new Timer { Interval = 50 }, t2 = new Timer { Interval = 50 };

            public 应答()
            {
                t1.Tick += (s, e) =>
                {
                    // Any visible modal form that has the private msgbox_text field is taken as a
                    // message box. Its text is recorded, and setting DialogResult to Yes closes
                    // it. The list is copied first because closing a form changes OpenForms.
                    foreach (Form f in Application.OpenForms.Cast<Form>().Where(x => x.Visible && x.Modal).ToList())
                    {
                        FieldInfo fi = f.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance);
                        if (fi != null)
                        {
                            消息.Add((string)fi.GetValue(f));
                            f.DialogResult = DialogResult.Yes;
                        }
                    }
                };
                t2.Tick += (s, e) =>
                {
                    // 消息框（比如窗体 Load 中的）还在时不动；关掉后再等一拍，Load 走完了才操作
                    if (Application.OpenForms.Cast<Form>().Any(x => x.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance) != null))
                    {
                        // Forgetting the candidate restarts the two-tick wait once the box has
                        // gone.
                        候 = null;
                        return;
                    }
                    // Picks the first visible modal form that has a registered action and has not
                    // been driven yet.
                    Form f = Application.OpenForms.Cast<Form>().FirstOrDefault(x => x.Visible && x.Modal && 操作.ContainsKey(x.GetType()) && !做过.Contains(x));
                    // A first sighting, or a different form, is only remembered. For example, a
                    // form seen at tick n is acted on at tick n+1, about 50 ms later.
                    if (f == null || f != 候)
                    {
                        候 = f;
                        return;
                    }
                    // The form is marked before its action runs, so a form whose action throws, or
                    // that stays open, is never retried.
                    做过.Add(f);
                    try
                    {
                        操作[f.GetType()](f);
                    }
                    catch (Exception ex)
                    {
                        // The exception is kept for the test to assert on, and the form is
                        // disposed so it does not stay open.
                        异常 = ex;
                        f.Dispose();
                    }
                };
                t1.Start();
                t2.Start();
            }

            public void Dispose()
            {
                // Disposing both timers ends their ticking, so they cannot act on forms from later
                // tests.
                t1.Dispose();
                t2.Dispose();
            }
        }

        /// <summary>
        /// 示例模型：构件加“单位”参数（建筑表载入要读它），添一个同类型的中闸墩、一个细部结构构件和一个零尺寸的止水
        /// （它没有体积，先给数量，划分保存时才不去读体积）。建筑划分：构件放在 XX水闸工程下，保存后打开建筑表。
        /// </summary>
        static 水利工程概算 建筑表(模型 m)
        {
            // The model is edited as plain text and then reloaded, so every change must be written
            // before the UIApplication is rebuilt.
            string t = File.ReadAllText(m.PathName);
            // Multiline regex: after each line that starts with two spaces and "param 名称=", a new
            // line "  param 单位=" is added. $1 keeps the matched line.
            t = Regex.Replace(t, @"(?m)^(  param 名称=.*)$", "$1\n  param 单位=");
            // Only 闸墩模板 gets the unit m2. This match relies on the regex having just placed its
            // empty 单位 line directly after its 名称 line.
            t = t.Replace("param 名称=闸墩模板\n  param 单位=", "param 名称=闸墩模板\n  param 单位=m2");
            // Appends three elements in the file's own line format. The box 30,0,20 on 10114 has a
            // zero second dimension, which is what the zero-size test relies on.
            t += "element 10115 FamilyInstance family=闸墩 type=C25闸墩 category=常规模型 box=30,6,20 at=80,0,0\n  param 名称=中闸墩\n  param 单位=\n"
                + "element 10113 FamilyInstance family=细部结构 type=综合 category=常规模型 box=1,1,1 at=0,0,30\n  param 名称=细部结构\n  param 单位=m3\n"
                + "element 10114 FamilyInstance family=止水 type=铜止水 category=常规模型 box=30,0,20 at=0,6,0\n  param 名称=闸墩止水\n  param 单位=\n  param 数量=0\n";
            File.WriteAllText(m.PathName, t);
            // The application and command data are rebuilt from the edited path so that the form
            // sees the added elements and parameters.
            m.App = new Autodesk.Revit.UI.UIApplication(m.PathName);
            m.Cmd = new Autodesk.Revit.UI.ExternalCommandData(m.App);
            string dp = Path.Combine(m.Dir, "示例工程");
            Directory.CreateDirectory(dp);
            // Without this file, Load asks the user to choose 工程性质, as the startup test shows.
            File.WriteAllText(Path.Combine(dp, "工程性质.txt"), "0");
            水利工程概算 form = new 水利工程概算(m.Cmd, "", new ElementSet());
            form.Show();
            ((Button)取(form, "button92")).PerformClick();
            ((Button)取(form, "button11")).PerformClick();
            ListView lv = (ListView)取(form, "listView1");
            DataGridView g1 = (DataGridView)取(form, "dataGridView1");
            // Each of the six components is added under row 2 of dataGridView1 in three steps: the
            // current cell selects the target row, the list item whose second column holds the
            // name is selected, and button1 is clicked.
            foreach (string mc in new[] { "右闸墩", "中闸墩", "闸墩模板", "细部结构", "闸墩止水", "闸室底板" })
            {
                g1.CurrentCell = g1.Rows[2].Cells[0];
                lv.Items.Cast<ListViewItem>().First(x => x.SubItems[1].Text == mc).Selected = true;
                ((Button)取(form, "button1")).PerformClick();
            }
            ((Button)取(form, "button6")).PerformClick();
            ((TabControl)取(form, "tabControl1")).SelectedIndex = 1;
            TabControl t2 = (TabControl)取(form, "tabControl2");
            // tabControl2 is switched to page 3 and back twice, once before and once after
            // comboBox10 is set. Each switch raises the selection change again; setting the same
            // index a second time would raise nothing.
            t2.SelectedIndex = 3;
            t2.SelectedIndex = 0;
            ComboBox c10 = (ComboBox)取(form, "comboBox10");
            // If the entry is missing, IndexOf returns -1, which clears the selection instead of
            // failing here.
            c10.SelectedIndex = c10.Items.IndexOf("水利建筑工程概算定额");
            t2.SelectedIndex = 3;
            t2.SelectedIndex = 0;
            return form;
        }

        static int 行(DataGridView g, string mc)
        {
            // Returns the index of the first row whose column-1 text equals mc. First throws when
            // there is none, so the test fails at the lookup.
            return g.Rows.Cast<DataGridViewRow>().First(x => Convert.ToString(x.Cells[1].Value) == mc).Index;
        }

        // 双击建筑表的一行（名称列）作标记，再选中构件行
        static void 标记(水利工程概算 form, DataGridView g2, string mc, params string[] gjs)
        {
            int r = 行(g2, mc);
            g2.CurrentCell = g2.Rows[r].Cells[1];
            // The double-click handler is called directly with the event args for column 1 of that
            // row, so the row is marked without any mouse input.
            调(form, "dataGridView2_CellDoubleClick", g2, new DataGridViewCellEventArgs(1, r));
            // Clearing the selection drops the marked row, so only the component rows are selected
            // when the menu item runs.
            g2.ClearSelection();
            foreach (string gj in gjs)
            {
                g2.Rows[行(g2, gj)].Selected = true;
            }
        }

        [Fact]
        public void J53模板面积按选中构件的面统计复制到同类构件退出时写模板行数量()
        {
            using (模型 m = new 模型())
            using (应答 yd = new 应答())
            {
                水利工程概算 form = 建筑表(m);
                DataGridView g2 = (DataGridView)取(form, "dataGridView2");
                // Marks 闸墩模板 and selects the two piers. The first record expects comboBox1 to list
                // exactly these two.
                标记(form, g2, "闸墩模板", "中闸墩", "右闸墩");
                List<string> 记 = new List<string>();
                // Runs inside the modal 模板统计 form. Each 记 entry is a snapshot, matched in order
                // against the seven expected strings after the form closes.
                yd.操作[typeof(模板统计)] = f =>
                {
                    ComboBox c1 = (ComboBox)取(f, "comboBox1");
                    TreeView tv = (TreeView)取(f, "treeView1");
                    记.Add(string.Join(";", c1.Items.Cast<object>()));
                    // Choosing the first component fills the tree: the root's children are its six
                    // faces, 面1 to 面6.
                    c1.SelectedIndex = 0;
                    记.Add(string.Join(";", tv.Nodes[0].Nodes.Cast<TreeNode>().Select(x => x.Text)));
                    // 面3（30 ft × 20 ft 的侧面）：面积；模型线勾出它的四条边，线样式为红色的子类别
                    tv.SelectedNode = tv.Nodes[0].Nodes[2];
                    // Finds the graphics style whose category is the one used by the first created
                    // model line, so its line colour can be read.
                    GraphicsStyle xy = new FilteredElementCollector(m.Doc).OfClass(typeof(GraphicsStyle)).Cast<GraphicsStyle>().First(x => x.GraphicsStyleCategory.Name == 创建面的模型线.listMline[0].Name);
                    // Records the area text, how many created lines still exist in the document,
                    // and the red channel. The expected value is "55.74 4 255".
                    记.Add(((TextBox)取(f, "textBox1")).Text + " " + 创建面的模型线.listMline.Count(x => m.Doc.GetElement(x.Id) != null) + " " + xy.GraphicsStyleCategory.LineColor.Red);
                    // Checks node indices 2 to 5, the four side faces. These indices reappear as
                    // "2,3,4,5" in the saved 模板面积 parameter.
                    for (int i = 2; i < 6; i++)
                    {
                        tv.Nodes[0].Nodes[i].Checked = true;
                    }
                    // A left click on the tree makes the form total the checked faces into
                    // textBox2. A 30×20 ft face is 600 × 0.3048² = 55.74 m² and a 6×20 ft face is
                    // 11.15 m², so 55.74 + 55.74 + 11.15 + 11.15 = 133.78.
                    调(f, "treeView1_MouseClick", tv, new MouseEventArgs(MouseButtons.Left, 1, 0, 0, 0));
                    记.Add(((TextBox)取(f, "textBox2")).Text);
                    ((Button)取(f, "button1")).PerformClick();
                    // After button1, the current component is shown in comboBox1 with a ✔ prefix.
                    记.Add(string.Join(";", c1.Items.Cast<object>()));
                    ((Button)取(f, "button3")).PerformClick();
                    // After button3, the tree's children are the remaining components of the same
                    // type; here there is only 右闸墩.
                    记.Add(string.Join(";", tv.Nodes[0].Nodes.Cast<TreeNode>().Select(x => x.Text)));
                    tv.Nodes[0].Nodes[0].Checked = true;
                    ((Button)取(f, "button4")).PerformClick();
                    // Checking 右闸墩 and clicking button4 marks it with ✔ as well. The saved
                    // parameters show it received the same faces and total.
                    记.Add(string.Join(";", c1.Items.Cast<object>()));
                    ((Button)取(f, "button2")).PerformClick();
                };
                ((ToolStripMenuItem)取(form, "模板面积计算ToolStripMenuItem")).PerformClick();
                // A throwing action would have been stored by 应答 and its form disposed.
                Assert.Null(yd.异常);
                Assert.Contains("模板这一行变红后把需要立模的混凝土构件选中，然后按右键菜单中的模板面积计算！", yd.消息);
                // 侧面 55.74 + 55.74 + 11.15 + 11.15（ft² × 0.3048²，每面先取两位）
                Assert.Equal(new[] { "中闸墩;右闸墩", "面1;面2;面3;面4;面5;面6", "55.74 4 255", "133.78", "✔中闸墩;右闸墩", "右闸墩", "✔中闸墩;✔右闸墩" }, 记);
                Assert.Contains("已把合计的面积保存到中闸墩模型！", yd.消息);
                // Column 3 of the 模板 row gets the sum over both piers: 2 × 133.78 = 267.56.
                Assert.Equal("267.56", Convert.ToString(g2[3, 行(g2, "闸墩模板")].Value));
                // The saved file is opened anew, so these checks read what was written to disk
                // rather than the open document.
                Document d = Document.Open(m.PathName);
                // Both elements store the checked face indices followed by their own total,
                // separated by commas.
                Assert.Equal("2,3,4,5,133.78", d.GetElement(new ElementId(10115)).LookupParameter("模板面积").AsString());
                Assert.Equal("2,3,4,5,133.78", d.GetElement(new ElementId(10102)).LookupParameter("模板面积").AsString());
                Assert.Equal("267.56", d.GetElement(new ElementId(10106)).LookupParameter("数量").AsString());
                // No model curves remain in the saved file, so the face outline lines are removed
                // before saving.
                Assert.Empty(new FilteredElementCollector(d).OfClass(typeof(ModelCurve)).ToElementIds());
                Assert.True(form.Enabled);
                form.Close();
            }
        }

        [Fact]
        public void J53零尺寸构件没有面也不出错()
        {
            using (模型 m = new 模型())
            using (应答 yd = new 应答())
            {
                水利工程概算 form = 建筑表(m);
                DataGridView g2 = (DataGridView)取(form, "dataGridView2");
                // 闸墩止水 has a zero box dimension, so it yields no faces.
                标记(form, g2, "闸墩模板", "闸墩止水");
                List<string> 记 = new List<string>();
                yd.操作[typeof(模板统计)] = f =>
                {
                    TreeView tv = (TreeView)取(f, "treeView1");
                    ((ComboBox)取(f, "comboBox1")).SelectedIndex = 0;
                    // Records the root text and the child count; the expected value is
                    // "闸墩止水的所有面:0".
                    记.Add(tv.Nodes[0].Text + ":" + tv.Nodes[0].Nodes.Count);
                    // 选根节点、一个面也不勾就保存，都不出错
                    tv.SelectedNode = tv.Nodes[0];
                    调(f, "treeView1_MouseClick", tv, new MouseEventArgs(MouseButtons.Left, 1, 0, 0, 0));
                    ((Button)取(f, "button1")).PerformClick();
                    ((Button)取(f, "button2")).PerformClick();
                };
                ((ToolStripMenuItem)取(form, "模板面积计算ToolStripMenuItem")).PerformClick();
                Assert.Null(yd.异常);
                Assert.Equal(new[] { "闸墩止水的所有面:0" }, 记);
                // With no face checked and the root node selected, the 模板 row and element 10106
                // both get 0, and nothing throws.
                Assert.Equal("0", Convert.ToString(g2[3, 行(g2, "闸墩模板")].Value));
                Assert.Equal("0", Document.Open(m.PathName).GetElement(new ElementId(10106)).LookupParameter("数量").AsString());
                form.Close();
            }
        }

        [Fact]
        public void J54细部结构数量为选中行之和按指标算工程单价写入模型()
        {
            using (模型 m = new 模型())
            using (应答 yd = new 应答())
            {
                水利工程概算 form = 建筑表(m);
                // 费率表所存：全局参数 其他直接费率（六项,合计）、利润率、税率，间接费率.txt（13 行：枢纽,引水,河道）
                Transaction ts = new Transaction(m.Doc, "费率表");
                ts.Start();
                foreach (string[] x in new[] { new[] { "其他直接费率", "1,0.5,0,3,2,1,7.5" }, new[] { "利润率", "7" }, new[] { "税率", "9" } })
                {
                    GlobalParameter.Create(m.Doc, x[0], ParameterType.Text).SetValue(new StringParameterValue(x[1]));
                }
                ts.Commit();
                // The file has eleven lines of 9.5,8.5,7, then 10.5,8.5,7 and 75,70,70. The
                // expected 间接费 rate of 10.5 appears only in the first column of the twelfth line.
                File.WriteAllLines(Path.Combine(m.Dir, "示例工程", "间接费率.txt"), Enumerable.Repeat("9.5,8.5,7", 11).Concat(new[] { "10.5,8.5,7", "75,70,70" }));
                DataGridView g2 = (DataGridView)取(form, "dataGridView2");
                // Marks the 细部结构 row and selects the two components whose volumes make up its
                // quantity.
                标记(form, g2, "细部结构", "中闸墩", "闸室底板");
                List<string> 记 = new List<string>();
                yd.操作[typeof(细部结构指标)] = f =>
                {
                    DataGridView g = (DataGridView)取(f, "dataGridView1");
                    // Setting cell (2,3) as current and clicking button1 saves the chosen
                    // indicator. The asserts below expect it to be 水闸|48|元/m³(混凝土). Cell (0,15) is
                    // recorded first.
                    g.CurrentCell = g[2, 3];
                    记.Add(Convert.ToString(g[0, 15].Value));
                    ((Button)取(f, "button1")).PerformClick();
                };
                yd.操作[typeof(细部结构计算表)] = f =>
                {
                    DataGridView g = (DataGridView)取(f, "dataGridView1");
                    Button qd = (Button)取(f, "button1");
                    // 表有宽度，“确定”在窗内（按可见列宽之和排版）
                    Assert.True(g.Width > 0 && f.ClientRectangle.Contains(qd.Bounds));
                    // Records seven rows of columns 1, 3 and 5: the name, the rate and the amount.
                    for (int i = 0; i < 7; i++)
                    {
                        记.Add(Convert.ToString(g[1, i].Value) + " " + Convert.ToString(g[3, i].Value) + " " + Convert.ToString(g[5, i].Value));
                    }
                    qd.PerformClick();
                };
                ((ToolStripMenuItem)取(form, "细部结构计算ToolStripMenuItem")).PerformClick();
                Assert.Null(yd.异常);
                Assert.Contains("细部结构这一行变红后去选择细部结构的计算基础，如：混凝土构件！然后按右键菜单中的细部结构计算！", yd.消息);
                Assert.Equal("水闸|48|元/m³(混凝土)", File.ReadAllText(Path.Combine(m.Dir, "示例工程", "细部结构指标.txt")));
                Assert.Contains("选择的细部结构综合指标是：水闸|48|元/m³(混凝土)吗？", yd.消息);
                // Traced: 基本直接费 is 48.00. 其他直接费 is 48 × 7.5% = 3.60, so 直接费 is 51.6. 间接费 is 51.6 ×
                // 10.5% = 5.418, rounded to 5.42. 利润 is 57.02 × 7% = 3.99. 税金 is 61.01 × 9% =
                // 5.49. 工程单价 is 61.01 + 5.49 = 66.50.
                Assert.Equal(new[] { "明渠(衬砌)", "直接费  51.6", "基本直接费  48.00", "其他直接费 7.5 3.60", "间接费 10.5 5.42", "利润 7 3.99", "税金 9 5.49", "工程单价  66.50" }, 记);
                int r = 行(g2, "细部结构");
                // 中闸墩 101.941 + 闸室底板 271.842（体积 m³）
                Assert.Equal("373.78", Convert.ToString(g2[3, r].Value));
                Assert.Equal("66.5", Convert.ToString(g2[5, r].Value));
                // Column 6 is quantity × price: 373.78 × 66.5 = 24856.37.
                Assert.Equal("24856.37", Convert.ToString(g2[6, r].Value));
                Element el = Document.Open(m.PathName).GetElement(new ElementId(10113));
                Assert.Equal("373.78", el.LookupParameter("数量").AsString());
                // The unit price is stored with "/m3" appended.
                Assert.Equal("66.5/m3", el.LookupParameter("工程单价").AsString());
                Assert.True(form.Enabled);
                form.Close();
            }
        }
    }
}
