// Stand-in for the Office interop (Excel): a block of cells on an in-memory worksheet.
using System;
using System.Globalization;
using System.Runtime.InteropServices;

namespace Microsoft.Office.Interop.Excel
{
    /// <summary>A rectangle of cells. Values and formulas go to the sheet; formatting is accepted
    /// and not kept beyond this object.</summary>
    public class Range
    {
        internal readonly _Worksheet Sheet;
        internal readonly int R1, C1, R2, C2;
        readonly int axis; // 0 cells, 1 rows, 2 columns (only Count differs)

        internal Range(_Worksheet sheet, int r1, int c1, int r2, int c2, int axis = 0)
        {
            Sheet = sheet;
            R1 = Math.Min(r1, r2);
            R2 = Math.Max(r1, r2);
            C1 = Math.Min(c1, c2);
            C2 = Math.Max(c1, c2);
            this.axis = axis;
            Font = new Font();
            Borders = new Borders();
        }

        bool Single
        {
            get { return R1 == R2 && C1 == C2; }
        }

        /// <summary>A cell relative to the top-left cell (Cells[1,1] is that cell). The result is
        /// dynamic, as with the interop assembly; setting it sets the cell's value.</summary>
        public dynamic this[object RowIndex, object ColumnIndex]
        {
            get
            {
                int r = R1 + Address.Index(RowIndex, false) - 1;
                int c = C1 + Address.Index(ColumnIndex, true) - 1;
                return new Range(Sheet, r, c, r, c);
            }
            set
            {
                int r = R1 + Address.Index(RowIndex, false) - 1;
                int c = C1 + Address.Index(ColumnIndex, true) - 1;
                Sheet.Data.SetValue(r, c, (object)value);
            }
        }

        /// <summary>The cell's value (the formula text for a formula cell, null when empty); for
        /// several cells a 1-based object[,]. Setting it fills every cell.</summary>
        public object Value
        {
            get
            {
                if (Single)
                {
                    CellData cell = Sheet.Data.Get(R1, C1);
                    return cell == null ? null : cell.Read();
                }
                return Grid(cell => cell == null ? null : cell.Read());
            }
            set
            {
                object[,] arr = value as object[,];
                for (int r = R1; r <= R2; r++)
                {
                    for (int c = C1; c <= C2; c++)
                    {
                        Sheet.Data.SetValue(r, c, arr == null ? value : FromArray(arr, r - R1, c - C1));
                    }
                }
            }
        }

        /// <summary>The same as <see cref="Value"/> (the add-in uses both spellings late-bound).</summary>
        public object value
        {
            get { return Value; }
            set { Value = value; }
        }

        public object get_Value(object RangeValueDataType = null)
        {
            return Value;
        }

        public void set_Value(object RangeValueDataType, object value)
        {
            Value = value;
        }

        /// <summary>The formula ("" when empty, the value as text for a constant); for several
        /// cells a 1-based object[,]. A text not starting with "=" is stored as a constant.
        /// Formulas are kept as written and never calculated.</summary>
        public object Formula
        {
            get
            {
                if (Single)
                {
                    CellData cell = Sheet.Data.Get(R1, C1);
                    return cell == null ? "" : cell.ReadFormula();
                }
                return Grid(cell => cell == null ? "" : cell.ReadFormula());
            }
            set
            {
                object[,] arr = value as object[,];
                for (int r = R1; r <= R2; r++)
                {
                    for (int c = C1; c <= C2; c++)
                    {
                        Sheet.Data.SetFormula(r, c, arr == null ? value : FromArray(arr, r - R1, c - C1));
                    }
                }
            }
        }

        /// <summary>The same as <see cref="Formula"/>.</summary>
        public object formula
        {
            get { return Formula; }
            set { Formula = value; }
        }

        object Grid(Func<CellData, object> read)
        {
            var arr = (object[,])Array.CreateInstance(typeof(object), new[] { R2 - R1 + 1, C2 - C1 + 1 }, new[] { 1, 1 });
            for (int r = R1; r <= R2; r++)
            {
                for (int c = C1; c <= C2; c++)
                {
                    arr[r - R1 + 1, c - C1 + 1] = read(Sheet.Data.Get(r, c));
                }
            }
            return arr;
        }

        static object FromArray(object[,] arr, int i, int j)
        {
            int r = arr.GetLowerBound(0) + i;
            int c = arr.GetLowerBound(1) + j;
            if (r > arr.GetUpperBound(0) || c > arr.GetUpperBound(1))
            {
                return null;
            }
            return arr[r, c];
        }

