/*
 * Removes named parameters from the family of one family instance and reloads that family into the
 * project. The caller sets elemid to the instance's integer id as text, fills csmc with parameter
 * names and sets csgs to how many names to use. Execute opens the family for editing, deletes each
 * family parameter whose name matches, and loads the family back.
 */
using System.Windows.Forms;
using Autodesk.Revit.UI;
using Autodesk.Revit.DB;
using Autodesk.Revit.Attributes;

namespace 造价
{
    [Autodesk.Revit.Attributes.TransactionAttribute(TransactionMode.Manual)]
    [Autodesk.Revit.Attributes.RegenerationAttribute(RegenerationOption.Manual)]
    public class 删除参数 : IExternalCommand
    {
        public static string elemid;
        public static string[] csmc = new string[20];
        public static int csgs;
        public Autodesk.Revit.UI.Result Execute(Autodesk.Revit.UI.ExternalCommandData data, ref string msg, Autodesk.Revit.DB.ElementSet ele)
        {
            Autodesk.Revit.UI.UIApplication app = data.Application;
            Autodesk.Revit.UI.UIDocument ui =app.ActiveUIDocument;
            Autodesk.Revit.DB.Document doc = ui.Document;
            // int.Parse throws FormatException on non-numeric text and ArgumentNullException on
            // null.
            int id = int.Parse(elemid);
            Autodesk.Revit.DB.ElementId elemId = new Autodesk.Revit.DB.ElementId(id);//拿到的ID要转成对应的类型
            Autodesk.Revit.DB.Element e = doc.GetElement(elemId);
            Autodesk.Revit.DB.FamilyInstance family = e as Autodesk.Revit.DB.FamilyInstance;//拿到具体类型的构件
            Autodesk.Revit.DB.FamilySymbol symbl = family.Symbol;//根据构件得到族类型Symbol
            Autodesk.Revit.DB.Family fm = symbl.Family;
            // EditFamily opens a separate family document; it is loaded back into doc after the
            // parameters are removed.
            Autodesk.Revit.DB.Document df = doc.EditFamily(fm);//拿到构件对应族的文档
            Autodesk.Revit.DB.Transaction app2 = new Transaction(df, "删除参数");
            app2.Start();
            // Names are read from csmc[1] through csmc[csgs]; csmc[0] is never read, and csgs
            // above 19 runs past the 20-slot array.
            for (int i = 1; i <= csgs; i++)
            {
                foreach (Autodesk.Revit.DB.FamilyParameter param in df.FamilyManager.Parameters)
                {
                    if (param.Definition.Name == csmc[i])
                    {
                        
                        df.FamilyManager.RemoveParameter(param);
                    }
                }
            }
            app2.Commit();
            // Loading the edited family back into doc carries the removals into the project.
            df.LoadFamily(doc);
            return Autodesk.Revit.UI.Result.Succeeded;
        }
    }
}
