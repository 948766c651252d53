// Stand-in for the Revit API (Autodesk.Revit.Exceptions): the one exception the code catches.
using System;

namespace Autodesk.Revit.Exceptions
{
    public class OperationCanceledException : Exception
    {
        public OperationCanceledException()
        {
        }

        public OperationCanceledException(string message) : base(message)
        {
        }
    }
}
