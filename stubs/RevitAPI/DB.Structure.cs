// Stand-in for the Revit API (Autodesk.Revit.DB.Structure): the structural type of a new instance.
namespace Autodesk.Revit.DB.Structure
{
    public enum StructuralType
    {
        NonStructural,
    }
}
