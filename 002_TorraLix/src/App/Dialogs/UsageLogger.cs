using System; 
using System.Linq; 
using App.Strings;
using System.Xml.Linq;
using System.Xml.XPath;

namespace App.Dialogs;

internal class UsageLogger
{
    public UsageLogger(string _user, string fn)
    {
        string filename = StringTable.GetTallyPathPrefix() + fn + StringTable.GetTallyPathSuffix();
        System.Xml.XmlDocument xmlDocument = new System.Xml.XmlDocument();
        xmlDocument.Load(StringTable.GetMainSettingsPath());
        if (xmlDocument[StringTable.GetSettingsRoot()][StringTable.GetAnalyticsKey()].InnerText == StringTable.GetAnalyticsOn())
        {
            int monthsElapsed = UsageLogger.MonthsBetween(new DateTime(2021, 12, 1), DateTime.Now);
            if (!System.IO.File.Exists(filename))
            {
                System.Xml.XmlDocument xmlDoc = new System.Xml.XmlDocument();
                System.Xml.XmlDeclaration newChild = xmlDoc.CreateXmlDeclaration(StringTable.GetXmlVersion(), StringTable.GetXmlEncoding(), null);
                System.Xml.XmlElement documentElement = xmlDoc.DocumentElement;
                xmlDoc.InsertBefore(newChild, documentElement);
                System.Xml.XmlElement xmlElement = xmlDoc.CreateElement(string.Empty, StringTable.GetTallyRoot(), string.Empty);
                xmlDoc.AppendChild(xmlElement);
                System.Xml.XmlElement xmlElement2 = xmlDoc.CreateElement(string.Empty, StringTable.GetMonthElement(), string.Empty);
                xmlElement.AppendChild(xmlElement2);
                System.Xml.XmlElement xmlElement3 = xmlDoc.CreateElement(string.Empty, StringTable.GetMonthNumberElement(), string.Empty);
                System.Xml.XmlElement xmlElement4 = xmlDoc.CreateElement(string.Empty, StringTable.GetToolElement(), string.Empty);
                System.Xml.XmlElement xmlElement5 = xmlDoc.CreateElement(string.Empty, StringTable.GetToolNameElement(), string.Empty);
                System.Xml.XmlElement xmlElement6 = xmlDoc.CreateElement(string.Empty, StringTable.GetCountElement(), string.Empty);
                xmlElement2.AppendChild(xmlElement3);
                xmlElement2.AppendChild(xmlElement4);
                xmlElement4.AppendChild(xmlElement5);
                xmlElement4.AppendChild(xmlElement6);
                System.Xml.XmlText newChild2 = xmlDoc.CreateTextNode(monthsElapsed.ToString());
                xmlElement3.AppendChild(newChild2);
                System.Xml.XmlText newChild3 = xmlDoc.CreateTextNode(StringTable.GetFirstCount());
                xmlElement6.AppendChild(newChild3);
                System.Xml.XmlText newChild4 = xmlDoc.CreateTextNode(_user);
                xmlElement5.AppendChild(newChild4);
                xmlDoc.Save(filename);
                return;
            }
            XDocument xDocument = XDocument.Load(filename);
            int num = xDocument.Descendants(StringTable.GetMonthElement()).Where(c => c.Element(StringTable.GetMonthNumberElement()).Value.Equals(monthsElapsed.ToString())).Count<XElement>();
            if (num != 0)
            {
                bool flag = false;
                System.Collections.Generic.IEnumerable<XElement> enumerable2 = xDocument.XPathSelectElements(StringTable.GetMonthNumberXPath());
                XElement xElement = xDocument.XPathSelectElement(StringTable.GetTallyRoot());
                foreach (XElement periodElement in enumerable2)
                {
                    if (periodElement.Value == monthsElapsed.ToString())
                    {
                        XElement periodParent = periodElement.Parent;
                        foreach (XElement userElement in periodParent.XPathSelectElements(StringTable.GetToolNameXPath()))
                        {
                            XElement xElement2 = userElement.Parent.XPathSelectElement(StringTable.GetCountElement());
                            if (userElement.Value == _user)
                            {
                                int num2 = int.Parse(xElement2.Value);
                                num2++;
                                xElement2.Value = num2.ToString();
                                flag = true;
                            }
                        }
                        xElement = periodParent;
                    }
                }
                if (!flag)
                {
                    xElement.Add(new XElement(StringTable.GetToolElement(), new object[]
                    {
                            new XElement(StringTable.GetToolNameElement(), _user),
                            new XElement(StringTable.GetCountElement(), StringTable.GetFirstCount())
                    }));
                }
            }
            else
            {
                xDocument.Root.Add(new XElement(StringTable.GetMonthElement(), new object[]
                {
                             new XElement(StringTable.GetMonthNumberElement(), monthsElapsed.ToString()),
                             new XElement(StringTable.GetToolElement(), new object[]
                             {
                                 new XElement(StringTable.GetToolNameElement(), _user),
                                 new XElement(StringTable.GetCountElement(), StringTable.GetFirstCount())
                            })
                }));
            }
            xDocument.Save(filename);
        }
    }

    public static int MonthsBetween(DateTime dateTime_0, DateTime dateTime_1)
    {
        return Math.Abs(12 * (dateTime_0.Year - dateTime_1.Year) + dateTime_0.Month - dateTime_1.Month);
    }
}
