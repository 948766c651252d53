/*
 * Creates two ribbon panels at startup, each with one push button that runs a command class from
 * this same assembly by its full type name. The estimate panel starts disabled, and both panels
 * are kept in static fields so that other code can reach them.
 */
using System.Reflection;
using Autodesk.Revit.UI;

namespace 造价
{
    /// <summary>
    /// 插件入口：建“登录”面板和“水利工程概算”面板，后者在登录成功前不可用。
    /// </summary>
    public class Ribb1 : IExternalApplication
    {
        public static RibbonPanel ribbonSamplePanel;
        public static RibbonPanel ribbonSamplePanel1;

        public Result OnStartup(UIControlledApplication application)
        {
            string dllpath = Assembly.GetExecutingAssembly().Location;
            ribbonSamplePanel = application.CreateRibbonPanel("登录");
            ribbonSamplePanel.AddItem(new PushButtonData("登录", "登录", dllpath, "造价.登录"));
            ribbonSamplePanel1 = application.CreateRibbonPanel("水利工程概算");
            ribbonSamplePanel1.AddItem(new PushButtonData("概算", "概算", dllpath, "造价.概算"));
            // The panel stays disabled until other code sets Enabled through the static field.
            ribbonSamplePanel1.Enabled = false;
            return Result.Succeeded;
        }

        public Result OnShutdown(UIControlledApplication application)
        {
            return Result.Succeeded;
        }
    }
}
