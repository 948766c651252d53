// Stand-in for the Revit API (Autodesk.Revit.UI and Autodesk.Revit.UI.Selection): commands, the UI application and document, the ribbon panels and the preview control.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Autodesk.Revit.DB;

namespace Autodesk.Revit.UI
{
    public enum Result
    {
        Succeeded,
        Failed,
        Cancelled,
    }

    public interface IExternalCommand
    {
        Result Execute(ExternalCommandData commandData, ref string message, ElementSet elements);
    }

    public interface IExternalApplication
    {
        Result OnStartup(UIControlledApplication application);
        Result OnShutdown(UIControlledApplication application);
    }

    public interface IExternalEventHandler
    {
        void Execute(UIApplication app);
        string GetName();
    }

    public class ExternalCommandData
    {
        /// <summary>Stand-in: a host or test builds it around a UIApplication.</summary>
        public ExternalCommandData(UIApplication application)
        {
            Application = application;
        }

        public UIApplication Application { get; }
    }

    /// <summary>
    /// The running application with one open model. Stand-in extras: the constructors, RunCommand, and the
    /// queue of posted commands that a host runs with RunPostedCommands after the current command returns.
    /// </summary>
    public class UIApplication
    {
        private readonly Queue<RevitCommandId> posted = new Queue<RevitCommandId>();

        public UIApplication(Document document)
        {
            ActiveUIDocument = new UIDocument(document);
            Application = new Autodesk.Revit.ApplicationServices.Application();
        }

        /// <summary>Opens the model file (format: DB.Document.cs).</summary>
        public UIApplication(string modelPath) : this(Document.Open(modelPath))
        {
        }

        public Autodesk.Revit.ApplicationServices.Application Application { get; }

        public UIDocument ActiveUIDocument { get; }

        /// <summary>True for a command behind a ribbon button that is enabled, on an enabled panel.</summary>
        public bool CanPostCommand(RevitCommandId commandId)
        {
            return commandId != null && RevitCommandId.IsEnabled(commandId.Name);
        }

        /// <summary>Queues the command; it runs when the host calls RunPostedCommands.</summary>
        public void PostCommand(RevitCommandId commandId)
        {
            if (!CanPostCommand(commandId))
                throw new InvalidOperationException("The command cannot be posted.");
            posted.Enqueue(commandId);
        }

        /// <summary>Stand-in: the commands posted and not yet run.</summary>
        public IList<RevitCommandId> PostedCommands => posted.ToList();

        /// <summary>Stand-in: the message the last command run by RunCommand gave back.</summary>
        public string LastMessage { get; private set; }

        /// <summary>Stand-in: runs the posted commands in order (and any they post in turn) and gives their results.</summary>
        public IList<Result> RunPostedCommands()
        {
            List<Result> results = new List<Result>();
            while (posted.Count > 0)
            {
                RevitCommandId c = posted.Dequeue();
                results.Add(RunCommand(c.assemblyPath, c.className));
            }
            return results;
        }

        /// <summary>Stand-in: loads the class from the assembly and runs its Execute with new command data, as Revit runs a button.</summary>
        public Result RunCommand(string assemblyPath, string className)
        {
            Type type = Assembly.LoadFrom(Attrs.NativePath(assemblyPath)).GetType(className, true);
            IExternalCommand command = (IExternalCommand)Activator.CreateInstance(type);
            string message = "";
            Result result = command.Execute(new ExternalCommandData(this), ref message, new ElementSet());
            LastMessage = message;
            return result;
        }
    }

    public class UIDocument
    {
        public UIDocument(Document document)
        {
            Document = document;
            Selection = new Autodesk.Revit.UI.Selection.Selection();
        }

        public Document Document { get; }

        public Autodesk.Revit.UI.Selection.Selection Selection { get; }

        public View ActiveView
        {
            get { return Document.ActiveView; }
            set
            {
                if (value == null)
                    throw new ArgumentNullException(nameof(value));
                Document.ActiveView = value;
            }
        }

