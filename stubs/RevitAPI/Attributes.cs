// Stand-in for the Revit API (Autodesk.Revit.Attributes): the command attributes.
using System;

namespace Autodesk.Revit.Attributes
{
    /// <summary>
    /// This stub has only Manual, while the Revit API's TransactionMode also has ReadOnly.
    /// </summary>
    public enum TransactionMode
    {
        Manual,
    }

    public enum RegenerationOption
    {
        Manual,
    }

    [AttributeUsage(AttributeTargets.Class, Inherited = false)]
    public class TransactionAttribute : Attribute
    {
        public TransactionAttribute(TransactionMode mode)
        {
            Mode = mode;
        }

        public TransactionMode Mode { get; }
    }

    [AttributeUsage(AttributeTargets.Class, Inherited = false)]
    public class RegenerationAttribute : Attribute
    {
        public RegenerationAttribute(RegenerationOption option)
        {
            Option = option;
        }

        public RegenerationOption Option { get; }
    }
}
