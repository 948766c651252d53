// Stand-in host that does Revit's part and no more: reads the add-in manifest (.addin), loads the add-in and calls
// its application's OnStartup, opens the model file, then either runs one command by class name (as Revit does
// once the panel is enabled) or shows a small window with the ribbon panels' push buttons.
// Usage: mono RevitHost.exe <manifest.addin> <model.rvt> [command class, e.g. 造价.概算]
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using System.Xml.Linq;
using Autodesk.Revit.UI;

namespace RevitHost
{
    public static class Program
    {
        [STAThread]
        public static int Main(string[] args)
        {
            if (args.Length < 2)
            {
                Console.Error.WriteLine("usage: RevitHost.exe <manifest.addin> <model.rvt> [command class]");
                return 2;
            }
            string manifest = Path.GetFullPath(args[0]);
            string dir = Path.GetDirectoryName(manifest);
            XElement addin = XDocument.Load(manifest).Descendants("AddIn").First(a => (string)a.Attribute("Type") == "Application");
            string dllPath = Path.Combine(dir, ((string)addin.Element("Assembly")).Replace('\\', Path.DirectorySeparatorChar));
            string appClass = (string)addin.Element("FullClassName");

            // Revit starts the add-in's application before any model is open; the add-in's own dependencies
            // (also those named only by type name, as in its resources) are found in its folder.
            AppDomain.CurrentDomain.AssemblyResolve += (s, e) =>
            {
                string f = Path.Combine(Path.GetDirectoryName(dllPath), new AssemblyName(e.Name).Name + ".dll");
                return File.Exists(f) ? Assembly.LoadFrom(f) : null;
            };
            Assembly asm = Assembly.LoadFrom(dllPath);
            IExternalApplication app = (IExternalApplication)Activator.CreateInstance(asm.GetType(appClass, true));
            UIControlledApplication controlled = new UIControlledApplication();
            app.OnStartup(controlled);

            UIApplication uiapp = new UIApplication(Path.GetFullPath(args[1]));
            if (args.Length > 2)
            {
                Run(() => uiapp.RunCommand(dllPath, args[2]), uiapp);
            }
            else
            {
                Application.EnableVisualStyles();
                Application.Run(new RibbonForm(uiapp, Path.GetFileName(args[1])));
            }
            app.OnShutdown(controlled);
            return 0;
        }

        /// <summary>Runs a command, then what it posted; shows an exception or a failed command's message as Revit does.</summary>
        internal static void Run(Func<Result> command, UIApplication uiapp)
        {
            try
            {
                Result r = command();
                if (r == Result.Failed && !string.IsNullOrEmpty(uiapp.LastMessage))
                    MessageBox.Show(uiapp.LastMessage, "Revit");
                foreach (Result p in uiapp.RunPostedCommands())
                    if (p == Result.Failed && !string.IsNullOrEmpty(uiapp.LastMessage))
                        MessageBox.Show(uiapp.LastMessage, "Revit");
            }
            catch (Exception ex)
            {
                if (ex is TargetInvocationException && ex.InnerException != null)
                    ex = ex.InnerException;
                MessageBox.Show(ex.Message, "Revit");
            }
        }
    }

    /// <summary>The ribbon as a window: one group per panel, one button per push button, enabled as the ribbon says.</summary>
    internal class RibbonForm : Form
    {
        private readonly UIApplication uiapp;
        private readonly Dictionary<Button, KeyValuePair<Autodesk.Windows.RibbonPanel, Autodesk.Windows.RibbonItem>> buttons =
            new Dictionary<Button, KeyValuePair<Autodesk.Windows.RibbonPanel, Autodesk.Windows.RibbonItem>>();

        public RibbonForm(UIApplication uiapp, string model)
        {
            this.uiapp = uiapp;
            Text = "Revit - " + model;
            AutoSize = true;
            AutoSizeMode = AutoSizeMode.GrowAndShrink;
            StartPosition = FormStartPosition.CenterScreen;
            FlowLayoutPanel flow = new FlowLayoutPanel { AutoSize = true, Padding = new Padding(6) };
            foreach (Autodesk.Windows.RibbonTab tab in Autodesk.Windows.ComponentManager.Ribbon.Tabs)
                foreach (Autodesk.Windows.RibbonPanel panel in tab.Panels)
                {
                    GroupBox box = new GroupBox { Text = tab.Title + " / " + panel.Source.Title, Size = new Size(Math.Max(180, 20 + 84 * panel.Source.Items.Count), 84) };
                    FlowLayoutPanel row = new FlowLayoutPanel { Dock = DockStyle.Fill };
                    foreach (Autodesk.Windows.RibbonItem item in panel.Source.Items)
                    {
                        Button b = new Button { Text = item.Text, Size = new Size(76, 48) };
                        b.Click += OnButtonClick;
                        buttons[b] = new KeyValuePair<Autodesk.Windows.RibbonPanel, Autodesk.Windows.RibbonItem>(panel, item);
                        row.Controls.Add(b);
                    }
                    box.Controls.Add(row);
                    flow.Controls.Add(box);
                }
            Controls.Add(flow);
            RefreshButtons();
        }

        /// <summary>A button is enabled when it and its panel are (the 登录 command enables the 概算 panel).</summary>
        private void RefreshButtons()
        {
            foreach (var kv in buttons)
                kv.Key.Enabled = kv.Value.Key.IsEnabled && kv.Value.Value.IsEnabled;
        }

        /// <summary>As Revit: the button's command (found by its ribbon Id) runs, then the commands it posted.</summary>
        private void OnButtonClick(object sender, EventArgs e)
        {
            RevitCommandId id = RevitCommandId.LookupCommandId(buttons[(Button)sender].Value.Id);
            Program.Run(() =>
            {
                uiapp.PostCommand(id);
                return Result.Succeeded;
            }, uiapp);
            RefreshButtons();
        }
    }
}
