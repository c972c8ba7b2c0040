/*
 * Adds a Revit add-in whose three ribbon buttons hide, unhide or delete the curve elements that
 * LineStyleCollector gathers for the line style named in a settings file. At startup App builds a
 * panel with the three stacked buttons. Once the application is initialized, it moves that panel's
 * items onto a tab and panel named in the main settings XML. Each command first records its use
 * through UsageLogger. It then reads a mode flag that chooses between all non-template views and
 * only the active view, and makes all its changes inside one manual transaction.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Autodesk.Revit.UI;
using Autodesk.Revit.Attributes;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI.Selection;
using Autodesk.Revit.DB.Events;
using Autodesk.Revit.ApplicationServices;
using Autodesk.Revit.Exceptions;
using System.Xml;
using System.Reflection;
using Autodesk.Windows;
using System.Collections.ObjectModel;
using System.Windows.Media.Imaging;
using System.Xml.Linq;
using System.Xml.XPath;
using ViewHelpers;
using StringTables;


namespace GaldeNia
{
    /// <summary>
    /// Revit calls OnStartup once when the add-in loads. The panel is built right away, but moving
    /// its items waits for the ApplicationInitialized handler.
    /// </summary>
    internal class App : IExternalApplication
    {
        /// <summary>
        /// MovePanel looks for a panel whose AutomationName equals this value on the Add-Ins tab.
        /// It matches because CreateRibbonPanel below is given the same StringTable.PanelName()
        /// value.
        /// </summary>
        private string panelName = StringTable.PanelName();
        #region Functions
        /// <summary>
        /// Reloads the main settings file on every call and returns the inner text of the child
        /// named setting under the root element. A missing file, root or child makes the indexer
        /// chain throw. The exception is caught, shown in a dialog, and null is returned to the
        /// caller.
        /// </summary>
        static String GetSettings(String setting)
        {
            try
            {
                XmlDocument doc = new XmlDocument();
                doc.Load(StringTable.MainSettingsPath());
                return doc[StringTable.SettingsRoot()][setting].InnerText;
            }
            catch (Exception ex)
            {
                TaskDialog.Show(StringTable.ErrorTitle(), StringTable.ReadErrorPrefix() + ex.Message);
                return null;
            }
        }

        /// <summary>
        /// Builds the panel only when the ribbon already has a tab whose Id equals the configured
        /// tab name. The == comparison is ordinal and case-sensitive, unlike the case-insensitive
        /// checks in MovePanel.
        /// </summary>
        private static void CreateRibbonButton(UIControlledApplication application)
        {
            RibbonControl ribbon = Autodesk.Windows.ComponentManager.Ribbon;
            bool tabFound = false;
            string enableDisableEraseTab = GetSettings(StringTable.TabNameKey());
            foreach (RibbonTab tab in ribbon.Tabs)
            {
                if (tab.Id == enableDisableEraseTab)
                {
                    tabFound = true;
                    // CreateRibbonPanel with only a name places the panel on the Add-Ins tab,
                    // which is the tab that MovePanel later searches as the source.
                    Autodesk.Revit.UI.RibbonPanel panel = application.CreateRibbonPanel(StringTable.PanelName());

                    // Each PushButtonData pairs this assembly's file path with a class name. When
                    // the button is clicked, Revit loads that class from this file, so each name
                    // must match a public IExternalCommand class here.
                    string assemblyPath = Assembly.GetExecutingAssembly().Location;

                    // Enable한다리
                    PushButtonData enableButton = new PushButtonData(StringTable.EnableButtonName(), StringTable.EnableButtonText(), assemblyPath, StringTable.EnableButtonClassName());
                    // new Uri(string) needs an absolute URI. A relative image path throws
                    // UriFormatException, and nothing here catches it, so it leaves OnStartup.
                    BitmapImage enableImage = new BitmapImage(new Uri(StringTable.EnableButtonImage()));
                    enableButton.Image = enableImage;
                    enableButton.ToolTip = StringTable.EnableButtonToolTip();
                    // The same ContextualHelp instance is attached to all three buttons.
                    ContextualHelp help = new ContextualHelp(ContextualHelpType.Url, StringTable.HelpUrl());
                    enableButton.SetContextualHelp(help);

                    // Disable한다리
                    PushButtonData disableButton = new PushButtonData(StringTable.DisableButtonName(), StringTable.DisableButtonText(), assemblyPath, StringTable.DisableButtonClassName());
                    BitmapImage disableImage = new BitmapImage(new Uri(StringTable.DisableButtonImage()));
                    disableButton.Image = disableImage;
                    disableButton.ToolTip = StringTable.DisableButtonToolTip();
                    disableButton.SetContextualHelp(help);

                    // Erase한다리
                    PushButtonData eraseButton = new PushButtonData(StringTable.EraseButtonName(), StringTable.EraseButtonText(), assemblyPath, StringTable.EraseButtonClassName());
                    BitmapImage eraseImage = new BitmapImage(new Uri(StringTable.EraseButtonImage()));
                    eraseButton.Image = eraseImage;
                    eraseButton.ToolTip = StringTable.EraseButtonToolTip();
                    eraseButton.SetContextualHelp(help);

                    // Passing three items stacks the buttons vertically in one column of the
                    // panel.
                    panel.AddStackedItems(enableButton, disableButton, eraseButton);
                }
            }
            // When no tab matched, no panel is created, and the later MovePanel call finds nothing
            // to move.
            if (!tabFound)
            {
                TaskDialog.Show(StringTable.ErrorTitle(), StringTable.LibraryMissing());
            }
        }
        #endregion

        public Result OnStartup(UIControlledApplication application)
        {
            // The panel must exist before the handler below runs, because the handler only moves
            // an existing panel.
            CreateRibbonButton(application); 
            application.ControlledApplication.ApplicationInitialized += OnApplicationInitialized;
            return Result.Succeeded;
        }

        private void OnApplicationInitialized(object sender, ApplicationInitializedEventArgs e)
        {
            // Each GetSettings call reloads the settings file, so the file is read twice here.
            string barNewTabName = GetSettings(StringTable.TabNameKey());     //Name of our active Tab
            string barNewPanelName = GetSettings(StringTable.PanelKey());     //Name of our active Panel

            MovePanel(StringTable.AddInsTab(), panelName, barNewTabName, barNewPanelName);
        }

        public Result OnShutdown(UIControlledApplication application)
        {
            return Result.Succeeded;
        }

        /// <summary>
        /// Works in two passes. The first finds the source panel by a case-insensitive match on tab
        /// Id and panel AutomationName. The second finds the target tab and panel, appends every
        /// source item to the target panel, and then removes the source panel from its tab. Any
        /// exception is swallowed with no message, and items already copied stay where they are.
        /// </summary>
        private void MovePanel(string oldTabName, string oldPanelName, string newTabName, string newPanelName)
        {
            try
            {
                Autodesk.Windows.RibbonPanel foundPanel = null;
                RibbonTab foundTab = null;
                bool found = false;

                RibbonTabCollection tabCol = Autodesk.Windows.ComponentManager.Ribbon.Tabs;
                foreach (RibbonTab tab in tabCol)
                {
                    if (tab.Id.Equals(oldTabName, StringComparison.OrdinalIgnoreCase))
                    {
                        foreach (Autodesk.Windows.RibbonPanel panel in tab.Panels)
                        {
                            if (panel.Source.AutomationName.Equals(oldPanelName, StringComparison.OrdinalIgnoreCase))
                            {
                                foundPanel = panel;
                                foundTab = tab;

                                found = true;
                                break;
                            }
                        }
                        // Stops the outer loop as soon as a panel is found, so only the first
                        // matching tab and panel are used.
                        if (found) break;
                    }
                }

                if (foundPanel != null)
                {
                    foreach (RibbonTab tab in tabCol)
                    {
                        if (tab.Id.Equals(newTabName, StringComparison.OrdinalIgnoreCase))
                        {
                            foreach (Autodesk.Windows.RibbonPanel panel in tab.Panels)
                            {
                                if (panel.Source.AutomationName.Equals(newPanelName, StringComparison.OrdinalIgnoreCase))
                                {
                                    // Items are appended after the target panel's existing items
                                    // and keep their order from the source panel.
                                    foreach (Autodesk.Windows.RibbonItem item in foundPanel.Source.Items)
                                    {
                                        panel.Source.Items.Add(item);
                                    }
                                    foundTab.Panels.Remove(foundPanel);
                                    break;
                                }
                            }
                            // The search ends at the first tab with the target Id. If that tab has
                            // no panel with the target name, nothing is moved and the source panel
                            // stays where it is.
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

    /// <summary>
    /// Manual transaction mode means Revit opens no transaction for this command, so Execute starts
    /// and commits its own.
    /// </summary>
    [Autodesk.Revit.Attributes.Transaction(Autodesk.Revit.Attributes.TransactionMode.Manual)]
    [Autodesk.Revit.Attributes.Regeneration(Autodesk.Revit.Attributes.RegenerationOption.Manual)]
    public class Command_Enable : IExternalCommand
    {
        public Autodesk.Revit.UI.Result Execute(ExternalCommandData commandData, ref string message, ElementSet elements)
        {
            try
            {
                UIApplication uIApplication = commandData.Application;
                Document document = uIApplication.ActiveUIDocument.Document;

                string applicationName = StringTable.EnableToolName();
                // The logger does its work in its constructor, so the instance is discarded. If it
                // throws, the catch below returns Failed before any view is changed.
                new UsageLogger(applicationName, uIApplication.Application.Username);

                #region Collection
                List<View> views = new List<View>();
                List<ViewSheet> viewsheets = new List<ViewSheet>();
                ViewGatherer.Gather(document, views, viewsheets);
                LineStyleCollector nonPlotLines = new LineStyleCollector(document);

                // The ids are taken once and reused for every view, so each element is looked up
                // again per view through GetElement.
                List<ElementId> lineIds = nonPlotLines.Elements().Select(p => p.Id).ToList();
                #endregion

                #region modeSEL
                XmlDocument doc = new XmlDocument();
                doc.Load(StringTable.NonPlotSettingsPath());
                // Only an exact match with FunctionYes selects the active-view mode. Any other
                // text, including a different letter case, selects all views. A missing element
                // throws here and ends in Failed with its message.
                string mode = doc[StringTable.SettingsRoot()][StringTable.FunctionKey()].InnerText;
                bool currentViewOnly;
                if (mode == StringTable.FunctionYes())
                    currentViewOnly = true;
                else
                    currentViewOnly = false;
                #endregion

                using (Autodesk.Revit.DB.Transaction ts = new Autodesk.Revit.DB.Transaction(uIApplication.ActiveUIDocument.Document))
                {
                    ts.Start(StringTable.EnableTransactionName());
                    List<ElementId> elementsToHide = new List<ElementId>();

                    // For each view it keeps only the ids the view reports as hideable and calls
                    // HideElements only when at least one remains. For example, with 3 lines where
                    // one cannot be hidden in view A, view A gets 2 ids and view B gets all 3.
                    if (currentViewOnly == false)
                    {
                        foreach (View view in views)
                        {
                            elementsToHide = new List<ElementId>();
                            foreach (Autodesk.Revit.DB.ElementId id in lineIds)
                            {
                                if (document.GetElement(id).CanBeHidden(view))
                                    elementsToHide.Add(id);
                            }
                            if (elementsToHide.Count > 0)
                            {
                                view.HideElements(elementsToHide);
                            }
                            elementsToHide.Clear();
                        }
                    }
                    else
                    {
                        // Applies the same filter and hide step to the active view only.
                        View activeView = document.ActiveView;

                        elementsToHide = new List<ElementId>();
                        foreach (Autodesk.Revit.DB.ElementId id in lineIds)
                        {
                            if (document.GetElement(id).CanBeHidden(activeView))
                                elementsToHide.Add(id);
                        }
                        if (elementsToHide.Count > 0)
                        {
                            activeView.HideElements(elementsToHide);
                        }
                        elementsToHide.Clear();
                    }
                    // One commit covers every view. If an exception occurs before this point, the
                    // using block disposes the started transaction, which rolls back any views
                    // already changed.
                    ts.Commit();
                }

            }
            catch (Autodesk.Revit.Exceptions.OperationCanceledException)
            {
                // Revit signals a user cancel with this exception, and it is reported as Cancelled
                // rather than Failed.
                return Autodesk.Revit.UI.Result.Cancelled;
            }
            catch (Exception e)
            {
                message = e.Message;
                return Autodesk.Revit.UI.Result.Failed;
            }
            return Autodesk.Revit.UI.Result.Succeeded;
        }
    }

    /// <summary>
    /// Mirrors Command_Enable step for step but calls UnhideElements. It still uses CanBeHidden to
    /// choose which ids are passed for each view.
    /// </summary>
    [Autodesk.Revit.Attributes.Transaction(Autodesk.Revit.Attributes.TransactionMode.Manual)]
    [Autodesk.Revit.Attributes.Regeneration(Autodesk.Revit.Attributes.RegenerationOption.Manual)]
    public class Command_Disable : IExternalCommand
    {
        public Autodesk.Revit.UI.Result Execute(ExternalCommandData commandData, ref string message, ElementSet elements)
        {
            try
            {
                UIApplication uIApplication = commandData.Application;
                Document document = uIApplication.ActiveUIDocument.Document;

                string applicationName = StringTable.DisableToolName();
                new UsageLogger(applicationName, uIApplication.Application.Username);

                #region Collection
                List<View> views = new List<View>();
                List<ViewSheet> viewsheets = new List<ViewSheet>();
                ViewGatherer.Gather(document, views, viewsheets);

                LineStyleCollector nonPlotLines = new LineStyleCollector(document);
                List<ElementId> lineIds = nonPlotLines.Elements().Select(p => p.Id).ToList();
                #endregion

                #region modeSEL
                XmlDocument doc = new XmlDocument();
                doc.Load(StringTable.NonPlotSettingsPath());
                string mode = doc[StringTable.SettingsRoot()][StringTable.FunctionKey()].InnerText;
                bool currentViewOnly;
                if (mode == StringTable.FunctionYes())
                    currentViewOnly = true;
                else
                    currentViewOnly = false;
                #endregion

                using (Autodesk.Revit.DB.Transaction ts = new Autodesk.Revit.DB.Transaction(uIApplication.ActiveUIDocument.Document))
                {
                    ts.Start(StringTable.DisableTransactionName());
                    List<ElementId> elementsToHide = new List<ElementId>();

                    if (currentViewOnly == false)
                    {
                        foreach (View view in views)
                        {
                            elementsToHide = new List<ElementId>();
                            foreach (Autodesk.Revit.DB.ElementId id in lineIds)
                            {
                                if (document.GetElement(id).CanBeHidden(view))
                                    elementsToHide.Add(id);
                            }
                            if (elementsToHide.Count > 0)
                            {
                                view.UnhideElements(elementsToHide);
                            }
                            elementsToHide.Clear();
                        }
                    }
                    else
                    {
                        View activeView = document.ActiveView;

                        elementsToHide = new List<ElementId>();
                        foreach (Autodesk.Revit.DB.ElementId id in lineIds)
                        {
                            if (document.GetElement(id).CanBeHidden(activeView))
                                elementsToHide.Add(id);
                        }
                        if (elementsToHide.Count > 0)
                        {
                            activeView.UnhideElements(elementsToHide);
                        }
                        elementsToHide.Clear();
                    }
                    ts.Commit();
                }

            }
            catch (Autodesk.Revit.Exceptions.OperationCanceledException)
            {
                return Autodesk.Revit.UI.Result.Cancelled;
            }
            catch (Exception e)
            {
                message = e.Message;
                return Autodesk.Revit.UI.Result.Failed;
            }
            return Autodesk.Revit.UI.Result.Succeeded;
        }
    }

    /// <summary>
    /// Deletes elements instead of hiding them. In all-views mode it deletes everything
    /// LineStyleCollector gathered across the document. In active-view mode it scans only the curve
    /// elements in the active view, and this scan is not limited by category the way
    /// LineStyleCollector's filter is.
    /// </summary>
    [Autodesk.Revit.Attributes.Transaction(Autodesk.Revit.Attributes.TransactionMode.Manual)]
    [Autodesk.Revit.Attributes.Regeneration(Autodesk.Revit.Attributes.RegenerationOption.Manual)]
    public class Command_Erase : IExternalCommand
    {
        public Autodesk.Revit.UI.Result Execute(ExternalCommandData commandData, ref string message, ElementSet elements)
        {
            try
            {
                UIApplication uIApplication = commandData.Application;
                Document document = uIApplication.ActiveUIDocument.Document;

                string applicationName = StringTable.EraseToolName();
                new UsageLogger(applicationName, uIApplication.Application.Username);

                //Get PlotLines
                LineStyleCollector nonPlotLines = new LineStyleCollector(document);

                #region modeSEL
                XmlDocument doc = new XmlDocument();
                doc.Load(StringTable.NonPlotSettingsPath());
                string mode = doc[StringTable.SettingsRoot()][StringTable.FunctionKey()].InnerText;
                bool currentViewOnly;
                if (mode == StringTable.FunctionYes())
                    currentViewOnly = true;
                else
                    currentViewOnly = false;
                string lineStyle = StringTable.DefaultLineStyle();
                // The value from the settings file replaces the default whenever the element
                // exists. A missing element throws, and the command returns Failed.
                lineStyle = doc[StringTable.SettingsRoot()][StringTable.LineStyleKey()].InnerText;
                #endregion

                using (Autodesk.Revit.DB.Transaction ts = new Autodesk.Revit.DB.Transaction(uIApplication.ActiveUIDocument.Document))
                {
                    ts.Start(StringTable.EraseTransactionName());

                    if (currentViewOnly == false)
                    {
                        // Deleting an element does not remove it from the collector's list, so the
                        // count shown next is the number of elements collected.
                        foreach (Element el in nonPlotLines.Elements())
                        {
                            document.Delete(el.Id);
                        }
                        // The dialog appears while the transaction is still open, before Commit.
                        TaskDialog.Show(StringTable.MessageTitle(), nonPlotLines.Elements().Count.ToString() + StringTable.ErasedMessageSuffix());
                    }
                    else
                    {
                        View activeView = document.ActiveView;
                        // Passing the view id limits the collector to elements visible in the
                        // active view.
                        FilteredElementCollector collector = new FilteredElementCollector(document, activeView.Id);
                        collector.OfClass(typeof(CurveElement));
                        int erased = 0;

                        foreach (CurveElement el in collector.ToElements())
                        {
                            ElementId lineStyleId = el.LineStyle.Id;
                            // Names are compared exactly and case-sensitively. For example, with 5
                            // curves in the view and 2 in the matching style, erased is 2 and the
                            // dialog reports 2.
                            if (document.GetElement(lineStyleId).Name == lineStyle)
                            {
                                document.Delete(el.Id);
                                erased++;
                            }
                        }
                        TaskDialog.Show(StringTable.MessageTitle(), erased.ToString() + StringTable.ErasedMessageSuffix());
                    }

                    // If a delete throws, the exception skips Commit and disposing the transaction
                    // rolls back every deletion.
                    ts.Commit();
                }

            }
            catch (Autodesk.Revit.Exceptions.OperationCanceledException)
            {
                return Autodesk.Revit.UI.Result.Cancelled;
            }
            catch (Exception e)
            {
                message = e.Message;
                return Autodesk.Revit.UI.Result.Failed;
            }
            return Autodesk.Revit.UI.Result.Succeeded;
        }
    }
}
