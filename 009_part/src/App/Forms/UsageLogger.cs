/*
 * Keeps a per-user XML tally of how often each tool is used in each month. The constructor does
 * all the work. When the analytics flag in the main config is on, it turns the current date into a
 * month index. It then either creates the tally file with a first entry or updates the existing
 * one. Each month block holds a month number plus tool blocks, and each tool block has a name and
 * a count.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml;
using System.Xml.Linq;
using System.Xml.XPath;
using App.Strings;

#region Namespaces

#endregion Namespaces

namespace App.Forms
{
    class UsageLogger
    {
        /// <summary>
        /// Only the year and month are used; the day is ignored. The absolute value makes argument
        /// order irrelevant. For example, month 12 of year Y against month 2 of year Y+1 gives
        /// 12*(-1)+12-2 = -2, which is returned as 2.
        /// </summary>
        public static int MonthsBetween(DateTime startDate, DateTime endDate)
        {
            int dif = Math.Abs((12 * (startDate.Year -endDate.Year) + startDate.Month -endDate.Month));
            return dif;
        }

        public UsageLogger(string toolName, string userName)
        {
            // The user name is concatenated between a prefix and a suffix, which gives one tally
            // file per user.
            string tallyPath = StringTable.LogFilePrefix() + userName + StringTable.LogFileSuffix();

            System.Xml.XmlDocument mainSettings = new System.Xml.XmlDocument();
            mainSettings.Load(StringTable.ConfigFilePath());

            // The tally is touched only when this text equals the on value; any other value skips
            // logging entirely.
            if (mainSettings[StringTable.RootElementName()][StringTable.AnalyticsKey()].InnerText == StringTable.AnalyticsOn()) {

                // The index is counted from a fixed starting month, so every run in the same
                // calendar month yields the same number, which is then used as a text key.
                var currentMonth = new
                {
                    Number = UsageLogger.MonthsBetween(new DateTime(2021, 12, 1), DateTime.Now)
                };

                // Create XML-File if File does not exist
                if (!File.Exists(tallyPath)) {
                    XmlDocument xmlDoc = new XmlDocument();
                    XmlDeclaration dec = xmlDoc.CreateXmlDeclaration(StringTable.XmlVersion(),
                        StringTable.XmlEncoding(), null);
                    // Create the XML Declaration, and append it to XML document
                    XmlElement root = xmlDoc.DocumentElement;
                    // DocumentElement is still null here, so the declaration is appended to the
                    // empty document and ends up ahead of the root element added next.
                    xmlDoc.InsertBefore(dec, root);

                    var data = xmlDoc.CreateElement(string.Empty, StringTable.LogRootElement(), string.Empty);
                    
                    xmlDoc.AppendChild(data);

                    XmlElement monthElement = xmlDoc.CreateElement(string.Empty, StringTable.MonthElement(), string.Empty);
                    data.AppendChild(monthElement);

                    XmlElement toolElement = xmlDoc.CreateElement(string.Empty, StringTable.ToolElement(), string.Empty);
                    XmlElement toolNameElement = xmlDoc.CreateElement(string.Empty, StringTable.ToolNameElement(), string.Empty);
                    XmlElement countElement = xmlDoc.CreateElement(string.Empty, StringTable.CountElement(), string.Empty);

                    // This produces the month element holding the month number and a tool element,
                    // and that tool element holds the name and the count.
                    XmlElement monthNumberElement = xmlDoc.CreateElement(string.Empty, StringTable.MonthNumberElement(), string.Empty);
                    monthElement.AppendChild(monthNumberElement);
                    monthElement.AppendChild(toolElement);
                    toolElement.AppendChild(toolNameElement);
                    toolElement.AppendChild(countElement);

                    XmlText txtMonth = xmlDoc.CreateTextNode(currentMonth.Number.ToString());
                    monthNumberElement.AppendChild(txtMonth);

                    XmlText txtCount = xmlDoc.CreateTextNode(StringTable.InitialCountValue());
                    countElement.AppendChild(txtCount);

                    XmlText txtName = xmlDoc.CreateTextNode(toolName);
                    toolNameElement.AppendChild(txtName);
                    
                    xmlDoc.Save(tallyPath);
                } else {
                    XDocument xdoc = XDocument.Load(tallyPath);

                    System.Collections.IEnumerable monthElements = xdoc.Descendants(StringTable.MonthElement()).Where(e => e.Element(StringTable.MonthNumberElement()).Value == currentMonth.Number.ToString());

                    // This is the same filter as the query above; only this count decides which
                    // branch runs.
                    var monthCount = xdoc.Descendants(StringTable.MonthElement()).Where(e => e.Element(StringTable.MonthNumberElement()).Value == currentMonth.Number.ToString()).Count();

                    // When the current month has no block yet, a new month block is appended with
                    // this tool at the initial count.
                    if (monthCount == 0) { // Month does not exist
                        if (monthElements != null) {
                            xdoc.Root.Add(
                                new XElement(StringTable.MonthElement(),
                                new XElement(StringTable.MonthNumberElement(), currentMonth.Number.ToString()),
                                    new XElement(StringTable.ToolElement(),
                                    new XElement(StringTable.ToolNameElement(), toolName),
                                    new XElement(StringTable.CountElement(), StringTable.InitialCountValue()
                                    )
                                )
                            ));
                        }
                    } else {
                        bool toolFound = false;
                        var monthNumbers = xdoc.XPathSelectElements(StringTable.MonthNumberXPath());

                        var toolParent = xdoc.XPathSelectElement(StringTable.LogRootElement());

                        foreach (var monthNumberElement in monthNumbers) { // Checks months

                            if (monthNumberElement.Value == currentMonth.Number.ToString()) {

                                var monthElement = monthNumberElement.Parent;
                                var toolNames = monthElement.XPathSelectElements(StringTable.ToolNameXPath());

                                // Every tool entry in the month whose name matches is incremented,
                                // so duplicate entries each get bumped.
                                foreach (var toolNameElement in toolNames) {

                                    var countElement = toolNameElement.Parent.XPathSelectElement(StringTable.CountElement());

                                    if (toolNameElement.Value == toolName) { // Entry matches
                                        // A count that is not an integer makes Parse throw, and
                                        // the constructor ends without saving.
                                        int count = Int32.Parse(countElement.Value);
                                        count = count + 1;
                                        countElement.Value = count.ToString();
                                        toolFound = true;
                                    }

                                }

                                // New tool entries go into the matching month; if several blocks
                                // share that number, the last one is used.
                                toolParent = monthElement;
                                
                            }
                        }

                        // A tool not yet seen this month gets its own entry starting at the
                        // initial count.
                        if (!toolFound) {
                            toolParent.Add(
                                    new XElement(StringTable.ToolElement(),
                                    new XElement(StringTable.ToolNameElement(), toolName),
                                    new XElement(StringTable.CountElement(), StringTable.InitialCountValue()
                                    )
                                )
                            );
                        }
                    }  
                    
                    // The whole document is written back, replacing the previous tally file.
                    xdoc.Save(tallyPath);
                }   
            }           
        }
    }
}
