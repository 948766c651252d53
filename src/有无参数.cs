/*
 * Revit command that counts the parameters with a given name on one element. The caller sets
 * elemid and csmc first, then reads gs.
 */
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using Autodesk.Revit.Attributes;

namespace 造价
{
    /// <summary>
    /// 调用前设置elemid和csmc，执行后gs为构件上名为csmc的参数个数（0为没有）。
    /// </summary>
    [Regeneration(RegenerationOption.Manual)]
    [Transaction(TransactionMode.Manual)]
    public class 有无参数 : IExternalCommand
    {
        public static string elemid;
        public static string csmc = "";
        public static int gs = 0;

        public Result Execute(ExternalCommandData data, ref string msg, ElementSet ele)
        {
            Document doc = data.Application.ActiveUIDocument.Document;
            // Cleared first, so a value from an earlier run never survives.
            gs = 0;
            try
            {
                Element elem = doc.GetElement(new ElementId(int.Parse(elemid)));
                gs = elem.GetParameters(csmc).Count;
            }
            catch
            {
                // Any failure, such as a bad id or a missing element, also yields 0, and the
                // command still returns Succeeded.
                gs = 0;
            }
            return Result.Succeeded;
        }
    }
}
