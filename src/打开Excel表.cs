using System;
using System.Windows.Forms;
using Autodesk.Revit.UI;
using Autodesk.Revit.DB;
using Autodesk.Revit.Attributes;


using Microsoft.Office.Interop.Excel;
using Application = Microsoft.Office.Interop.Excel.Application;

namespace 造价
{
    /// <summary>
    /// Opens the workbook filename in a new visible, maximized Excel instance and looks up the
    /// sheet named gzbmc.
    /// </summary>
    public class 打开Excel表 : IExternalCommand
    {
        public static Application app = null;
        public static Workbook wb = null;
        public static Worksheet ws = null;
        public static string filename;
        public static string gzbmc;
        public Autodesk.Revit.UI.Result Execute(Autodesk.Revit.UI.ExternalCommandData data, ref string msg, Autodesk.Revit.DB.ElementSet ele)
        {
            try
            {
                // ws and app are reset so a failed call neither leaves the sheet from an earlier
                // call nor quits the Excel that an earlier call opened.
                ws = null;
                app = null;
                app = new Application();
                int s = filename.LastIndexOf("\\");
                string fn = filename.Substring(s + 1);
                wb = app.Workbooks.Open(filename);

                // The indexer takes a sheet name; a missing name makes Excel throw.
                ws = wb.Worksheets[gzbmc];
                app.Visible = true;
                int iWidth = Screen.PrimaryScreen.Bounds.Width;
                int iHeight = Screen.PrimaryScreen.Bounds.Height;
                app.WindowState = XlWindowState.xlMaximized;
                return Autodesk.Revit.UI.Result.Succeeded;
            }
            catch (Autodesk.Revit.Exceptions.OperationCanceledException e)
            {
                msg = e.Message;
                return Autodesk.Revit.UI.Result.Failed;
            }
            catch (Exception)
            {
                // A workbook or sheet that Excel cannot open leaves no hidden Excel running.
                if (app != null)
                {
                    app.Quit();
                    app = null;
                }
                throw;
            }

        }
    }
}
