/*
 * Adds a ribbon panel to Revit at startup and, once Revit has finished initializing, moves that
 * panel's items into a tab and panel named in an XML config file. Run as a command, the code
 * records a per-month usage count for the current user in an XML tally file and opens a path from
 * the string table through the shell. GetData and StatCollector both read the same config file,
 * each taking a child element of its root element by key. The panel move runs in the
 * ApplicationInitialized handler, after CreateRibbon has added the source panel in OnStartup.
 */
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Events;
using Autodesk.Revit.UI;
using Autodesk.Windows;
using System;
using System.Diagnostics;
using System.IO;
using System.Xml;
using System.Linq;
using System.Xml.Linq;
using System.Xml.XPath;
using System.Collections.Generic;
using Autodesk.Revit.Attributes;
using Resources;
using UsageTracking;
using RibbonPanel = Autodesk.Windows.RibbonPanel;
using RibbonItem = Autodesk.Windows.RibbonItem;

namespace JalleNor
{
    partial class App : IExternalApplication

    {
        /// <summary>
        /// MovePanel looks for a panel with this automation name under the Add-Ins tab, so it must
        /// match the panel's automation name for the move to happen.
        /// </summary>
        private string PanelName = StringTable.GetPanelTitle();
        /// <summary>
        /// Reloads the config file on every call and returns the inner text of the option element
        /// under the root element. Any failure, including a missing file or element, shows a task
        /// dialog and yields null.
        /// </summary>
        static string GetData(String optionName) //function for reading the configuration file
        {
            {
                try
                {
                    XmlDocument myDoc = new XmlDocument();
                    myDoc.Load(StringTable.GetConfigPath());
                    // The XmlNode indexer returns null for a missing child element, so reading
                    // InnerText then throws and lands in the catch below.
                    return myDoc[StringTable.GetRootElementName()][optionName].InnerText;
                }
                catch (Exception ex)
                {
                    TaskDialog.Show(StringTable.GetErrorTitle(), StringTable.GetErrorPrefix() + ex.Message);
                    // A null here makes MovePanel find no matching tab, because string.Equals with
                    // a null argument is false, so the ribbon stays unchanged.
                    return null;
                }
            }
        }

        //startup
        public Result OnStartup(UIControlledApplication application)

        {
            // The ribbon is built first so that the source panel already exists when the
            // initialized handler later moves it.
            CreateRibbon(application);
            application.ControlledApplication.ApplicationInitialized += new EventHandler<ApplicationInitializedEventArgs>(OnApplicationInitialized);

            return Result.Succeeded;
        }

        private void OnApplicationInitialized(object sender, ApplicationInitializedEventArgs e)
        {
            // Each GetData call reloads the config file, and a failed read shows its own dialog,
            // so a broken config can show two dialogs.
            string tabName = GetData(StringTable.GetTabNameKey());
            string panelAutomationName = GetData(StringTable.GetPanelKey());
            MovePanel(StringTable.GetAddInsTab(), PanelName, tabName, panelAutomationName);
        }
        //startup

        //shutdown
        public Result OnShutdown(UIControlledApplication application)
        {
            return Result.Succeeded;
        }
        //shutdown


