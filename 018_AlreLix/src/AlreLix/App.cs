using Autodesk.Revit.UI;
using System;
using System.Xml;
using Autodesk.Windows;
using Autodesk.Revit.DB.Events;
using Resources;
using RibbonPanel = Autodesk.Windows.RibbonPanel;
using RibbonItem = Autodesk.Windows.RibbonItem;

namespace AlreLix {
    partial class App : IExternalApplication {
        static string parameter(string item) {
            try {
                XmlDocument doc = new XmlDocument();
                doc.Load(StringResources.GetConfigPath());
                XmlNode node = doc[StringResources.GetRootNodeName()];
                return node[item].InnerText;
            }
            catch (Exception ex) {
                TaskDialog.Show(StringResources.GetErrorTitle(), StringResources.GetErrorPrefix() + ex.Message);
                return null;
            }
        }

        public Result OnStartup(UIControlledApplication application) {
            parameter(application);
            application.ControlledApplication.ApplicationInitialized += ControlledApplication_ApplicationInitialized;
            return Result.Succeeded;
        }

        void ControlledApplication_ApplicationInitialized(object sender, ApplicationInitializedEventArgs e) {
            string originalTab = parameter(StringResources.GetTabNameKey());
            string originalPanel = parameter(StringResources.GetTargetPanelKey());
            RearrangeRibbonItems(StringResources.GetSourceTabId(), tabName, originalTab, originalPanel);
        }

        public Result OnShutdown(UIControlledApplication application) {
            return Result.Succeeded;
        }

        void RearrangeRibbonItems(string item, string tabName, string originalTab, string originalPanel) {
            try {
                RibbonPanel ribItems = null;
                RibbonTab ribItemsTab = null;
                bool removed = false;
                // Record the panel in ribItems, which was placed in error, and its tab, to remove it from once its items are added
                RibbonTabCollection tabs = ComponentManager.Ribbon.Tabs;
                foreach (RibbonTab tab in tabs) {
                    if (tab.Id.Equals(item, StringComparison.OrdinalIgnoreCase)) {
                        foreach (RibbonPanel ribPanel in tab.Panels) {
                            if (ribPanel.Source.AutomationName.Equals(tabName, StringComparison.OrdinalIgnoreCase)) {
                                ribItems = ribPanel;
                                ribItemsTab = tab;
                                removed = true;
                                break;
                            }
                        }
                        if (removed) {
                            break;
                        }
                    }
                }

                // Find a matching panel by the tab and panel name as a condition and add the recorded items to it
                if (ribItems != null) {
                    foreach (RibbonTab tab in tabs) {
                        if (tab.Id.Equals(originalTab, StringComparison.OrdinalIgnoreCase)) {
                            foreach (RibbonPanel ribPanel in tab.Panels) {
                                if (ribPanel.Source.AutomationName.Equals(originalPanel, StringComparison.OrdinalIgnoreCase)) {
                                    foreach (RibbonItem ribItem in ribItems.Source.Items) {
                                        ribPanel.Source.Items.Add(ribItem);
                                    }
                                    ribItemsTab.Panels.Remove(ribItems);
                                    break;
                                }
                            }
                            break;
                        }
                    }
                }
            }
            catch (Exception) {
            }
        }
        string tabName = StringResources.GetDefaultPanelName();
    }
}
