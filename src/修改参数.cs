/*
 * Revit command that sets one parameter on one element inside its own transaction. The caller sets
 * elemid, csmc and csz before running it.
 */
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using Autodesk.Revit.Attributes;

namespace 造价
{
    /// <summary>
    /// 调用前设置elemid、csmc和csz，把构件elemid的文字参数csmc改为csz。
    /// </summary>
    [Regeneration(RegenerationOption.Manual)]
    [Transaction(TransactionMode.Manual)]
    public class 修改参数 : IExternalCommand
    {
        public static string elemid;
        public static string csmc = "";
        public static string csz = "";

        public Result Execute(ExternalCommandData data, ref string msg, ElementSet ele)
        {
            Document doc = data.Application.ActiveUIDocument.Document;
            try
            {
                // Any exception returns Failed, for example a non-numeric id, an element that is
                // not found, or a missing parameter that leaves parm null.
                Element elem = doc.GetElement(new ElementId(int.Parse(elemid)));
                Parameter parm = elem.LookupParameter(csmc);
                Transaction ts = new Transaction(doc, "修改参数");
                ts.Start();
                // The string overload of Set is used, so csz is passed as text whatever the
                // parameter's type.
                parm.Set(csz);
                ts.Commit();
                return Result.Succeeded;
            }
            catch
            {
                return Result.Failed;
            }
        }
    }
}
