/*
 * Opens the Word document named by the static filename in a new, visible Word window and places
 * that window on the screen. The opened document and the application stay in the static doc and
 * app fields after Execute returns.
 */
using System.Windows.Forms;
using Autodesk.Revit.UI;
using Autodesk.Revit.DB;
using Autodesk.Revit.Attributes;

using Word = Microsoft.Office.Interop.Word;
using System.Reflection;
using Microsoft.Office.Interop.Excel;

namespace 造价
{
    public class 打开Word
    {
        public static Word.Document doc;
        public static Word.Application app = null;

        public static string filename;
        public void Execute()
        {
            app = new Word.Application();
            Word.Documents docs = app.Documents;

            //打开某文档，并将文档对象赋给doc  
            object Name = filename;
            // Missing.Value fills each optional COM argument so Word uses its defaults; Open takes
            // all of them by ref.
            object ConAdm = Missing.Value;
            object Temp = Missing.Value;
            object ReadOnly = Missing.Value;
            object IsVis = Missing.Value;
            object Miss = Missing.Value;
            object First = Missing.Value;
            object PassW = Missing.Value;
            object Repair = Missing.Value;
            object Cendig = Missing.Value;
            object Revert = Missing.Value;
            object PassD = Missing.Value;
            object RData = Missing.Value;
            object Penco = Missing.Value;
            object Code = Missing.Value;
            object Awea = Missing.Value;

            doc = docs.Open(ref Name, ref ConAdm, ref Temp, ref ReadOnly, ref IsVis, ref Miss, ref First, ref PassW, ref Repair, ref Cendig, ref Revert, ref PassD, ref RData, ref Penco, ref Code, ref Awea);
            app.Visible = true;
            int iWidth = Screen.PrimaryScreen.Bounds.Width;
            int iHeight = Screen.PrimaryScreen.Bounds.Height;
            // Normal state is set before sizing so the Height, Width, Top and Left values below
            // define the window.
            app.WindowState = Word.WdWindowState.wdWindowStateNormal;
            app.Height = iHeight;
            // On a 1920x1080 screen the window gets Height 1080, Width 640 + 192 = 832 and Left
            // 480 + 137 = 617, integer division dropping remainders.
            app.Width = iWidth / 3 + iWidth / 10;
            app.Top = 0;
            app.Left = iWidth / 4 + iWidth / 14;
        }
    }
}
