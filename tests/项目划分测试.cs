/*
 * Drives the main estimate form's project-division tab through xUnit facts. Each fact opens a
 * fresh 模型 and a 对话框. Before a prompt, the test sets that dialog's 答 or queues text on its 答复, and
 * later compares its 消息 with the expected prompt texts. The helpers open the form from the model
 * file, click buttons or invoke private handlers, and pump messages after each step so the form
 * reacts before the next assertion. Results are read from the grid, the model list, the bcxmhf.txt
 * flag, and the global and element parameters of a Document reopened from disk.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using Xunit;
using Form = System.Windows.Forms.Form;

using static 造价.Tests.窗体;

namespace 造价.Tests
{
    /// <summary>
    /// 项目划分选项卡（J3–J11）：工程性质、建筑/机电/金结/临时划分表、模型列表、构件入表出表、保存、无设计占位构件。
    /// </summary>
    public class 项目划分测试
    {
        /// <summary>
        /// Calls a non-public instance handler by name with the (sender, EventArgs) shape, passing
        /// a null sender. An unknown name makes GetMethod return null, so the call throws instead
        /// of passing silently. DoEvents then lets any UI updates the handler queued run before the
        /// test inspects the form.
        /// </summary>
        static void 调(水利工程概算 form, string mc)
        {
            typeof(水利工程概算).GetMethod(mc, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(form, new object[] { null, EventArgs.Empty });
            Application.DoEvents();
        }

        static void 点(水利工程概算 form, string mc)
        {
            // PerformClick raises Click as a user click would, and DoEvents flushes what that
            // click queued.
            取<Button>(form, mc).PerformClick();
            Application.DoEvents();
        }

        static string 行(DataGridView dgv, int i)
        {
            // Convert.ToString turns a null cell into an empty string, so a row whose fourth cell
            // is empty ends with a comma. For example, a row with 壹, 建筑工程 and jz reads
            // "壹,建筑工程,jz,".
            return string.Join(",", Enumerable.Range(0, 4).Select(j => Convert.ToString(dgv.Rows[i].Cells[j].Value)));
        }

        static void 选行(DataGridView dgv, int i)
        {
            // Setting CurrentCell makes row i the current row, and the following menu handlers and
            // buttons act on that row.
            dgv.CurrentCell = dgv.Rows[i].Cells[0];
        }

        static string 文件(模型 m, string mc)
        {
            return Path.Combine(m.Dir, "示例工程", mc);
        }

        /// <summary>
        /// 打开主窗口（每次从模型文件重新读入，如同重开 Revit）。
        /// </summary>
        static 水利工程概算 打开(模型 m, bool 性质 = true)
        {
            // The folder must exist before 工程性质.txt can be written into it. Writing "0" when the
            // file is missing keeps the form from asking for the engineering nature. J4 passes
            // false to see that prompt.
            Directory.CreateDirectory(Path.Combine(m.Dir, "示例工程"));
            if (性质 && !File.Exists(文件(m, "工程性质.txt")))
            {
                File.WriteAllText(文件(m, "工程性质.txt"), "0");
            }
            // A fresh form is built over the model path with an empty string and an empty
            // ElementSet. Show plus DoEvents lets its load handlers finish before the form is
            // returned.
            水利工程概算 form = new 水利工程概算(new ExternalCommandData(new UIApplication(m.PathName)), "", new ElementSet());
            form.Show();
            Application.DoEvents();
            return form;
        }

        static Document 文档(水利工程概算 form)
        {
            return 取<Document>(form, "doc");
        }

        static string 全局(Document doc, string mc)
        {
            ElementId id = GlobalParametersManager.FindByName(doc, mc);
            // Returns null when the global parameter is absent and its stored string otherwise.
            // This keeps "no parameter" (null) apart from "stored empty" (""), which the
            // empty-division test relies on.
            return id == ElementId.InvalidElementId ? null : ((doc.GetElement(id) as GlobalParameter).GetValue() as StringParameterValue).Value;
        }

        static string 参数(Document doc, int id, string mc)
        {
            Parameter p = doc.GetElement(new ElementId(id)).LookupParameter(mc);
            // Returns null when the element lacks the named parameter, rather than failing.
            return p == null ? null : p.AsString();
        }

        [Fact]
        public void J3离开项目划分选项卡时提示保存未保存的修改()
        {
            using (模型 m = new 模型())
            using (对话框 yd = new 对话框 { 答 = DialogResult.Yes })
            {
                水利工程概算 form = 打开(m);
                // button92 shows the 建筑 part, and editing a cell makes it unsaved: bcxmhf.txt then
                // reads "0".
                点(form, "button92");
                DataGridView dgv = 取<DataGridView>(form, "dataGridView1");
                dgv.Rows[2].Cells[1].Value = "闸室工程";
                Assert.Equal("0", File.ReadAllText(文件(m, "bcxmhf.txt")));
                // Answering No discards the edit. The flag still returns to "1", but nothing
                // reaches the model, which is checked on a copy reopened from disk. "请选择定额库！" is
                // shown by the tab being entered.
                yd.答 = DialogResult.No;
                TabControl tab = 取<TabControl>(form, "tabControl1");
                tab.SelectedIndex = 1;
                Application.DoEvents();
                Assert.Equal(new[] { "是否保存“建筑”最后的修改？", "请选择定额库！" }, yd.消息);
                Assert.Equal("1", File.ReadAllText(文件(m, "bcxmhf.txt")));
                Assert.Null(全局(Document.Open(m.PathName), "建筑"));
                // 再次离开不再提示
                tab.SelectedIndex = 0;
                tab.SelectedIndex = 1;
                Application.DoEvents();
                // Assert.Single checks that the save prompt appears exactly once in the whole
                // message list, so the second round trip added no prompt.
                Assert.Single(yd.消息, "是否保存“建筑”最后的修改？");
                form.Close();
            }
        }

        [Fact]
        public void 退出时答是则保存未保存的划分并关闭窗口()
        {
            using (模型 m = new 模型())
            using (对话框 yd = new 对话框 { 答 = DialogResult.Yes })
            {
                水利工程概算 form = 打开(m);
                点(form, "button92");
                取<DataGridView>(form, "dataGridView1").Rows[2].Cells[1].Value = "闸室工程";
                // button4 exits the form. Answering Yes saves first, so two messages precede
                // disposal. The stored 建筑 text holds entries of the form "row,number,name,flag",
                // such as "2,1.1,闸室工程,D".
                点(form, "button4");
                Assert.Equal(new[] { "是否保存“项目划分”最后的修改？", "已把项目划分保存到模型！" }, yd.消息);
                Assert.True(form.IsDisposed);
                Assert.Equal("1", File.ReadAllText(文件(m, "bcxmhf.txt")));
                Assert.Contains("2,1.1,闸室工程,D", 全局(Document.Open(m.PathName), "建筑"));
            }
        }

        [Fact]
        public void J4选择并更改工程性质()
        {
            using (模型 m = new 模型())
            using (对话框 yd = new 对话框 { 答 = DialogResult.Yes })
            {
                // Without 工程性质.txt the form asks for the engineering nature on opening.
                水利工程概算 form = 打开(m, false);
                Assert.Equal(new[] { "请选择工程性质！" }, yd.消息);
                ComboBox xz = 取<ComboBox>(form, "comboBox38");
                // Picking index 1 writes "1" at once, locks the combo box, and sets label138 and
                // comboBox12 to match.
                xz.SelectedIndex = 1;
                Assert.Equal("1", File.ReadAllText(文件(m, "工程性质.txt")));
                Assert.False(xz.Enabled);
                Assert.Equal("引水工程", 取<Label>(form, "label138").Text);
                Assert.Equal(1, 取<ComboBox>(form, "comboBox12").SelectedIndex);
                // Unlocking needs confirmation; the Yes answer re-enables the combo box so index 2
                // can be written.
                点(form, "button141");
                Assert.Equal("确实要更改工程性质吗？", yd.消息.Last());
                Assert.True(xz.Enabled);
                xz.SelectedIndex = 2;
                Assert.Equal("2", File.ReadAllText(文件(m, "工程性质.txt")));
                form.Close();

                // 重开窗口时读回所选工程性质
                form = 打开(m);
                Assert.Equal("河道工程", 取<ComboBox>(form, "comboBox38").Text);
                form.Close();
            }
        }

        [Fact]
        public void J5模型没有划分时打开建筑机电金结临时的默认划分()
        {
            using (模型 m = new 模型())
            using (对话框 yd = new 对话框 { 答 = DialogResult.Yes })
            {
                // Answering No to every prompt keeps the default divisions unsaved, so each part
                // left afterwards prompts again.
                yd.答 = DialogResult.No;
                水利工程概算 form = 打开(m);
                DataGridView dgv = 取<DataGridView>(form, "dataGridView1");
                点(form, "button92");
                Assert.Equal("壹,建筑工程,jz,", 行(dgv, 0));
                Assert.Equal("1.1,XX水闸工程,D,", 行(dgv, 2));
                // button93, button94 and button95 switch to 机电, 金结 and 临时. Only the 临时 default has
                // a flag-free child row at index 1.
                点(form, "button93");
                Assert.Equal("贰,机电设备及安装工程,,", 行(dgv, 0));
                点(form, "button94");
                Assert.Equal("叁,金属结构设备及安装工程,,", 行(dgv, 0));
                点(form, "button95");
                Assert.Equal("肆,施工临时工程,,", 行(dgv, 0));
                Assert.Equal("1,导流工程,,", 行(dgv, 1));
                // 默认划分尚未存入模型，离开每一部分都提示保存
                Assert.Equal(new[] { "是否保存“建筑”最后的修改？", "是否保存“机电”最后的修改？", "是否保存“金结”最后的修改？" }, yd.消息);
                form.Close();
            }
        }

        [Fact]
        public void 存的建筑划分为空时按默认划分()
        {
            using (模型 m = new 模型())
            using (对话框 yd = new 对话框 { 答 = DialogResult.Yes })
            {
                File.AppendAllText(m.PathName, "global 建筑=\n");
                水利工程概算 form = 打开(m);
                Assert.Equal("", 全局(文档(form), "建筑"));
                点(form, "button92");
                // Showing 建筑 drops the empty parameter and falls back to the 11-row default
                // division (rows 0 to 10).
                Assert.Null(全局(文档(form), "建筑"));
                DataGridView dgv = 取<DataGridView>(form, "dataGridView1");
                Assert.Equal("壹,建筑工程,jz,", 行(dgv, 0));
                Assert.Equal("5,其他建筑工程,Q,", 行(dgv, 10));
                // 删去全部行再保存：没有划分可存，全局参数删去（重开按默认划分）
                for (int i = 0; i <= 10; i++)
                {
                    选行(dgv, 0);
                    调(form, "toolStripMenuItem4_Click_1");
                }
                点(form, "button6");
                Assert.Equal("已把项目划分保存到模型！", yd.消息.Last());
                Assert.Null(全局(Document.Open(m.PathName), "建筑"));
                form.Close();
            }
        }

        [Fact]
        public void J6重新划分恢复默认划分并存入模型()
        {
            using (模型 m = new 模型())
            using (对话框 yd = new 对话框 { 答 = DialogResult.Yes })
            {
                水利工程概算 form = 打开(m);
                点(form, "button92");
                DataGridView dgv = 取<DataGridView>(form, "dataGridView1");
                选行(dgv, 2);
                // The queued answer names the new row. It is inserted under row 2 (1.1) as 1.1.1
                // with flag L.
                yd.答复.Enqueue("混凝土工程");
                调(form, "toolStripMenuItem2_Click_1");
                Assert.Equal("1.1.1,混凝土工程,L,", 行(dgv, 3));
                // Redividing discards the inserted row and stores the default at once. The stored
                // text has 11 ';'-separated entries while Rows.Count is 12.
                点(form, "button13");
                Assert.Equal(new[] { "确实要重新划分吗？" }, yd.消息);
                Assert.Equal(12, dgv.Rows.Count);
                Assert.Equal("2,交通工程,J,", 行(dgv, 3));
                Assert.Equal("0,壹,建筑工程,jz;1,1,主体建筑工程,Z;2,1.1,XX水闸工程,D;3,2,交通工程,J;4,3,房屋建筑工程,F;5,3.1,永久房屋建筑,YJ;6,3.1.1,生产办公房屋建筑,L;7,3.1.2,值班宿舍及文化福利房屋建筑,L;8,3.2,室外工程,SW;9,4,供电设施工程,G;10,5,其他建筑工程,Q",
                    全局(Document.Open(m.PathName), "建筑"));
                form.Close();
            }
        }

        [Fact]
        public void J7列出重命名隐藏和重现模型()
        {
            using (模型 m = new 模型())
            using (对话框 yd = new 对话框 { 答 = DialogResult.Yes })
            {
                水利工程概算 form = 打开(m);
                Document doc = 文档(form);
                // button11 fills listView1 with 12 model elements; column 1 holds the name and
                // column 2 the element id.
                点(form, "button11");
                ListView lv = 取<ListView>(form, "listView1");
                Assert.Equal(12, lv.Items.Count);
                Assert.Equal("右闸墩", lv.Items[1].SubItems[1].Text);
                Assert.Equal("10102", lv.Items[1].SubItems[2].Text);
                // Selecting a list item selects the same element in the Revit UI document.
                lv.Items[1].Selected = true;
                Application.DoEvents();
                Assert.Equal(new[] { new ElementId(10102) }, 取<UIDocument>(form, "uidoc").Selection.GetElementIds());
                yd.答复.Enqueue("闸墩×2");
                // Renaming to "闸墩×2" also sets the 数量 parameter to twice the volume: 101.941×2 =
                // 203.882.
                调(form, "listView1_DoubleClick");
                Assert.Equal("闸墩×2", lv.Items[1].SubItems[1].Text);
                doc.Save();
                Document bc = Document.Open(m.PathName);
                Assert.Equal("闸墩×2", 参数(bc, 10102, "名称"));
                Assert.Equal("203.882=体积101.941×2", 参数(bc, 10102, "数量"));
                Assert.Equal("m3", 参数(bc, 10102, "单位"));
                // button142 hides element 10105 in the active view and button10 shows it again.
                点(form, "button142");
                Assert.True(doc.GetElement(new ElementId(10105)).IsHidden(doc.ActiveView));
                点(form, "button10");
                Assert.False(doc.GetElement(new ElementId(10105)).IsHidden(doc.ActiveView));
                form.Close();
            }
        }

        [Fact]
        public void J8构件入表再出表()
        {
            using (模型 m = new 模型())
            using (对话框 yd = new 对话框 { 答 = DialogResult.Yes })
            {
                水利工程概算 form = 打开(m);
                Document doc = 文档(form);
                点(form, "button92");
                点(form, "button11");
                DataGridView dgv = 取<DataGridView>(form, "dataGridView1");
                ListView lv = 取<ListView>(form, "listView1");
                选行(dgv, 6);
                lv.Items[2].Selected = true;
                点(form, "button1");
                Assert.Equal("3.1.1.1,闸室底板,10103,3", 行(dgv, 7));
                Assert.Equal(11, lv.Items.Count);
                Assert.True(doc.GetElement(new ElementId(10103)).IsHidden(doc.ActiveView));
                选行(dgv, 7);
                // button2 reverses this: the row goes, the element returns to its old list
                // position, and it is shown again.
                点(form, "button2");
                Assert.Equal("3.1.2,值班宿舍及文化福利房屋建筑,L,", 行(dgv, 7));
                Assert.Equal("闸室底板", lv.Items[2].SubItems[1].Text);
                Assert.False(doc.GetElement(new ElementId(10103)).IsHidden(doc.ActiveView));

                // 两个合并项：出表只减所在合并项的个数；组后的构件上移跳过紧挨的那一组
                Func<string, ListViewItem> 项 = n => lv.Items.Cast<ListViewItem>().First(x => x.SubItems[1].Text == n);
                // Each call adds a merge item under row 6 with the queued name, and later siblings
                // are placed after earlier ones. 甲 lands at row 7 and 乙 after it.
                选行(dgv, 6); yd.答复.Enqueue("甲"); 调(form, "toolStripMenuItem3_Click_1");
                选行(dgv, 6); yd.答复.Enqueue("乙"); 调(form, "toolStripMenuItem3_Click_1");
                // Moving elements into a merge row makes its flag H followed by the member count.
                // Removing 右闸墩 from 乙 brings 乙 back to H0 while 甲 keeps H1.
                选行(dgv, 7); 项("闸室底板").Selected = true; 点(form, "button1");
                选行(dgv, 9); 项("右闸墩").Selected = true; 点(form, "button1");
                选行(dgv, 10); 点(form, "button2");
                Assert.Equal("3.1.1.1,甲,H1,", 行(dgv, 7));
                Assert.Equal("3.1.1.2,乙,H0,", 行(dgv, 9));
                选行(dgv, 9); 项("右闸墩").Selected = true; 点(form, "button1");
                选行(dgv, 7); 项("基坑开挖").Selected = true; 点(form, "button1");
                选行(dgv, 6); 项("左岸挡土墙").Selected = true; 点(form, "button1");
                // Moving up skips the whole adjacent 乙 group (乙 at row 10 and its member at row
                // 11). 左岸挡土墙 lands at row 10, and numbers stay unchanged until renumbered.
                选行(dgv, 12); 点(form, "button8");
                Assert.Equal("3.1.1.3,左岸挡土墙,10104,4", 行(dgv, 10));
                Assert.Equal("3.1.1.2,乙,H1,", 行(dgv, 11));
                // 合并项只标“H”不带个数：照样出表
                dgv.Rows[11].Cells[2].Value = "H";
                选行(dgv, 12); 点(form, "button2");
                Assert.EndsWith(",乙,H,", 行(dgv, 11));
                Assert.Contains(lv.Items.Cast<ListViewItem>(), x => x.SubItems[1].Text == "右闸墩");
                form.Close();
            }
        }

        [Fact]
        public void J9插入工程类别上移重排序号和删除行()
        {
            using (模型 m = new 模型())
            using (对话框 yd = new 对话框 { 答 = DialogResult.Yes })
            {
                水利工程概算 form = 打开(m);
                点(form, "button92");
                DataGridView dgv = 取<DataGridView>(form, "dataGridView1");
                选行(dgv, 2);
                yd.答复.Enqueue("混凝土工程");
                // The second insert under row 2 follows the first, as 1.1.2 at row 4.
                调(form, "toolStripMenuItem2_Click_1");
                选行(dgv, 2);
                yd.答复.Enqueue("土方开挖工程");
                调(form, "toolStripMenuItem2_Click_1");
                Assert.Equal("1.1.2,土方开挖工程,L,", 行(dgv, 4));
                选行(dgv, 4);
                // Moving up changes position only: the number 1.1.2 stays until toolStripMenuItem7
                // renumbers the rows in order.
                点(form, "button8");
                Assert.Equal("1.1.2,土方开挖工程,L,", 行(dgv, 3));
                调(form, "toolStripMenuItem7_Click");
                Assert.Equal("1.1.1,土方开挖工程,L,", 行(dgv, 3));
                Assert.Equal("1.1.2,混凝土工程,L,", 行(dgv, 4));
                // The flag is forced to "1" so the test can see that deleting a row clears it back
                // to "0".
                File.WriteAllText(文件(m, "bcxmhf.txt"), "1");
                选行(dgv, 4);
                调(form, "toolStripMenuItem4_Click_1");
                Assert.Equal("2,交通工程,J,", 行(dgv, 4));
                Assert.Equal("0", File.ReadAllText(文件(m, "bcxmhf.txt")));
                选行(dgv, 3);
                yd.答复.Enqueue("基坑开挖");
                // A newly added merge item carries a bare H, unlike the H0 left after its last
                // member is removed.
                调(form, "toolStripMenuItem3_Click_1");
                Assert.Equal("1.1.1.1,基坑开挖,H,", 行(dgv, 4));
                form.Close();
            }
        }

        [Fact]
        public void 删除构件行时构件退回模型列表()
        {
            using (模型 m = new 模型())
            using (对话框 yd = new 对话框 { 答 = DialogResult.Yes })
            {
                水利工程概算 form = 打开(m);
                Document doc = 文档(form);
                点(form, "button92");
                点(form, "button11");
                DataGridView dgv = 取<DataGridView>(form, "dataGridView1");
                ListView lv = 取<ListView>(form, "listView1");
                选行(dgv, 6);
                lv.Items[1].Selected = true;
                点(form, "button1");
                选行(dgv, 7);
                // Deleting an element row works like button2: the list returns to 12 items and
                // 10102 is shown again.
                调(form, "toolStripMenuItem4_Click_1");
                Assert.Equal("3.1.2,值班宿舍及文化福利房屋建筑,L,", 行(dgv, 7));
                Assert.Equal(12, lv.Items.Count);
                Assert.False(doc.GetElement(new ElementId(10102)).IsHidden(doc.ActiveView));
                form.Close();
            }
        }

        [Fact]
        public void J10保存划分到模型并重开读回()
        {
            using (模型 m = new 模型())
            using (对话框 yd = new 对话框 { 答 = DialogResult.Yes })
            {
                水利工程概算 form = 打开(m);
                点(form, "button92");
                点(form, "button11");
                DataGridView dgv = 取<DataGridView>(form, "dataGridView1");
                选行(dgv, 6);
                取<ListView>(form, "listView1").Items[2].Selected = true;
                点(form, "button1");
                // Switching to 临时 prompts for the unsaved 建筑 part and saves it on Yes. button6
                // then saves again, giving the second confirmation.
                点(form, "button95");
                点(form, "button6");
                Assert.Equal(new[] { "是否保存“建筑”最后的修改？", "已把项目划分保存到模型！", "已把项目划分保存到模型！" }, yd.消息);
                form.Close();

                Document bc = Document.Open(m.PathName);
                Assert.StartsWith("0,壹,建筑工程,jz;1,1,主体建筑工程,Z;", 全局(bc, "建筑"));
                // Element rows stay out of the global text. The element keeps its own 项目划分
                // parameter, holding the part code, the row index and the four row cells.
                Assert.DoesNotContain("10103", 全局(bc, "建筑"));
                Assert.StartsWith("0,肆,施工临时工程,;1,1,导流工程,;", 全局(bc, "临时"));
                Assert.Equal("jz,7,3.1.1.1,闸室底板,10103,3", 参数(bc, 10103, "项目划分"));
                Assert.Equal("271.842=体积271.842×1", 参数(bc, 10103, "数量"));

                // 重开：载入存的划分，构件行回到原处，未改动不算未保存
                form = 打开(m);
                点(form, "button92");
                dgv = 取<DataGridView>(form, "dataGridView1");
                // Reopening rebuilds the element row at index 7 from that parameter. With nothing
                // changed, button4 closes without a prompt, so the message count stays 3.
                Assert.Equal("3.1.1.1,闸室底板,10103,3", 行(dgv, 7));
                Assert.Equal("1", File.ReadAllText(文件(m, "bcxmhf.txt")));
                点(form, "button4");
                Assert.Equal(3, yd.消息.Count);
                Assert.True(form.IsDisposed);
            }
        }

        [Fact]
        public void 保存时同族第二个构件空的数量也按体积填上()
        {
            using (模型 m = new 模型())
            using (对话框 yd = new 对话框 { 答 = DialogResult.Yes })
            {
                水利工程概算 form = 打开(m);
                点(form, "button92");
                点(form, "button11");
                DataGridView dgv = 取<DataGridView>(form, "dataGridView1");
                ListView lv = 取<ListView>(form, "listView1");
                // 左闸墩、右闸墩同属“闸墩”族：给一个添加“数量”参数，另一个也带上了空的“数量”
                foreach (string mc in new[] { "左闸墩", "右闸墩" })
                {
                    选行(dgv, 6);
                    // Picks the list item by name, because list positions shift as elements move
                    // into the grid.
                    lv.Items.Cast<ListViewItem>().First(x => x.SubItems[1].Text == mc).Selected = true;
                    点(form, "button1");
                }
                点(form, "button6");
                form.Close();
                Document bc = Document.Open(m.PathName);
                // Both elements get a 数量 of one times their own volume, 101.941 each.
                Assert.Equal("101.941=体积101.941×1", 参数(bc, 10101, "数量"));
                Assert.Equal("101.941=体积101.941×1", 参数(bc, 10102, "数量"));
            }
        }

        [Fact]
        public void J11放置无设计占位构件并再选中()
        {
            using (模型 m = new 模型())
            using (对话框 yd = new 对话框 { 答 = DialogResult.Yes })
            {
                水利工程概算 form = 打开(m);
                Button wsj = 取<Button>(form, "button12");
                TabControl tab = 取<TabControl>(form, "tabControl1");
                // button12 stays disabled until radioButton4 is clicked.
                Assert.False(wsj.Enabled);
                取<RadioButton>(form, "radioButton4").PerformClick();
                // Entering placement mode shifts tabControl1 right of its usual Left of 3 and
                // shows label1.
                点(form, "button12");
                Assert.True(tab.Left > 3);
                Assert.True(取<Label>(form, "label1").Visible);
                Type kj = typeof(Control);
                // The protected mouse handlers are invoked through Control. Virtual dispatch
                // reaches the form's overrides, simulating a move and then a left press at (10,
                // 300).
                kj.GetMethod("OnMouseMove", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(form, new object[] { new MouseEventArgs(MouseButtons.None, 0, 10, 300, 0) });
                // The two queued answers supply the placeholder's name and unit, asked in that
                // order during the mouse press.
                yd.答复.Enqueue("截流戗堤");
                yd.答复.Enqueue("m3");
                kj.GetMethod("OnMouseDown", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(form, new object[] { new MouseEventArgs(MouseButtons.Left, 1, 10, 300, 0) });
                // wsjmc.txt holds one "name,id" line per placeholder, and the id is used to find
                // the placed instance.
                string[] mcid = File.ReadAllLines(文件(m, "wsjmc.txt")).Single().Split(',');
                Assert.Equal("截流戗堤", mcid[0]);
                int id = int.Parse(mcid[1]);
                Document doc = 文档(form);
                FamilyInstance sl = doc.GetElement(new ElementId(id)) as FamilyInstance;
                Assert.Equal("建筑无设计", sl.Symbol.Family.Name);
                XYZ d = (sl.Location as LocationPoint).Point;
                Assert.Equal(new[] { -90.0, -100.0 }, new[] { d.X, d.Y });
                Assert.Equal("截流戗堤", 参数(doc, id, "名称"));
                Assert.Equal("1", 参数(doc, id, "数量"));
                Assert.Equal("m3", 参数(doc, id, "单位"));
                // button96 leaves placement mode, restoring Left to 3 and disabling button12
                // again.
                点(form, "button96");
                Assert.Equal(3, tab.Left);
                Assert.False(wsj.Enabled);
                doc.Save();
                form.Close();

                // 重开窗口：无设计列表从wsjmc.txt读回，选中即在模型里选中该构件
                form = 打开(m);
                取<RadioButton>(form, "radioButton4").PerformClick();
                点(form, "button12");
                // After reopening, the placeholder list is read back from wsjmc.txt, and selecting
                // an entry selects its element in the Revit UI document.
                ComboBox mc = 取<ComboBox>(form, "comboBox33");
                Assert.Equal(new object[] { "截流戗堤" }, mc.Items.Cast<object>());
                mc.SelectedIndex = 0;
                Assert.Equal(new[] { new ElementId(id) }, 取<UIDocument>(form, "uidoc").Selection.GetElementIds());
                form.Close();
            }
        }
    }
}
