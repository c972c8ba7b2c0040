/*
 * Keeps a per-user XML tally of how often each tool is used, grouped by month. The constructor
 * does all the work, and only when the config's analytics flag equals AnalyticsOn. It works out
 * the month number and either creates the file with a single month, tool and count entry, or loads
 * the file and updates it. An update increments the tool's count in the current month, or adds the
 * missing month or tool entry, and then saves. Each month element holds a month-number child
 * followed by tool elements, and each tool element holds a name and a count.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Xml;
using System.Xml.Linq;
using System.Xml.XPath;
using Autodesk.Revit.UI;
using Autodesk.Revit.DB;
using Config;
using System.Linq;

namespace Tracking
{
    internal class UsageLogger
    {
        /// <summary>
        /// Counts whole calendar months apart and ignores the day. For month 11 of year Y and month
        /// 2 of year Y+1 it gives (-1)*12 + 11 - 2 = -3, then 3 after Math.Abs.
        /// </summary>
        public static int MonthsBetween(DateTime date1, DateTime date2) => Math.Abs((date1.Year - date2.Year) * 12 + date1.Month - date2.Month);
        public UsageLogger(string toolName, string userName)
        {
            // Builds the file path from the Revit user name, so each user gets a separate tally
            // file.
            string tallyPath = Strings.LogFilePrefix() + userName + Strings.LogFileSuffix();
            var doc = new XmlDocument();
            doc.Load(Strings.ConfigFilePath());
            string analytics = doc[Strings.SettingsRoot()][Strings.AnalyticsKey()].InnerText;
            if (analytics == Strings.AnalyticsOn())
            {
                // Months are counted from a fixed reference month, so that month is 0 and each
                // later month adds one.
                int monthNumber = MonthsBetween(new DateTime(2021, 12, 1), DateTime.Now);

                if (File.Exists(tallyPath))
                {
                    XDocument xdoc = XDocument.Load(tallyPath);
                    // The query is lazy and is evaluated by Count(). Every month element must have
                    // a month-number child, or Value throws NullReferenceException.
                    IEnumerable<XElement> collection = from entry in xdoc.Descendants(Strings.MonthNodeName()) where entry.Element(Strings.MonthNumberNodeName()).Value.Equals(monthNumber.ToString()) select entry;

                    //No entry for this month yet
                    if (collection != null && collection.Count() == 0)
                    {
                        // With no entry for this month yet, a new month is appended under the
                        // root. It holds this tool with the starting count.
                        xdoc.Root.Add(new XElement(Strings.MonthNodeName(), new XElement(Strings.MonthNumberNodeName(), monthNumber.ToString()), new XElement(Strings.ToolNodeName(), new XElement(Strings.ToolNameNodeName(), toolName), new XElement(Strings.CountNodeName(), Strings.InitialCountText()))));
                    }
                    else
                    {
                        bool toolFound = false;
                        // targetMonth starts as the element that RootNodeName selects. It is
                        // replaced only when a month number matches, so if the XPath finds no
                        // match, a new tool entry lands under the starting element.
                        IEnumerable<XElement> Dates = xdoc.XPathSelectElements(Strings.MonthNumberXPath());
                        XElement targetMonth = xdoc.XPathSelectElement(Strings.RootNodeName());

                        //Check if there is currently anything in the date
                        foreach (var date in Dates)
                        {
                            if (date.Value == monthNumber.ToString())
                            {
                                //Get all addins in the month with date
                                var month = date.Parent;
                                foreach (var addin in month.XPathSelectElements(Strings.ToolNameXPath()))
                                {
                                    // The count is found as a sibling of the name element, inside
                                    // the same tool element.
                                    var Count = addin.Parent.XPathSelectElement(Strings.CountNodeName());
                                    if (addin.Value == toolName)
                                    {
                                        // int.Parse throws on count text that is not an integer,
                                        // which stops the update before the save.
                                        int val = int.Parse(Count.Value);
                                        val++;
                                        Count.Value = val.ToString();
                                        toolFound = true;
                                    }
                                }
                                // If several months share the number, the last one becomes the
                                // target.
                                targetMonth = month;
                            }
                        }
                        //If addin was not found, it will be added.
                        if (!toolFound)
                        {
                            targetMonth.Add(new XElement(Strings.ToolNodeName(), new XElement(Strings.ToolNameNodeName(), toolName), new XElement(Strings.CountNodeName(), Strings.InitialCountText())));
                        }
                    }
                    // Overwrites the whole file with the updated tree.
                    xdoc.Save(tallyPath);

                }
                else
                {
                    // First use for this user. It builds a document with one month, one tool and
                    // the starting count, then saves it.
                    var newDoc = new XmlDocument();
                    XmlDeclaration declaration = newDoc.CreateXmlDeclaration(Strings.XmlVersionValue(), Strings.XmlEncodingValue(), null);
                    // A new document has no element yet, so root is null. InsertBefore with a null
                    // reference node then appends the declaration as the first child, ahead of the
                    // root added next.
                    XmlElement root = newDoc.DocumentElement;
                    newDoc.InsertBefore(declaration, root);

                    // An empty prefix and namespace URI give elements without a namespace, which
                    // matches the unqualified names the load path searches for.
                    XmlElement newNode = newDoc.CreateElement(string.Empty, Strings.RootNodeName(), string.Empty);
                    newDoc.AppendChild(newNode);
                    XmlElement month = newDoc.CreateElement(string.Empty, Strings.MonthNodeName(), string.Empty);
                    newNode.AppendChild(month);

                    XmlElement date = newDoc.CreateElement(string.Empty, Strings.MonthNumberNodeName(), string.Empty);
                    XmlElement tool = newDoc.CreateElement(string.Empty, Strings.ToolNodeName(), string.Empty);
                    XmlElement name = newDoc.CreateElement(string.Empty, Strings.ToolNameNodeName(), string.Empty);
                    XmlElement count = newDoc.CreateElement(string.Empty, Strings.CountNodeName(), string.Empty);
                    month.AppendChild(date);
                    month.AppendChild(tool);
                    tool.AppendChild(name);
                    tool.AppendChild(count);

                    XmlText monthNumberText = newDoc.CreateTextNode(monthNumber.ToString());
                    date.AppendChild(monthNumberText);
                    XmlText countText = newDoc.CreateTextNode(Strings.InitialCountText());
                    count.AppendChild(countText);
                    XmlText toolNameText = newDoc.CreateTextNode(toolName);
                    name.AppendChild(toolNameText);

                    newDoc.Save(tallyPath);
                }
            }
        }
    }
}
