using System.Windows.Forms;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;

namespace 造价
{
    public partial class 材机统计 : Form
    {
        public static string jxdekmc = "";
        public static string zhuanye = "";

        public 材机统计(ExternalCommandData cmdData, string msg, ElementSet elements)
        {
            // [H] 材机统计窗体待写
        }
    }
}
