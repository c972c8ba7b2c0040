/*
 * Adds a ribbon button when Revit starts, and once Revit has finished initializing moves a named
 * ribbon panel out of one tab and into a panel on another tab. OnStartup calls CreateRibbonButton
 * and subscribes the handler to ApplicationInitialized, so the move waits for that event. The
 * handler reads the target tab and panel names from the XML config file through GetXMLValue, then
 * MovePanel copies the items across and removes the source panel. Command records the current
 * Revit user's use through UsageTracker and then starts a process from a path held in the string
 * table.
 */
using Autodesk.Revit.Attributes;
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Events;
using Autodesk.Revit.UI;
using System;
using System.Xml;
using Autodesk.Windows;
using System.Diagnostics;
using Resources;
using Tracking;

namespace MelsaTra
{
    partial class App : IExternalApplication
    {
        /// <summary>
        /// Loads the config file again on every call and returns the text of the child element
        /// named by key under the root element. A missing file or root, or a missing key (the
        /// indexer yields null and InnerText then throws), shows an error dialog and returns null.
        /// </summary>
        private static string GetXMLValue(string key)
        {
            try
            {
                XmlDocument xml_doc = new XmlDocument();
                xml_doc.Load(StringTable.ConfigFilePath());

                XmlNode settings = xml_doc[StringTable.RootElementName()];
                return settings[key].InnerText;
            }

            catch (Exception ex)
            {
                Autodesk.Revit.UI.TaskDialog.Show(StringTable.ErrorDialogTitle(), StringTable.ErrorMessagePrefix() + ex.Message);
                return null;
            }
        }


        public Result OnStartup(UIControlledApplication application)
        {
            CreateRibbonButton(application);

            application.ControlledApplication.ApplicationInitialized
                += new EventHandler<ApplicationInitializedEventArgs>(Application_ApplicationInitialized);
            return Result.Succeeded;
        }

        /// <summary>
        /// A null name from a failed lookup makes every comparison in MovePanel false, so nothing
        /// moves.
        /// </summary>
        private void Application_ApplicationInitialized(object sender, ApplicationInitializedEventArgs e)
        {
            string target_tab_name = GetXMLValue(StringTable.TargetTabKey());
            string target_panel_name = GetXMLValue(StringTable.TargetPanelKey());

            MovePanel(StringTable.SourceTabId(), panel_name, target_tab_name, target_panel_name);
        }

        private string panel_name = StringTable.DefaultPanelName();

        public Result OnShutdown(UIControlledApplication application)
        {
            return Result.Succeeded;
        }

        /// <summary>
        /// Tab Ids and panel AutomationNames are compared without regard to case, and the first
        /// match wins in both searches. Any exception is swallowed, so the move simply does not
        /// happen.
        /// </summary>
        private void MovePanel(String source_tab_name, String panel_name, String target_tab_name, String target_panel_name)
        {
            try
            {
                Autodesk.Windows.RibbonPanel source_panel = null;
                Autodesk.Windows.RibbonTab source_tab = null;

                // Lets the outer loop stop once the inner loop has found the panel.
                bool found = false;
                RibbonTabCollection tabs = ComponentManager.Ribbon.Tabs;

                // Search for the button to remove
                foreach (Autodesk.Windows.RibbonTab tab in tabs)
                {
                    if (tab.Id.Equals(source_tab_name, StringComparison.OrdinalIgnoreCase))
                    {
                        foreach (Autodesk.Windows.RibbonPanel panel in tab.Panels)
                        {
                            if (panel.Source.AutomationName.Equals(panel_name, StringComparison.OrdinalIgnoreCase))
                            {
                                source_panel = panel;
                                source_tab = tab;
                                found = true;
                                break;
                            }
                        }

                        if (found)
                            break;
                    }
                }

                // If we didn't find it, let's get out of here
                if (source_panel == null)
                    return;

                // Now put it in another panel
                foreach (Autodesk.Windows.RibbonTab tab in tabs)
                {
                    if (tab.Id.Equals(target_tab_name, StringComparison.OrdinalIgnoreCase))
                    {
                        foreach (Autodesk.Windows.RibbonPanel panel in tab.Panels)
                        {
                            if (panel.Source.AutomationName.Equals(target_panel_name, StringComparison.OrdinalIgnoreCase))
                            {
                                // Every item of the source panel is appended to the target before
                                // the source panel is taken off its tab.
                                foreach (Autodesk.Windows.RibbonItem item in source_panel.Source.Items)
                                {
                                    panel.Source.Items.Add(item);
                                }
                                source_tab.Panels.Remove(source_panel);
                                break;
                            }
                        }

                        // Only the first tab with a matching Id is searched, whether or not the
                        // target panel was found in it.
                        break;
                    }
                }
            }
            catch (Exception)
            {
            }
        }
    }


    // Command Class
    [Transaction(TransactionMode.Manual)]
    public class Command : IExternalCommand
    {
        /// <summary>
        /// Constructing UsageTracker does all the tracking work, so the instance is not kept.
        /// Exceptions it throws are not caught here and leave Execute before the process starts.
        /// UseShellExecute lets the operating system decide how the path is opened.
        /// </summary>
        public Result Execute(
            ExternalCommandData commandData,
            ref string message,
            ElementSet elements)
        {
            // Retrieve the active Revit application
            UIApplication uiApp = commandData.Application;

            var UserName = uiApp.Application.Username;


            new UsageTracker(StringTable.TrackedFeatureName(), UserName);

            Process.Start(new ProcessStartInfo(StringTable.BrowserPath()) { UseShellExecute = true });

            return Result.Succeeded;
        }
    }
}
