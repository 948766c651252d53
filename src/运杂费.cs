using System.Windows.Forms;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;

namespace 造价
{
    public partial class 运杂费 : Form
    {
        public static string docpath = "";
        public static string clmc = "";
        public static string clbh = "";
        public static string cldw = "";
        public static double yunzafei = 0;

        public 运杂费(ExternalCommandData cmdData, string msg, ElementSet elements)
        {
            // [H] 运杂费窗体待写
        }
    }
}
