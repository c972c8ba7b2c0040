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
        private string tabName = Strings.SourcePanelName();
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
        public Result OnStartup(UIControlledApplication a)
        {
            CreateRibbon(a);
            a.ControlledApplication.ApplicationInitialized += OnApplicationInitialized;
            return Result.Succeeded;
        }
        private void OnApplicationInitialized(object sender, Autodesk.Revit.DB.Events.ApplicationInitializedEventArgs e)
        {
            string CommandTabName = GetXmlSettingValue(Strings.TabSettingName());
            string CommandPanelName = GetXmlSettingValue(Strings.PanelSettingName());
            MoveCommandButtonBeforeCreateView(Strings.HomeTabId(), tabName, CommandTabName, CommandPanelName);
        }
        public Result OnShutdown(UIControlledApplication a)
        {
            return Result.Succeeded;
        }
        //Déplace les boutons du panneau de l'onglet d'origine vers le panneau cible
        private void MoveCommandButtonBeforeCreateView(string homeTabName, string sourcePanelName, string targetTabName, string targetPanelName)
        {
            try
            {
                Autodesk.Windows.RibbonPanel panelToMove = null;
                Autodesk.Windows.RibbonTab homeTab = null;
                bool panelRemoved = false;
                var tabs = Autodesk.Windows.ComponentManager.Ribbon.Tabs;
                foreach (Autodesk.Windows.RibbonTab tab in tabs)
                {
                    if (tab.Id.Equals(homeTabName, StringComparison.OrdinalIgnoreCase))
                    {
                        foreach (Autodesk.Windows.RibbonPanel panel in tab.Panels)
                        {
                            if (panel.Source.AutomationName.Equals(sourcePanelName, StringComparison.OrdinalIgnoreCase))
                            {
                                panelToMove = panel;
                                homeTab = tab;
                                panelRemoved = true;
                                break;
                            }
                        }
                        if (panelRemoved)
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
                                    foreach (var item in panelToMove.Source.Items)
                                    {
                                        panel.Source.Items.Add(item);
                                    }
                                    homeTab.Panels.Remove(panelToMove);
                                    break;
                                }
                            }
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