        // Formatting: accepted, not rendered.
        public object NumberFormat { get; set; }
        public object NumberFormatLocal { get; set; }
        public object RowHeight { get; set; }
        public object VerticalAlignment { get; set; }
        public Font Font { get; private set; }
        public Borders Borders { get; private set; }

        public object Merge(object Across = null)
        {
            return null;
        }

        /// <summary>The same cells; Count gives the number of rows.</summary>
        public Range Rows
        {
            get { return new Range(Sheet, R1, C1, R2, C2, 1); }
        }

        /// <summary>The same cells; Count gives the number of columns.</summary>
        public Range Columns
        {
            get { return new Range(Sheet, R1, C1, R2, C2, 2); }
        }

        public int Count
        {
            get
            {
                int rows = R2 - R1 + 1, cols = C2 - C1 + 1;
                return axis == 1 ? rows : axis == 2 ? cols : rows * cols;
            }
        }

        /// <summary>Makes this the selection of its sheet (and activates the sheet).</summary>
        public object Select()
        {
            Sheet.Activate();
            Sheet.SelectionInternal = this;
            return true;
        }

        /// <summary>Deletes the cells. Whole rows move the rows below up, whole columns move the
        /// columns to the right left, and any other block moves the cells on its right left
        /// (Shift = -4162, xlShiftUp, moves the cells below up instead).</summary>
        public object Delete(object Shift = null)
        {
            SheetData d = Sheet.Data;
            bool wholeRows = C1 == 1 && C2 == Address.MaxColumns;
            bool wholeColumns = R1 == 1 && R2 == Address.MaxRows;
            if (wholeRows)
            {
                d.DeleteRows(R1, R2);
            }
            else if (wholeColumns)
            {
                d.DeleteShiftLeft(1, Address.MaxRows, C1, C2);
            }
            else if (Shift != null && !(Shift is System.Reflection.Missing) && Convert.ToInt32(Shift) == -4162)
            {
                d.DeleteShiftUp(R1, R2, C1, C2);
            }
            else
            {
                d.DeleteShiftLeft(R1, R2, C1, C2);
            }
            return true;
        }

        /// <summary>Copies the cells to Destination (a Range), or to the application's clipboard
        /// for a later Worksheet.Paste.</summary>
        public object Copy(object Destination = null)
        {
            CellData[,] grid = Sheet.Data.Copy(R1, C1, R2, C2);
            Range dest = Destination as Range;
            if (dest != null)
            {
                dest.Sheet.Data.Paste(dest.R1, dest.C1, grid);
            }
            else
            {
                Sheet.WorkbookInternal.App.Clipboard = grid;
            }
            return true;
        }

        /// <summary>Adds a comment to the top-left cell; a cell that already has one throws, as in
        /// Excel.</summary>
        public Comment AddComment(object Text = null)
        {
            CellData cell = Sheet.Data.Get(R1, C1);
            if (cell != null && cell.Comment != null)
            {
                throw new COMException("Exception from HRESULT: 0x800A03EC", unchecked((int)0x800A03EC));
            }
            string t = Text == null || Text is System.Reflection.Missing ? "" : Convert.ToString(Text, CultureInfo.InvariantCulture);
            Sheet.Data.SetComment(R1, C1, t);
            return new Comment(t);
        }

        public override string ToString()
        {
            string a = Address.Name(R1, C1);
            return Single ? a : a + ":" + Address.Name(R2, C2);
        }
    }

    public class Font
    {
        public object Bold { get; set; }
    }

    public class Borders
    {
        public object LineStyle { get; set; }
    }

    public class Comment
    {
        readonly string text;

        internal Comment(string text)
        {
            this.text = text;
        }

        public string Text()
        {
            return text;
        }
    }

    /// <summary>A1-style addresses and index arguments.</summary>
    internal static class Address
    {
        public const int MaxRows = 1048576;
        public const int MaxColumns = 16384;

        /// <summary>"A" is 1, "AA" is 27; 0 when the text is not column letters.</summary>
        public static int ColumnNumber(string letters)
        {
            if (string.IsNullOrEmpty(letters))
            {
                return 0;
            }
            int n = 0;
            foreach (char ch in letters.ToUpperInvariant())
            {
                if (ch < 'A' || ch > 'Z')
                {
                    return 0;
                }
                n = n * 26 + (ch - 'A' + 1);
                if (n > MaxColumns)
                {
                    return 0;
                }
            }
            return n;
        }

