// Stand-in for the Office interop (Excel): the in-memory cell store behind each worksheet.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;

namespace Microsoft.Office.Interop.Excel
{
    internal sealed class CellData
    {
        public object Value;
        public string Formula;
        public string Comment;

        public bool Used
        {
            get { return Value != null || Formula != null; }
        }

        public CellData Clone()
        {
            return new CellData { Value = Value, Formula = Formula, Comment = Comment };
        }

        /// <summary>What Range.Value reads: the value, or the formula text for a formula cell
        /// (formulas are kept, not calculated).</summary>
        public object Read()
        {
            return Formula ?? Value;
        }

        /// <summary>What Range.Formula reads: the formula, else the value as text, else "".</summary>
        public string ReadFormula()
        {
            if (Formula != null)
            {
                return Formula;
            }
            if (Value == null)
            {
                return "";
            }
            if (Value is bool)
            {
                return (bool)Value ? "TRUE" : "FALSE";
            }
            return Convert.ToString(Value, CultureInfo.InvariantCulture);
        }
    }

    /// <summary>Cells by row and column (both 1-based); a cell that is absent or holds neither a
    /// value nor a formula is empty.</summary>
    internal sealed class SheetData
    {
        Dictionary<int, Dictionary<int, CellData>> rows = new Dictionary<int, Dictionary<int, CellData>>();
        bool dirty = true;
        int lastRow, lastCol;

        public CellData Get(int r, int c)
        {
            Dictionary<int, CellData> row;
            CellData cell;
            if (rows.TryGetValue(r, out row) && row.TryGetValue(c, out cell))
            {
                return cell;
            }
            return null;
        }

        CellData GetOrAdd(int r, int c)
        {
            Dictionary<int, CellData> row;
            if (!rows.TryGetValue(r, out row))
            {
                row = new Dictionary<int, CellData>();
                rows[r] = row;
            }
            CellData cell;
            if (!row.TryGetValue(c, out cell))
            {
                cell = new CellData();
                row[c] = cell;
            }
            return cell;
        }

        static bool IsBlank(object v)
        {
            return v == null || v is DBNull || v is System.Reflection.Missing || (v is string && ((string)v).Length == 0);
        }

        /// <summary>Sets a cell as Range.Value does: null or "" empties it, a string starting with
        /// "=" is taken as a formula, anything else is kept as it is.</summary>
        public void SetValue(int r, int c, object v)
        {
            Range rg = v as Range;
            if (rg != null)
            {
                v = rg.Value;
            }
            if (IsBlank(v))
            {
                Clear(r, c);
                return;
            }
            string s = v as string;
            if (s != null && s.StartsWith("=") && s.Length > 1)
            {
                SetFormulaText(r, c, s);
                return;
            }
            CellData cell = GetOrAdd(r, c);
            cell.Value = v;
            cell.Formula = null;
            Touch(r, c);
        }

        /// <summary>Sets a cell as Range.Formula does: a text starting with "=" is kept as the
        /// formula, anything else is a constant.</summary>
        public void SetFormula(int r, int c, object f)
        {
            string s = f as string;
            if (s != null && s.StartsWith("=") && s.Length > 1)
            {
                SetFormulaText(r, c, s);
            }
            else
            {
                SetValue(r, c, f);
            }
        }

        void SetFormulaText(int r, int c, string s)
        {
            CellData cell = GetOrAdd(r, c);
            cell.Formula = s;
            cell.Value = null;
            Touch(r, c);
        }

        public void Clear(int r, int c)
        {
            CellData cell = Get(r, c);
            if (cell == null)
            {
                return;
            }
            cell.Value = null;
            cell.Formula = null;
            if (cell.Comment == null)
            {
                rows[r].Remove(c);
                if (rows[r].Count == 0)
                {
                    rows.Remove(r);
                }
            }
            dirty = true;
        }

        public void SetComment(int r, int c, string text)
        {
            GetOrAdd(r, c).Comment = text;
        }

        void Put(int r, int c, CellData cell)
        {
            if (cell == null || (!cell.Used && cell.Comment == null))
            {
                Dictionary<int, CellData> row;
                if (rows.TryGetValue(r, out row))
                {
                    row.Remove(c);
                    if (row.Count == 0)
                    {
                        rows.Remove(r);
                    }
                }
            }
            else
            {
                Dictionary<int, CellData> row;
                if (!rows.TryGetValue(r, out row))
                {
                    row = new Dictionary<int, CellData>();
                    rows[r] = row;
                }
                row[c] = cell;
            }
            dirty = true;
        }

