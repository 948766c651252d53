// Stand-in for the Office interop (Excel): the enumerations the add-in uses, with Excel's values.
namespace Microsoft.Office.Interop.Excel
{
    public enum XlLineStyle
    {
        xlContinuous = 1
    }

    public enum XlHAlign
    {
        xlHAlignCenter = -4108
    }

    public enum XlWindowState
    {
        xlMaximized = -4137
    }
}
