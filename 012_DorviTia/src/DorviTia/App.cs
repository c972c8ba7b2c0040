/*
 * Moves the contents of one ribbon panel into another panel named in an XML settings file.
 * OnStartup builds this add-in's ribbon through CreateRibbon and subscribes OnAppInitialized, so
 * the move runs only after Revit raises ApplicationInitialized. OnAppInitialized reads the target
 * tab and panel names with ReadXML and passes them, with a fixed source tab id and the panel name
 * in _panelName, to RibbonUserInterface, which edits the Autodesk.Windows ribbon directly.
 */
using Autodesk.Revit.Attributes;
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Events;
using Autodesk.Revit.UI;
using System;
using System.Collections.Generic;
using Autodesk.Windows;
using Resources;


namespace DorviTia
{
    partial class App : IExternalApplication
    {
        /// <summary>
        /// Reloads the settings file on every call and returns the inner text of the child named
        /// tagname under the configured root element. A missing element makes the indexer return
        /// null and the next access throw, so any such failure shows a dialog and yields null.
        /// </summary>
        private static string ReadXML(string tagname)
        {
            try
            {
                System.Xml.XmlDocument xml = new System.Xml.XmlDocument();
                xml.Load(Strings.GetConfigPath());
                System.Xml.XmlNode xnode;
                xnode = xml[Strings.GetRootElementName()];
                System.Xml.XmlNode inode = xnode[tagname];
                string entry = inode.InnerText;
                return entry;
            }
            catch (Exception ex)
            {
                Autodesk.Revit.UI.TaskDialog.Show(Strings.GetDialogTitle(), Strings.GetErrorPrefix() + ex.Message);
                return null;
            }
        }
        public Result OnStartup(UIControlledApplication application)
        {
            CreateRibbon(application);
            application.ControlledApplication.ApplicationInitialized += new EventHandler<Autodesk.Revit.DB.Events.ApplicationInitializedEventArgs>(OnAppInitialized);
            return Result.Succeeded;
        }

        private void OnAppInitialized(object sender, Autodesk.Revit.DB.Events.ApplicationInitializedEventArgs e)
        {
            // Either value may be null after a ReadXML failure; a null tab id matches no tab, so
            // nothing moves.
            string tabName = ReadXML(Strings.GetTargetTabKey());
            string panelName = ReadXML(Strings.GetTargetPanelKey());

            RibbonUserInterface(Strings.GetSourceTabId(), _panelName, tabName, panelName);
        }
        public Result OnShutdown(UIControlledApplication application)
        {
            return Result.Succeeded;
        }

        /// <summary>
        /// Scans the tabs twice. The first pass finds the source panel and remembers which panel
        /// collection owns it. The second finds the target panel, appends the source items to it
        /// and then removes the source panel. Matching ignores case and uses tab Id and the panel's
        /// Source.AutomationName. Exceptions are swallowed, leaving the ribbon as it stood when the
        /// failure happened.
        /// </summary>
        private void RibbonUserInterface(string sourceTabId, string sourcePanelName, string targetTabId, string targetPanelName)
        {
            try
            {
                Autodesk.Windows.RibbonPanel ribbonPanel = null;
                Autodesk.Windows.RibbonPanelCollection ribbonPanelTabPanels = null;
                bool panelFound = false;
                var ribbonTabs = Autodesk.Windows.ComponentManager.Ribbon.Tabs;
                foreach (var ribbonTab in ribbonTabs)
                {
                    if (ribbonTab.Id.Equals(sourceTabId, StringComparison.OrdinalIgnoreCase))
                    {
                        var ribbonTabPanels = ribbonTab.Panels;
                        foreach (var ribbonTabPanel in ribbonTabPanels)
                        {
                            if (ribbonTabPanel.Source.AutomationName.Equals(sourcePanelName, StringComparison.OrdinalIgnoreCase))
                            {
                                ribbonPanel = ribbonTabPanel;
                                // Kept so the panel is later removed from its own tab, not from
                                // the target tab.
                                ribbonPanelTabPanels = ribbonTabPanels;
                                panelFound = true;
                                break;
                            }
                        }
                        if (panelFound) break;
                    }
                }

                if (ribbonPanel != null)
                {
                    //append panel in out of source tab/panel
                    var ribbonTabs2 = Autodesk.Windows.ComponentManager.Ribbon.Tabs;
                    foreach (var ribbonTab in ribbonTabs2)
                    {
                        if (ribbonTab.Id.Equals(targetTabId, StringComparison.OrdinalIgnoreCase))
                        {
                            var ribbonTabPanels = ribbonTab.Panels;

                            foreach (var ribbonTabPanel in ribbonTabPanels)
                            {
                                if (ribbonTabPanel.Source.AutomationName.Equals(targetPanelName, StringComparison.OrdinalIgnoreCase))
                                {
                                    foreach (var item in ribbonPanel.Source.Items)
                                    {
                                        ribbonTabPanel.Source.Items.Add(item);
                                    }
                                    // The break right after the removal leaves the panel loop at
                                    // once, so the enumeration never moves on over the collection
                                    // that was just changed when source and target are the same
                                    // tab.
                                    ribbonPanelTabPanels.Remove(ribbonPanel);
                                    break;
                                }
                            }
                            // Only the first tab whose Id matches is examined; if the target panel
                            // is not in it, nothing is moved.
                            break;
                        }
                    }
                }
            }
            catch (Exception)
            {
            }
        }
        /// <summary>
        /// Source panel name for RibbonUserInterface, set once from the string table.
        /// </summary>
        private string _panelName = Strings.GetDefaultPanelName();
    }
}
