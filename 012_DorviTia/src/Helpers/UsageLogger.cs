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
        public static int MonthsBetween(DateTime date1, DateTime date2)
        {
            return Math.Abs(12 * (date1.Year - date2.Year) + date1.Month - date2.Month);
        }
        public UsageLogger(string OpenProgram, string userName)
        {
            string appSettingsPath = Strings.GetLogPathPrefix() + userName + Strings.GetLogPathSuffix();
            XmlDocument xml = new XmlDocument();
            xml.Load(Strings.GetConfigPath());
            XmlNode xnode;
            xnode = xml[Strings.GetRootElementName()];
            if (xnode[Strings.GetAnalyticsKey()].InnerText == Strings.GetAnalyticsOn())
            {
                int MonthIndex = MonthsBetween(new DateTime(2021, 12, 1), DateTime.Now);

                if (!File.Exists(appSettingsPath))
                {
                    XmlDocument doc = new XmlDocument();
                    XmlDeclaration xmldecl = doc.CreateXmlDeclaration(Strings.GetXmlVersion(), Strings.GetXmlEncoding(), null);
                    XmlElement root = doc.DocumentElement;
                    doc.InsertBefore(xmldecl, root);
                    XmlElement element1 = doc.CreateElement(string.Empty, Strings.GetRootNodeName(), string.Empty);
                    doc.AppendChild(element1);
                    XmlElement element2 = doc.CreateElement(string.Empty, Strings.GetMonthElementName(), string.Empty);
                    element1.AppendChild(element2);
                    XmlElement element3 = doc.CreateElement(string.Empty, Strings.GetMonthNumberElementName(), string.Empty);
                    XmlElement element4 = doc.CreateElement(string.Empty, Strings.GetToolElementName(), string.Empty);
                    XmlElement element5 = doc.CreateElement(string.Empty, Strings.GetToolNameElementName(), string.Empty);
                    XmlElement element6 = doc.CreateElement(string.Empty, Strings.GetCountElementName(), string.Empty);
                    element2.AppendChild(element3);
                    element2.AppendChild(element4);
                    element4.AppendChild(element5);
                    element4.AppendChild(element6);
                    XmlNode node1 = doc.CreateTextNode(MonthIndex.ToString());
                    element3.AppendChild(node1);
                    XmlNode node21 = doc.CreateTextNode(Strings.GetDefaultValue());
                    element6.AppendChild(node21);
                    XmlNode node22 = doc.CreateTextNode(OpenProgram);
                    element5.AppendChild(node22);
                    doc.Save(appSettingsPath);
                }
                else
                {
                    XDocument xd = XDocument.Load(appSettingsPath);
                    System.Collections.IEnumerable xspippo = null;
                    xspippo = from el in xd.Descendants(Strings.GetMonthElementName()) where el.Element(Strings.GetMonthNumberElementName()).Value.Equals(MonthIndex.ToString()) select el;
                    var elems = from str in xd.Descendants(Strings.GetMonthElementName()) where str.Element(Strings.GetMonthNumberElementName()).Value.Equals(MonthIndex.ToString()) select str;
                    if (elems.Count() == 0)
                    {
                        if (xspippo != null)
                            xd.Root.Add(new XElement(Strings.GetMonthElementName(), new XElement(Strings.GetMonthNumberElementName(), MonthIndex.ToString()), new XElement(Strings.GetToolElementName(), new XElement(Strings.GetToolNameElementName(), OpenProgram), new XElement(Strings.GetCountElementName(), Strings.GetDefaultValue()))));
                    }
                    else
                    {
                        bool fndLog = false;
                        var fnd1 = xd.XPathSelectElements(Strings.GetMonthNumberXPath());
                        XElement element3 = xd.XPathSelectElement(Strings.GetRootNodeName());
                        foreach (XElement element2 in fnd1)
                        {
                            if (element2.Value == MonthIndex.ToString())
                            {
                                XElement isparent = element2.Parent;
                                foreach (XElement command in isparent.XPathSelectElements(Strings.GetToolNameXPath()))
                                {
                                    XElement elemparent2 = command.Parent.XPathSelectElement(Strings.GetCountElementName());
                                    if (command.Value == OpenProgram)
                                    {
                                        int temp = int.Parse(elemparent2.Value);
                                        temp++;
                                        elemparent2.Value = temp.ToString();
                                        fndLog = true;
                                    }
                                }
                                element3 = isparent;
                            }
                        }
                        if (!fndLog)
                        {
                            element3.Add(new XElement(Strings.GetToolElementName(), new XElement(Strings.GetToolNameElementName(), OpenProgram), new XElement(Strings.GetCountElementName(), Strings.GetDefaultValue())));
                        }
                    }
                    xd.Save(appSettingsPath);
                }
            }
        }
    }
}
