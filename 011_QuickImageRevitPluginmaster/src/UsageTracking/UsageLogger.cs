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
        public static int MonthsBetween(DateTime lValue, DateTime rValue)
        {
            return Math.Abs((lValue.Year - rValue.Year) *12 + lValue.Month - rValue.Month);
        }

        public UsageLogger(string functionName, string user)
        {
            string xmlFilePath = StringTable.UsageLogPathPrefix() + user + StringTable.UsageLogPathSuffix();
            XmlDocument doc1 = new XmlDocument();
            doc1.Load(StringTable.ConfigFilePath());
            XmlNode configHandler = doc1[StringTable.RootElementName()][StringTable.UsageEnabledSettingKey()];
            if (configHandler.InnerText == StringTable.UsageEnabledValue())
            {
                DateTime firstData = new DateTime(2021, 12, 01);
                DateTime secondData = DateTime.Now;
                int difMonth = MonthsBetween(firstData, secondData);
                if (!File.Exists(xmlFilePath))
                {
                    XmlDocument admsgDocument = new XmlDocument();
                    XmlDeclaration xmlDeclaration;
                    xmlDeclaration = admsgDocument.CreateXmlDeclaration(StringTable.XmlVersion(), StringTable.XmlEncoding(), null);
                    XmlElement root = admsgDocument.DocumentElement;
                    admsgDocument.InsertBefore(xmlDeclaration, root);
                    XmlElement data = admsgDocument.CreateElement(string.Empty, StringTable.UsageRootElement(), string.Empty);
                    admsgDocument.AppendChild(data);
                    XmlElement timePeriod = admsgDocument.CreateElement(string.Empty, StringTable.UsageMonthElement(), string.Empty);
                    data.AppendChild(timePeriod);
                    XmlElement monthElement = admsgDocument.CreateElement(string.Empty, StringTable.UsageMonthNumberElement(), string.Empty);
                    XmlElement functionData = admsgDocument.CreateElement(string.Empty, StringTable.UsageToolElement(), string.Empty);
                    XmlElement functionNameElement = admsgDocument.CreateElement(string.Empty, StringTable.UsageToolNameElement(), string.Empty);
                    XmlElement numberUsage = admsgDocument.CreateElement(string.Empty, StringTable.UsageCountElement(), string.Empty);
                    timePeriod.AppendChild(monthElement);
                    timePeriod.AppendChild(functionData);
                    functionData.AppendChild(functionNameElement);
                    functionData.AppendChild(numberUsage);
                    XmlText nodeText1 = admsgDocument.CreateTextNode(difMonth.ToString());
                    monthElement.AppendChild(nodeText1);
                    XmlText nodeText2 = admsgDocument.CreateTextNode(StringTable.UsageInitialValue());
                    numberUsage.AppendChild(nodeText2);
                    XmlText nodeText3 = admsgDocument.CreateTextNode(functionName);
                    functionNameElement.AppendChild(nodeText3);
                    admsgDocument.Save(xmlFilePath);
                    
                }
                else
                {
                    XDocument xmldoc = XDocument.Load(xmlFilePath);
                    IEnumerable<XElement> node = null;

                    node = xmldoc.Descendants(StringTable.UsageMonthElement())
                        .Where(x => x.Element(StringTable.UsageMonthNumberElement()).Value.Equals(difMonth.ToString()));
                    
                    int difMonthCheck = xmldoc.Descendants(StringTable.UsageMonthElement())
                        .Where(x => x.Element(StringTable.UsageMonthNumberElement()).Value.Equals(difMonth.ToString())).Count();
                    bool funcitonNameExist = false;
                    if (difMonthCheck == 0)
                    {
                        if (node != null)
                        {
                            xmldoc.Root.Add(
                                new XElement(StringTable.UsageMonthElement(),
                                    new XElement(StringTable.UsageMonthNumberElement(), difMonth.ToString()),
                                    new XElement(StringTable.UsageToolElement(),
                                        new XElement(StringTable.UsageToolNameElement(), functionName),
                                        new XElement(StringTable.UsageCountElement(), StringTable.UsageInitialValue()))));
                        }
                    }
                    else
                    {
                        var parentArray = xmldoc.XPathSelectElements(StringTable.UsageMonthNumberXPath());
                        var functionDataNumberUsageChildrenArray = xmldoc.XPathSelectElement(StringTable.UsageRootElement());
                        foreach (XElement currentElement in parentArray)
                        {
                            if (currentElement.Value == difMonth.ToString())
                            {
                                XElement parentElement = currentElement.Parent;
                                foreach (XElement childElement in parentElement.XPathSelectElements(StringTable.UsageToolNameXPath()))
                                {
                                    XElement numberUsage = childElement.Parent.XPathSelectElement(StringTable.UsageCountElement());
                                    if (childElement.Value == functionName)
                                    {
                                        int numberUsageOrder = int.Parse(numberUsage.Value);
                                        numberUsageOrder += 1;
                                        numberUsage.Value = numberUsageOrder.ToString();
                                        funcitonNameExist = true;
                                    }
                                    
                                }
                                functionDataNumberUsageChildrenArray = parentElement;
                            }
                        }

                        if (funcitonNameExist == false)
                        {
                            functionDataNumberUsageChildrenArray.Add(
                                new XElement(StringTable.UsageToolElement(),
                                    new XElement(StringTable.UsageToolNameElement(), functionName),
                                    new XElement(StringTable.UsageCountElement(), StringTable.UsageInitialValue())));
                        }
                    }
                    xmldoc.Save(xmlFilePath);
                }
            }
        }
    }
}
