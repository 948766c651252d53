/*
 * Revit command behind the 概算 button. It passes its command data to the estimate window, blocks
 * until the window closes, and then always returns Succeeded.
 */
using Autodesk.Revit.Attributes;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;

namespace 造价
{
    /// <summary>
    /// 打开水利工程概算主窗口（模态，窗口中的操作要开事务）。
    /// </summary>
    [Regeneration(RegenerationOption.Manual)]
    [Transaction(TransactionMode.Manual)]
    public class 概算 : IExternalCommand
    {
        public Result Execute(ExternalCommandData commandData, ref string message, ElementSet elements)
        {
            水利工程概算 form = new 水利工程概算(commandData, message, elements);
            form.ShowDialog();
            return Result.Succeeded;
        }
    }
}
