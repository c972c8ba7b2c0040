/*
 * Registers the add-in when Revit starts. Once Revit has finished initializing, it moves a ribbon
 * panel, found by its automation name, out of one tab and into another panel named in an XML
 * config file. OnStartup calls AddRibbonPanel and subscribes OnApplicationInitialized. That
 * handler reads the target tab and panel through ReadConfig and passes them to MovePanel.
 * MovePanel walks ComponentManager.Ribbon to find both panels, copies the source panel's items
 * across and removes the source panel.
 */
using System;
using System.Xml;
using Autodesk.Revit.Attributes;
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Events;
using Autodesk.Revit.Exceptions;
using Autodesk.Revit.UI;
using Autodesk.Windows;
using Strings;

namespace AG_Quick_Image
{
    internal partial class App : IExternalApplication
    {
        /// <summary>
        /// Loads the config file again on every call and returns the inner text of the child
        /// element named key under the root element. A missing file, malformed XML or a missing
        /// element all end in the catch, which shows a dialog and returns null. For a missing
        /// element the indexer yields null and InnerText throws. Callers therefore get null rather
        /// than an exception.
        /// </summary>
        private static string ReadConfig(string key)
        {
            try
            {
                XmlDocument doc = new XmlDocument();
                doc.Load(StringTable.ConfigFilePath());
                XmlNode setting = doc[StringTable.RootElementName()][key];
                return setting.InnerText;
            }
            catch (Exception error)
            {
                TaskDialog.Show(StringTable.ErrorTitle(), StringTable.ReadErrorPrefix() + error.Message);
                return null;
            }
        }
        
        public Result OnStartup(UIControlledApplication application)
        {
            AddRibbonPanel(application);
  
            // The handler is attached here but runs later, when Revit raises
            // ApplicationInitialized.
            application.ControlledApplication.ApplicationInitialized += new EventHandler
                <ApplicationInitializedEventArgs>(OnApplicationInitialized);
          
            return Result.Succeeded;
        }

        /*HERE YOU CAN SEE THAT YOU ARE ABLE TO ACCESS RIBBONPANEL AFTER APPLICAYION FULLY LOADED*/
        private void OnApplicationInitialized(object sender, ApplicationInitializedEventArgs e)
        {
            // Either value may be null if the config read failed. A null id or name never matches
            // in MovePanel's Equals checks, so the panel then stays where it is.
            string targetTab = ReadConfig(StringTable.TargetTabSettingKey());
            string targetPanel = ReadConfig(StringTable.PanelNameSettingKey());
            
            this.MovePanel(this.PanelName, StringTable.SourceTabId(), targetTab, targetPanel);
        }
        
        public Result OnShutdown(UIControlledApplication application)
        {
            return Result.Succeeded;
        }
        
        /// <summary>
        /// The automation name MovePanel looks for in the source tab.
        /// </summary>
        private string PanelName = StringTable.DefaultPanelName();
        
        

        /// <summary>
        /// Works in two passes over the ribbon tabs. The first pass stops at the first panel in tab
        /// fromTabId whose automation name matches panelName, ignoring case. The second pass finds
        /// tab toTabId and then panel toPanelName inside it.
        /// </summary>
        private void MovePanel(string panelName, string fromTabId, string toTabId, string toPanelName)
        {
            try
            {
                Autodesk.Windows.RibbonPanel sourcePanel = null;
                Autodesk.Windows.RibbonTab sourceTab = null;
                bool   sourcePanelFound =  false;
                var revitRibbonControl = ComponentManager.Ribbon;
                //Moving Panel
                foreach (Autodesk.Windows.RibbonTab tab in revitRibbonControl.Tabs)
                {
                    if (tab.Id.Equals(fromTabId, StringComparison.OrdinalIgnoreCase))
                        foreach (Autodesk.Windows.RibbonPanel panel in tab.Panels)
                            if (panel.Source.AutomationName.Equals(panelName, StringComparison.OrdinalIgnoreCase))
                            {
                                sourcePanel = panel;
                                sourceTab = tab;
                                sourcePanelFound = true;
                                break;
                            }
                    // The inner break only leaves the panel loop, so this flag also ends the tab
                    // loop once a match is found.
                    if(sourcePanelFound)break;
                }
                //Consolidating
                if (sourcePanel != null)
                {
                    foreach (Autodesk.Windows.RibbonTab tab in revitRibbonControl.Tabs)
                    {
                        
                        if (tab.Id.Equals(toTabId, StringComparison.OrdinalIgnoreCase))
                        {
                            foreach (Autodesk.Windows.RibbonPanel panel in tab.Panels)
                                if (panel.Source.AutomationName.Equals(toPanelName, StringComparison.OrdinalIgnoreCase))
                                {
                                    // The source panel is removed from its own tab only after all
                                    // of its items have been added to the target panel. The return
                                    // then ends the method without touching any other tab.
                                    foreach (Autodesk.Windows.RibbonItem item in sourcePanel.Source.Items)
                                        panel.Source.Items.Add(item);
                                    sourceTab.Panels.Remove(sourcePanel);
                                    return;
                                }
                            // If the target tab exists but has no panel with that name, the search
                            // stops here and the source panel stays in its original tab unchanged.
                            break;
                        }
                    }
                }
            }
            catch (Exception exception)
            {
                // not much to do at this point
            }
        }
    }
}