        /// <summary>
        /// The body is empty, so nothing is redrawn, unlike Revit, which refreshes the active view.
        /// </summary>
        public void RefreshActiveView()
        {
        }

        /// <summary>
        /// None of these three overloads does anything, unlike Revit, which moves and zooms the
        /// active view to show the elements.
        /// </summary>
        public void ShowElements(Element element)
        {
        }

        public void ShowElements(ElementId elementId)
        {
        }

        public void ShowElements(ICollection<ElementId> elementIds)
        {
        }
    }

    /// <summary>A command found by the Id of its ribbon item (for add-in buttons "CustomCtrl_%CustomCtrl_%TAB%PANEL%NAME").</summary>
    public class RevitCommandId
    {
        internal string assemblyPath, className;

        private RevitCommandId(string name)
        {
            Name = name;
        }

        public string Name { get; }

        /// <summary>The command of the ribbon button with that Id, or null.</summary>
        public static RevitCommandId LookupCommandId(string name)
        {
            Autodesk.Windows.RibbonItem item = Find(name, out _);
            if (item == null || item.commandClass == null)
                return null;
            return new RevitCommandId(name) { assemblyPath = item.commandAssembly, className = item.commandClass };
        }

        internal static bool IsEnabled(string name)
        {
            Autodesk.Windows.RibbonPanel panel;
            Autodesk.Windows.RibbonItem item = Find(name, out panel);
            return item != null && item.IsEnabled && panel.IsEnabled;
        }

        private static Autodesk.Windows.RibbonItem Find(string id, out Autodesk.Windows.RibbonPanel panel)
        {
            foreach (Autodesk.Windows.RibbonTab tab in Autodesk.Windows.ComponentManager.Ribbon.Tabs)
                foreach (Autodesk.Windows.RibbonPanel p in tab.Panels)
                    foreach (Autodesk.Windows.RibbonItem item in p.Source.Items)
                        if (item.Id == id)
                        {
                            panel = p;
                            return item;
                        }
            panel = null;
            return null;
        }
    }

    /// <summary>What an add-in application gets at startup. Stand-in: a host builds it with the public constructor.</summary>
    public class UIControlledApplication
    {
        private const string AddInsTab = "Add-Ins";

        public UIControlledApplication()
        {
        }

        public void CreateRibbonTab(string tabName)
        {
            if (FindTab(tabName) != null)
                throw new ArgumentException("The tab '" + tabName + "' already exists.");
            Autodesk.Windows.ComponentManager.Ribbon.Tabs.Add(new Autodesk.Windows.RibbonTab { Id = tabName, Title = tabName });
        }

        /// <summary>A panel on the Add-Ins tab (附加模块).</summary>
        public RibbonPanel CreateRibbonPanel(string panelName)
        {
            if (FindTab(AddInsTab) == null)
                Autodesk.Windows.ComponentManager.Ribbon.Tabs.Add(new Autodesk.Windows.RibbonTab { Id = AddInsTab, Title = "附加模块" });
            return CreateRibbonPanel(AddInsTab, panelName);
        }

        public RibbonPanel CreateRibbonPanel(string tabName, string panelName)
        {
            Autodesk.Windows.RibbonTab tab = FindTab(tabName);
            if (tab == null)
                throw new ArgumentException("There is no tab '" + tabName + "'.");
            if (tab.Panels.Any(p => p.Source.Title == panelName))
                throw new ArgumentException("The panel '" + panelName + "' already exists on '" + tabName + "'.");
            Autodesk.Windows.RibbonPanel panel = new Autodesk.Windows.RibbonPanel();
            panel.Source.Id = "CustomCtrl_%" + tabName + "%" + panelName;
            panel.Source.Title = panelName;
            tab.Panels.Add(panel);
            return new RibbonPanel(panel, tabName, panelName);
        }

        private static Autodesk.Windows.RibbonTab FindTab(string tabName)
        {
            return Autodesk.Windows.ComponentManager.Ribbon.Tabs.FirstOrDefault(t => t.Id == tabName);
        }
    }

