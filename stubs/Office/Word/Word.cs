// Stand-in for the Office interop (Word): an application that "opens" documents by path and keeps its window settings.
using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.InteropServices;

namespace Microsoft.Office.Interop.Word
{
    public enum WdWindowState
    {
        wdWindowStateNormal = 0,
        wdWindowStateMaximize = 1,
        wdWindowStateMinimize = 2
    }

    /// <summary>A Word application; nothing is shown. Window settings are kept as set.</summary>
    public class Application
    {
        readonly Documents documents = new Documents();

        public Application()
        {
        }

        public Documents Documents
        {
            get { return documents; }
        }

        public bool Visible { get; set; }
        public WdWindowState WindowState { get; set; }
        public int Height { get; set; }
        public int Width { get; set; }
        public int Top { get; set; }
        public int Left { get; set; }
    }

    /// <summary>The documents open in one application.</summary>
    public class Documents
    {
        readonly List<Document> list = new List<Document>();

        public int Count
        {
            get { return list.Count; }
        }

        /// <summary>Opens the file named by FileName (the other fifteen arguments, which Word
        /// takes by reference, are ignored). A missing file throws a COMException, as in Word.</summary>
        public Document Open(ref object FileName, ref object ConfirmConversions, ref object ReadOnly,
            ref object AddToRecentFiles, ref object PasswordDocument, ref object PasswordTemplate,
            ref object Revert, ref object WritePasswordDocument, ref object WritePasswordTemplate,
            ref object Format, ref object Encoding, ref object Visible, ref object OpenAndRepair,
            ref object DocumentDirection, ref object NoEncodingDialog, ref object XMLTransform)
        {
            string name = FileName as string;
            if (string.IsNullOrEmpty(name) || !(File.Exists(name) || File.Exists(name.Replace('\\', '/'))))
            {
                throw new COMException("Sorry, we couldn't find your file. Was it moved, renamed, or deleted? (" + name + ")");
            }
            var doc = new Document(name);
            list.Add(doc);
            return doc;
        }
    }

    /// <summary>An open document; only its path is kept.</summary>
    public class Document
    {
        internal Document(string fullName)
        {
            FullName = fullName;
        }

        public string FullName { get; private set; }
    }
}
