/*
 * Counts how often each tool is run per month in a per-user XML tally file, doing all its work in
 * the constructor. When the config file's usage setting equals the enabled value, it computes a
 * month number from a fixed start date. It then either creates a new tally holding one month with
 * the tool at the initial count, or loads the existing tally, raises the matching tool's count,
 * and adds a tool or month element when none matches. A recorded call ends with the whole document
 * saved to the tally path.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml;
using System.Xml.Linq;
using System.Xml.XPath;
using Strings;

namespace UsageTracking
{
    class UsageLogger
    {
        /// <summary>
        /// Counts calendar-month steps, ignores the day, and takes the absolute value so argument
        /// order does not matter. For example, month 11 of one year to month 2 of the next gives
        /// (−1 × 12) + 11 − 2 = −3, returned as 3.
        /// </summary>
        public static int MonthsBetween(DateTime lValue, DateTime rValue)
        {
            return Math.Abs((lValue.Year - rValue.Year) *12 + lValue.Month - rValue.Month);
        }

        public UsageLogger(string toolName, string userName)
        {
            // One tally file per user name; the name is inserted unchanged between the prefix and
            // the suffix.
            string tallyPath = StringTable.UsageLogPathPrefix() + userName + StringTable.UsageLogPathSuffix();
            XmlDocument mainSettings = new XmlDocument();
            mainSettings.Load(StringTable.ConfigFilePath());
            // If the setting element is missing this is null, and the InnerText access throws out
            // of the constructor.
            XmlNode analytics = mainSettings[StringTable.RootElementName()][StringTable.UsageEnabledSettingKey()];
            if (analytics.InnerText == StringTable.UsageEnabledValue())
            {
                DateTime startDate = new DateTime(2021, 12, 01);
                DateTime endDate = DateTime.Now;
                // Two runs in the same calendar month get the same number and so update the same
                // month element.
                int monthNumber = MonthsBetween(startDate, endDate);
                if (!File.Exists(tallyPath))
                {
                    // A new file gets a root holding one month element. That month holds the month
                    // number and one tool element, which contains the tool name and the initial
                    // count.
                    XmlDocument xmlDoc = new XmlDocument();
                    XmlDeclaration xmlDeclaration = xmlDoc.CreateXmlDeclaration(StringTable.XmlVersion(), StringTable.XmlEncoding(), null);
                    // DocumentElement is still null here, so InsertBefore appends the declaration
                    // as the document's first node.
                    XmlElement root = xmlDoc.DocumentElement;
                    xmlDoc.InsertBefore(xmlDeclaration, root);
                    XmlElement data = xmlDoc.CreateElement(string.Empty, StringTable.UsageRootElement(), string.Empty);
                    xmlDoc.AppendChild(data);
                    XmlElement monthElement = xmlDoc.CreateElement(string.Empty, StringTable.UsageMonthElement(), string.Empty);
                    data.AppendChild(monthElement);
                    XmlElement monthNumberElement = xmlDoc.CreateElement(string.Empty, StringTable.UsageMonthNumberElement(), string.Empty);
                    XmlElement toolElement = xmlDoc.CreateElement(string.Empty, StringTable.UsageToolElement(), string.Empty);
                    XmlElement toolNameElement = xmlDoc.CreateElement(string.Empty, StringTable.UsageToolNameElement(), string.Empty);
                    XmlElement countElement = xmlDoc.CreateElement(string.Empty, StringTable.UsageCountElement(), string.Empty);
                    monthElement.AppendChild(monthNumberElement);
                    monthElement.AppendChild(toolElement);
                    toolElement.AppendChild(toolNameElement);
                    toolElement.AppendChild(countElement);
                    XmlText monthNumberText = xmlDoc.CreateTextNode(monthNumber.ToString());
                    monthNumberElement.AppendChild(monthNumberText);
                    XmlText countText = xmlDoc.CreateTextNode(StringTable.UsageInitialValue());
                    countElement.AppendChild(countText);
                    XmlText toolNameText = xmlDoc.CreateTextNode(toolName);
                    toolNameElement.AppendChild(toolNameText);
                    xmlDoc.Save(tallyPath);
                    
                }
                else
                {
                    XDocument xmldoc = XDocument.Load(tallyPath);
                    IEnumerable<XElement> monthElements = xmldoc.Descendants(StringTable.UsageMonthElement())
                        .Where(x => x.Element(StringTable.UsageMonthNumberElement()).Value.Equals(monthNumber.ToString()));
                    
                    // Counts month elements whose month number equals the current one. The result
                    // decides between appending a new month and updating an existing one.
                    int monthCount = xmldoc.Descendants(StringTable.UsageMonthElement())
                        .Where(x => x.Element(StringTable.UsageMonthNumberElement()).Value.Equals(monthNumber.ToString())).Count();
                    bool toolFound = false;
                    if (monthCount == 0)
                    {
                        if (monthElements != null)
                        {
                            // Appended as the root's last child. For example, a tally holding only
                            // month 5 gains a month 6 element containing this tool at the initial
                            // count.
                            xmldoc.Root.Add(
                                new XElement(StringTable.UsageMonthElement(),
                                    new XElement(StringTable.UsageMonthNumberElement(), monthNumber.ToString()),
                                    new XElement(StringTable.UsageToolElement(),
                                        new XElement(StringTable.UsageToolNameElement(), toolName),
                                        new XElement(StringTable.UsageCountElement(), StringTable.UsageInitialValue()))));
                        }
                    }
                    else
                    {
                        // toolParent starts as the element found by the root name and is replaced
                        // by each matching month, so a missing tool is added to the last matching
                        // month element.
                        var monthNumbers = xmldoc.XPathSelectElements(StringTable.UsageMonthNumberXPath());
                        var toolParent = xmldoc.XPathSelectElement(StringTable.UsageRootElement());
                        foreach (XElement monthNumberElement in monthNumbers)
                        {
                            if (monthNumberElement.Value == monthNumber.ToString())
                            {
                                XElement monthElement = monthNumberElement.Parent;
                                // Every tool name equal to toolName has its count raised, e.g.
                                // from 3 to 4. If a month holds the tool twice, both counts go up.
                                foreach (XElement toolNameElement in monthElement.XPathSelectElements(StringTable.UsageToolNameXPath()))
                                {
                                    XElement countElement = toolNameElement.Parent.XPathSelectElement(StringTable.UsageCountElement());
                                    if (toolNameElement.Value == toolName)
                                    {
                                        // int.Parse throws on a non-numeric count, and the
                                        // exception leaves the constructor before the file is
                                        // saved.
                                        int count = int.Parse(countElement.Value);
                                        count += 1;
                                        countElement.Value = count.ToString();
                                        toolFound = true;
                                    }
                                    
                                }
                                toolParent = monthElement;
                            }
                        }

                        if (toolFound == false)
                        {
                            toolParent.Add(
                                new XElement(StringTable.UsageToolElement(),
                                    new XElement(StringTable.UsageToolNameElement(), toolName),
                                    new XElement(StringTable.UsageCountElement(), StringTable.UsageInitialValue())));
                        }
                    }
                    // Saves the whole loaded document over the original file, after either a new
                    // month was added or an existing month was updated.
                    xmldoc.Save(tallyPath);
                }
            }
        }
    }
}
