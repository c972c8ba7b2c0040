/*
 * Keeps a per-user XML tally of how often each tool runs per month, but only when the settings
 * file switches analytics on. The constructor does all the work. It computes a month number, then
 * either writes a new file holding one month and one tool at the starting count, or loads the
 * existing file. In the existing file it increments the matching tool's count, adding the month or
 * the tool if absent, and saves the file back.
 */
using System;
using System.IO;
using System.Linq;
using System.Xml;
using System.Xml.Linq;
using System.Xml.XPath;
using Resources;

namespace Helpers
{
    class UsageLogger
    {
        /// <summary>
        /// Whole calendar months between two dates in either order, ignoring days: year 3 month 2
        /// against year 1 month 11 gives 12*2+2-11 = 15.
        /// </summary>
        public static int MonthsBetween(DateTime date1, DateTime date2)
        {
            return Math.Abs(12 * (date1.Year - date2.Year) + date1.Month - date2.Month);
        }
        public UsageLogger(string toolName, string userName)
        {
            // One tally file per user, named by putting the user name between a fixed prefix and
            // suffix.
            string tallyPath = Strings.GetLogPathPrefix() + userName + Strings.GetLogPathSuffix();
            XmlDocument xml = new XmlDocument();
            xml.Load(Strings.GetConfigPath());
            XmlNode xnode;
            xnode = xml[Strings.GetRootElementName()];
            // Any other value skips logging. A missing flag element makes the indexer return null,
            // so the access throws out of the constructor.
            if (xnode[Strings.GetAnalyticsKey()].InnerText == Strings.GetAnalyticsOn())
            {
                // Counting from a fixed reference month gives each calendar month its own number
                // in the file.
                int monthNumber = MonthsBetween(new DateTime(2021, 12, 1), DateTime.Now);

                if (!File.Exists(tallyPath))
                {
                    XmlDocument doc = new XmlDocument();
                    XmlDeclaration xmldecl = doc.CreateXmlDeclaration(Strings.GetXmlVersion(), Strings.GetXmlEncoding(), null);
                    // DocumentElement is still null here, so the declaration becomes the first
                    // node.
                    XmlElement root = doc.DocumentElement;
                    doc.InsertBefore(xmldecl, root);
                    XmlElement dataElement = doc.CreateElement(string.Empty, Strings.GetRootNodeName(), string.Empty);
                    doc.AppendChild(dataElement);
                    XmlElement monthElement = doc.CreateElement(string.Empty, Strings.GetMonthElementName(), string.Empty);
                    dataElement.AppendChild(monthElement);
                    XmlElement monthNumberElement = doc.CreateElement(string.Empty, Strings.GetMonthNumberElementName(), string.Empty);
                    XmlElement toolElement = doc.CreateElement(string.Empty, Strings.GetToolElementName(), string.Empty);
                    XmlElement toolNameElement = doc.CreateElement(string.Empty, Strings.GetToolNameElementName(), string.Empty);
                    XmlElement countElement = doc.CreateElement(string.Empty, Strings.GetCountElementName(), string.Empty);
                    monthElement.AppendChild(monthNumberElement);
                    monthElement.AppendChild(toolElement);
                    toolElement.AppendChild(toolNameElement);
                    toolElement.AppendChild(countElement);
                    XmlNode monthNumberText = doc.CreateTextNode(monthNumber.ToString());
                    monthNumberElement.AppendChild(monthNumberText);
                    // The starting count is the same table entry as the command's default input
                    // value.
                    XmlNode countText = doc.CreateTextNode(Strings.GetDefaultValue());
                    countElement.AppendChild(countText);
                    XmlNode toolNameText = doc.CreateTextNode(toolName);
                    toolNameElement.AppendChild(toolNameText);
                    doc.Save(tallyPath);
                }
                else
                {
                    XDocument xd = XDocument.Load(tallyPath);
                    System.Collections.IEnumerable matchingMonths = from el in xd.Descendants(Strings.GetMonthElementName()) where el.Element(Strings.GetMonthNumberElementName()).Value.Equals(monthNumber.ToString()) select el;
                    // Its count decides between appending a new month and updating an existing
                    // one.
                    var elems = from str in xd.Descendants(Strings.GetMonthElementName()) where str.Element(Strings.GetMonthNumberElementName()).Value.Equals(monthNumber.ToString()) select str;
                    if (elems.Count() == 0)
                    {
                        if (matchingMonths != null)
                            xd.Root.Add(new XElement(Strings.GetMonthElementName(), new XElement(Strings.GetMonthNumberElementName(), monthNumber.ToString()), new XElement(Strings.GetToolElementName(), new XElement(Strings.GetToolNameElementName(), toolName), new XElement(Strings.GetCountElementName(), Strings.GetDefaultValue()))));
                    }
                    else
                    {
                        bool toolFound = false;
                        var monthNumberElements = xd.XPathSelectElements(Strings.GetMonthNumberXPath());
                        // Starts at the root element and moves to the matching month below, so a
                        // missing tool is added inside that month.
                        XElement insertPoint = xd.XPathSelectElement(Strings.GetRootNodeName());
                        foreach (XElement monthNumberElement in monthNumberElements)
                        {
                            if (monthNumberElement.Value == monthNumber.ToString())
                            {
                                XElement monthElement = monthNumberElement.Parent;
                                foreach (XElement toolNameElement in monthElement.XPathSelectElements(Strings.GetToolNameXPath()))
                                {
                                    XElement countElement = toolNameElement.Parent.XPathSelectElement(Strings.GetCountElementName());
                                    if (toolNameElement.Value == toolName)
                                    {
                                        // The stored count must be integer text, or int.Parse
                                        // throws.
                                        int count = int.Parse(countElement.Value);
                                        count++;
                                        countElement.Value = count.ToString();
                                        toolFound = true;
                                    }
                                }
                                insertPoint = monthElement;
                            }
                        }
                        // Checked only after every matching month was scanned, so a tool found in
                        // any of them is not added again.
                        if (!toolFound)
                        {
                            insertPoint.Add(new XElement(Strings.GetToolElementName(), new XElement(Strings.GetToolNameElementName(), toolName), new XElement(Strings.GetCountElementName(), Strings.GetDefaultValue())));
                        }
                    }
                    // The add and update paths both save here; the new-file path saves on its own.
                    xd.Save(tallyPath);
                }
            }
        }
    }
}
