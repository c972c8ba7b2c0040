/*
 * Adds the add-in's ribbon panel at startup and, once Revit has finished initializing, moves that
 * panel's buttons into a tab and panel named in an XML settings file. OnStartup builds the ribbon
 * and subscribes to ApplicationInitialized. The handler reads the target tab and panel names
 * through GetTextFromConfig and passes them to DistributeRibbonPanels, which searches the ribbon
 * by tab id and panel automation name.
 */
using App.Strings;
using Autodesk.Revit.Attributes;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using Autodesk.Windows;
using System;
using System.Xml;

namespace TorraLix
{
    partial class App : IExternalApplication
    {
        /// <summary>
        /// Matched case-insensitively against each panel's AutomationName to find the source panel
        /// inside the tab named by GetAddInsTab.
        /// </summary>
        private string panelName = StringTable.GetInternalName();

        /// <summary>
        /// Reloads the settings file on every call and returns the inner text of the named child of
        /// the root element; any failure, including a missing file or element, shows an error
        /// dialog and yields null.
        /// </summary>
        private static string GetTextFromConfig(string field)
        {
            try
            {
                XmlDocument readDoc = new XmlDocument();
                readDoc.Load(StringTable.GetMainSettingsPath());
                return readDoc[StringTable.GetSettingsRoot()][field].InnerText;
            }
            catch (Exception ex)
            {
                Autodesk.Revit.UI.TaskDialog.Show(StringTable.GetErrorTitle(), StringTable.GetReadErrorPrefix() + ex.Message);
                return null;
            }
        }

        public Result OnStartup(UIControlledApplication a)
        {
            CreateRibbon(a);
            a.ControlledApplication.ApplicationInitialized += (Object sender, Autodesk.Revit.DB.Events.ApplicationInitializedEventArgs args) =>
            {
                string targetTab = GetTextFromConfig(StringTable.GetTabNameKey());
                string targetPanel = GetTextFromConfig(StringTable.GetPanelKey());
                // A null name from a failed read matches no tab, so the panel stays where it is.
                this.DistributeRibbonPanels(StringTable.GetAddInsTab(), this.panelName, targetTab, targetPanel);
            };
            return Result.Succeeded;
        }

        public Result OnShutdown(UIControlledApplication a) => Result.Succeeded;

        private void DistributeRibbonPanels(
          string fromTab,
          string fromPanel,
          string toTab,
          string toPanel)
        {
            try
            {
                Autodesk.Windows.RibbonPanel ribbonPanel = null;
                RibbonTab sourceTab = null;
                bool panelFound = false;
                foreach (RibbonTab tab in ComponentManager.Ribbon.Tabs)
                {
                    if (tab.Id.Equals(fromTab, StringComparison.OrdinalIgnoreCase))
                    {
                        foreach (Autodesk.Windows.RibbonPanel panel in tab.Panels)
                        {
                            if (panel.Source.AutomationName.Equals(fromPanel, StringComparison.OrdinalIgnoreCase))
                            {
                                ribbonPanel = panel;
                                sourceTab = tab;
                                panelFound = true;
                                break;
                            }
                        }
                        if (panelFound)
                            break;
                    }
                }
                if (ribbonPanel == null)
                    return;
                foreach (RibbonTab tab in ComponentManager.Ribbon.Tabs)
                {
                    // Only the first tab with the target id is examined; if it holds no matching
                    // panel, the loop still stops and the source panel is left intact.
                    if (tab.Id.Equals(toTab, StringComparison.OrdinalIgnoreCase))
                    {
                        foreach (Autodesk.Windows.RibbonPanel panel in tab.Panels)
                        {
                            if (panel.Source.AutomationName.Equals(toPanel, StringComparison.OrdinalIgnoreCase))
                            {
                                // Items are copied before the source panel is removed from its
                                // tab, so the buttons survive in the target panel.
                                foreach (Autodesk.Windows.RibbonItem ribbonItem in ribbonPanel.Source.Items)
                                    panel.Source.Items.Add(ribbonItem);
                                sourceTab.Panels.Remove(ribbonPanel);
                                break;
                            }
                        }
                        break;
                    }
                }
            }
            catch (Exception)
            {
            }
        }
    }
}
