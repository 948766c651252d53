/*
 * Revit external event handler that makes the view whose id is held in the static stid the active
 * view.
 */
#region Namespaces
using System;

using Autodesk.Revit.Attributes;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
#endregion


namespace 造价
{
  public class 视图选择 : IExternalEventHandler
    {
        /// <summary>
        /// The caller sets this before raising the event. If the id is not a view, the cast yields
        /// null.
        /// </summary>
        public static ElementId stid;
        public void Execute(UIApplication app)
        {
            Autodesk.Revit.ApplicationServices.Application rvtApp = app.Application;
            Document doc = app.ActiveUIDocument.Document;
            UIDocument uidoc = app.ActiveUIDocument;
            Autodesk.Revit.DB.View myView = doc.GetElement(stid) as Autodesk.Revit.DB.View;
            uidoc.ActiveView = myView;
        }
        public String GetName()
        {
            return "创建实例";
        }
    }
}
