/*
 * Keeps a per-user XML tally of how often each tool ran in each month, updating it from the
 * constructor when the settings file switches tracking on. A new file gets one month holding one
 * tool at the initial count. An existing file either gains a new month, has a matching tool's
 * count raised by one, or gains a tool entry under the current month, and is then saved back.
 */
#region Namespaces
using System;
using System.Collections.Generic;
using System.IO;
using System.Xml;
using System.Xml.Linq;
using System.Xml.XPath;

using System.Linq;
using Support;
#endregion

namespace Tracking
{
    class UsageLog
    {
        public UsageLog(string toolName, string username)
        {
            // One file per user: prefix, the given user name and extension are joined with no
            // separator.
            var tallyPath = ResourceStrings.GetLogFilePrefix() + username + ResourceStrings.GetLogFileExtension();

            var settings = new XmlDocument();
            settings.Load(ResourceStrings.GetConfigPath());

            // Tracking runs only when the configured value equals the on-text exactly (ordinal,
            // case-sensitive); otherwise no file is read or written. A missing settings element
            // throws to the caller.
            if (settings[ResourceStrings.GetRootElementName()][ResourceStrings.GetAnalyticsKey()].InnerText == ResourceStrings.GetAnalyticsOn())
            {
                // The index counts whole months from a fixed starting month, so every run in the
                // same calendar month shares one index.
                var monthNumber = MonthsBetween(new DateTime(2021, 12, 1), DateTime.Now);

                if (!System.IO.File.Exists(tallyPath))
                {
                    // Sets the XMLDeclaration
                    var xmlDocument = new XmlDocument();
                    XmlDeclaration xmlDeclaration = xmlDocument.CreateXmlDeclaration(ResourceStrings.GetXmlVersion(), ResourceStrings.GetXmlEncoding(), null);
                    XmlElement root = xmlDocument.DocumentElement;
                    // DocumentElement is still null here, so InsertBefore adds the declaration as
                    // the only child, and the root appended next follows it.
                    xmlDocument.InsertBefore(xmlDeclaration, root);

                    // Create Parent
                    XmlElement dataElement = xmlDocument.CreateElement(string.Empty, ResourceStrings.GetLogRootElementName(), string.Empty);
                    xmlDocument.AppendChild(dataElement);

                    XmlElement monthElement = xmlDocument.CreateElement(string.Empty, ResourceStrings.GetMonthElementName(), string.Empty);
                    dataElement.AppendChild(monthElement);

                    XmlElement monthNumberElement = xmlDocument.CreateElement(string.Empty, ResourceStrings.GetMonthNumberElementName(), string.Empty);
                    XmlElement toolElement = xmlDocument.CreateElement(string.Empty, ResourceStrings.GetToolElementName(), string.Empty);
                    XmlElement toolNameElement = xmlDocument.CreateElement(string.Empty, ResourceStrings.GetToolNameElementName(), string.Empty);
                    XmlElement countElement = xmlDocument.CreateElement(string.Empty, ResourceStrings.GetCountElementName(), string.Empty);

                    monthElement.AppendChild(monthNumberElement);

                    monthElement.AppendChild(toolElement);
                    toolElement.AppendChild(toolNameElement);
                    toolElement.AppendChild(countElement);

                    XmlText monthNumberText = xmlDocument.CreateTextNode(monthNumber.ToString());
                    monthNumberElement.AppendChild(monthNumberText);

                    XmlText countText = xmlDocument.CreateTextNode(ResourceStrings.GetInitialCountText());
                    countElement.AppendChild(countText);

                    XmlText toolNameText = xmlDocument.CreateTextNode(toolName);
                    toolNameElement.AppendChild(toolNameText);
                    xmlDocument.Save(tallyPath);
                }

                else
                {
                    // Every month element must have a month-number child; otherwise Element
                    // returns null and reading Value throws.
                    var doc = XDocument.Load(tallyPath);
                    IEnumerable<XElement> currentMonths = doc.Descendants(ResourceStrings.GetMonthElementName()).Where(i => i
                    .Element(ResourceStrings.GetMonthNumberElementName()).Value.Equals(
                    monthNumber.ToString()));

                    var currentMonthEntries = doc.Descendants(
                        ResourceStrings.GetMonthElementName()).Where(i => i
                        .Element(ResourceStrings.GetMonthNumberElementName()).Value.Equals(monthNumber.ToString()));


                    // Count() runs the query against the loaded tree. Zero means the current month
                    // has no entry, so a month is appended to the root with this tool at the
                    // initial count.
                    if (currentMonthEntries.Count() == 0)
                    {
                        if (currentMonths != null)
                        {
                            doc.Root.Add(new XElement(ResourceStrings.GetMonthElementName(),
                                new XElement(ResourceStrings.GetMonthNumberElementName(),
                                monthNumber.ToString()),
                                new XElement(ResourceStrings.GetToolElementName(),
                                    new XElement(ResourceStrings.GetToolNameElementName(), toolName),
                                    new XElement(ResourceStrings.GetCountElementName(), ResourceStrings.GetInitialCountText()))));
                        }
                    }
                    else
                    {
                        bool toolFound = false;

                        var monthNumbers = doc.
                            XPathSelectElements(ResourceStrings.GetMonthNumberXPath());
                        // Fallback parent for a new tool entry. It is replaced by the matching
                        // month below, and this branch runs only when such a month exists.
                        var targetMonth = doc.XPathSelectElement(ResourceStrings.GetLogRootElementName());

                        foreach (var monthNumberElement in monthNumbers)
                        {
                            if (monthNumberElement.Value == monthNumber.ToString())
                            {
                                var monthElement = monthNumberElement.Parent;

                                var toolNameElements = monthElement.
                                    XPathSelectElements(ResourceStrings.GetToolNameXPath());

                                // Every tool with this name in the matching month is incremented,
                                // and its count must parse as an integer or int.Parse throws; for
                                // example, "4" becomes "5".
                                foreach (var toolNameElement in toolNameElements)
                                {
                                    var countElement = toolNameElement.
                                        Parent.XPathSelectElement(ResourceStrings.GetCountElementName());

                                    if (toolNameElement.Value == toolName)
                                    {
                                        var count = int.Parse(countElement.Value);

                                        count++;

                                        countElement.Value = count.ToString();
                                        toolFound = true;
                                    }


                                }

                                // If several month elements carry the current number, the last one
                                // becomes the target for a new tool.
                                targetMonth = monthElement;
                            }

                           

                        }

                        // Reached when the month exists but has no entry for this tool yet.
                        if (!toolFound)
                        {
                            targetMonth.Add(new XElement(ResourceStrings.GetToolElementName(),
                                                new XElement(ResourceStrings.GetToolNameElementName(),
                                                toolName), new 
                                                XElement(ResourceStrings.GetCountElementName(), ResourceStrings.GetInitialCountText())));
                        }
                    }

                    doc.Save(tallyPath);
                }
            }
        }

        /// <summary>
        /// Whole-month distance that ignores days and is never negative. For example, month 3 of
        /// year Y against month 1 of year Y+1 gives (−1)×12 + 3 − 1 = −10, returned as 10.
        /// </summary>
        public static int MonthsBetween(DateTime first, DateTime second) => Math.Abs((first.Year - second.Year) * 12 + first.Month - second.Month);
    }

}
