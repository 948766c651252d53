/*
 * Holds a family name and tests whether a family matches it exactly; a null family never matches.
 */
using Autodesk.Revit.DB;

namespace 造价
{
    /// <summary>
    /// 按族名zname1查找已载入的族（FirstOrDefault的条件）。
    /// </summary>
    public class d
    {
        public string zname1 = "";

        public bool av(Family f)
        {
            return f != null && f.Name == zname1;
        }
    }
}
