using System;
using System.Collections.Generic;
using System.Reflection;

using Autodesk.Revit.UI;
using Autodesk.Revit.Attributes;
using Autodesk.Revit.DB;
using System.Windows.Media.Imaging;
using UsageTracking;
using System.Xml;
using Autodesk.Windows;
using Autodesk.Revit.ApplicationServices;
using Autodesk.Revit.DB.Events;
using System.Xml.Linq;
using Strings;

namespace AG_External_PC
{
    /// <summary>
    /// Revit external application: at startup it builds a panel in the Add-Ins tab, and once Revit
    /// has initialized it moves that panel's items into a panel named in the settings.
    /// </summary>
    class App : IExternalApplication
    {
        //Variables & resources
        static string getXmlData(string dataName)
        {
            try
            {
                XmlDocument xmlDoc = new XmlDocument();
                xmlDoc.Load(StringTable.GetMainSettingsPath());
                // Throws if the root or the requested element is missing. The catch then shows a
                // dialog and returns null, so callers can receive null.
                return xmlDoc[StringTable.GetSettingsRoot()][dataName].InnerText;
            }
            catch (Exception ex)
            {
                TaskDialog.Show(StringTable.GetErrorTitle(), StringTable.GetReadErrorPrefix() + ex.Message);
                return null;
            }
        }

        private string m_PanelName = StringTable.GetPanelName();

        //create Ribbon button
        static void AddRibbonPanel(UIControlledApplication application)
        {

            // create tab
            RibbonControl ribbon = ComponentManager.Ribbon;

            bool sucessfulCreate = false;

            // add ribbon panel
            string agToolsTab = getXmlData(StringTable.GetTabNameKey());

            foreach (RibbonTab tab in ribbon.Tabs)
            {
                if (tab.Id == agToolsTab)
                {
                    sucessfulCreate = true;
                    // CreateRibbonPanel without a tab name puts the panel in the Add-Ins tab,
                    // which is why the later move looks for it there under the same panel name.
                    Autodesk.Revit.UI.RibbonPanel panel = application.CreateRibbonPanel(StringTable.GetPanelName());

                    //get mutliple name and dll path in the xml file
                    string thisAssemblyPath = Assembly.GetExecutingAssembly().Location;
                    // Load the XML file
                    XmlDocument xmlDoc = new XmlDocument();
                    xmlDoc.Load(StringTable.GetExternalPcSettingsPath());

                    // Select multiple nodes using XPath
                    XmlNodeList buttonParam = xmlDoc.SelectNodes(StringTable.GetButtonXPath());
                    // The settings file must yield at least two button nodes, or the element
                    // access on a missing node throws out of OnStartup. The defaults cover only a
                    // node that lacks its name element.
                    string nameOne = buttonParam[0][StringTable.GetNameElement()]?.InnerText ?? StringTable.GetDefaultName1();
                    string nameTwo = buttonParam[1][StringTable.GetNameElement()]?.InnerText ?? StringTable.GetDefaultName2();

                    //creacte pciture
                    Autodesk.Revit.UI.PushButtonData PcBtnData = new Autodesk.Revit.UI.PushButtonData(StringTable.GetButtonName1(), nameOne, thisAssemblyPath, StringTable.GetButtonClassName1());
                    #region PC_Button popup
                    BitmapImage pc_picture = new BitmapImage(new Uri(StringTable.GetButtonImage()));
                    PcBtnData.Image = pc_picture;
                    PcBtnData.ToolTip = StringTable.GetButtonToolTip();
                    // One help object is shared by all three buttons.
                    ContextualHelp Help = new ContextualHelp(ContextualHelpType.Url, StringTable.GetHelpUrl());
                    PcBtnData.SetContextualHelp(Help);
                    #endregion

                    //Creacte PC_2
                    Autodesk.Revit.UI.PushButtonData PcBtnData2 = new Autodesk.Revit.UI.PushButtonData(StringTable.GetButtonName2(), nameTwo, thisAssemblyPath, StringTable.GetButtonClassName2());
                    #region PC_Button popup
                    BitmapImage pc_picture_2 = new BitmapImage(new Uri(StringTable.GetButtonImage()));
                    PcBtnData2.Image = pc_picture_2;
                    PcBtnData2.ToolTip = StringTable.GetButtonToolTip();
                    PcBtnData2.SetContextualHelp(Help);
                    #endregion

                    //Configuration
                    Autodesk.Revit.UI.PushButtonData PcBtnData3 = new Autodesk.Revit.UI.PushButtonData(StringTable.GetSettingsButtonName(), StringTable.GetSettingsButtonText(), thisAssemblyPath, StringTable.GetSettingsButtonClassName());
                    #region config_Button popup
                    BitmapImage config_picture = new BitmapImage(new Uri(StringTable.GetSettingsButtonImage()));
                    PcBtnData3.Image = config_picture;
                    PcBtnData3.ToolTip = StringTable.GetSettingsToolName();
                    PcBtnData3.SetContextualHelp(Help);
                    #endregion

                    //add bouton in the panel
                    panel.AddStackedItems(PcBtnData, PcBtnData2, PcBtnData3);

                }
            }
            // Also reached when the tab name could not be read, because no tab Id equals null. The
            // user then sees two dialogs.
            if(sucessfulCreate==false)
                // If the tab was not found, show a message box and exit the method.
                TaskDialog.Show(StringTable.GetErrorTitle(), StringTable.GetLibraryMissing());
        }

