/*
 * Gives each test its own copy of the example Revit model in a fresh temporary folder, opens it as
 * a UIApplication with command data, and deletes the folder when disposed.
 */
using System;
using System.IO;
using Autodesk.Revit.UI;

namespace 造价.Tests
{
    /// <summary>
    /// 每个测试用示例模型的一份副本（在临时目录），并给出命令数据。
    /// </summary>
    public class 模型 : IDisposable
    {
        public string Dir;
        public string PathName;
        public UIApplication App;
        public ExternalCommandData Cmd;

        public 模型()
        {
            // Formatting the GUID with "N" gives 32 hex digits with no hyphens, so tests running
            // side by side never share a folder.
            Dir = Path.Combine(Path.GetTempPath(), "zj" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(Dir);
            PathName = Path.Combine(Dir, "示例工程.rvt");
            File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "examples", "示例工程.rvt"), PathName);
            App = new UIApplication(PathName);
            Cmd = new ExternalCommandData(App);
        }

        public Autodesk.Revit.DB.Document Doc
        {
            get { return App.ActiveUIDocument.Document; }
        }

        public void Dispose()
        {
            // Cleanup errors, such as a file that is still locked, are swallowed so that Dispose
            // never throws out of a using block.
            try { Directory.Delete(Dir, true); } catch { }
        }
    }
}
