/*
 * A Revit external application that, once Revit reports initialization, moves the items of this
 * add-in's ribbon panel into a tab and panel named in the settings file and removes the original
 * panel. OnStartup runs SetUpApplication and subscribes to ApplicationInitialized. The handler
 * reads the target names through ReadConfigValue and passes them, with the source tab id and this
 * add-in's panel name, to PreserveItemsOnPanelRemove.
 */
using System;
using System.Xml;

namespace MideNia
{
    internal partial class App : Autodesk.Revit.UI.IExternalApplication
    {
        /// <summary>
        /// Returns the text of the settings root's child named key. Any failure, such as a missing
        /// file or element, shows a task dialog with the exception message and returns null.
        /// </summary>
        static string ReadConfigValue(string key)
        {
            try
            {
                XmlDocument doc = new XmlDocument();
                doc.Load(Resources.StringTable.GetMainSettingsPath());
                XmlNode node = doc[Resources.StringTable.GetRootElementName()][key];
                return node.InnerText;
            }
            catch (Exception ex)
            {
                Autodesk.Revit.UI.TaskDialog.Show(Resources.StringTable.GetErrorTitle(), Resources.StringTable.GetErrorMessagePrefix() + ex.Message);
                return null;
            }
        }
        /// <summary>
        /// Name of the add-in's own panel; it is used as the source panel to empty and remove.
        /// </summary>
        string PanelName = Resources.StringTable.GetDefaultPanelName(); 
        public Autodesk.Revit.UI.Result OnStartup(Autodesk.Revit.UI.UIControlledApplication application)
        {
            SetUpApplication(application);
            // The move is deferred to this event, which fires after OnStartup has returned.
            application.ControlledApplication.ApplicationInitialized += OnApplicationInitialized;
            return Autodesk.Revit.UI.Result.Succeeded;

        }
        void OnApplicationInitialized(object sender, Autodesk.Revit.DB.Events.ApplicationInitializedEventArgs e)
        {
            // Either value may be null after a failed read; a non-null Id compared with null is
            // not equal, so nothing is then moved.
            string RevitTabName = ReadConfigValue(Resources.StringTable.GetTabNameKey());
            string RevitPanelName = ReadConfigValue(Resources.StringTable.GetPanelKey()); 

            PreserveItemsOnPanelRemove(Resources.StringTable.GetSourceTabId(), PanelName, RevitTabName, RevitPanelName);
        }

        public Autodesk.Revit.UI.Result OnShutdown(Autodesk.Revit.UI.UIControlledApplication application)
        {
            return Autodesk.Revit.UI.Result.Succeeded;
        }
        /// <summary>
        /// Finds the first source tab by Id and, in it, the panel whose AutomationName matches
        /// (both case-insensitive). It then finds the target tab and panel, adds the same item
        /// objects to the target, and removes the source panel. Any exception is swallowed, leaving
        /// the ribbon as far as it got.
        /// </summary>
        void PreserveItemsOnPanelRemove(string tabName, string panelName, string targetTabName, string targetPanelName)
        {
            try
            {
                Autodesk.Windows.RibbonPanel removedPanel = null;
                Autodesk.Windows.RibbonTab sourceTab = null;
                bool found = false;

                // Iterate through all tabs
                Autodesk.Windows.RibbonTabCollection tabs = Autodesk.Windows.ComponentManager.Ribbon.Tabs;
                foreach (Autodesk.Windows.RibbonTab tab in tabs)
                {
                    if (tab.Id.Equals(tabName, StringComparison.OrdinalIgnoreCase))
                    {
                        // Iterate through panels in the tab
                        foreach (Autodesk.Windows.RibbonPanel panel in tab.Panels)
                        {
                            if (panel.Source.AutomationName.Equals(panelName, StringComparison.OrdinalIgnoreCase))
                            {
                                // Copy item references
                                removedPanel = panel;

                                // Its tab, to remove the panel from once its items stand in the target
                                sourceTab = tab;
                                // The flag also ends the outer loop, so only the first matching
                                // panel is used.
                                found = true;
                                break;
                            }
                        }
                        if (found)
                            break;
                    }
                }

                // Check if panel was found
                if (removedPanel != null)
                {
                    // Iterate through tabs again to find where to insert
                    foreach (Autodesk.Windows.RibbonTab tab in tabs)
                    {
                        if (tab.Id.Equals(targetTabName, StringComparison.OrdinalIgnoreCase))
                        {
                            foreach (Autodesk.Windows.RibbonPanel panel in tab.Panels)
                            {
                                if (panel.Source.AutomationName.Equals(targetPanelName, StringComparison.OrdinalIgnoreCase))
                                {
                                    foreach (Autodesk.Windows.RibbonItem item in removedPanel.Source.Items)
                                    {
                                        panel.Source.Items.Add(item);
                                    }
                                    // The source panel is removed only after its items stand in a
                                    // found target panel; without a target it stays.
                                    sourceTab.Panels.Remove(removedPanel);
                                    break;
                                }
                            }
                            // Only the first tab whose Id matches is searched, even when it lacks
                            // the target panel.
                            break;
                        }
                    }
                }
            }
            catch (Exception)
            {
            }
        }
    }
}
