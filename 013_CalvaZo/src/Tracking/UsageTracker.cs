/*
 * Keeps a per-user XML log that counts how many times each tool was used in each month. A month is
 * identified by its distance in months from a fixed base month. The constructor does all the work,
 * and only when the config file's analytics setting equals the expected "on" value. On first use
 * it creates the file with one month, one tool and the initial count. Later calls either add a new
 * month, increment the matching tool's count within the current month, or add the tool to that
 * month, and then save the file.
 */
using System;

using System.IO;

using System.Xml;

using System.Collections.Generic;

using System.Linq; using System.Xml.Linq; using System.Xml.XPath;

using Resources;

namespace Tracking {
    class UsageTracker {
        /// <summary>
        /// Counts whole calendar months between the two dates, ignoring days, and returns the
        /// absolute value, so argument order does not matter. For example, start March of year Y
        /// and end January of year Y+1 gives 12·(−1)+3−1 = −10, so the result is 10.
        /// </summary>
        public static int MonthsBetween(DateTime startDate, DateTime endDate) {
            return Math.Abs((12 * (startDate.Year - endDate.Year)) + startDate.Month - endDate.Month);
        }

        /// <summary>
        /// Config loading is not guarded here. A missing file or element throws out of the
        /// constructor and out of Command.Execute.
        /// </summary>
        public UsageTracker(string toolName, string username) {
            string path = StringTable.GetLogFilePrefix() + username + StringTable.GetLogFileSuffix();                                                      // Establece la ruta del archivo XML de uso

            XmlDocument settingsDoc = new XmlDocument();
            settingsDoc.Load(StringTable.GetConfigPath());
            string tipo = settingsDoc[StringTable.GetConfigRootName()][StringTable.GetAnalyticsKey()].InnerText;

            if (tipo == StringTable.GetAnalyticsOn()) {
                DateTime fechaBase = new DateTime(2021, 12, 1); //Usage begins
                DateTime currentDate = DateTime.Now;
                // Because MonthsBetween returns an absolute value, a clock set before the base
                // month still produces a positive month number.
                int monthsSinceBase = MonthsBetween(fechaBase, currentDate);

                if (!File.Exists(path)) {

                    XmlDocument xmlDocCreate = new XmlDocument();
                    // The document is still empty here, so DocumentElement is null. InsertBefore
                    // with a null reference node appends the declaration as the first child.
                    XmlDeclaration xmldecl = xmlDocCreate.CreateXmlDeclaration(StringTable.GetXmlVersion(), StringTable.GetXmlEncoding(), null);
                    XmlElement root = xmlDocCreate.DocumentElement;
                    xmlDocCreate.InsertBefore(xmldecl, root);
                    XmlElement rootNode = xmlDocCreate.CreateElement(string.Empty, StringTable.GetLogRootElementName(), string.Empty);
                    xmlDocCreate.AppendChild(rootNode);
                    XmlElement monthNode = xmlDocCreate.CreateElement(string.Empty, StringTable.GetMonthElementName(), string.Empty);
                    rootNode.AppendChild(monthNode);
                    XmlElement monthNumberNode = xmlDocCreate.CreateElement(string.Empty, StringTable.GetMonthNumberElementName(), string.Empty);
                    XmlElement toolNode = xmlDocCreate.CreateElement(string.Empty, StringTable.GetToolElementName(), string.Empty);
                    XmlElement toolNameNode = xmlDocCreate.CreateElement(string.Empty, StringTable.GetToolNameElementName(), string.Empty);
                    XmlElement countNode = xmlDocCreate.CreateElement(string.Empty, StringTable.GetCountElementName(), string.Empty);
                    monthNode.AppendChild(monthNumberNode);
                    monthNode.AppendChild(toolNode);
                    toolNode.AppendChild(toolNameNode);
                    toolNode.AppendChild(countNode);
                    XmlText monthNumberText = xmlDocCreate.CreateTextNode(monthsSinceBase.ToString());
                    monthNumberNode.AppendChild(monthNumberText);
                    XmlText countText = xmlDocCreate.CreateTextNode(StringTable.GetInitialCountValue());
                    countNode.AppendChild(countText);
                    XmlText toolNameText = xmlDocCreate.CreateTextNode(toolName);
                    toolNameNode.AppendChild(toolNameText);
                    // Return here so the code below, which would reload the file just written and
                    // count again, is skipped.
                    xmlDocCreate.Save(path);
                    return;
                }

                XDocument docreader = XDocument.Load(path);

                // Each month element must have a month-number child. Otherwise .Value throws a
                // NullReferenceException while these queries are evaluated.
                var usedmonths = from p in docreader.Descendants(StringTable.GetMonthElementName()) where p.Element(StringTable.GetMonthNumberElementName()).Value.Equals(monthsSinceBase.ToString()) select p;
                // Counts month elements whose number equals the current month. Zero means this
                // month has no entry yet, and a whole new month element is appended to the root.
                int countas = docreader.Descendants(StringTable.GetMonthElementName()).Where(p => p.Element(StringTable.GetMonthNumberElementName()).Value.Equals(monthsSinceBase.ToString())).Count();
                if (countas == 0)
                {
                    if (usedmonths != null)
                    {
                        docreader.Root.Add(new XElement(StringTable.GetMonthElementName(), new XElement(StringTable.GetMonthNumberElementName(), monthsSinceBase.ToString()),
                                                new XElement(StringTable.GetToolElementName(),
                                                new XElement(StringTable.GetToolNameElementName(), toolName), new XElement(StringTable.GetCountElementName(), StringTable.GetInitialCountValue()))));
                    }

                }
                else
                {
                    bool toolFound = false;

                    IEnumerable<XElement> monthNumberNodes = docreader.XPathSelectElements(StringTable.GetMonthNumberXPath());

                    // Starts at the root. It is moved to the current month's element below, so a
                    // tool not yet recorded this month is added under that month.
                    XElement insertpoint = docreader.XPathSelectElement(StringTable.GetLogRootElementName());

                    foreach (XElement monthNumberNode in monthNumberNodes)
                    {
                        if (monthNumberNode.Value == monthsSinceBase.ToString())
                        {

                            XElement usedmonthsnode = monthNumberNode.Parent;
                            foreach (XElement toolNameNode in usedmonthsnode.XPathSelectElements(StringTable.GetToolNameXPath()))
                            {
                                // The count sibling is looked up for every tool but dereferenced
                                // only when the name matches. A matching tool without a count
                                // element throws.
                                XElement countNode = toolNameNode.Parent.XPathSelectElement(StringTable.GetCountElementName());

                                if (toolNameNode.Value == toolName)
                                {
                                    // Throws if the stored count is not an integer. For example,
                                    // "3" is written back as "4".
                                    int count = int.Parse(countNode.Value);
                                    count = count + 1;
                                    countNode.Value = count.ToString();

                                    //Add a count in ProjectUserCountNode
                                    toolFound = true;
                                }

                            }

                            // If several month elements share the current number, tools are
                            // incremented in each of them, and the last one becomes the insertion
                            // point.
                            insertpoint = usedmonthsnode;

                        }


                    }
                    if (!toolFound)
                    {
                        insertpoint.Add(new XElement(StringTable.GetToolElementName(), new XElement(StringTable.GetToolNameElementName(), toolName), new XElement(StringTable.GetCountElementName(), StringTable.GetInitialCountValue())));
                    }
                    //Add a new user node

                }
                // Both the new-month branch and the existing-month branch end here, so the
                // modified document always overwrites the file.
                docreader.Save(path);
                return;
            }
        }

    }
}
