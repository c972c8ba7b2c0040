/*
 * Adds the add-in's ribbon panel at startup and, once the application has finished initializing,
 * moves that panel's items into a panel named in an XML settings file. OnStartup subscribes
 * OnApplicationInitialized. That handler reads the target tab and panel through ReadSetting and
 * passes them, with the source tab id and _panelName, to MovePanel. MovePanel walks the shared
 * ribbon tab collection twice: once to find the panel to move, then once to find its destination.
 */
#region Namespaces
using Autodesk.Revit.UI;
using Autodesk.Revit.DB.Events;
using System.Xml;
using Autodesk.Windows;
using System;
using System.Collections.Generic;
using Support;

#endregion

namespace AG_Match_Text_Alignment
{
    partial class App : IExternalApplication
    {
        /// <summary>
        /// MovePanel matches this case-insensitively against each panel's AutomationName in the
        /// source tab.
        /// </summary>
        string _panelName = ResourceStrings.GetPanelName();

        /// <summary>
        /// Loads the settings file again on every call and returns the text of the named child of
        /// its root element. A missing file, root or child throws, which is shown in a dialog and
        /// becomes a null return.
        /// </summary>
        static string ReadSetting(string elementName)
        {
            try
            {
                XmlDocument document = new XmlDocument();
                document.Load(ResourceStrings.GetConfigPath());
                return document[ResourceStrings.GetRootElementName()][elementName].InnerText;
            }
            catch (Exception e)
            {
                TaskDialog.Show(ResourceStrings.GetDialogTitle(), ResourceStrings.GetErrorPrefix() + e.Message);
                return null;
            }
        }

        public Result OnStartup(UIControlledApplication application)
        {
            AddRibbonPanel(application);
            // The move waits for ApplicationInitialized rather than running here, so it happens
            // only after startup has completed.
            application.ControlledApplication.ApplicationInitialized += new EventHandler<ApplicationInitializedEventArgs>(OnApplicationInitialized);
            return Result.Succeeded;
        }

        private void OnApplicationInitialized(object sender, ApplicationInitializedEventArgs args)
        {
            // Either value may be null if its setting could not be read. MovePanel then matches no
            // tab or panel and leaves the ribbon unchanged.
            string targetTab = ReadSetting(ResourceStrings.GetTargetTabElement()), targetPanel = ReadSetting(ResourceStrings.GetTargetPanelElement());
            this.MovePanel(ResourceStrings.GetSourceTabId(), _panelName, targetTab, targetPanel);
        }

        public Result OnShutdown(UIControlledApplication application)
        { return Result.Succeeded; }

        private void MovePanel(string sourceTabId, string panelName, string targetTabId, string targetPanelName)
        {
            try
            {
                Autodesk.Windows.RibbonPanel movedPanel = null;
                Autodesk.Windows.RibbonTab movedFromTab = null;
                bool found = false;
                RibbonTabCollection tabs = ComponentManager.Ribbon.Tabs;
                // Takes the first matching tab and, within it, the first panel whose
                // AutomationName matches; found stops the outer loop once a match is made.
                foreach (Autodesk.Windows.RibbonTab sourceTab in tabs)
                {
                    if (sourceTab.Id.Equals(sourceTabId, StringComparison.OrdinalIgnoreCase))
                    {
                        foreach (Autodesk.Windows.RibbonPanel panel in sourceTab.Panels)
                        {
                            if (panel.Source.AutomationName.Equals(panelName, StringComparison.OrdinalIgnoreCase))
                            {
                                movedPanel = panel;
                                movedFromTab = sourceTab;
                                found = true;
                                break;
                            }
                        }
                        if (found) break;
                    }
                }
                if (movedPanel != null)
                {
                    foreach (Autodesk.Windows.RibbonTab targetTab in tabs)
                    {
                        if (targetTab.Id.Equals(targetTabId, StringComparison.OrdinalIgnoreCase))
                        {
                            foreach (Autodesk.Windows.RibbonPanel targetPanel in targetTab.Panels)
                            {
                                if (targetPanel.Source.AutomationName.Equals(targetPanelName, StringComparison.OrdinalIgnoreCase))
                                {
                                    // Items are appended in their existing order after whatever
                                    // the target panel already holds, and only then is the emptied
                                    // source panel removed from its tab.
                                    foreach (Autodesk.Windows.RibbonItem item in movedPanel.Source.Items)
                                    {
                                        targetPanel.Source.Items.Add(item);
                                    }
                                    movedFromTab.Panels.Remove(movedPanel);
                                    break;
                                }
                            }
                            // Only the first tab with the target id is searched. If it lacks the
                            // named panel, nothing is copied and the source panel stays where it
                            // was.
                            break;
                        }
                    }
                }
            }
            catch (Exception) { }
        }
    }
}
