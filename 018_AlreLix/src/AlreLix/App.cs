/*
 * Moves the items of one ribbon panel into another panel after Revit has finished starting,
 * working on the Autodesk.Windows ribbon tree. OnStartup calls CreateRibbon and subscribes to
 * ApplicationInitialized. Only when that event fires are the target tab and panel names read from
 * the XML settings file through GetSetting. RearrangeRibbonItems is then called with the fixed
 * source tab id and the panelName field. All names and keys come from StringResources.
 */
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
        /// <summary>
        /// Loads the settings file again on every call and returns the text of the child named item
        /// under the root node. Any failure, such as a missing file or a missing child (the indexer
        /// yields null, so InnerText throws a NullReferenceException), shows a dialog with the
        /// exception message and returns null instead of throwing.
        /// </summary>
        static string GetSetting(string item) {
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
            CreateRibbon(application);
            // The rearrangement is deferred until Revit raises ApplicationInitialized, instead of
            // running inside OnStartup.
            application.ControlledApplication.ApplicationInitialized += ControlledApplication_ApplicationInitialized;
            return Result.Succeeded;
        }

        void ControlledApplication_ApplicationInitialized(object sender, ApplicationInitializedEventArgs e) {
            // Either setting can be null when GetSetting failed. A null name never equals a tab id
            // or a panel name in the case-insensitive comparisons, so in that case nothing is
            // moved.
            string targetTab = GetSetting(StringResources.GetTabNameKey());
            string targetPanel = GetSetting(StringResources.GetTargetPanelKey());
            RearrangeRibbonItems(StringResources.GetSourceTabId(), panelName, targetTab, targetPanel);
        }

        public Result OnShutdown(UIControlledApplication application) {
            return Result.Succeeded;
        }

        /// <summary>
        /// Works in two passes over ComponentManager.Ribbon.Tabs: the first finds the panel to
        /// empty, the second finds the panel to fill. Tab ids and panel AutomationName values are
        /// compared case-insensitively. Any exception ends the method silently, after whatever
        /// additions have already been made.
        /// </summary>
        void RearrangeRibbonItems(string sourceTabId, string panelName, string targetTab, string targetPanel) {
            try {
                RibbonPanel sourcePanel = null;
                RibbonTab sourceTab = null;
                bool panelFound = false;
                // Record the panel in sourcePanel, which was placed in error, and its tab, to remove it from once its items are added
                RibbonTabCollection tabs = ComponentManager.Ribbon.Tabs;
                // The outer loop stops only once a panel is found. If several tabs share
                // sourceTabId, later ones are still searched when an earlier one has no matching
                // panel, and the first matching panel wins.
                foreach (RibbonTab tab in tabs) {
                    if (tab.Id.Equals(sourceTabId, StringComparison.OrdinalIgnoreCase)) {
                        foreach (RibbonPanel ribPanel in tab.Panels) {
                            if (ribPanel.Source.AutomationName.Equals(panelName, StringComparison.OrdinalIgnoreCase)) {
                                sourcePanel = ribPanel;
                                sourceTab = tab;
                                panelFound = true;
                                break;
                            }
                        }
                        if (panelFound) {
                            break;
                        }
                    }
                }

                // Find a matching panel by the tab and panel name as a condition and add the recorded items to it
                if (sourcePanel != null) {
                    // Runs only when a source panel was found. Unlike the first pass, this one
                    // stops at the first tab whose id equals targetTab, whether or not that tab
                    // holds a matching panel.
                    foreach (RibbonTab tab in tabs) {
                        if (tab.Id.Equals(targetTab, StringComparison.OrdinalIgnoreCase)) {
                            foreach (RibbonPanel ribPanel in tab.Panels) {
                                if (ribPanel.Source.AutomationName.Equals(targetPanel, StringComparison.OrdinalIgnoreCase)) {
                                    // Every item of the source panel is added to the target
                                    // panel's Source.Items. The source panel is then removed from
                                    // the tab it was found in, which is why sourceTab was recorded
                                    // in the first pass.
                                    foreach (RibbonItem ribItem in sourcePanel.Source.Items) {
                                        ribPanel.Source.Items.Add(ribItem);
                                    }
                                    sourceTab.Panels.Remove(sourcePanel);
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
        /// <summary>
        /// Name of the panel whose items are moved, set once per App instance when the instance is
        /// constructed and passed to RearrangeRibbonItems.
        /// </summary>
        string panelName = StringResources.GetDefaultPanelName();
    }
}
