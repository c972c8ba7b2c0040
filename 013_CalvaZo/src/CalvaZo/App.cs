/*
 * Adds a Revit ribbon panel at startup and, once Revit reports it has finished initializing, moves
 * that panel's items into another tab and panel read from an XML settings file. OnStartup calls
 * CreateRibbonPanel and subscribes to ApplicationInitialized. The handler reads the target tab and
 * panel names through GetSetting, then passes them to MoveButton. MoveButton finds the source
 * panel by tab Id and panel automation name, copies its items into the target panel, and removes
 * the source panel. Failures in reading settings show a dialog, while failures during the move are
 * silently ignored.
 */
using Autodesk.Revit.UI;
using System.Xml;
using System;
using Autodesk.Windows;
using Autodesk.Revit.Attributes;
using Resources;
using RibbonPanel = Autodesk.Windows.RibbonPanel;
using RibbonItem = Autodesk.Windows.RibbonItem;

namespace CalvaZo
{
    partial class App : IExternalApplication
    {
        /// <summary>
        /// Set when the App instance is constructed. MoveButton uses it as the automation name that
        /// identifies the panel to empty and remove.
        /// </summary>
        string sourcePanelName  = StringTable.GetPanelName();
        /// <summary>
        /// Reloads and parses the config file on every call, then reads the InnerText of the child
        /// named SettingName under the root element. A missing root or child makes the XmlDocument
        /// indexer yield null, and the next dereference throws. That exception, like a missing or
        /// malformed file, is caught here: the user sees a dialog and the caller receives null.
        /// </summary>
        private static string GetSetting(string SettingName)
        {
            try
            {
                XmlDocument doc = new XmlDocument();
                doc.Load(StringTable.GetConfigPath());
                string settingValue = doc[StringTable.GetConfigRootName()][SettingName].InnerText;
                return settingValue;
            }
            catch (Exception ex)
            {
                TaskDialog.Show(StringTable.GetErrorTitle(), StringTable.GetErrorPrefix() + ex.Message);
                return null;
            }
        }

        public Result OnStartup(UIControlledApplication application)
        {
            // CreateRibbonPanel runs before anything else, so the source panel exists by the time
            // the initialization handler searches for it.
            CreateRibbonPanel(application);

            // The move is deferred to this event rather than done here, so it runs against the
            // ribbon Revit has after startup completes.
            application.ControlledApplication.ApplicationInitialized += this.application_ApplicationInitialized;

            return Result.Succeeded;
        }

        private void application_ApplicationInitialized(object sender, Autodesk.Revit.DB.Events.ApplicationInitializedEventArgs e)
        {
            //Tabname
            string tabname = GetSetting(StringTable.GetTabNameKey());
            // Either setting may be null if GetSetting failed. A null target tab name never equals
            // any tab Id, so MoveButton then leaves the ribbon unchanged.
            string panelname = GetSetting(StringTable.GetPanelKey());

            // Move Button
            MoveButton(StringTable.GetSourceTabId(), sourcePanelName, tabname, panelname);
        }

        /// <summary>
        /// Nothing is released on shutdown, and the ApplicationInitialized handler stays
        /// subscribed.
        /// </summary>
        public Result OnShutdown(UIControlledApplication application)
        {
            return Result.Succeeded;
        }

        //Change button location
        private void MoveButton(string sourceTabName, string panelName, string tabName, string targetPanelName)
        {
            // Works in two passes over the same tab collection. The first pass finds the source
            // panel. The second pass runs only if it was found, and moves items into the target
            // panel. Any exception aborts the move silently.
            try
            {
                RibbonPanel sourcePanel = null;
                RibbonTab sourcePanelTab = null;
                bool panelFound = false;
                RibbonTabCollection tabs = ComponentManager.Ribbon.Tabs;
                //Search for the panel that we want to delete
                foreach (RibbonTab tab in tabs)
                {
                    // Tabs are matched by Id and panels by Source.AutomationName, both ignoring
                    // case. Only the first matching panel in the first matching tab is used.
                    if (tab.Id.Equals(sourceTabName, StringComparison.OrdinalIgnoreCase))
                    {
                        foreach (RibbonPanel panel in tab.Panels)
                        {
                            if (panel.Source.AutomationName.Equals(panelName, StringComparison.OrdinalIgnoreCase))
                            {
                                // Save the panel
                                sourcePanel = panel;
                                //Save its tab, to delete the panel from once its buttons are moved
                                sourcePanelTab = tab;
                                panelFound = true;
                                break;
                            }
                        }
                        //If found stop searching
                        if (panelFound)
                        {
                            // Ends the outer loop once the inner loop has matched. A tab whose Id
                            // matches but lacks the panel lets the search continue to later tabs.
                            break;
                        }
                    }
                }

                // Check if the panel has been found
                if (sourcePanel != null)
                {
                    //Search inside the tabs
                    foreach (RibbonTab tab in tabs)
                    { // Check if it is the panel we want
                        // The loop breaks at the first tab with a matching Id, even if that tab
                        // lacks the target panel. In that case nothing is moved and the source
                        // panel remains.
                        if (tab.Id.Equals(tabName, StringComparison.OrdinalIgnoreCase))
                        {
                            // Search panel where we want to move the button 
                            foreach (RibbonPanel panel in tab.Panels)
                            {
                                if(panel.Source.AutomationName.Equals(targetPanelName, StringComparison.OrdinalIgnoreCase))
                                {
                                    // Each item from the source panel's Source.Items is added to
                                    // the target panel in its original order. This happens before
                                    // the source panel is removed from the tab saved during the
                                    // first pass.
                                    foreach (RibbonItem item in sourcePanel.Source.Items)
                                    {
                                        panel.Source.Items.Add(item);
                                    }
                                    sourcePanelTab.Panels.Remove(sourcePanel);
                                    break;
                                }
                            }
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
