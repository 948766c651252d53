// Stand-in for the Office interop (Excel): an in-memory worksheet with cells, a used range, a selection and paste.
using System;
using System.Globalization;
using System.Runtime.InteropServices;
using XRange = Microsoft.Office.Interop.Excel.Range;

namespace Microsoft.Office.Interop.Excel
{
    /// <summary>All members of a worksheet; <see cref="Worksheet"/> is the type callers name.</summary>
    public class _Worksheet
    {
        internal readonly SheetData Data = new SheetData();
        internal readonly _Workbook WorkbookInternal;
        internal XRange SelectionInternal;
        readonly RangeAccessor range;
        readonly HPageBreaks pageBreaks = new HPageBreaks();

        internal _Worksheet(_Workbook wb, string name)
        {
            WorkbookInternal = wb;
            Name = name;
            range = new RangeAccessor(this);
        }

        public string Name { get; set; }

        /// <summary>Every cell of the sheet; Cells[row, column] is one cell (dynamic, as with the
        /// interop assembly), and Cells[row, column] = x sets its value.</summary>
        public XRange Cells
        {
            get { return new XRange(this, 1, 1, Address.MaxRows, Address.MaxColumns); }
        }

        /// <summary>Range["A1"], Range["A3:F9"], Range["3:201"], Range[cell1, cell2].</summary>
        public RangeAccessor Range
        {
            get { return range; }
        }

        public XRange get_Range(object Cell1, object Cell2 = null)
        {
            int r1, c1, r2, c2;
            Address.Bounds(Cell1, out r1, out c1, out r2, out c2);
            if (Cell2 != null && !(Cell2 is System.Reflection.Missing))
            {
                int s1, d1, s2, d2;
                Address.Bounds(Cell2, out s1, out d1, out s2, out d2);
                return new XRange(this, Math.Min(r1, s1), Math.Min(c1, d1), Math.Max(r2, s2), Math.Max(c2, d2));
            }
            return new XRange(this, r1, c1, r2, c2);
        }

        /// <summary>From A1 to the last row and last column that hold a value or formula (A1 alone
        /// on an empty sheet).</summary>
        public XRange UsedRange
        {
            get
            {
                return new XRange(this, 1, 1, Math.Max(1, Data.LastRow), Math.Max(1, Data.LastColumn));
            }
        }

        public HPageBreaks HPageBreaks
        {
            get { return pageBreaks; }
        }

        /// <summary>Makes this the active sheet of its workbook.</summary>
        public void Select(object Replace = null)
        {
            Activate();
        }

        internal void Activate()
        {
            WorkbookInternal.ActiveSheetInternal = (Worksheet)this;
        }

        /// <summary>The sheet's selected range (A1 until something is selected).</summary>
        internal XRange Selection
        {
            get { return SelectionInternal ?? new XRange(this, 1, 1, 1, 1); }
        }

        /// <summary>Pastes the application's clipboard with its top-left cell at Destination, or
        /// at the top-left cell of this sheet's selection.</summary>
        public void Paste(object Destination = null, object Link = null)
        {
            CellData[,] grid = WorkbookInternal.App.Clipboard;
            if (grid == null)
            {
                throw new COMException("Paste method of Worksheet class failed", unchecked((int)0x800A03EC));
            }
            XRange dest = Destination as XRange ?? Selection;
            dest.Sheet.Data.Paste(dest.R1, dest.C1, grid);
            dest.Sheet.SelectionInternal = new XRange(dest.Sheet, dest.R1, dest.C1,
                dest.R1 + grid.GetLength(0) - 1, dest.C1 + grid.GetLength(1) - 1);
        }

        // Test helpers: Excel has none of these.

        /// <summary>The value of a cell (the formula text for a formula cell), null when empty.</summary>
        public object GetValue(int row, int column)
        {
            CellData cell = Data.Get(row, column);
            return cell == null ? null : cell.Read();
        }

        /// <summary>The formula of a cell, or null when it holds none.</summary>
        public string GetFormula(int row, int column)
        {
            CellData cell = Data.Get(row, column);
            return cell == null ? null : cell.Formula;
        }

        /// <summary>The cell's formula or value as text; "" when empty.</summary>
        public string GetText(int row, int column)
        {
            CellData cell = Data.Get(row, column);
            return cell == null ? "" : cell.ReadFormula();
        }

        /// <summary>The comment added to a cell, or null.</summary>
        public string GetComment(int row, int column)
        {
            CellData cell = Data.Get(row, column);
            return cell == null ? null : cell.Comment;
        }

        /// <summary>The texts of one row, columns 1 to <see cref="LastColumn"/>.</summary>
        public string[] GetRowTexts(int row)
        {
            int n = Data.LastColumn;
            var a = new string[n];
            for (int c = 1; c <= n; c++)
            {
                a[c - 1] = GetText(row, c);
            }
            return a;
        }

        /// <summary>The last row holding a value or formula (0 when the sheet is empty).</summary>
        public int LastRow
        {
            get { return Data.LastRow; }
        }

        /// <summary>The last column holding a value or formula (0 when the sheet is empty).</summary>
        public int LastColumn
        {
            get { return Data.LastColumn; }
        }

        /// <summary>How many page breaks were added (they are otherwise ignored).</summary>
        public int PageBreakCount
        {
            get { return pageBreaks.Added; }
        }
    }

    /// <summary>A worksheet of an in-memory workbook.</summary>
    public class Worksheet : _Worksheet
    {
        internal Worksheet(_Workbook wb, string name) : base(wb, name)
        {
        }

        public Workbook Workbook
        {
            get { return (Workbook)WorkbookInternal; }
        }
    }

    /// <summary>What Worksheet.Range is: indexed with one address or two corners.</summary>
    public sealed class RangeAccessor
    {
        readonly _Worksheet ws;

        internal RangeAccessor(_Worksheet ws)
        {
            this.ws = ws;
        }

        public XRange this[object Cell1]
        {
            get { return ws.get_Range(Cell1, null); }
        }

        public XRange this[object Cell1, object Cell2]
        {
            get { return ws.get_Range(Cell1, Cell2); }
        }
    }

    /// <summary>Horizontal page breaks: accepted and counted, not rendered.</summary>
    public class HPageBreaks
    {
        internal int Added;

        public object Add(object Before)
        {
            Added++;
            return null;
        }
    }
}
