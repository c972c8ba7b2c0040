/*
 * Keeps a per-user XML tally of how often each tool is used in each month, counted from a fixed
 * start month. The constructor does all the work: it checks an on switch in the settings file and
 * computes the current month index with MonthsBetween. It then either writes a new tally file with
 * one record for that month, or loads the existing file and adds a record, adds the tool to the
 * month's record, or increments the tool's count. Nothing is caught here, so a missing settings
 * file, missing node or unparsable count throws to the caller.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using System.IO;
using System.Xml;
using System.Xml.XPath;
using Resources;

namespace UsageTracking
{
    class UsageCounter
    {
        /// <summary>
        /// Counts whole calendar months between the two dates, ignoring days and times, and drops
        /// the sign. For example, from month 12 of one year to month 3 of the next: 12 × (−1) + 12
        /// − 3 = −3, giving 3. Two dates in the same month give 0.
        /// </summary>
        public static int MonthsBetween(DateTime startDate, DateTime endDate)
        {
            return Math.Abs((12 * (startDate.Year - endDate.Year)) + startDate.Month - endDate.Month);
        }

        public UsageCounter(string toolName, string username)
        {
            string logpath = StringResources.GetTallyPathPrefix() + username + StringResources.GetTallyPathSuffix();
            XmlDocument configDoc = new XmlDocument();
            configDoc.Load(StringResources.GetConfigPath());
            // Counting happens only when the switch node's text equals the on string exactly; any
            // other value leaves the tally file untouched.
            if (configDoc[StringResources.GetRootNodeName()][StringResources.GetAnalyticsKey()].InnerText == StringResources.GetAnalyticsOn())
            {
                int Monthdiff = MonthsBetween(new DateTime(2021, 12, 1), System.DateTime.Now);
                if (!File.Exists(logpath))
                {
                    // Create xmldocument object
                    XmlDocument xmldoc_usage_log = new XmlDocument();

                    // Declaration section
                    XmlDeclaration declaration = xmldoc_usage_log.CreateXmlDeclaration(StringResources.GetXmlVersion(), StringResources.GetXmlEncoding(), null);
                    // The new document has no element yet, so root is null. InsertBefore with a
                    // null reference node appends the declaration, which makes it the first node
                    // once the root element is added after it.
                    XmlElement root = xmldoc_usage_log.DocumentElement;
                    xmldoc_usage_log.InsertBefore(declaration, root);

                    // Root element
                    // Save the element to a variable
                    XmlElement dataElement = xmldoc_usage_log.CreateElement(string.Empty, StringResources.GetRootElementName(), string.Empty);
                    xmldoc_usage_log.AppendChild(dataElement);

                    // Save the element to a variable
                    XmlElement monthElement = xmldoc_usage_log.CreateElement(string.Empty, StringResources.GetRecordElementName(), string.Empty);

                    // Add to the created parent element
                    dataElement.AppendChild(monthElement);

                    XmlElement monthNumberElement = xmldoc_usage_log.CreateElement(string.Empty, StringResources.GetMonthNumberElementName(), string.Empty);
                    XmlElement toolElement = xmldoc_usage_log.CreateElement(string.Empty, StringResources.GetToolElementName(), string.Empty);

                    // Save the element to a variable
                    XmlElement toolNameElement = xmldoc_usage_log.CreateElement(string.Empty, StringResources.GetNameElementName(), string.Empty);
                    XmlElement countElement = xmldoc_usage_log.CreateElement(string.Empty, StringResources.GetCountElementName(), string.Empty);

                    // Add elements to the detailed parent element
                    monthElement.AppendChild(monthNumberElement);
                    monthElement.AppendChild(toolElement);

                    // Add elements to the detailed parent element
                    toolElement.AppendChild(toolNameElement);
                    toolElement.AppendChild(countElement);

                    // Create the text to be added to the element
                    XmlText month = xmldoc_usage_log.CreateTextNode(Monthdiff.ToString());
                    // New tools start at the initial count text, the same value used when a tool
                    // is added to an existing file.
                    XmlText cnt = xmldoc_usage_log.CreateTextNode(StringResources.GetInitialCountText());
                    XmlText name = xmldoc_usage_log.CreateTextNode(toolName);

                    // Add the text to the element
                    monthNumberElement.AppendChild(month);
                    countElement.AppendChild(cnt);
                    toolNameElement.AppendChild(name);

                    // Save the created xml
                    xmldoc_usage_log.Save(logpath);
                }
                else
                {
                    XDocument doc = XDocument.Load(logpath);
                    // Selects the records whose month-number child text equals the current index
                    // as a string. A record without that child makes Element return null, and the
                    // lookup then throws.
                    var filteredMonth = doc.Descendants(StringResources.GetRecordElementName()).Where(element => element.Element(StringResources.GetMonthNumberElementName()).Value.Equals(Monthdiff.ToString()));
                    var monthCount = filteredMonth.Count();
                    // With no record for this month, a complete new record holding the tool at its
                    // initial count is appended to the root.
                    if (monthCount == 0)
                    {
                        (doc.Root).Add(new XElement(StringResources.GetRecordElementName(), new XElement(StringResources.GetMonthNumberElementName(), (Monthdiff).ToString()), new XElement(StringResources.GetToolElementName(), new XElement(StringResources.GetNameElementName(), toolName), new XElement(StringResources.GetCountElementName(), StringResources.GetInitialCountText()))));
                    }
                    else
                    {
                        bool toolFound = false;

                        IEnumerable<XElement> monthNumbers = doc.XPathSelectElements(StringResources.GetRecordXPath());
                        // Fallback target for a new tool entry: the root element, selected by
                        // name. It is replaced below by the last record whose month number
                        // matches.
                        XElement Monthnamenode = doc.XPathSelectElement(StringResources.GetRootElementName());

                        foreach (XElement monthNumber in monthNumbers)
                        {
                            if (monthNumber.Value == (Monthdiff).ToString())
                            {
                                XElement parentElement = monthNumber.Parent;
                                foreach (XElement current in parentElement.XPathSelectElements(StringResources.GetNameXPath()))
                                {
                                    // The count is found as a sibling of the name, through the
                                    // name's parent tool element.
                                    XElement countElement = current.Parent.XPathSelectElement(StringResources.GetCountElementName());

                                    // Change the count
                                    if (current.Value == toolName)
                                    {
                                        // Int32.Parse throws on count text that is not an integer.
                                        // Every entry with this tool name in the record is
                                        // incremented, not only the first.
                                        int val = (Int32.Parse(countElement.Value));
                                        val += 1;

                                        countElement.Value = val.ToString();
                                        toolFound = true;
                                    }
                                }
                                Monthnamenode = parentElement;
                            }
                        }
                        // When no entry for the tool was found, a new tool element at the initial
                        // count is added under Monthnamenode.
                        if (!toolFound)
                        {
                            Monthnamenode.Add(new XElement(StringResources.GetToolElementName(), new XElement(StringResources.GetNameElementName(), toolName), new XElement(StringResources.GetCountElementName(), StringResources.GetInitialCountText())));
                        }
                    }
                    // The whole document is written back, replacing the file's previous content.
                    doc.Save(logpath);
                }
            }
        }
    }
}
