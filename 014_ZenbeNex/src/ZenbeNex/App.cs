/*
 * Moves a ribbon panel once Revit has finished starting up. OnStartup calls CreateRibbon, then
 * subscribes OnApplicationInitialized to the ApplicationInitialized event. When that event fires,
 * the handler reads a target tab id and a target panel name from an XML settings file. It then
 * looks for the panel named by the panelName field under the home tab. If found, that panel's
 * items are added to the matching target panel and the source panel is removed from the home tab.
 * If any lookup fails, the ribbon stays as it was.
 */
using System;
using Autodesk.Revit.Attributes;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using System.Xml;
using System.Windows.Forms;
using ZenbeNex.Dialogs;
using ZenbeNex.Common;

namespace ZenbeNex
{
    internal partial class App : IExternalApplication
    {
        /// <summary>
        /// Set when the instance is constructed, before OnStartup runs. It is the AutomationName
        /// the move searches for under the home tab.
        /// </summary>
        private string panelName = Strings.SourcePanelName();
        /// <summary>
        /// Loads the whole settings file on every call, so the two calls in
        /// OnApplicationInitialized read it twice. The XmlDocument indexers return null for a
        /// missing root or child element, and reading InnerText on that null throws. The catch
        /// turns that, a missing file or malformed XML into a dialog and a null result, so one bad
        /// file shows the dialog twice.
        /// </summary>
        private static string GetXmlSettingValue(string nodeName)
        {
            try
            {
                XmlDocument xdoc = new XmlDocument();
                xdoc.Load(Strings.AppSettingsPath());
                XmlNode setting = xdoc[Strings.SettingsRootName()][nodeName];
                return setting.InnerText;
            }
            catch (Exception ex)
            {
                TaskDialog.Show(Strings.MessageTitle(), Strings.SettingsReadError() + ex.Message);
                return null;
            }
        }
        public Result OnStartup(UIControlledApplication application)
        {
            CreateRibbon(application);
            // The panel move is deferred to this event, so it works on the ribbon as it stands
            // once startup has finished rather than during OnStartup.
            application.ControlledApplication.ApplicationInitialized += OnApplicationInitialized;
            return Result.Succeeded;
        }
        private void OnApplicationInitialized(object sender, Autodesk.Revit.DB.Events.ApplicationInitializedEventArgs e)
        {
            // Either value may be null after a read error. string.Equals with a null argument
            // returns false, so a null tab or panel name simply matches nothing and no panel is
            // moved.
            string CommandTabName = GetXmlSettingValue(Strings.TabSettingName());
            string CommandPanelName = GetXmlSettingValue(Strings.PanelSettingName());
            MoveCommandButton(Strings.HomeTabId(), panelName, CommandTabName, CommandPanelName);
        }
        public Result OnShutdown(UIControlledApplication application)
        {
            return Result.Succeeded;
        }
        //Déplace les boutons du panneau de l'onglet d'origine vers le panneau cible
        private void MoveCommandButton(string homeTabName, string sourcePanelName, string targetTabName, string targetPanelName)
        {
            try
            {
                Autodesk.Windows.RibbonPanel panelToMove = null;
                Autodesk.Windows.RibbonTab homeTab = null;
                bool panelFound = false;
                var tabs = Autodesk.Windows.ComponentManager.Ribbon.Tabs;
                foreach (Autodesk.Windows.RibbonTab tab in tabs)
                {
                    // Tabs are matched on Id and panels on Source.AutomationName, both ignoring
                    // case. A panel whose AutomationName is null throws here, and the empty catch
                    // below then silently abandons the whole move.
                    if (tab.Id.Equals(homeTabName, StringComparison.OrdinalIgnoreCase))
                    {
                        foreach (Autodesk.Windows.RibbonPanel panel in tab.Panels)
                        {
                            if (panel.Source.AutomationName.Equals(sourcePanelName, StringComparison.OrdinalIgnoreCase))
                            {
                                panelToMove = panel;
                                homeTab = tab;
                                panelFound = true;
                                break;
                            }
                        }
                        // Stops at the first home tab holding a matching panel, so only that one
                        // panel is ever moved.
                        if (panelFound)
                            break;
                    }
                }
                if (panelToMove != null)
                {
                    foreach (Autodesk.Windows.RibbonTab tab in tabs)
                    {
                        if (tab.Id.Equals(targetTabName, StringComparison.OrdinalIgnoreCase))
                        {
                            foreach (Autodesk.Windows.RibbonPanel panel in tab.Panels)
                            {
                                if (panel.Source.AutomationName.Equals(targetPanelName, StringComparison.OrdinalIgnoreCase))
                                {
                                    // The same item objects are added to the target panel; the
                                    // source panel is then removed from the home tab. Removal
                                    // happens only after every item has been added.
                                    foreach (var item in panelToMove.Source.Items)
                                    {
                                        panel.Source.Items.Add(item);
                                    }
                                    homeTab.Panels.Remove(panelToMove);
                                    break;
                                }
                            }
                            // Leaves after the first tab whose Id matches, whether or not it had
                            // the target panel. If that tab lacks the panel, nothing moves and the
                            // source panel stays on the home tab.
                            break;
                        }
                    }
                }
            }
            catch (Exception)
            { }
        }
    }
}
