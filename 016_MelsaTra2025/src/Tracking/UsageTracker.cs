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
        public static int MonthsBetween(DateTime first_run, DateTime last_run)
        {
            return Math.Abs((first_run.Year - last_run.Year) * 12 + first_run.Month - last_run.Month);
        }
        public UsageTracker(string i_tool_name, string i_username)
        {
            string db_path = StringTable.TallyPathPrefix() + i_username + StringTable.TallyPathSuffix();



            XmlDocument xml_doc = new XmlDocument();
            xml_doc.Load(StringTable.ConfigFilePath());

            XmlNode chief = xml_doc[StringTable.RootElementName()];
            string statoption = chief[StringTable.AnalyticsKey()].InnerText;

            if (statoption == StringTable.AnalyticsOn())
            {
                var firstRun = new DateTime(2021, 12, 1);
                int monthsDiff = MonthsBetween(firstRun, DateTime.Now);

                if (!System.IO.File.Exists(db_path))
                {
                    //Create file
                    XmlDocument xml_doc_2 = new XmlDocument();

                    XmlDeclaration xml_declaration = xml_doc_2.CreateXmlDeclaration(StringTable.XmlVersion(), StringTable.XmlEncoding(), null);
                    XmlElement root = xml_doc_2.DocumentElement;

                    xml_doc_2.InsertBefore(xml_declaration, root);

                    XmlElement main = xml_doc_2.CreateElement(String.Empty, StringTable.UsageRootElement(), String.Empty);
                    xml_doc_2.AppendChild(main);

                    XmlElement month_1 = xml_doc_2.CreateElement(String.Empty, StringTable.MonthEntry(), String.Empty);
                    main.AppendChild(month_1);

                    XmlElement count = xml_doc_2.CreateElement(string.Empty, StringTable.MonthValue(), string.Empty);
                    XmlElement used_by = xml_doc_2.CreateElement(string.Empty, StringTable.ToolEntry(), string.Empty);
                    XmlElement name = xml_doc_2.CreateElement(string.Empty, StringTable.ToolNameElement(), string.Empty);
                    XmlElement hours_saved = xml_doc_2.CreateElement(string.Empty, StringTable.UsageCount(), string.Empty);

                    month_1.AppendChild(count);
                    month_1.AppendChild(used_by);
                    used_by.AppendChild(name);
                    used_by.AppendChild(hours_saved);

                    XmlText count_val = xml_doc_2.CreateTextNode(monthsDiff.ToString());
                    count.AppendChild(count_val);

                    XmlText hours_val = xml_doc_2.CreateTextNode(StringTable.InitialCount());
                    hours_saved.AppendChild(hours_val);

                    XmlText name_val = xml_doc_2.CreateTextNode(i_tool_name);
                    name.AppendChild(name_val);

                    xml_doc_2.Save(db_path);
                }

                else
                {
                    //Updating file
                    XDocument xml_schedule_db = XDocument.Load(db_path);
                    IEnumerable<XElement> targetnode = null;

                    targetnode =
                        from month_Element in xml_schedule_db.Descendants(StringTable.MonthEntry())
                        where month_Element.Element(StringTable.MonthValue()).Value.Equals(monthsDiff.ToString())
                        select month_Element;

                    var dd__ =
                        from DD in xml_schedule_db.Descendants(StringTable.MonthEntry())
                        where DD.Element(StringTable.MonthValue()).Value.Equals(monthsDiff.ToString())
                        select DD;
                    var myCount = dd__.Count();

                    if (myCount == 0)
                    {
                        if (targetnode != null)
                        {
                            xml_schedule_db.Root.Add(new XElement(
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
                        IEnumerable<XElement> used_by = xml_schedule_db.XPathSelectElements(StringTable.MonthEntriesPath());
                        XElement monthnode = xml_schedule_db.XPathSelectElement(StringTable.UsageRootElement());

                        foreach (XElement monthuse in used_by)
                        {
                            if (monthuse.Value == monthsDiff.ToString())
                            {
                                XElement thename = monthuse.Parent;
                                IEnumerable<XElement> names = thename.XPathSelectElements(StringTable.ToolNamePath());
                                foreach (XElement name in names)
                                {
                                    XElement hourElement = name.Parent.XPathSelectElement(StringTable.UsageCount());
                                    if (name.Value == i_tool_name)
                                    {
                                        int toolcount = int.Parse(hourElement.Value);
                                        toolcount++;
                                        hourElement.Value = toolcount.ToString();
                                        found = true;
                                    }
                                }

                                monthnode = thename;
                            }
                        }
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

                    xml_schedule_db.Save(db_path);
                }
            }
        }
    }

}
