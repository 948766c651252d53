/*
 * Holds static state of this form class, shared by every instance and all its partial parts,
 * initialized to empty strings and zero.
 */
using System.IO;
using System.Windows.Forms;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using Excel = Microsoft.Office.Interop.Excel;
using FileMode = System.IO.FileMode;

namespace 造价
{
    public partial class 水利工程概算 : Form
    {
        public static string path = "";
        public static string docpath = "";
        public static string xinjan = "";
        public static double MiscFeeRate = 0;
    }
}
