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
        public static int MonthsBetween(DateTime startDate, DateTime endDate)
        {
            return Math.Abs((12 * (startDate.Year - endDate.Year)) + startDate.Month - endDate.Month);
        }

        public UsageCounter(string script, string username)
        {
            string logpath = StringResources.GetTallyPathPrefix() + username + StringResources.GetTallyPathSuffix();
            XmlDocument configDoc = new XmlDocument();
            configDoc.Load(StringResources.GetConfigPath());
            if (configDoc[StringResources.GetRootNodeName()][StringResources.GetAnalyticsKey()].InnerText == StringResources.GetAnalyticsOn())
            {
                int Monthdiff = MonthsBetween(new DateTime(2021, 12, 1), System.DateTime.Now);
                if (!File.Exists(logpath))
                {
                    // Create xmldocument object
                    XmlDocument xmldoc_usage_log = new XmlDocument();

                    // Declaration section
                    XmlDeclaration AfterEncoded = xmldoc_usage_log.CreateXmlDeclaration(StringResources.GetXmlVersion(), StringResources.GetXmlEncoding(), null);
                    XmlElement root = xmldoc_usage_log.DocumentElement;
                    xmldoc_usage_log.InsertBefore(AfterEncoded, root);

                    // Root element
                    // Save the element to a variable
                    XmlElement ParentObject = xmldoc_usage_log.CreateElement(string.Empty, StringResources.GetRootElementName(), string.Empty);
                    xmldoc_usage_log.AppendChild(ParentObject);

                    // Save the element to a variable
                    XmlElement save_monthname = xmldoc_usage_log.CreateElement(string.Empty, StringResources.GetRecordElementName(), string.Empty);

                    // Add to the created parent element
                    ParentObject.AppendChild(save_monthname);

                    XmlElement Monthname_element = xmldoc_usage_log.CreateElement(string.Empty, StringResources.GetMonthNumberElementName(), string.Empty);
                    XmlElement Monthname_element2 = xmldoc_usage_log.CreateElement(string.Empty, StringResources.GetToolElementName(), string.Empty);

                    // Save the element to a variable
                    XmlElement savedate = xmldoc_usage_log.CreateElement(string.Empty, StringResources.GetNameElementName(), string.Empty);
                    XmlElement save_period = xmldoc_usage_log.CreateElement(string.Empty, StringResources.GetCountElementName(), string.Empty);

                    // Add elements to the detailed parent element
                    save_monthname.AppendChild(Monthname_element);
                    save_monthname.AppendChild(Monthname_element2);

                    // Add elements to the detailed parent element
                    Monthname_element2.AppendChild(savedate);
                    Monthname_element2.AppendChild(save_period);

                    // Create the text to be added to the element
                    XmlText month = xmldoc_usage_log.CreateTextNode(Monthdiff.ToString());
                    XmlText cnt = xmldoc_usage_log.CreateTextNode(StringResources.GetInitialCountText());
                    XmlText org = xmldoc_usage_log.CreateTextNode(script);

                    // Add the text to the element
                    Monthname_element.AppendChild(month);
                    save_period.AppendChild(cnt);
                    savedate.AppendChild(org);

                    // Save the created xml
                    xmldoc_usage_log.Save(logpath);
                }
                else
                {
                    XDocument doc = XDocument.Load(logpath);
                    var filteredMonth = doc.Descendants(StringResources.GetRecordElementName()).Where(element => element.Element(StringResources.GetMonthNumberElementName()).Value.Equals(Monthdiff.ToString()));
                    var selectedMonth = filteredMonth.Count();
                    if (selectedMonth == 0)
                    {
                        (doc.Root).Add(new XElement(StringResources.GetRecordElementName(), new XElement(StringResources.GetMonthNumberElementName(), (Monthdiff).ToString()), new XElement(StringResources.GetToolElementName(), new XElement(StringResources.GetNameElementName(), script), new XElement(StringResources.GetCountElementName(), StringResources.GetInitialCountText()))));
                    }
                    else
                    {
                        bool marker = false;

                        IEnumerable<XElement> officeIDs = doc.XPathSelectElements(StringResources.GetRecordXPath());
                        XElement Monthnamenode = doc.XPathSelectElement(StringResources.GetRootElementName());

                        foreach (XElement monthNameAttribute in officeIDs)
                        {
                            if (monthNameAttribute.Value == (Monthdiff).ToString())
                            {
                                XElement parentElement = monthNameAttribute.Parent;
                                foreach (XElement current in parentElement.XPathSelectElements(StringResources.GetNameXPath()))
                                {
                                    XElement year = current.Parent.XPathSelectElement(StringResources.GetCountElementName());

                                    // Change the count
                                    if (current.Value == script)
                                    {
                                        int val = (Int32.Parse(year.Value));
                                        val += 1;

                                        year.Value = val.ToString();
                                        marker = true;
                                    }
                                }
                                Monthnamenode = parentElement;
                            }
                        }
                        if (!marker)
                        {
                            Monthnamenode.Add(new XElement(StringResources.GetToolElementName(), new XElement(StringResources.GetNameElementName(), script), new XElement(StringResources.GetCountElementName(), StringResources.GetInitialCountText())));
                        }
                    }
                    doc.Save(logpath);
                }
            }
        }
    }
}
