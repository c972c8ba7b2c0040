/*
 * Keeps per-user counts of tool use, grouped by month, in an XML tally file, and does all its work
 * in the constructor. It reads an analytics setting from the same config file App uses, and goes
 * further only when that setting equals the AnalyticsOn string. It then numbers the current month
 * from a fixed start month. If the tally file is missing, it creates one holding a single month
 * entry with the tool at its initial count. If the file exists, it either increments that tool's
 * count in the matching month, adds a tool entry, or adds a whole month entry, and then saves the
 * file. File, XML and parsing errors are not caught here.
 */
using Autodesk.Windows;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml;
using System.Xml.XPath;
using System.Xml.Linq;
using System.IO;
using Resources;

namespace Tracking
{
    class UsageTracker
    {
        /// <summary>
        /// Counts calendar months and ignores days, and the result does not depend on argument
        /// order. Example: month 11 of year Y against month 3 of year Y+1 gives (-1)*12 + 11 - 3 =
        /// -4, so 4.
        /// </summary>
        public static int MonthsBetween(DateTime first_run, DateTime last_run)
        {
            return Math.Abs((first_run.Year - last_run.Year) * 12 + first_run.Month - last_run.Month);
        }
        public UsageTracker(string i_tool_name, string i_username)
        {
            // The user name goes into the path unchanged, so each user gets a separate tally file.
            string tally_path = StringTable.TallyPathPrefix() + i_username + StringTable.TallyPathSuffix();



            XmlDocument xml_doc = new XmlDocument();
            xml_doc.Load(StringTable.ConfigFilePath());

            XmlNode settings = xml_doc[StringTable.RootElementName()];
            // Unlike GetXMLValue, a missing root or key here throws a NullReferenceException to
            // the caller.
            string statoption = settings[StringTable.AnalyticsKey()].InnerText;

            if (statoption == StringTable.AnalyticsOn())
            {
                var firstRun = new DateTime(2021, 12, 1);
                // The month number is the same for every user and every run within one calendar
                // month, and it grows by one each month.
                int monthsDiff = MonthsBetween(firstRun, DateTime.Now);

                if (!System.IO.File.Exists(tally_path))
                {
                    //Create file
                    XmlDocument tally_doc = new XmlDocument();

                    // A new document has no DocumentElement, so root is null and InsertBefore adds
                    // the declaration as the last child, which here is the first. The root element
                    // appended next follows it.
                    XmlDeclaration xml_declaration = tally_doc.CreateXmlDeclaration(StringTable.XmlVersion(), StringTable.XmlEncoding(), null);
                    XmlElement root = tally_doc.DocumentElement;

                    tally_doc.InsertBefore(xml_declaration, root);

                    XmlElement main = tally_doc.CreateElement(String.Empty, StringTable.UsageRootElement(), String.Empty);
                    tally_doc.AppendChild(main);

                    // Builds the structure root > month entry > (month value, tool entry > (tool
                    // name, count)), which the update branch later searches.
                    XmlElement month = tally_doc.CreateElement(String.Empty, StringTable.MonthEntry(), String.Empty);
                    main.AppendChild(month);

                    XmlElement month_number = tally_doc.CreateElement(string.Empty, StringTable.MonthValue(), string.Empty);
                    XmlElement tool = tally_doc.CreateElement(string.Empty, StringTable.ToolEntry(), string.Empty);
                    XmlElement name = tally_doc.CreateElement(string.Empty, StringTable.ToolNameElement(), string.Empty);
                    XmlElement count = tally_doc.CreateElement(string.Empty, StringTable.UsageCount(), string.Empty);

                    month.AppendChild(month_number);
                    month.AppendChild(tool);
                    tool.AppendChild(name);
                    tool.AppendChild(count);

                    XmlText month_number_val = tally_doc.CreateTextNode(monthsDiff.ToString());
                    month_number.AppendChild(month_number_val);

                    // The count starts as the InitialCount text, and the update branch later
                    // parses it as an int.
                    XmlText count_val = tally_doc.CreateTextNode(StringTable.InitialCount());
                    count.AppendChild(count_val);

                    XmlText name_val = tally_doc.CreateTextNode(i_tool_name);
                    name.AppendChild(name_val);

                    tally_doc.Save(tally_path);
                }

                else
                {
                    //Updating file
                    XDocument tally_doc = XDocument.Load(tally_path);
                    IEnumerable<XElement> targetnode =
                        from month_Element in tally_doc.Descendants(StringTable.MonthEntry())
                        where month_Element.Element(StringTable.MonthValue()).Value.Equals(monthsDiff.ToString())
                        select month_Element;

                    // Finds month entries whose month value equals the current month number. An
                    // entry without a month value element would throw on Value.
                    var month_nodes =
                        from month_Element in tally_doc.Descendants(StringTable.MonthEntry())
                        where month_Element.Element(StringTable.MonthValue()).Value.Equals(monthsDiff.ToString())
                        select month_Element;
                    var month_count = month_nodes.Count();

                    // No entry for this month yet, so a new month entry holding this tool at its
                    // initial count is appended to the root.
                    if (month_count == 0)
                    {
                        if (targetnode != null)
                        {
                            tally_doc.Root.Add(new XElement(
                            StringTable.MonthEntry(),
                            new XElement(StringTable.MonthValue(), monthsDiff.ToString()),
                            new XElement(StringTable.ToolEntry(),
                            new XElement(StringTable.ToolNameElement(), i_tool_name),
                            new XElement(StringTable.UsageCount(), StringTable.InitialCount())
                            )
                            )
                            );
                        }
                    }
                    else
                    {
                        bool found = false;
                        // Walks the month values that MonthEntriesPath selects. For each one equal
                        // to the current month number, it checks that month's tool names and
                        // increments the count beside each name that equals the tool name.
                        IEnumerable<XElement> month_numbers = tally_doc.XPathSelectElements(StringTable.MonthEntriesPath());
                        // Starts as the element this path selects from the document. It is
                        // replaced by each matching month entry, so a new tool entry goes into the
                        // last matching month, or here if the loop matched none.
                        XElement monthnode = tally_doc.XPathSelectElement(StringTable.UsageRootElement());

                        foreach (XElement month_number in month_numbers)
                        {
                            if (month_number.Value == monthsDiff.ToString())
                            {
                                XElement month = month_number.Parent;
                                IEnumerable<XElement> names = month.XPathSelectElements(StringTable.ToolNamePath());
                                foreach (XElement name in names)
                                {
                                    // The count is looked up under each name's parent tool entry,
                                    // before the name is compared.
                                    XElement count_element = name.Parent.XPathSelectElement(StringTable.UsageCount());
                                    if (name.Value == i_tool_name)
                                    {
                                        // int.Parse throws if the stored count is not an integer.
                                        // Example: a count of "4" becomes "5".
                                        int toolcount = int.Parse(count_element.Value);
                                        toolcount++;
                                        count_element.Value = toolcount.ToString();
                                        found = true;
                                    }
                                }

                                monthnode = month;
                            }
                        }
                        // Only when no tool entry in the matching month carries this tool name is
                        // a new one added, at the initial count.
                        if (found == false)
                        {
                            monthnode.Add(new XElement(
                                StringTable.ToolEntry(),
                                new XElement(StringTable.ToolNameElement(), i_tool_name),
                                new XElement(StringTable.UsageCount(), StringTable.InitialCount())
                                )
                                );
                        }
                    }

                    // Overwrites the tally file with the updated document.
                    tally_doc.Save(tally_path);
                }
            }
        }
    }

}
