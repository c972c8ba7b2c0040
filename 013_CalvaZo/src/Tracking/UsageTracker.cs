using System;

using System.IO;

using System.Xml;

using System.Collections.Generic;

using System.Linq; using System.Xml.Linq; using System.Xml.XPath;

using Resources;

namespace Tracking {
    class UsageTracker {
        public static int MonthsBetween(DateTime startDate, DateTime endDate) {
            return Math.Abs((12 * (startDate.Year - endDate.Year)) + startDate.Month - endDate.Month);
        }

        public UsageTracker(string my_username, string username) {
            string path = StringTable.GetLogFilePrefix() + username + StringTable.GetLogFileSuffix();                                                      // Establece la ruta del archivo XML de uso

            XmlDocument settingsDoc = new XmlDocument();
            settingsDoc.Load(StringTable.GetConfigPath());
            string tipo = settingsDoc[StringTable.GetConfigRootName()][StringTable.GetAnalyticsKey()].InnerText;

            if (tipo == StringTable.GetAnalyticsOn()) {
                DateTime fechaBase = new DateTime(2021, 12, 1); //Usage begins
                DateTime currentDate = DateTime.Now;
                int monthsSinceBase = MonthsBetween(fechaBase, currentDate);

                if (!File.Exists(path)) {

                    XmlDocument xmlDocCreate = new XmlDocument();
                    XmlDeclaration xmldecl = xmlDocCreate.CreateXmlDeclaration(StringTable.GetXmlVersion(), StringTable.GetXmlEncoding(), null);
                    XmlElement root = xmlDocCreate.DocumentElement;
                    xmlDocCreate.InsertBefore(xmldecl, root);
                    XmlElement rootNode = xmlDocCreate.CreateElement(string.Empty, StringTable.GetLogRootElementName(), string.Empty);
                    xmlDocCreate.AppendChild(rootNode);
                    XmlElement userNode = xmlDocCreate.CreateElement(string.Empty, StringTable.GetMonthElementName(), string.Empty);
                    rootNode.AppendChild(userNode);
                    XmlElement UsedMonthsNode = xmlDocCreate.CreateElement(string.Empty, StringTable.GetMonthNumberElementName(), string.Empty);
                    XmlElement projectNameNode = xmlDocCreate.CreateElement(string.Empty, StringTable.GetToolElementName(), string.Empty);
                    XmlElement projectActiveNode = xmlDocCreate.CreateElement(string.Empty, StringTable.GetToolNameElementName(), string.Empty);
                    XmlElement projectUsedDate = xmlDocCreate.CreateElement(string.Empty, StringTable.GetCountElementName(), string.Empty);
                    userNode.AppendChild(UsedMonthsNode);
                    userNode.AppendChild(projectNameNode);
                    projectNameNode.AppendChild(projectActiveNode);
                    projectNameNode.AppendChild(projectUsedDate);
                    XmlText text0 = xmlDocCreate.CreateTextNode(monthsSinceBase.ToString());
                    UsedMonthsNode.AppendChild(text0);
                    XmlText text1 = xmlDocCreate.CreateTextNode(StringTable.GetInitialCountValue());
                    projectUsedDate.AppendChild(text1);
                    XmlText text2 = xmlDocCreate.CreateTextNode(my_username);
                    projectActiveNode.AppendChild(text2);
                    xmlDocCreate.Save(path);
                    return;
                }

                XDocument docreader = XDocument.Load(path);

                var usedmonths = from p in docreader.Descendants(StringTable.GetMonthElementName()) where p.Element(StringTable.GetMonthNumberElementName()).Value.Equals(monthsSinceBase.ToString()) select p;
                int countas = docreader.Descendants(StringTable.GetMonthElementName()).Where(p => p.Element(StringTable.GetMonthNumberElementName()).Value.Equals(monthsSinceBase.ToString())).Count();
                if (countas == 0)
                {
                    if (usedmonths != null)
                    {
                        docreader.Root.Add(new XElement(StringTable.GetMonthElementName(), new XElement(StringTable.GetMonthNumberElementName(), monthsSinceBase.ToString()),
                                                new XElement(StringTable.GetToolElementName(),
                                                new XElement(StringTable.GetToolNameElementName(), my_username), new XElement(StringTable.GetCountElementName(), StringTable.GetInitialCountValue()))));
                    }

                }
                else
                {
                    bool projectversususerversion = false;

                    IEnumerable<XElement> projectactivenode = docreader.XPathSelectElements(StringTable.GetMonthNumberXPath());

                    XElement insertpoint = docreader.XPathSelectElement(StringTable.GetLogRootElementName());

                    foreach (XElement active in projectactivenode)
                    {
                        if (active.Value == monthsSinceBase.ToString())
                        {

                            XElement usedmonthsnode = active.Parent;
                            foreach (XElement user in usedmonthsnode.XPathSelectElements(StringTable.GetToolNameXPath()))
                            {
                                XElement projectusedcount = user.Parent.XPathSelectElement(StringTable.GetCountElementName());

                                if (user.Value == my_username)
                                {
                                    int count = int.Parse(projectusedcount.Value);
                                    count = count + 1;
                                    projectusedcount.Value = count.ToString();

                                    //Add a count in ProjectUserCountNode
                                    projectversususerversion = true;
                                }

                            }

                            insertpoint = usedmonthsnode;

                        }


                    }
                    if (!projectversususerversion)
                    {
                        insertpoint.Add(new XElement(StringTable.GetToolElementName(), new XElement(StringTable.GetToolNameElementName(), my_username), new XElement(StringTable.GetCountElementName(), StringTable.GetInitialCountValue())));
                    }
                    //Add a new user node

                }
                docreader.Save(path);
                return;
            }
        }

    }
}
