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
        // Function to calculate the difference in terms of months.
        public static int MonthsBetween(DateTime date1, DateTime date2)
        {
            int monthDifference = Math.Abs(12 * (date1.Year - date2.Year) + date1.Month - date2.Month);
            
            return monthDifference;
        }

        public UsageLogger(string toolName, string userName)
        {
            string tallyPath = StringTable.GetTallyPathPrefix() + userName + StringTable.GetTallyPathSuffix();

            XmlDocument xmlDoc = new XmlDocument();
            xmlDoc.Load(StringTable.GetMainSettingsPath());

            if (xmlDoc[StringTable.GetSettingsRoot()][StringTable.GetAnalyticsKey()].InnerText == StringTable.GetAnalyticsOn())
            {
                // month number
                int monthNumber = MonthsBetween(
                    new DateTime(2021, 12, 1), // start date
                    DateTime.Now); // end date

                //create new file if not existe
                if (!File.Exists(tallyPath))
                {

                    XmlDocument tallyDoc = new XmlDocument();

                    //create blanck file
                    XmlDeclaration xmlDeclaration = tallyDoc.CreateXmlDeclaration(StringTable.GetXmlVersion(), StringTable.GetXmlEncoding(), null);
                    XmlElement root = tallyDoc.DocumentElement;
                    tallyDoc.InsertBefore(xmlDeclaration, root);

                    XmlElement newRoot = tallyDoc.CreateElement(string.Empty, StringTable.GetTallyRoot(), string.Empty);
                    tallyDoc.AppendChild(newRoot);

                    // body of the root element
                    XmlElement monthElement = tallyDoc.CreateElement(string.Empty, StringTable.GetMonthElement(), string.Empty);
                    newRoot.AppendChild(monthElement);

                    //in the month node
                    XmlElement monthNumberElement = tallyDoc.CreateElement(string.Empty, StringTable.GetMonthNumberElement(), string.Empty);
                    XmlElement toolElement = tallyDoc.CreateElement(string.Empty, StringTable.GetToolElement(), string.Empty);

                    //tool name and count
                    XmlElement toolNameElement = tallyDoc.CreateElement(string.Empty, StringTable.GetToolNameElement(), string.Empty);
                    XmlElement countElement = tallyDoc.CreateElement(string.Empty, StringTable.GetCountElement(), string.Empty);

                    monthElement.AppendChild(monthNumberElement);
                    monthElement.AppendChild(toolElement);

                    toolElement.AppendChild(toolNameElement);
                    toolElement.AppendChild(countElement);

                    // create new node in the month
                    XmlText monthNumberText = tallyDoc.CreateTextNode(monthNumber.ToString());
                    monthNumberElement.AppendChild(monthNumberText);

                    // Create text node for the count.
                    XmlText countText = tallyDoc.CreateTextNode(StringTable.GetOne());
                    countElement.AppendChild(countText);

                    // Create a new text Node containing the value "toolName"
                    XmlText toolNameText = tallyDoc.CreateTextNode(toolName);
                    toolNameElement.AppendChild(toolNameText);

                    //save the new file in the document
                    tallyDoc.Save(tallyPath);

                }
                else
                {
                    XDocument doc = XDocument.Load(tallyPath);


                    //select tag whit date = monthNumber

                    IEnumerable<XElement> monthQuery = from month
                                         in doc.Descendants(StringTable.GetMonthElement())
                                     where month.Element(StringTable.GetMonthNumberElement()).Value.Equals(monthNumber.ToString())
                                     select month;

                    IEnumerable<XElement> monthCountQuery = from month
                                                              in doc.Descendants(StringTable.GetMonthElement())
                                                              where month.Element(StringTable.GetMonthNumberElement()).Value.Equals(monthNumber.ToString())
                                                              select month;

                    var monthCount = monthCountQuery.Count();


                    if (monthCount == 0)
                    {
                        if (monthQuery != null)
                        {
                            doc.Root.Add(new XElement(StringTable.GetMonthElement(),
                                          new XElement(StringTable.GetMonthNumberElement(), monthNumber.ToString()),
                                          new XElement(StringTable.GetToolElement(),
                                          new XElement(StringTable.GetToolNameElement(), toolName),
                                          new XElement(StringTable.GetCountElement(), StringTable.GetOne()))));
                        }
                    }
                    else
                    {
                        bool toolFound = false;
                        IEnumerable<XElement> monthNumberElements = doc.XPathSelectElements(StringTable.GetMonthNumberXPath());
                        XElement foundElement = doc.XPathSelectElement(StringTable.GetTallyRoot());

                        foreach (XElement element in monthNumberElements)
                        {
                            if (element.Value == monthNumber.ToString())
                            {
                                XElement parentNode = element.Parent;
                                foreach (XElement toolNameElement in parentNode.XPathSelectElements(StringTable.GetToolNameXPath()))
                                {
                                    XElement countElement = toolNameElement.Parent.XPathSelectElement(StringTable.GetCountElement());

                                    if (toolNameElement.Value == toolName)
                                    {

                                        int count = int.Parse(countElement.Value);

                                        count++;

                                        countElement.Value = count.ToString();

                                        toolFound = true;
                                    }
                                }
                                foundElement = parentNode;
                            }
                        }

                        if (toolFound == false)
                        {
                            foundElement.Add(new XElement(StringTable.GetToolElement(),
                            new XElement(StringTable.GetToolNameElement(), toolName),
                            new XElement(StringTable.GetCountElement(), StringTable.GetOne())));
                        }
                    }
                    doc.Save(tallyPath);

                }
            }
        }
    }
}
