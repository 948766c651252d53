/*
 * Revit command that adds missing text instance parameters to the family of one placed element,
 * then loads the edited family back into the open project. It takes its inputs from static fields,
 * which must be set before it runs.
 */
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using Autodesk.Revit.Attributes;

namespace 造价
{
    /// <summary>
    /// 给构件elemid的族添加实例文字参数csmc[1..csgs]（0号不用），再把族载入回项目。
    /// </summary>
    [Regeneration(RegenerationOption.Manual)]
    [Transaction(TransactionMode.Manual)]
    public class 添加参数 : IExternalCommand
    {
        /// <summary>
        /// The element id as text, parsed as an integer. The element must be a family instance.
        /// </summary>
        public static string elemid;
        public static string[] csmc = new string[20];
        public static int csgs;

        public Result Execute(ExternalCommandData data, ref string msg, ElementSet ele)
        {
            Document doc = data.Application.ActiveUIDocument.Document;
            FamilyInstance family = doc.GetElement(new ElementId(int.Parse(elemid))) as FamilyInstance;
            Family fm = family.Symbol.Family;
            Document df = doc.EditFamily(fm);
            Transaction ts = new Transaction(df, "添加参数");
            ts.Start();
            // Names already in the family are skipped, so running again adds nothing twice. csgs
            // can be at most 19, the last index of csmc.
            for (int i = 1; i <= csgs; i++)
            {
                bool you = false;
                foreach (FamilyParameter param in df.FamilyManager.Parameters)
                {
                    if (param.Definition.Name == csmc[i])
                    {
                        you = true;
                    }
                }
                if (!you)
                {
                    df.FamilyManager.AddParameter(csmc[i], BuiltInParameterGroup.PG_TEXT, ParameterType.Text, true);
                }
            }
            ts.Commit();
            df.LoadFamily(doc);
            return Result.Succeeded;
        }
    }
}
