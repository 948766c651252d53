/*
 * Runs the login command while the licence check fails. Cancelling the input returns Succeeded and
 * shows no message. Entering a user name throws. In both cases the ribbon panel stays disabled.
 */
using System;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using Xunit;

namespace 造价.Tests
{
    /// <summary>
    /// 登录是许可检查：这里没有许可服务器（设置指向127.0.0.1），登录被拒，概算面板保持不可用。
    /// </summary>
    public class 登录测试
    {
        static void 建面板()
        {
            // Clearing every ribbon tab before OnStartup makes each test build the panel from
            // scratch instead of reusing one left over from an earlier test.
            Autodesk.Windows.ComponentManager.Ribbon.Tabs.Clear();
            new Ribb1().OnStartup(new UIControlledApplication());
        }

        [Fact]
        public void 取消输入不连接直接返回()
        {
            建面板();
            using (模型 m = new 模型())
            using (对话框 dk = new 对话框())
            {
                // The queued null is the reply to the command's input prompt, so the command stops
                // before it tries to connect.
                dk.答复.Enqueue(null);
                string msg = "";
                Assert.Equal(Result.Succeeded, new 登录().Execute(m.Cmd, ref msg, new ElementSet()));
                Assert.Empty(dk.消息);
                Assert.False(Ribb1.ribbonSamplePanel1.Enabled);
            }
        }

        [Fact]
        public void 输入用户名密码被拒面板保持不可用()
        {
            建面板();
            using (模型 m = new 模型())
            using (对话框 dk = new 对话框())
            {
                dk.答复.Enqueue("张三");
                string msg = "";
                // ThrowsAny accepts any exception type, including derived ones, because the test
                // only cares that the refused login does not return normally.
                Assert.ThrowsAny<Exception>(() => new 登录().Execute(m.Cmd, ref msg, new ElementSet()));
                Assert.False(Ribb1.ribbonSamplePanel1.Enabled);
            }
        }
    }
}
