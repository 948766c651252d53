// Stand-in for the Revit API (Autodesk.Revit.ApplicationServices): the application object, named by the code only.
namespace Autodesk.Revit.ApplicationServices
{
    public class Application
    {
        internal Application()
        {
        }
    }
}