    /// <summary>An add-in's ribbon panel; Enabled and the items live in the Autodesk.Windows ribbon.</summary>
    public class RibbonPanel
    {
        private readonly Autodesk.Windows.RibbonPanel panel;
        private readonly string tabName;
        private readonly List<RibbonItem> items = new List<RibbonItem>();

        internal RibbonPanel(Autodesk.Windows.RibbonPanel panel, string tabName, string name)
        {
            this.panel = panel;
            this.tabName = tabName;
            Name = name;
        }

        public string Name { get; }

        public bool Enabled
        {
            get { return panel.IsEnabled; }
            set { panel.IsEnabled = value; }
        }

        public RibbonItem AddItem(RibbonItemData itemData)
        {
            PushButtonData data = itemData as PushButtonData;
            if (data == null)
                throw new NotSupportedException("The stand-in adds push buttons only.");
            if (items.Any(i => i.Name == data.Name))
                throw new ArgumentException("The panel already has an item named '" + data.Name + "'.");
            Autodesk.Windows.RibbonButton button = new Autodesk.Windows.RibbonButton
            {
                Id = "CustomCtrl_%CustomCtrl_%" + tabName + "%" + Name + "%" + data.Name,
                Name = data.Name,
                Text = data.Text,
                AutomationName = data.Text,
                commandAssembly = data.AssemblyName,
                commandClass = data.ClassName,
            };
            panel.Source.Items.Add(button);
            PushButton pb = new PushButton(button, data);
            items.Add(pb);
            return pb;
        }

        public IList<RibbonItem> GetItems() => items.ToList();
    }

    public class RibbonItem
    {
        internal readonly Autodesk.Windows.RibbonItem item;

        internal RibbonItem(Autodesk.Windows.RibbonItem item, RibbonItemData data)
        {
            this.item = item;
            Name = data.Name;
            ToolTip = data.ToolTip;
        }

        public string Name { get; }

        public string ItemText
        {
            get { return item.Text; }
            set { item.Text = value; item.AutomationName = value; }
        }

        public bool Enabled
        {
            get { return item.IsEnabled; }
            set { item.IsEnabled = value; }
        }

        /// <summary>
        /// Unlike ItemText and Enabled, the tooltip is kept only on this object and is never passed
        /// to the Autodesk.Windows item, so the ribbon shows none, unlike Revit.
        /// </summary>
        public string ToolTip { get; set; }
    }

    public class PushButton : RibbonItem
    {
        internal PushButton(Autodesk.Windows.RibbonItem item, PushButtonData data) : base(item, data)
        {
            AssemblyName = data.AssemblyName;
            ClassName = data.ClassName;
        }

        public string AssemblyName { get; }
        public string ClassName { get; }
    }

    public abstract class RibbonItemData
    {
        internal RibbonItemData(string name, string text)
        {
            Name = name;
            Text = text;
        }

        public string Name { get; }
        public string Text { get; set; }
        public string ToolTip { get; set; }
    }

    public class PushButtonData : RibbonItemData
    {
        public PushButtonData(string name, string text, string assemblyName, string className) : base(name, text)
        {
            AssemblyName = assemblyName;
            ClassName = className;
        }

        public string AssemblyName { get; set; }
        public string ClassName { get; set; }
    }

    /// <summary>A blank preview of a view (nothing is rendered).</summary>
    public class PreviewControl : System.Windows.UIElement
    {
        public PreviewControl(Document document, ElementId viewId)
        {
            if (!(document.GetElement(viewId) is View))
                throw new ArgumentException("The id is not a view of the document.");
        }
    }
}

namespace Autodesk.Revit.UI.Selection
{
    public class Selection
    {
        private List<ElementId> ids = new List<ElementId>();

        internal Selection()
        {
        }

        /// <summary>
        /// A null collection fails inside ToList with ArgumentNullException, and the ids are not
        /// checked against the document, unlike Revit, which rejects ids that are not in it.
        /// </summary>
        public void SetElementIds(ICollection<ElementId> elementIds)
        {
            ids = elementIds.ToList();
        }

        public ICollection<ElementId> GetElementIds() => ids.ToList();
    }
}
