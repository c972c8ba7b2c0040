/*
 * Adds a launch panel at startup, then waits for Revit's ApplicationInitialized event before
 * rearranging the ribbon. When that event fires, it reads a target tab id and a target panel name
 * from the XML settings file. It then moves every item of the panel named by SourcePanelName,
 * found on the SourceTabId tab, into the matching target panel, and removes the now-empty source
 * panel.
 */
#region Namespaces

using System;
using System.Xml;
using System.Collections.Generic;
using Autodesk.Revit.UI;
using Autodesk.Revit.DB.Events;
using Autodesk.Windows;
using Config;
using RibbonPanel = Autodesk.Windows.RibbonPanel;
using TaskDialog = Autodesk.Revit.UI.TaskDialog;
#endregion

namespace PrivaVio
{
    partial class App : IExternalApplication
    {
        /// <summary>
        /// Loads the whole settings file on every call and returns the text of the child element
        /// named by key, found under the SettingsRoot element. A missing file, root or key makes
        /// the indexer yield null, so the member access throws. The catch then shows a dialog and
        /// returns null.
        /// </summary>
        static string GetSetting(string key)
        {
            try
            {
                var doc = new XmlDocument();
                doc.Load(Strings.ConfigFilePath());
                return doc[Strings.SettingsRoot()][key].InnerText;
            }
            catch (Exception ex) 
            { 
                TaskDialog.Show(Strings.ErrorDialogTitle(), Strings.ErrorMessagePrefix() + ex.Message); 
                return null;
            }
        }

        /// <summary>
        /// Set per instance when the class is created, and passed to move as the source panel's
        /// automation name.
        /// </summary>
        string panelName = Strings.SourcePanelName();

        public Result OnStartup(UIControlledApplication app)
        {
            AddLaunchPanel(app);

            // The ribbon is changed only inside this handler, after startup has returned.
            app.ControlledApplication.ApplicationInitialized += new EventHandler<ApplicationInitializedEventArgs>(this.getSetPanels);

            return Result.Succeeded;
        }
        void getSetPanels(object sender, ApplicationInitializedEventArgs e)
        {
            // Each lookup reloads the file. If either lookup returns null, Equals(null) is false
            // for every tab or panel, so move finds no target and changes nothing.
            var targetTab = GetSetting(Strings.TargetTabIdKey());
            var targetPanel = GetSetting(Strings.TargetPanelKey());

            move(Strings.SourceTabId(), panelName, targetTab, targetPanel);
        }
        public Result OnShutdown(UIControlledApplication app)
        {
            return Result.Succeeded;
        }

        /// <summary>
        /// Makes two passes over the ribbon tabs. The first pass finds the first panel whose
        /// automation name matches panelName, in the first tab with id tabID. The second pass finds
        /// the first tab with id newTab and copies the items into its first matching panel.
        /// Matching ignores case.
        /// </summary>
        void move(string tabID, string panelName, string newTab, string newPanel)
        {
            // Every exception in the move is swallowed, so a failure never reaches Revit startup.
            try
            {
                RibbonPanel existingPanel = null;
                RibbonTab existingTab = null;
                bool isFound = false;
                var tabs = ComponentManager.Ribbon.Tabs;
                foreach (RibbonTab tab in tabs)
                {
                    if (tab.Id.Equals(tabID, StringComparison.OrdinalIgnoreCase))
                    {
                        foreach (RibbonPanel panel in tab.Panels)
                        {
                            if (panel.Source.AutomationName.Equals(panelName, StringComparison.OrdinalIgnoreCase))
                            {
                                existingPanel = panel;
                                existingTab = tab;
                                isFound = true;
                                break;
                            }
                        }
                        // Stops at the first matching tab that contained the panel; a tab that
                        // matched without it lets the search go on.
                        if (isFound) { break; }
                    }
                }
                if (existingPanel != null)
                {
                    foreach (RibbonTab tab in tabs)
                    {
                        if (tab.Id.Equals(newTab, StringComparison.OrdinalIgnoreCase))
                        {
                            foreach (RibbonPanel panel in tab.Panels)
                            {
                                if (panel.Source.AutomationName.Equals(newPanel, StringComparison.OrdinalIgnoreCase))
                                {
                                    foreach (var item in existingPanel.Source.Items) { panel.Source.Items.Add(item); }
                                    // Runs only after the items have been added, so the source
                                    // panel is removed only once a target exists for its items.
                                    existingTab.Panels.Remove(existingPanel);
                                    break;
                                }
                            }
                            // Ends the search at the first tab with a matching id, even when none
                            // of its panels matched. In that case the source panel stays where it
                            // was.
                            break;
                        }
                    }
                }
            }
            catch (Exception) { }
        }
    }
}
