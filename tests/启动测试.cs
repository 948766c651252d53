using System.IO;
using System.Linq;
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
                水利工程概算 form = new 水利工程概算(m.Cmd, "", new Autodesk.Revit.DB.ElementSet());
                dk.保留(form);
                form.Show();
                Assert.Contains("请选择工程性质！", dk.消息);
                Assert.True(Directory.Exists(Path.Combine(m.Dir, "示例工程")));
                form.Close();
            }
        }
    }
}
