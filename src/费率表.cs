using System.Windows.Forms;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;

namespace 造价
{
    public partial class 费率表 : Form
    {
        public static string gcxzs = "";
        public static int yywz = 0;

        public 费率表(ExternalCommandData cmdData, string msg, ElementSet elements)
        {
            // [H] 费率表窗体待写
        }
    }
}
