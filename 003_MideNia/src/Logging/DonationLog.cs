/*
 * Counts uses of a tool per user and per month in an XML tally file, but only when the main
 * settings file's analytics entry equals the "on" value. All work happens in the constructor. It
 * reads the settings and computes a month index from a fixed start date. It then either builds a
 * new tally file holding one month entry, or loads the existing file and adds or increments
 * entries. Month entries are matched by their month-number text and tool entries by their
 * tool-name text, and the whole file is rewritten on each call.
 */
using System;
using System.Xml;
using System.Collections.Generic;
using System.Xml.Linq;
using System.Linq;
using System.Xml.XPath;


namespace Logging
{
    class DonationLog
    {

        /// <summary>
        /// Only years and months count, days are ignored, and Math.Abs makes argument order
        /// irrelevant: 2021-12-01 and 2023-03-15 give |12*(2021-2023) + 12 - 3| = |-24 + 9| = 15.
        /// </summary>
        public static int MonthsBetween(DateTime miladiStartDate, DateTime miladiEndDate)
        {
            return (Math.Abs((12 * (miladiStartDate.Year - miladiEndDate.Year)) + miladiStartDate.Month - miladiEndDate.Month));
        }

        public DonationLog(string toolName, string userName)
            
        {
            // The user name sits between a fixed prefix and suffix, so each Revit user name gets
            // its own tally file.
            string tallyPath = Resources.StringTable.GetLogFilePrefix() + userName + Resources.StringTable.GetLogFileSuffix();

            XmlDocument settingsDoc = new XmlDocument();
            settingsDoc.Load(Resources.StringTable.GetMainSettingsPath());
            // The indexers return null for a missing element, so a missing root or analytics entry
            // ends in a NullReferenceException on InnerText; this constructor catches nothing, so
            // such failures reach the caller.
            XmlNode node = settingsDoc[Resources.StringTable.GetRootElementName()][Resources.StringTable.GetAnalyticsKey()];
            string analytics = node.InnerText;

            // The comparison is ordinal and case-sensitive; any other value skips logging and
            // leaves the file untouched.
            if (analytics == Resources.StringTable.GetAnalyticsOn())
            {
                int monthNumber;
                // The index counts from December 2021, so December 2021 is 0 and January 2022 is
                // 1; this number is the key that identifies a month entry.
                monthNumber = MonthsBetween(new DateTime(2021, 12, 1), DateTime.Now);
                if (!System.IO.File.Exists(tallyPath))
                {
                    // On first use the file is built from scratch with a declaration, the root,
                    // and one month holding the tool at the default count; the early return skips
                    // the update path below.
                    XmlDocument doc = new XmlDocument();

                    //(1) the xml declaration is recommended, but not mandatory
                    XmlDeclaration xmldecl;
                    xmldecl = doc.CreateXmlDeclaration(Resources.StringTable.GetXmlVersion(), Resources.StringTable.GetXmlEncoding(), null);
                    // The new document is empty, so root is null and InsertBefore with a null
                    // reference appends, making the declaration the first node.
                    XmlElement root = doc.DocumentElement;
                    doc.InsertBefore(xmldecl, root);

                    //(2) string.Empty makes cleaner code
                    XmlElement dataElement = doc.CreateElement(string.Empty, Resources.StringTable.GetLogRootName(), string.Empty);
                    doc.AppendChild(dataElement);

                    XmlElement monthElement = doc.CreateElement(string.Empty, Resources.StringTable.GetMonthElementName(), string.Empty);


                    dataElement.AppendChild(monthElement);

                    XmlElement monthNumberElement, toolElement, toolNameElement, countElement;

                    monthNumberElement = doc.CreateElement(string.Empty, Resources.StringTable.GetMonthNumberElementName(), string.Empty);
                    toolElement = doc.CreateElement(string.Empty, Resources.StringTable.GetToolElementName(), string.Empty);
                    toolNameElement = doc.CreateElement(string.Empty, Resources.StringTable.GetToolNameElementName(), string.Empty);
                    countElement = doc.CreateElement(string.Empty, Resources.StringTable.GetCountElementName(), string.Empty);

                    monthElement.AppendChild(monthNumberElement);
                    monthElement.AppendChild(toolElement);
                    toolElement.AppendChild(toolNameElement);
                    toolElement.AppendChild(countElement);



                    XmlText monthNumberText = doc.CreateTextNode(monthNumber.ToString());
                    monthNumberElement.AppendChild(monthNumberText);

                    XmlText countText = doc.CreateTextNode(Resources.StringTable.GetDefaultCount());
                    countElement.AppendChild(countText);

                    XmlText toolNameText = doc.CreateTextNode(toolName);
                    toolNameElement.AppendChild(toolNameText);



                    doc.Save(tallyPath);
                    return;
                }

                // query and count apply the same filter; count is the number of month entries
                // whose month-number text equals the current index.
                XDocument xmldoc = XDocument.Load(tallyPath);
                IEnumerable<XElement> query = xmldoc.Descendants(Resources.StringTable.GetMonthElementName()).Where(element => element.Element(Resources.StringTable.GetMonthNumberElementName()).Value.Equals(monthNumber.ToString()));

                int count;
                // element.Element(...) returns null for a month entry without a month-number
                // child, and reading Value from it then throws.
                count = xmldoc.Descendants(Resources.StringTable.GetMonthElementName()).Where(element => element.Element(Resources.StringTable.GetMonthNumberElementName()).Value.Equals(monthNumber.ToString())).Count();
                if (count == 0)
                {
                    if (query != null)
                    {
                        // With no entry for this month, a new month holding the tool at the
                        // default count is appended as the last child of the root.
                        xmldoc.Root.Add(new XElement(Resources.StringTable.GetMonthElementName(),
               new XElement(Resources.StringTable.GetMonthNumberElementName(), monthNumber.ToString()),
               new XElement(Resources.StringTable.GetToolElementName(),
               new XElement(Resources.StringTable.GetToolNameElementName(), toolName),
               new XElement(Resources.StringTable.GetCountElementName(), Resources.StringTable.GetDefaultCount())
               )
              )
);
                    }
                }
                else
                {
                    // Set when any tool entry in the current month matches, so a new tool entry is
                    // added only when none did.
                    bool toolFound = false;
                    IEnumerable<XElement> monthNumberXElements = xmldoc.XPathSelectElements(Resources.StringTable.GetMonthNumberXPath());
                    // Starts as the log root and is replaced by the matched month entry inside the
                    // loop, so a new tool lands under that month.
                    XElement rootXElement = xmldoc.XPathSelectElement(Resources.StringTable.GetLogRootName());


                    foreach (var item in monthNumberXElements)
                    {

                        // Texts are compared as strings, so "15" matches the index 15 while " 15"
                        // does not.
                        if (item.Value == monthNumber.ToString())
                        {
                            // (A) get the container of the month
                            XElement monthXElement = item.Parent; // it does not search deep , only first level parent



                            IEnumerable<XElement> toolNameXElements = monthXElement.XPathSelectElements(Resources.StringTable.GetToolNameXPath());

                            foreach (var toolNameXElement in toolNameXElements)
                            {
                                // The count element is looked up beside the tool name under the
                                // same parent, before the name test, so every tool entry needs
                                // one.
                                XElement visitXElement = toolNameXElement.Parent.XPathSelectElement(Resources.StringTable.GetCountElementName());
                                // We found the toolNameXElement, and also we have the related visitXElement to that tool, so do the calculation and update

                                if (toolNameXElement.Value == toolName)   // tool names match!!!  
                                {
                                    // int.Parse throws on non-numeric text; a count of "4" becomes
                                    // "5", and every tool entry in the month with the same name is
                                    // incremented.
                                    int visit = int.Parse(visitXElement.Value);
                                    visit++;
                                    visitXElement.Value = visit.ToString();
                                    toolFound = true;
                                }

                            }

                            rootXElement = monthXElement;

                        }


                    }

                    // if the tool was not found in the month, add the tool and its childs
                    if (!toolFound)
                    {

                        rootXElement.Add
                            (
                         new XElement(Resources.StringTable.GetToolElementName(),
                         new XElement(Resources.StringTable.GetToolNameElementName(), toolName),
                         new XElement(Resources.StringTable.GetCountElementName(), Resources.StringTable.GetDefaultCount())
                         )
                            );
                    }
                }

                // Saving overwrites the tally file with the updated tree.
                xmldoc.Save(tallyPath);
            }
        }  // end constructor


    }



}
