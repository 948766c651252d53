// Stand-in for the Office interop (Excel): an in-memory Excel application whose workbooks are read from .xlsx files.
using System;
using System.Collections.Generic;
using System.Collections;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;

namespace Microsoft.Office.Interop.Excel
{
    /// <summary>All members of the application; <see cref="Application"/> adds the constructor.</summary>
    public class _Application
    {
        static readonly List<Workbook> opened = new List<Workbook>();
        internal static readonly object Gate = new object();

        readonly Workbooks workbooks;
        internal CellData[,] Clipboard;

        internal _Application()
        {
            workbooks = new Workbooks(this);
        }

        /// <summary>Every workbook opened by any application since the start (or the last
        /// <see cref="ClearOpened"/>), oldest first. A test helper: Excel has no such list.</summary>
        public static IList<Workbook> Opened
        {
            get { lock (Gate) { return opened.ToList(); } }
        }

        /// <summary>The workbook most recently opened whose path ends with <paramref name="pathEnd"/>
        /// (any workbook when it is null), or null. A test helper.</summary>
        public static Workbook LastOpened(string pathEnd = null)
        {
            lock (Gate)
            {
                for (int i = opened.Count - 1; i >= 0; i--)
                {
                    if (pathEnd == null || Norm(opened[i].FullName).EndsWith(Norm(pathEnd), StringComparison.OrdinalIgnoreCase))
                    {
                        return opened[i];
                    }
                }
                return null;
            }
        }

        /// <summary>Forgets the workbooks in <see cref="Opened"/>. A test helper.</summary>
        public static void ClearOpened()
        {
            lock (Gate) { opened.Clear(); }
        }

        static string Norm(string p)
        {
            return (p ?? "").Replace('\\', '/');
        }

        internal static void Register(Workbook wb)
        {
            lock (Gate) { opened.Add(wb); }
        }

        public Workbooks Workbooks
        {
            get { return workbooks; }
        }

        public bool Visible { get; set; }

        public XlWindowState WindowState { get; set; }

        /// <summary>The selection on the active sheet of the active workbook (a Range), or null.</summary>
        public object Selection
        {
            get
            {
                Workbook wb = workbooks.Active;
                return wb == null ? null : wb.ActiveSheet.Selection;
            }
        }

        /// <summary>Closes every workbook of this application (nothing is saved).</summary>
        public void Quit()
        {
            workbooks.CloseAll();
            Visible = false;
            Clipboard = null;
        }
    }

    /// <summary>An Excel application; each instance starts with no workbooks.</summary>
    public class Application : _Application
    {
        public Application()
        {
        }
    }

    /// <summary>The workbooks open in one application.</summary>
    public class Workbooks : IEnumerable
    {
        readonly _Application app;
        readonly List<Workbook> list = new List<Workbook>();

        internal Workbooks(_Application app)
        {
            this.app = app;
        }

        public int Count
        {
            get { return list.Count; }
        }

        internal Workbook Active
        {
            get { return list.Count == 0 ? null : list[list.Count - 1]; }
        }

        /// <summary>Reads every sheet of the .xlsx file into memory. A missing or unreadable file
        /// throws a COMException, as Excel's Open does.</summary>
        public Workbook Open(string Filename)
        {
            string real = ResolvePath(Filename);
            if (real == null)
            {
                throw new COMException("Sorry, we couldn't find " + Filename + ". Is it possible it was moved, renamed or deleted?");
            }
            Workbook wb;
            try
            {
                wb = Workbook.Load(app, Filename, real);
            }
            catch (Exception e)
            {
                throw new COMException("Excel cannot open the file '" + Filename + "': " + e.Message);
            }
            list.Add(wb);
            _Application.Register(wb);
            return wb;
        }

        internal void CloseAll()
        {
            foreach (Workbook wb in list)
            {
                wb.MarkClosed();
            }
            list.Clear();
        }

        /// <summary>The path as given, or with backslashes turned into slashes when only that exists.</summary>
        internal static string ResolvePath(string p)
        {
            if (string.IsNullOrEmpty(p))
            {
                return null;
            }
            if (File.Exists(p))
            {
                return p;
            }
            string q = p.Replace('\\', '/');
            if (File.Exists(q))
            {
                return q;
            }
            return null;
        }

        public IEnumerator GetEnumerator()
        {
            return list.ToList().GetEnumerator();
        }
    }
}
