/*
 * Startup tests for the estimating add-in. Opening the main 水利工程概算 window is expected to run its
 * Load, ask for the project nature and create 示例工程 under m.Dir. With a full estimate prepared,
 * every page of its six tab controls must draw without raising a thread exception. Ribb1.OnStartup
 * builds the panels and button, the 概算 command opens the window, and 执行命令 posts a command only
 * once the test enables the inner panel. Ribbon tests call 启动 first, so they don't see panel state
 * left behind by an earlier test.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Autodesk.Revit.UI;
using Xunit;

namespace 造价.Tests
{
    public class 启动测试
    {
        [Fact]
        public void 主窗口打开时运行Load并要求选择工程性质()
        {
            using (模型 m = new 模型())
            using (对话框 dk = new 对话框())
            {
                // An empty message string and an empty ElementSet are passed. Show raises Load,
                // and the asserts check the message it shows and the folder it creates.
                水利工程概算 form = new 水利工程概算(m.Cmd, "", new Autodesk.Revit.DB.ElementSet());
                dk.保留(form);
                form.Show();
                Assert.Contains("请选择工程性质！", dk.消息);
                Assert.True(Directory.Exists(Path.Combine(m.Dir, "示例工程")));
                form.Close();
            }
        }

        [Fact]
        public void 主窗口各选项卡的页逐个选中都能绘制()
        {
            using (模型 m = new 模型())
            using (对话框 dk = new 对话框())
            {
                // 概算附表测试的那份概算（工程性质、划分、定额库、独立费、材料、机械、主材），各页要读的文件都在：缺了文件的页照原程序抛异常
                概算附表测试.准备(m, 概算附表测试.独立);
                // Together with 准备, these three calls write the material, machinery and
                // main-material files that some pages read when they are first drawn.
                概算附表测试.材料(m);
                概算附表测试.机械(m);
                概算附表测试.主材(m);
                // The application and command data are rebuilt from m.PathName after the files are
                // written, and the form below is built with this new m.Cmd.
                m.App = new UIApplication(m.PathName);
                m.Cmd = new ExternalCommandData(m.App);
                水利工程概算 form = new 水利工程概算(m.Cmd, "", new Autodesk.Revit.DB.ElementSet());
                dk.保留(form);
                List<System.Exception> yc = new List<System.Exception>();
                // Exceptions thrown in event handlers during DoEvents go to
                // Application.ThreadException rather than failing the test. They are gathered here
                // and asserted empty after the loop, and the handler is removed in finally.
                System.Threading.ThreadExceptionEventHandler jl = (s, e) => yc.Add(e.Exception);
                Application.ThreadException += jl;
                try
                {
                    form.Show();
                    foreach (string mc in new[] { "tabControl1", "tabControl2", "tabControl3", "tabControl4", "tabControl5", "tabControl6" })
                    {
                        // The tab controls are private fields read by reflection. A renamed field
                        // makes GetField return null, and the test then fails with a
                        // NullReferenceException.
                        TabControl tc = (TabControl)typeof(水利工程概算).GetField(mc, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);
                        foreach (TabPage y in tc.TabPages)
                        {
                            // 连同外层的页一起选中，页才显示
                            for (Control x = y; x != null; x = x.Parent)
                            {
                                // The walk selects the innermost page first and then each
                                // enclosing page. A page nested two levels deep therefore makes
                                // two SelectedTab assignments.
                                if (x is TabPage) ((TabControl)x.Parent).SelectedTab = (TabPage)x;
                            }
                            // DoEvents lets the selection and paint handlers run. The page text is
                            // the assert message, so a failure names the page.
                            Application.DoEvents();
                            Assert.True(form.Visible, y.Text);
                        }
                    }
                }
                finally
                {
                    Application.ThreadException -= jl;
                }
                Assert.Empty(yc);
                form.Close();
            }
        }

        // 功能区是进程内唯一的，每次先清空再由插件的 OnStartup 重建
        static void 启动()
        {
            Autodesk.Windows.ComponentManager.Ribbon.Tabs.Clear();
            // OnStartup must return Succeeded, and it fills the static Ribb1 panel fields that the
            // ribbon tests read.
            Assert.Equal(Result.Succeeded, new Ribb1().OnStartup(new UIControlledApplication()));
        }

        [Fact]
        public void 启动时建概算面板且面板不可用()
        {
            启动();
            Assert.Equal("水利工程概算", Ribb1.ribbonSamplePanel1.Name);
            Assert.False(Ribb1.ribbonSamplePanel1.Enabled);
            PushButton an = Assert.IsType<PushButton>(Ribb1.ribbonSamplePanel1.GetItems().Single());
            Assert.Equal("概算", an.ItemText);
            Assert.Equal("造价.概算", an.ClassName);
            // The outer ribbonSamplePanel stays enabled while ribbonSamplePanel1 starts disabled.
            Assert.True(Ribb1.ribbonSamplePanel.Enabled);
        }

        [Fact]
        public void 概算命令打开主窗口()
        {
            using (模型 m = new 模型())
            using (对话框 dk = new 对话框())
            {
                // The command is found by assembly path and full type name. The test then looks
                // for a 水利工程概算 instance in dk.已关.
                Result jg = m.App.RunCommand(typeof(概算).Assembly.Location, "造价.概算");
                Assert.Equal(Result.Succeeded, jg);
                Assert.Contains(dk.已关, f => f is 水利工程概算);
                Assert.Contains("请选择工程性质！", dk.消息);
            }
        }

        [Fact]
        public void 执行命令只在面板可用时发出概算()
        {
            启动();
            using (模型 m = new 模型())
            {
                string xx = "";
                Assert.Equal(Result.Succeeded, new 执行命令().Execute(m.Cmd, ref xx, new Autodesk.Revit.DB.ElementSet()));
                // With ribbonSamplePanel1 disabled as 启动 leaves it, Execute still returns
                // Succeeded but posts nothing. After the panel is enabled, exactly one command is
                // posted, and its name ends in %概算.
                Assert.Empty(m.App.PostedCommands);
                Ribb1.ribbonSamplePanel1.Enabled = true;
                Assert.Equal(Result.Succeeded, new 执行命令().Execute(m.Cmd, ref xx, new Autodesk.Revit.DB.ElementSet()));
                Assert.EndsWith("%概算", m.App.PostedCommands.Single().Name);
            }
        }
    }
}