        //function to move panel
        private void MovePanel(string sourceTabId, string sourcePanelAutomationName, string tabName, string panelAutomationName)
        {
            // Every exception is swallowed, so a failed move leaves the ribbon as it stands
            // without any message, possibly after some items were already added.
            try
            {
                RibbonPanel sourcePanel = null;
                RibbonTab sourceTab = null;
                // The flag lets the outer tab loop stop as soon as the inner panel loop has found
                // a match.
                bool panelFound = false;

                // Find the source panel
                foreach (RibbonTab tab in ComponentManager.Ribbon.Tabs)
                {
                    // Tab ids are compared without regard to case. If a matching tab lacks the
                    // panel, the search goes on to later tabs.
                    if (tab.Id.Equals(sourceTabId, StringComparison.OrdinalIgnoreCase))
                    {
                        foreach (RibbonPanel panel in tab.Panels)
                        {
                            if (panel.Source.AutomationName.Equals(sourcePanelAutomationName, StringComparison.OrdinalIgnoreCase))
                            {
                                sourcePanel = panel;
                                sourceTab = tab;
                                panelFound = true;
                                break;
                            }
                        }
                        if (panelFound)
                            break;
                    }
                }

                // Without a source panel nothing is moved and the destination tab is never
                // searched.
                if (sourcePanel != null)
                {
                    // Add ribbon items to the destination panel
                    foreach (RibbonTab tab in ComponentManager.Ribbon.Tabs)
                    {
                        // Only the first tab whose id matches is examined, because of the break
                        // that follows its panel loop.
                        if (tab.Id.Equals(tabName, StringComparison.OrdinalIgnoreCase))
                        {
                            foreach (RibbonPanel panel in tab.Panels)
                            {
                                if (panel.Source.AutomationName.Equals(panelAutomationName, StringComparison.OrdinalIgnoreCase))
                                {
                                    // Items are added in their source order, and the source panel
                                    // is removed only after all of them have been added.
                                    foreach (RibbonItem item in sourcePanel.Source.Items)
                                    {
                                        panel.Source.Items.Add(item);
                                    }
                                    sourceTab.Panels.Remove(sourcePanel);
                                    break;
                                }
                            }
                            // This stops after the first matching tab even when no panel in it
                            // matched, in which case the items stay in their source panel.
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
    /// The command opens no transaction itself. It records usage and then launches the configured
    /// path.
    /// </summary>
    [Transaction(TransactionMode.Manual)]
    public class Command : IExternalCommand
    {
        // the main execution method of the command
        public Result Execute(ExternalCommandData commandData, ref string message, ElementSet elements)
        {
            UIApplication uiapp = commandData.Application;
            // The constructor does all the tally work and the object is then discarded. Exceptions
            // from reading the config or the tally are not caught here, so they leave Execute.
            new StatCollector(StringTable.GetProductName(), uiapp.Application.Username);
            // UseShellExecute lets the operating system open the path with its associated program,
            // so the path need not be an executable.
            Process.Start(new ProcessStartInfo(StringTable.GetBrowserPath()) { UseShellExecute = true });
            return Result.Succeeded;
        }
    }
}

namespace UsageTracking
{
    // function for regestering statistics data
    internal class StatCollector
    {
        /// <summary>
        /// Counts whole calendar months and ignores days. For example, month 1 of year Y+1 against
        /// month 11 of year Y gives 12*1 + 1 - 11 = 2. Abs makes the argument order irrelevant.
        /// </summary>
        public static int MonthsBetween(DateTime first, DateTime second)
        {
            return Math.Abs(12 * (first.Year - second.Year) + first.Month - second.Month);
        }

        public StatCollector(string toolName, string userName)
        {
            // The user name is part of the path, so each Revit user gets a separate tally file.
            string tallyPath = StringTable.GetTallyPathPrefix() + userName + StringTable.GetTallyPathSuffix();
            //check if config XML file is set for stat collection


            var configDoc = new System.Xml.XmlDocument();
            configDoc.Load(StringTable.GetConfigPath());
            // Usage is written only when the analytics option's text equals the string-table value
            // for on. Otherwise the constructor does nothing more.
            if (configDoc[StringTable.GetRootElementName()][StringTable.GetAnalyticsKey()].InnerText == StringTable.GetAnalyticsOn())
            {
                //vars
                var startDate = new DateTime(2021, 12, 1);
                var now = DateTime.Now;
                // The month index counted from the fixed start date is the key that identifies
                // each record in the tally.
                var months = MonthsBetween(startDate, now);

                //date year month difference
                string monthNumber = months.ToString();

                // On first use the file is created holding a single record for this month and tool
                // with the default count.
                if (!File.Exists(tallyPath))
                {
                    var document = new System.Xml.XmlDocument();

                    System.Xml.XmlDeclaration xmldecl = document.CreateXmlDeclaration(StringTable.GetXmlVersion(), StringTable.GetXmlEncoding(), null);

                    // DocumentElement is still null here, so InsertBefore with a null reference
                    // appends the declaration as the first node.
                    System.Xml.XmlElement root = document.DocumentElement;
                    document.InsertBefore(xmldecl, root);

                    // The resulting shape is usage root, then record, then month number and tool,
                    // and inside tool the tool name and count.
                    var rootNode = document.CreateElement(string.Empty, StringTable.GetUsageElementName(), string.Empty);
                    document.AppendChild(rootNode);

                    //months
                    var monthElement = document.CreateElement(string.Empty, StringTable.GetRecordElementName(), string.Empty);
                    rootNode.AppendChild(monthElement);
                    var monthNumberElement = document.CreateElement(string.Empty, StringTable.GetMonthNumberElementName(), string.Empty);
                    var toolElement = document.CreateElement(string.Empty, StringTable.GetToolElementName(), string.Empty);
                    var toolNameElement = document.CreateElement(string.Empty, StringTable.GetToolNameElementName(), string.Empty);
                    var countElement = document.CreateElement(string.Empty, StringTable.GetCountElementName(), string.Empty);
                    monthElement.AppendChild(monthNumberElement);
                    monthElement.AppendChild(toolElement);
                    toolElement.AppendChild(toolNameElement);
                    toolElement.AppendChild(countElement);
                    XmlText monthNumberText = document.CreateTextNode(monthNumber);
                    monthNumberElement.AppendChild(monthNumberText);
                    XmlText countText = document.CreateTextNode(StringTable.GetDefaultCountText());
                    countElement.AppendChild(countText);
                    XmlText toolNameText = document.CreateTextNode(toolName);
                    toolNameElement.AppendChild(toolNameText);

                    //ends with saving the file
                    document.Save(tallyPath);
                }
                else
                {
                    XDocument doc = XDocument.Load(tallyPath);
                    // A record without a month-number child would throw a NullReferenceException
                    // on .Value in this filter.
                    IEnumerable<XElement> elements = doc.Descendants(StringTable.GetRecordElementName()).Where(e => e.Element(StringTable.GetMonthNumberElementName()).Value.Equals(monthNumber));
                    int monthCount = doc.Descendants(StringTable.GetRecordElementName()).Where(e => e.Element(StringTable.GetMonthNumberElementName()).Value.Equals(monthNumber)).Count();
                    // When no record exists for this month, a new one holding this tool at the
                    // default count is appended to the root.
                    if (monthCount == 0)
                    {
                        if (elements != null)
                        {
                            doc.Root.Add(new XElement(StringTable.GetRecordElementName(),
                                            new XElement(StringTable.GetMonthNumberElementName(), monthNumber),
                                            new XElement(StringTable.GetToolElementName(),
                                            new XElement(StringTable.GetToolNameElementName(), toolName),
                                            new XElement(StringTable.GetCountElementName(), StringTable.GetDefaultCountText()))));
                        }

                    }
                    else
                    {
                        // A record for this month exists, so the code either increments this
                        // tool's count or adds the tool to that record.
                        bool toolFound = false;
                        IEnumerable<XElement> monthNumbers = doc.XPathSelectElements(StringTable.GetRecordXPath());
                        // This starting value is replaced at the loop below by the matching
                        // record, which exists because monthCount is above zero.
                        XElement monthElement = doc.XPathSelectElement(StringTable.GetUsageElementName());
                        foreach (var monthNumberElement in monthNumbers)
                        {
                            if (monthNumberElement.Value == monthNumber)
                            {

                                XElement month = monthNumberElement.Parent;
                                IEnumerable<XElement> names = month.XPathSelectElements(StringTable.GetToolNameXPath());
                                foreach (var toolNameElement in names)
                                {
                                    // The count is read as a sibling of the tool name under the
                                    // same tool element.
                                    XElement countElement = toolNameElement.Parent.XPathSelectElement(StringTable.GetCountElementName());
                                    // If the same tool name appears more than once in the month's
                                    // record, each of those counts is incremented.
                                    if (toolNameElement.Value == toolName)
                                    {
                                        // Int32.Parse throws on count text that is not numeric,
                                        // and that exception escapes the command.
                                        int count = Int32.Parse(countElement.Value);
                                        count++;
                                        countElement.Value = count.ToString();
                                        toolFound = true;
                                    }
                                }  

                                monthElement = month;
                            }
                        }
                        if (!toolFound)
                        {
                            // A tool not yet seen this month gets a new tool element with the
                            // default count in that month's record.
                            monthElement.Add(new XElement(StringTable.GetToolElementName(), new XElement(StringTable.GetToolNameElementName(), toolName), new XElement(StringTable.GetCountElementName(), StringTable.GetDefaultCountText())));
                        }


                    }
                    // The whole tally file is rewritten after either the new-month path or the
                    // increment path.
                    doc.Save(tallyPath);
                }



            }
        }
    }
}