        public static string ColumnName(int c)
        {
            string s = "";
            while (c > 0)
            {
                int m = (c - 1) % 26;
                s = (char)('A' + m) + s;
                c = (c - 1) / 26;
            }
            return s;
        }

        public static string Name(int r, int c)
        {
            return ColumnName(c) + r;
        }

        static Exception Bad(object o)
        {
            return new COMException("Exception from HRESULT: 0x800A03EC (bad range reference: " + o + ")", unchecked((int)0x800A03EC));
        }

        /// <summary>A row or column index argument: a number, or column letters for a column.</summary>
        public static int Index(object o, bool column)
        {
            int n;
            if (o is string)
            {
                string s = ((string)o).Trim();
                if (!int.TryParse(s, NumberStyles.Integer, CultureInfo.InvariantCulture, out n))
                {
                    n = column ? ColumnNumber(s) : 0;
                }
            }
            else if (o == null || o is System.Reflection.Missing)
            {
                n = 1;
            }
            else
            {
                try
                {
                    n = Convert.ToInt32(o, CultureInfo.InvariantCulture);
                }
                catch (Exception)
                {
                    throw Bad(o);
                }
            }
            if (n < 1 || n > (column ? MaxColumns : MaxRows))
            {
                throw Bad(o);
            }
            return n;
        }

        /// <summary>Parses "A1", "$A$1", "A1:H4", "3:201", "A:J" (optionally after "Sheet!").</summary>
        public static void Parse(string text, out int r1, out int c1, out int r2, out int c2)
        {
            string s = (text ?? "").Replace("$", "").Trim();
            int bang = s.LastIndexOf('!');
            if (bang >= 0)
            {
                s = s.Substring(bang + 1);
            }
            string[] parts = s.Split(':');
            if (parts.Length < 1 || parts.Length > 2)
            {
                throw Bad(text);
            }
            int kind1 = Part(parts[0], out r1, out c1, text);
            if (parts.Length == 1)
            {
                if (kind1 != 0)
                {
                    throw Bad(text);
                }
                r2 = r1;
                c2 = c1;
                return;
            }
            int kind2 = Part(parts[1], out r2, out c2, text);
            if (kind1 != kind2 && !(kind1 == 0 && kind2 == 0))
            {
                throw Bad(text);
            }
            if (kind1 == 1)
            {
                c1 = 1;
                c2 = MaxColumns;
            }
            else if (kind1 == 2)
            {
                r1 = 1;
                r2 = MaxRows;
            }
        }

        // 0 cell, 1 row number only, 2 column letters only
        static int Part(string p, out int r, out int c, string whole)
        {
            p = p.Trim();
            int i = 0;
            while (i < p.Length && char.IsLetter(p[i]) && p[i] < 128)
            {
                i++;
            }
            string letters = p.Substring(0, i);
            string digits = p.Substring(i);
            r = 0;
            c = 0;
            if (digits.Length > 0)
            {
                foreach (char ch in digits)
                {
                    if (ch < '0' || ch > '9')
                    {
                        throw Bad(whole);
                    }
                }
                if (!int.TryParse(digits, NumberStyles.None, CultureInfo.InvariantCulture, out r) || r < 1 || r > MaxRows)
                {
                    throw Bad(whole);
                }
            }
            if (letters.Length > 0)
            {
                c = ColumnNumber(letters);
                if (c == 0)
                {
                    throw Bad(whole);
                }
            }
            if (letters.Length > 0 && digits.Length > 0) return 0;
            if (digits.Length > 0) return 1;
            if (letters.Length > 0) return 2;
            throw Bad(whole);
        }

        /// <summary>The bounds of a Range argument: an address text or a Range.</summary>
        public static void Bounds(object o, out int r1, out int c1, out int r2, out int c2)
        {
            Range rg = o as Range;
            if (rg != null)
            {
                r1 = rg.R1; c1 = rg.C1; r2 = rg.R2; c2 = rg.C2;
                return;
            }
            string s = o as string;
            if (s == null)
            {
                throw Bad(o);
            }
            Parse(s, out r1, out c1, out r2, out c2);
            if (r1 > r2) { int t = r1; r1 = r2; r2 = t; }
            if (c1 > c2) { int t = c1; c1 = c2; c2 = t; }
        }
    }
}
