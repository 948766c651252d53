/*
 * Round-trips parameters on element 10101 through five external commands, which take their inputs
 * and return their results through static fields instead of arguments. 个数 sets the id and name on
 * 有无参数, runs it, and reads the count it leaves in gs. 添加参数 and 删除参数 take the names in csmc
 * starting at index 1, with the count in csgs.
 */
using Autodesk.Revit.DB;
using Xunit;

namespace 造价.Tests
{
    /// <summary>
    /// 有无参数/添加参数/修改参数/读取参数/删除参数在替身模型上的往返。
    /// </summary>
    public class 参数测试
    {
        /// <summary>
        /// Shared message buffer passed by ref to every Execute. Its contents are never checked.
        /// </summary>
        static string msg = "";

        static int 个数(模型 m, string id, string mc)
        {
            有无参数.elemid = id;
            有无参数.csmc = mc;
            new 有无参数().Execute(m.Cmd, ref msg, new ElementSet());
            return 有无参数.gs;
        }

        [Fact]
        public void 添加修改读取删除参数并存入模型文件()
        {
            using (模型 m = new 模型())
            {
                Assert.Equal(0, 个数(m, "10101", "定额"));
                添加参数.elemid = "10101";
                添加参数.csmc[1] = "定额";
                添加参数.csmc[2] = "人工";
                添加参数.csgs = 2;
                new 添加参数().Execute(m.Cmd, ref msg, new ElementSet());
                Assert.Equal(1, 个数(m, "10101", "定额"));
                Assert.Equal(1, 个数(m, "10101", "人工"));

                修改参数.elemid = "10101";
                修改参数.csmc = "定额";
                修改参数.csz = "40001,100m3";
                new 修改参数().Execute(m.Cmd, ref msg, new ElementSet());
                // Saving and then reopening the path confirms that the value reached the file, not
                // only the open document.
                m.Doc.Save();

                Document saved = Document.Open(m.PathName);
                Assert.Equal("40001,100m3", saved.GetElement(new ElementId(10101)).LookupParameter("定额").AsString());
                读取参数.elemid = "10101";
                读取参数.csmc = "定额";
                new 读取参数().Execute(m.Cmd, ref msg, new ElementSet());
                Assert.Equal("40001,100m3", 读取参数.csz);

                删除参数.elemid = "10101";
                删除参数.csmc[1] = "定额";
                删除参数.csgs = 1;
                new 删除参数().Execute(m.Cmd, ref msg, new ElementSet());
                // Deleting 定额 leaves 人工 in place, so only the listed names are removed.
                Assert.Equal(0, 个数(m, "10101", "定额"));
                Assert.Equal(1, 个数(m, "10101", "人工"));
            }
        }

        [Fact]
        public void 未知参数或构件读作没有()
        {
            using (模型 m = new 模型())
            {
                Assert.Equal(0, 个数(m, "10101", "不存在的参数"));
                Assert.Equal(0, 个数(m, "99999", "名称"));
                // Static fields keep their values across commands and tests, so csz is seeded
                // first to prove that a missing parameter resets it to empty.
                读取参数.csz = "旧值";
                读取参数.elemid = "10101";
                读取参数.csmc = "不存在的参数";
                new 读取参数().Execute(m.Cmd, ref msg, new ElementSet());
                Assert.Equal("", 读取参数.csz);
                修改参数.elemid = "10101";
                修改参数.csmc = "不存在的参数";
                修改参数.csz = "x";
                // Changing a parameter the element does not have makes the command report Failed.
                Assert.Equal(Autodesk.Revit.UI.Result.Failed, new 修改参数().Execute(m.Cmd, ref msg, new ElementSet()));
            }
        }
    }
}
