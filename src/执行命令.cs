/*
 * Finds the ribbon button whose automation name is "概算" and posts its command to Revit. Execute
 * scans the items of every panel on every tab for a matching RibbonCommandItem. Inside a
 * transaction it then looks up the command id and posts it if Revit allows. PostCommand only
 * queues the command, so it runs after this command returns, not inside the transaction.
 */
using System.Windows.Forms;
using Autodesk.Revit.UI;
using Autodesk.Revit.DB;
using Autodesk.Revit.Attributes;


namespace 造价
{
    [TransactionAttribute(TransactionMode.Manual)]
    [RegenerationAttribute(RegenerationOption.Manual)]
    public class 执行命令 : IExternalCommand
    {
        #region IExternalCommand Members
        public Autodesk.Revit.UI.Result Execute(ExternalCommandData commandData, ref string message, ElementSet elements)
        {
            Transaction trans = null;
            try
            {
                UIApplication uiapp = commandData.Application;
                Document doc = uiapp.ActiveUIDocument.Document;
                Autodesk.Windows.RibbonControl ribbon = Autodesk.Windows.ComponentManager.Ribbon;
                string id=string.Empty;
                foreach (var tab in ribbon.Tabs)
                {
                    foreach (var panel in tab.Panels)
                    {
                        Autodesk.Windows.RibbonItemEnumerator items = panel.Source.GetItemEnumerator();
                        while (items.MoveNext())
                        {
                            if (items.Current is Autodesk.Windows.RibbonCommandItem)
                            {
                                Autodesk.Windows.RibbonCommandItem ribbonCommand = items.Current as Autodesk.Windows.RibbonCommandItem;
                                if (ribbonCommand.AutomationName == "概算")
                                {
                                    id = ribbonCommand.Id;
                                    // A match with an empty Id is passed over, and the scan of
                                    // that panel goes on.
                                    if (string.IsNullOrEmpty(id))
                                    {
                                        continue;
                                    }
                                    // break leaves only this panel's item loop; the remaining
                                    // panels and tabs are still scanned.
                                    break;
                                }
                            }
                        }

                    }
                }

                using (trans = new Transaction(doc, "调用管道命令"))
                {
                    TransactionStatus status = trans.Start();
                    if (status == TransactionStatus.Started)
                    {
                        if (!(id == null || id == string.Empty))
                        {
                            // LookupCommandId returns null for an unknown id, which the check
                            // below treats as nothing to post.
                            RevitCommandId commandId = RevitCommandId.LookupCommandId(id);
                            if (commandId != null && uiapp.CanPostCommand(commandId))
                            {
                                uiapp.PostCommand(commandId);
                            }
                        }
                        // Anything other than Committed from Commit leads to a RollBack.
                        status = trans.Commit();
                        if (status != TransactionStatus.Committed)
                            trans.RollBack();

                    }
                }
                return Result.Succeeded;
            }
            catch
            {
                // On any exception a transaction that is still open is rolled back before Failed
                // is returned, so the document is not left mid-transaction.
                if (null != trans && trans.GetStatus() == TransactionStatus.Started)
                {
                    trans.RollBack();
                }
                return Result.Failed;
            }
        }
        #endregion
    }
    
}
