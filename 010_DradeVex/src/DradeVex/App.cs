namespace DradeVex
{
    #region Namespaces
    using Autodesk.Revit.Attributes;
    using Autodesk.Revit.DB;
    using Autodesk.Revit.DB.Events;
    using Autodesk.Revit.UI;
    using Autodesk.Revit.Exceptions;
    using Autodesk.Windows;
    using System;
    using System.Reflection;
    using System.Windows;
    using System.Windows.Media.Imaging;
    using System.Xml;
    using Strings;

    #endregion //Namespaces
    class App : IExternalApplication
    {
        readonly string originalRibbonName = StringTable.GetSourcePanelName();
        string ReadSetting(string key)
        {
            try
            {
                var doc = new XmlDocument();
                doc.Load(StringTable.GetConfigPath());
                var value = doc[StringTable.GetRootElementName()][key].InnerText;

                return value;
            }
            catch (Exception ex)
            {
                Autodesk.Revit.UI.TaskDialog.Show(title: StringTable.GetErrorTitle(), mainInstruction: StringTable.GetErrorPrefix() + ex.Message);
                return null;
            }
        }

        void AddRibbonPanel(UIControlledApplication application)
        {
            bool tabFound = false;
            string agToolsTab = ReadSetting(StringTable.GetTargetTabKey());
            foreach (RibbonTab ribbonTab in ComponentManager.Ribbon.Tabs)
            {
                if (ribbonTab.Id == agToolsTab)
                {
                    tabFound = true;
                    Autodesk.Revit.UI.RibbonPanel panel = application.CreateRibbonPanel(StringTable.GetSourcePanelName());
                    PushButtonData buttonData = new PushButtonData(StringTable.GetToolName(), StringTable.GetButtonText(), Assembly.GetExecutingAssembly().Location, typeof(Command).FullName);
                    buttonData.LargeImage = new BitmapImage(new Uri(StringTable.GetButtonImage()));
                    buttonData.ToolTip = StringTable.GetButtonToolTip();
                    buttonData.SetContextualHelp(new ContextualHelp(ContextualHelpType.Url, StringTable.GetHelpUrl()));
                    panel.AddItem(buttonData);
                }
            }
            if (!tabFound)
                Autodesk.Revit.UI.TaskDialog.Show(StringTable.GetErrorTitle(), StringTable.GetLibraryMissing());
        }

        public Result OnStartup(UIControlledApplication application)
        {
            AddRibbonPanel(application);

            // Moving panel to new position after Revit has been initialized

            application.ControlledApplication.ApplicationInitialized +=
              new EventHandler<ApplicationInitializedEventArgs>(
                    OnApplicationInitialized);

            // Task is completed. Allow Revit to continue loading

            return Autodesk.Revit.UI.Result.Succeeded;
        }

        void OnApplicationInitialized(object sender, ApplicationInitializedEventArgs e)
        {
            string ribbonToSearch = ReadSetting(StringTable.GetTargetTabKey());
            string panelLocationString = ReadSetting(StringTable.GetTargetPanelKey());

            // Method to move the panel
            MovePanel(
                    StringTable.GetSourceTabId(),          // Host Tab
                    originalRibbonName,  //Original Ribbon Tab Name
                    ribbonToSearch,     // Target Tab
                    panelLocationString  // Target Panel Name
                    );
        }

        /// <summary>
        /// Implement this method as an external application for Revit.
        /// </summary>
        /// <param name="application">An object that is passed to the external application 
        /// which contains the controlled application.</param>
        /// <returns>Return the status of the external application. 
        /// A result of Succeeded means that the external application successfully completed. 
        /// Cancelled can be used to signify that the user cancelled the external operation 
        /// at some point. Failure can be returned if the application is unable to proceed.</returns>
        public Result OnShutdown(UIControlledApplication application)
        {
            return Autodesk.Revit.UI.Result.Succeeded;
        }

        void MovePanel(string hostTab, string ribbonName, string insertTab, string panelLocation)
        {
            try
            {
                //Prepare local variables
                Autodesk.Windows.RibbonPanel sourcePanel = null;
                RibbonTab sourceTab = null;
                bool sourcePanelFound = false;

                //Find the source panel in one of the tabs
                RibbonTabCollection ribbonTabList = ComponentManager.Ribbon.Tabs;

                foreach (RibbonTab ribbonTab in ribbonTabList)
                {
                    //CASE INSENSITIVE TEST!
                    if (ribbonTab.Id.Equals(hostTab, StringComparison.OrdinalIgnoreCase))
                    {
                        foreach (Autodesk.Windows.RibbonPanel ribbonPanel in ribbonTab.Panels)
                        {
                            //YET ANOTHER CASE INSENSITIVE TEST!
                            //Location to the source panel...
                            if (ribbonPanel.Source.AutomationName.Equals(ribbonName, StringComparison.OrdinalIgnoreCase))
                            {
                                sourcePanel = ribbonPanel;
                                sourceTab = ribbonTab;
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

                //Now add the panel to the new location
                if (sourcePanel != null)
                {
                    foreach (RibbonTab ribbonTab in ribbonTabList)
                    {
                        if (ribbonTab.Id.Equals(insertTab, StringComparison.OrdinalIgnoreCase))
                        {
                            foreach (Autodesk.Windows.RibbonPanel ribbonPanel in ribbonTab.Panels)
                            {
                                if (ribbonPanel.Source.AutomationName.Equals(panelLocation, StringComparison.OrdinalIgnoreCase))
                                {
                                    //We found the matching panel in the new location
                                    //we move all the ribbons from the source panel to the target
                                    foreach (var item in sourcePanel.Source.Items)
                                    {
                                        ribbonPanel.Source.Items.Add(item);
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
            catch (Exception)
            {
                return;
            }

        }
    }

}
