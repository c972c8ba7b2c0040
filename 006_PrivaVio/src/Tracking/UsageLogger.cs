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
        public static int MonthsBetween(DateTime d1, DateTime d2) => Math.Abs((d1.Year - d2.Year) * 12 + d1.Month - d2.Month);
        public UsageLogger(string AddIn, string UserName)
        {
            string FM = Strings.LogFilePrefix() + UserName + Strings.LogFileSuffix();
            var doc = new XmlDocument();
            doc.Load(Strings.ConfigFilePath());
            string site = doc[Strings.SettingsRoot()][Strings.AnalyticsKey()].InnerText;
            if (site == Strings.AnalyticsOn())
            {
                int k = MonthsBetween(new DateTime(2021, 12, 1), DateTime.Now);

                if (File.Exists(FM))
                {
                    XDocument xdoc = XDocument.Load(FM);
                    IEnumerable<XElement> collection = null;
                    collection = from ppl in xdoc.Descendants(Strings.MonthNodeName()) where ppl.Element(Strings.MonthNumberNodeName()).Value.Equals(k.ToString()) select ppl;

                    //No entry for this month yet
                    if (collection != null && collection.Count() == 0)
                    {
                        xdoc.Root.Add(new XElement(Strings.MonthNodeName(), new XElement(Strings.MonthNumberNodeName(), k.ToString()), new XElement(Strings.ToolNodeName(), new XElement(Strings.ToolNameNodeName(), AddIn), new XElement(Strings.CountNodeName(), Strings.InitialCountText()))));
                    }
                    else
                    {
                        bool isFound = false;
                        IEnumerable<XElement> Dates = xdoc.XPathSelectElements(Strings.MonthNumberXPath());
                        XElement newDate = xdoc.XPathSelectElement(Strings.RootNodeName());

                        //Check if there is currently anything in the date
                        foreach (var date in Dates)
                        {
                            if (date.Value == k.ToString())
                            {
                                //Get all addins in the month with date
                                var month = date.Parent;
                                foreach (var addin in month.XPathSelectElements(Strings.ToolNameXPath()))
                                {
                                    var Count = addin.Parent.XPathSelectElement(Strings.CountNodeName());
                                    if (addin.Value == AddIn)
                                    {
                                        int val = int.Parse(Count.Value);
                                        val++;
                                        Count.Value = val.ToString();
                                        isFound = true;
                                    }
                                }
                                newDate = month;
                            }
                        }
                        //If addin was not found, it will be added.
                        if (!isFound)
                        {
                            newDate.Add(new XElement(Strings.ToolNodeName(), new XElement(Strings.ToolNameNodeName(), AddIn), new XElement(Strings.CountNodeName(), Strings.InitialCountText())));
                        }
                    }
                    xdoc.Save(FM);

                }
                else
                {
                    var newDoc = new XmlDocument();
                    XmlDeclaration declaration = newDoc.CreateXmlDeclaration(Strings.XmlVersionValue(), Strings.XmlEncodingValue(), null);
                    XmlElement root = newDoc.DocumentElement;
                    newDoc.InsertBefore(declaration, root);

                    XmlElement newNode = newDoc.CreateElement(string.Empty, Strings.RootNodeName(), string.Empty);
                    newDoc.AppendChild(newNode);
                    XmlElement month = newDoc.CreateElement(string.Empty, Strings.MonthNodeName(), string.Empty);
                    newNode.AppendChild(month);

                    XmlElement date = newDoc.CreateElement(string.Empty, Strings.MonthNumberNodeName(), string.Empty);
                    XmlElement data = newDoc.CreateElement(string.Empty, Strings.ToolNodeName(), string.Empty);
                    XmlElement name = newDoc.CreateElement(string.Empty, Strings.ToolNameNodeName(), string.Empty);
                    XmlElement count = newDoc.CreateElement(string.Empty, Strings.CountNodeName(), string.Empty);
                    month.AppendChild(date);
                    month.AppendChild(data);
                    data.AppendChild(name);
                    data.AppendChild(count);

                    XmlText col1 = newDoc.CreateTextNode(k.ToString());
                    date.AppendChild(col1);
                    XmlText col2 = newDoc.CreateTextNode(Strings.InitialCountText());
                    count.AppendChild(col2);
                    XmlText col3 = newDoc.CreateTextNode(AddIn);
                    name.AppendChild(col3);

                    newDoc.Save(FM);
                }
            }
        }
    }
}
