using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using Autodesk.Revit.UI.Selection;
using Autodesk.Revit.Attributes;
using System.Windows.Forms;
namespace 造价
{
    [Regeneration(RegenerationOption.Manual)]
    [Transaction(TransactionMode.Manual)]
    public class 读取参数 : IExternalCommand
    {
        /// <summary>
        /// Static fields carry input and output: callers set elemid and csmc before running and
        /// read csz afterwards.
        /// </summary>
        public static Document doc;
        public static Element elem;
        public static string csmc = "";
        public static string csz = "";
        public static string elemid;


        public Result Execute(ExternalCommandData data, ref string msg, ElementSet ele)
        {
            UIApplication uiapp = data.Application;
            UIDocument uidoc = uiapp.ActiveUIDocument;
            doc = uidoc.Document;


            try
            {

                // elemid must be an integer string. Any failure, such as a bad id, a missing
                // element or a missing parameter, lands in the catch, and csz is cleared.
                int a1 = int.Parse(elemid);
                ElementId elemid2 = new ElementId(a1);
                Element elem1 = doc.GetElement(elemid2);
                Parameter parm1 = elem1.LookupParameter(csmc);
                csz = parm1.AsString();
                return Result.Succeeded;
            }
            catch
            {
                // Failed is returned on failure, so callers can tell from the result
                // whether csz was updated.
                csz = "";
                return Result.Failed;
            }
        }

    }
}
