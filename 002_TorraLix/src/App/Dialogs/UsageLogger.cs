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
        string filename = StringTable.GetString61() + fn + StringTable.GetString62();
        System.Xml.XmlDocument xmlDocument = new System.Xml.XmlDocument();
        xmlDocument.Load(StringTable.GetString0());
        if (xmlDocument[StringTable.GetString1()][StringTable.GetString63()].InnerText == StringTable.GetString64())
        {
            int monthsElapsed = UsageLogger.MonthsBetween(new DateTime(2021, 12, 1), DateTime.Now);
            if (!System.IO.File.Exists(filename))
            {
                System.Xml.XmlDocument xmlDoc = new System.Xml.XmlDocument();
                System.Xml.XmlDeclaration newChild = xmlDoc.CreateXmlDeclaration(StringTable.GetString65(), StringTable.GetString66(), null);
                System.Xml.XmlElement documentElement = xmlDoc.DocumentElement;
                xmlDoc.InsertBefore(newChild, documentElement);
                System.Xml.XmlElement xmlElement = xmlDoc.CreateElement(string.Empty, StringTable.GetString67(), string.Empty);
                xmlDoc.AppendChild(xmlElement);
                System.Xml.XmlElement xmlElement2 = xmlDoc.CreateElement(string.Empty, StringTable.GetString68(), string.Empty);
                xmlElement.AppendChild(xmlElement2);
                System.Xml.XmlElement xmlElement3 = xmlDoc.CreateElement(string.Empty, StringTable.GetString69(), string.Empty);
                System.Xml.XmlElement xmlElement4 = xmlDoc.CreateElement(string.Empty, StringTable.GetString70(), string.Empty);
                System.Xml.XmlElement xmlElement5 = xmlDoc.CreateElement(string.Empty, StringTable.GetString71(), string.Empty);
                System.Xml.XmlElement xmlElement6 = xmlDoc.CreateElement(string.Empty, StringTable.GetString72(), string.Empty);
                xmlElement2.AppendChild(xmlElement3);
                xmlElement2.AppendChild(xmlElement4);
                xmlElement4.AppendChild(xmlElement5);
                xmlElement4.AppendChild(xmlElement6);
                System.Xml.XmlText newChild2 = xmlDoc.CreateTextNode(monthsElapsed.ToString());
                xmlElement3.AppendChild(newChild2);
                System.Xml.XmlText newChild3 = xmlDoc.CreateTextNode(StringTable.GetString73());
                xmlElement6.AppendChild(newChild3);
                System.Xml.XmlText newChild4 = xmlDoc.CreateTextNode(_user);
                xmlElement5.AppendChild(newChild4);
                xmlDoc.Save(filename);
                return;
            }
            XDocument xDocument = XDocument.Load(filename);
            int num = xDocument.Descendants(StringTable.GetString68()).Where(c => c.Element(StringTable.GetString69()).Value.Equals(monthsElapsed.ToString())).Count<XElement>();
            if (num != 0)
            {
                bool flag = false;
                System.Collections.Generic.IEnumerable<XElement> enumerable2 = xDocument.XPathSelectElements(StringTable.GetString74());
                XElement xElement = xDocument.XPathSelectElement(StringTable.GetString67());
                foreach (XElement periodElement in enumerable2)
                {
                    if (periodElement.Value == monthsElapsed.ToString())
                    {
                        XElement periodParent = periodElement.Parent;
                        foreach (XElement userElement in periodParent.XPathSelectElements(StringTable.GetString75()))
                        {
                            XElement xElement2 = userElement.Parent.XPathSelectElement(StringTable.GetString72());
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
                    xElement.Add(new XElement(StringTable.GetString70(), new object[]
                    {
                            new XElement(StringTable.GetString71(), _user),
                            new XElement(StringTable.GetString72(), StringTable.GetString73())
                    }));
                }
            }
            else
            {
                xDocument.Root.Add(new XElement(StringTable.GetString68(), new object[]
                {
                             new XElement(StringTable.GetString69(), monthsElapsed.ToString()),
                             new XElement(StringTable.GetString70(), new object[]
                             {
                                 new XElement(StringTable.GetString71(), _user),
                                 new XElement(StringTable.GetString72(), StringTable.GetString73())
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