        void Touch(int r, int c)
        {
            if (!dirty)
            {
                if (r > lastRow) lastRow = r;
                if (c > lastCol) lastCol = c;
            }
        }

        void Measure()
        {
            if (!dirty)
            {
                return;
            }
            lastRow = 0;
            lastCol = 0;
            foreach (var row in rows)
            {
                foreach (var cell in row.Value)
                {
                    if (cell.Value.Used)
                    {
                        if (row.Key > lastRow) lastRow = row.Key;
                        if (cell.Key > lastCol) lastCol = cell.Key;
                    }
                }
            }
            dirty = false;
        }

        /// <summary>The last row holding a value or formula; 0 for an empty sheet.</summary>
        public int LastRow
        {
            get { Measure(); return lastRow; }
        }

        /// <summary>The last column holding a value or formula; 0 for an empty sheet.</summary>
        public int LastColumn
        {
            get { Measure(); return lastCol; }
        }

        /// <summary>Removes rows r1..r2; the rows below move up.</summary>
        public void DeleteRows(int r1, int r2)
        {
            int n = r2 - r1 + 1;
            var next = new Dictionary<int, Dictionary<int, CellData>>();
            foreach (var row in rows)
            {
                if (row.Key < r1)
                {
                    next[row.Key] = row.Value;
                }
                else if (row.Key > r2)
                {
                    next[row.Key - n] = row.Value;
                }
            }
            rows = next;
            dirty = true;
        }

        /// <summary>Removes columns c1..c2 within rows r1..r2; the cells to the right move left.</summary>
        public void DeleteShiftLeft(int r1, int r2, int c1, int c2)
        {
            int n = c2 - c1 + 1;
            foreach (int r in rows.Keys.Where(k => k >= r1 && k <= r2).ToList())
            {
                var next = new Dictionary<int, CellData>();
                foreach (var cell in rows[r])
                {
                    if (cell.Key < c1)
                    {
                        next[cell.Key] = cell.Value;
                    }
                    else if (cell.Key > c2)
                    {
                        next[cell.Key - n] = cell.Value;
                    }
                }
                if (next.Count == 0)
                {
                    rows.Remove(r);
                }
                else
                {
                    rows[r] = next;
                }
            }
            dirty = true;
        }

        /// <summary>Removes rows r1..r2 within columns c1..c2; the cells below move up.</summary>
        public void DeleteShiftUp(int r1, int r2, int c1, int c2)
        {
            int n = r2 - r1 + 1;
            int last = rows.Count == 0 ? 0 : rows.Keys.Max();
            for (int c = c1; c <= c2 && c <= MaxUsedColumn(); c++)
            {
                for (int r = r1; r <= last; r++)
                {
                    CellData from = r + n <= last ? Get(r + n, c) : null;
                    Put(r, c, from);
                }
            }
            dirty = true;
        }

        int MaxUsedColumn()
        {
            int m = 0;
            foreach (var row in rows.Values)
            {
                foreach (int c in row.Keys)
                {
                    if (c > m) m = c;
                }
            }
            return m;
        }

        /// <summary>Copies of the cells r1..r2 x c1..c2 (null where empty).</summary>
        public CellData[,] Copy(int r1, int c1, int r2, int c2)
        {
            var grid = new CellData[r2 - r1 + 1, c2 - c1 + 1];
            foreach (var row in rows)
            {
                if (row.Key < r1 || row.Key > r2)
                {
                    continue;
                }
                foreach (var cell in row.Value)
                {
                    if (cell.Key >= c1 && cell.Key <= c2)
                    {
                        grid[row.Key - r1, cell.Key - c1] = cell.Value.Clone();
                    }
                }
            }
            return grid;
        }

        /// <summary>Writes a copied block with its top-left cell at (r, c), blanks included.</summary>
        public void Paste(int r, int c, CellData[,] grid)
        {
            for (int i = 0; i < grid.GetLength(0); i++)
            {
                for (int j = 0; j < grid.GetLength(1); j++)
                {
                    CellData cell = grid[i, j];
                    Put(r + i, c + j, cell == null ? null : cell.Clone());
                }
            }
        }
    }
}