        public Result OnStartup(UIControlledApplication application)
        {
            AddRibbonPanel(application);
            // The move is deferred to ApplicationInitialized so that panels created during
            // startup, including this one, already exist in the ribbon when it runs.
            application.ControlledApplication.ApplicationInitialized += new EventHandler<ApplicationInitializedEventArgs>(OnApplicationInitialized);
            return Result.Succeeded;
        }

        private void OnApplicationInitialized(object sender, ApplicationInitializedEventArgs e)
        {
            // If either value is null, no tab or panel matches, so nothing moves.
            string tabId = getXmlData(StringTable.GetTabNameKey());
            string panelName = getXmlData(StringTable.GetPanelKey());
          
            MovePanelToTab(StringTable.GetAddInsTab(), m_PanelName, tabId, panelName);
        }

        public Result OnShutdown(UIControlledApplication a)
        {
            return Result.Succeeded;
        }

        //Moove icon in another panel ribbon in Revit

        //This function assumes that the tab with taggingTab == tabId and the panel with m_PanelName == panelName exist in the Revit UI.
        //It does not check that these tab and panel actually exist, and assumes that the names are correct.
        //use this function AddRibbonPanel + OnApplicationInitialized
        private void MovePanelToTab(string sourceTabId, string sourcePanelName, string destinationTabId, string destinationPanelName)
        {
            try
            {
                Autodesk.Windows.RibbonPanel sourcePanel = null;
                RibbonTab sourceTab = null;
                bool sourcePanelFound = false;

                RibbonTabCollection tabs = ComponentManager.Ribbon.Tabs;
                foreach (RibbonTab tab in tabs)
                {
                    if (tab.Id.Equals(sourceTabId, StringComparison.OrdinalIgnoreCase))
                    {
                        foreach (Autodesk.Windows.RibbonPanel panel in tab.Panels)
                        {
                            // Matching ignores case and stops at the first panel that matches.
                            if (panel.Source.AutomationName.Equals(sourcePanelName, StringComparison.OrdinalIgnoreCase))
                            {
                                sourcePanel = panel;
                                sourceTab = tab;
                                sourcePanelFound = true;
                                break;
                            }
                        }
                        if (sourcePanelFound)
                        {
                            break;
                        }
                    }
                }

                // If the destination tab or panel is missing, the source panel stays where it is.
                if (sourcePanel != null)
                {
                    foreach (RibbonTab tab in tabs)
                    {
                        if (tab.Id.Equals(destinationTabId, StringComparison.OrdinalIgnoreCase))
                        {
                            // Find the destination panel in the destination tab
                            foreach (Autodesk.Windows.RibbonPanel panel in tab.Panels)
                            {
                                if (panel.Source.AutomationName.Equals(destinationPanelName, StringComparison.OrdinalIgnoreCase))
                                {
                                    // Items are copied into the destination panel. The source
                                    // panel is then removed so each button appears only once.
                                    foreach (Autodesk.Windows.RibbonItem item in sourcePanel.Source.Items)
                                    {
                                        panel.Source.Items.Add(item);
                                    }
                                    sourceTab.Panels.Remove(sourcePanel);
                                    break;
                                }
                            }
                            // Only the first tab whose Id matches is searched.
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
