// Stand-in for the Office interop (Excel): an in-memory workbook and its sheet collection.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using MiniExcelLibs;

namespace Microsoft.Office.Interop.Excel
{
    /// <summary>All members of a workbook; <see cref="Workbook"/> is the type callers name.</summary>
    public class _Workbook
    {
        internal readonly _Application App;
        readonly Sheets sheets;
        internal Worksheet ActiveSheetInternal;

        internal _Workbook(_Application app, string fullName)
        {
            App = app;
            FullName = fullName;
            sheets = new Sheets(this);
        }

        /// <summary>The path the workbook was opened from, exactly as passed to Workbooks.Open.</summary>
        public string FullName { get; private set; }

        /// <summary>The file name part of <see cref="FullName"/>.</summary>
        public string Name
        {
            get
            {
                string f = FullName ?? "";
                int i = Math.Max(f.LastIndexOf('\\'), f.LastIndexOf('/'));
                return f.Substring(i + 1);
            }
        }

        /// <summary>False once the application that opened it has quit. A test helper.</summary>
        public bool IsOpen { get; private set; } = true;

        public Sheets Worksheets
        {
            get { return sheets; }
        }

        /// <summary>The active sheet: the one last selected, else the first.</summary>
        public Worksheet ActiveSheet
        {
            get { return ActiveSheetInternal ?? (sheets.Count > 0 ? sheets[1] : null); }
        }

        /// <summary>The sheet with this name, or null. A test helper (the indexer throws instead).</summary>
        public Worksheet Sheet(string name)
        {
            return sheets.Find(name);
        }

        /// <summary>The sheet names in workbook order. A test helper.</summary>
        public IList<string> SheetNames
        {
            get { return sheets.Items.Select(s => s.Name).ToList(); }
        }

        internal void MarkClosed()
        {
            IsOpen = false;
        }

        internal static Workbook Load(_Application app, string fullName, string realPath)
        {
            byte[] bytes = File.ReadAllBytes(realPath);
            Workbook wb = new Workbook(app, fullName);
            List<string> names;
            using (var ms = new MemoryStream(bytes))
            {
                names = MiniExcel.GetSheetNames(ms);
            }
            foreach (string name in names)
            {
                Worksheet ws = new Worksheet(wb, name);
                using (var ms = new MemoryStream(bytes))
                {
                    int r = 0;
                    foreach (object row in MiniExcel.Query(ms, useHeaderRow: false, sheetName: name, excelType: ExcelType.XLSX))
                    {
                        r++;
                        var d = row as IDictionary<string, object>;
                        if (d == null)
                        {
                            continue;
                        }
                        foreach (var kv in d)
                        {
                            int c = Address.ColumnNumber(kv.Key);
                            if (c > 0)
                            {
                                ws.Data.SetValue(r, c, kv.Value);
                            }
                        }
                    }
                }
                wb.Worksheets.Items.Add(ws);
            }
            return wb;
        }
    }

    /// <summary>A workbook held in memory; it is never written back to disk.</summary>
    public class Workbook : _Workbook
    {
        internal Workbook(_Application app, string fullName) : base(app, fullName)
        {
        }
    }

    /// <summary>The sheets of a workbook, looked up by name or by 1-based position.</summary>
    public class Sheets : IEnumerable
    {
        readonly _Workbook wb;
        internal readonly List<Worksheet> Items = new List<Worksheet>();

        internal Sheets(_Workbook wb)
        {
            this.wb = wb;
        }

        public int Count
        {
            get { return Items.Count; }
        }

        /// <summary>A sheet by name (Excel matches names case-insensitively) or by 1-based index;
        /// an unknown one throws a COMException, as Excel does.</summary>
        public Worksheet this[object Index]
        {
            get
            {
                Worksheet ws = null;
                if (Index is string)
                {
                    ws = Find((string)Index);
                }
                else if (Index != null && !(Index is System.Reflection.Missing))
                {
                    int i;
                    try
                    {
                        i = Convert.ToInt32(Index);
                    }
                    catch (Exception)
                    {
                        i = 0;
                    }
                    if (i >= 1 && i <= Items.Count)
                    {
                        ws = Items[i - 1];
                    }
                }
                if (ws == null)
                {
                    throw new COMException("Invalid index. (Exception from HRESULT: 0x8002000B (DISP_E_BADINDEX))", unchecked((int)0x8002000B));
                }
                return ws;
            }
        }

        internal Worksheet Find(string name)
        {
            return Items.FirstOrDefault(s => string.Equals(s.Name, name, StringComparison.OrdinalIgnoreCase));
        }

        public IEnumerator GetEnumerator()
        {
            return Items.ToList().GetEnumerator();
        }
    }
}
