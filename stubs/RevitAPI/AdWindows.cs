// Stand-in for the Revit API's ribbon (Autodesk.Windows, AdWindows): the tabs, panels and buttons made through UIControlledApplication.
using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace Autodesk.Windows
{
    public class ComponentManager
    {
        private ComponentManager()
        {
        }

        /// <summary>One ribbon per process; UIControlledApplication adds to it.</summary>
        public static RibbonControl Ribbon { get; } = new RibbonControl();
    }

    public class RibbonControl
    {
        public ObservableCollection<RibbonTab> Tabs { get; } = new ObservableCollection<RibbonTab>();
    }

    public class RibbonTab
    {
        public string Id { get; set; }
        public string Title { get; set; }
        public ObservableCollection<RibbonPanel> Panels { get; } = new ObservableCollection<RibbonPanel>();
    }

    public class RibbonPanel
    {
        public RibbonPanelSource Source { get; set; } = new RibbonPanelSource();
        public bool IsEnabled { get; set; } = true;
    }

    public class RibbonPanelSource
    {
        public string Id { get; set; }
        public string Title { get; set; }
        public ObservableCollection<RibbonItem> Items { get; } = new ObservableCollection<RibbonItem>();

        public RibbonItemEnumerator GetItemEnumerator() => new RibbonItemEnumerator(Items);
    }

    public class RibbonItem
    {
        public string Id { get; set; }
        public string Name { get; set; }
        public string Text { get; set; }
        public string AutomationName { get; set; }
        public bool IsEnabled { get; set; } = true;

        /// <summary>The external command behind a push button (assembly path, class name).</summary>
        internal string commandAssembly, commandClass;
    }

    public class RibbonCommandItem : RibbonItem
    {
    }

    public class RibbonButton : RibbonCommandItem
    {
    }

    public class RibbonItemEnumerator
    {
        private readonly List<RibbonItem> items;
        private int index = -1;

        internal RibbonItemEnumerator(IEnumerable<RibbonItem> items)
        {
            this.items = new List<RibbonItem>(items);
        }

        public RibbonItem Current => index >= 0 && index < items.Count ? items[index] : null;

        public bool MoveNext() => ++index < items.Count;
    }
}
