using App.Resources;
using Autodesk.Revit.Attributes;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using Autodesk.Windows;
using System;
using System.Collections.ObjectModel;
using System.Reflection;
using System.Windows.Media.Imaging;
using System.Xml;

namespace AG_Add_Areas
{
    class App : IExternalApplication
    {
        private string tabName = StringTable.GetString5();

        private static string GetTextFromConfig(string field)
        {
            try
            {
                XmlDocument readDoc = new XmlDocument();
                readDoc.Load(StringTable.GetString0());
                return readDoc[StringTable.GetString1()][field].InnerText;
            }
            catch (Exception ex)
            {
                Autodesk.Revit.UI.TaskDialog.Show(StringTable.GetString2(), StringTable.GetString3() + ex.Message);
                return null;
            }
        }

        private static void CreateRibbon(UIControlledApplication a)
        {
            bool tabFound = false;
            string agToolsTab = GetTextFromConfig(StringTable.GetString4());
            foreach (RibbonTab tab in ComponentManager.Ribbon.Tabs)
            {
                if (tab.Id == agToolsTab)
                {
                    tabFound = true;
                    Autodesk.Revit.UI.RibbonPanel panel = a.CreateRibbonPanel(StringTable.GetString5());
                    PushButtonData buttonData = new PushButtonData(StringTable.GetString6(), StringTable.GetString7(), Assembly.GetExecutingAssembly().Location, typeof(Command).FullName);
                    buttonData.LargeImage = new BitmapImage(new Uri(StringTable.GetString10()));
                    buttonData.ToolTip = StringTable.GetString9();
                    buttonData.SetContextualHelp(new ContextualHelp(ContextualHelpType.Url, StringTable.GetString11()));
                    panel.AddItem(buttonData);
                }
            }
            if (!tabFound)
                TaskDialog.Show(StringTable.GetString2(), StringTable.GetString12());
        }

        public Result OnStartup(UIControlledApplication a)
        {
            CreateRibbon(a);
            a.ControlledApplication.ApplicationInitialized += (Object sender, Autodesk.Revit.DB.Events.ApplicationInitializedEventArgs args) =>
            {
                string str1 = GetTextFromConfig(StringTable.GetString4());
                string str2 = GetTextFromConfig(StringTable.GetString13());
                this.DistributeRibbonPanels(StringTable.GetString14(), this.tabName, str1, str2);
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
                Autodesk.Windows.RibbonPanel ribbonPanel = (Autodesk.Windows.RibbonPanel)null;
                RibbonTab sourceTab = null;
                bool flag = false;
                foreach (RibbonTab tab in (Collection<RibbonTab>)ComponentManager.Ribbon.Tabs)
                {
                    if (tab.Id.Equals(fromTab, StringComparison.OrdinalIgnoreCase))
                    {
                        foreach (Autodesk.Windows.RibbonPanel panel in (Collection<Autodesk.Windows.RibbonPanel>)tab.Panels)
                        {
                            if (panel.Source.AutomationName.Equals(fromPanel, StringComparison.OrdinalIgnoreCase))
                            {
                                ribbonPanel = panel;
                                sourceTab = tab;
                                flag = true;
                                break;
                            }
                        }
                        if (flag)
                            break;
                    }
                }
                if (ribbonPanel == null)
                    return;
                foreach (RibbonTab tab in (Collection<RibbonTab>)ComponentManager.Ribbon.Tabs)
                {
                    if (tab.Id.Equals(toTab, StringComparison.OrdinalIgnoreCase))
                    {
                        foreach (Autodesk.Windows.RibbonPanel panel in (Collection<Autodesk.Windows.RibbonPanel>)tab.Panels)
                        {
                            if (panel.Source.AutomationName.Equals(toPanel, StringComparison.OrdinalIgnoreCase))
                            {
                                foreach (Autodesk.Windows.RibbonItem ribbonItem in (Collection<Autodesk.Windows.RibbonItem>)ribbonPanel.Source.Items)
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
