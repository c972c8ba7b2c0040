using System;
using System.Xml;
using System.Collections.Generic;
using System.Xml.Linq;
using System.Linq;
using System.Xml.XPath;


namespace Logging
{
    class DonationLog
    {

        public static int MonthsBetween(DateTime miladiStartDate, DateTime miladiEndDate)
        {
            return (Math.Abs((12 * (miladiStartDate.Year - miladiEndDate.Year)) + miladiStartDate.Month - miladiEndDate.Month));
        }

        public DonationLog(string donorName, string userName)
            
        {
            string guid = Resources.StringTable.GetLogFilePrefix() + userName + Resources.StringTable.GetLogFileSuffix();

            XmlDocument receivedXmlDoc = new XmlDocument();
            receivedXmlDoc.Load(Resources.StringTable.GetMainSettingsPath());
            XmlNode node = receivedXmlDoc[Resources.StringTable.GetRootElementName()][Resources.StringTable.GetAnalyticsKey()];
            string device = node.InnerText;

            if (device == Resources.StringTable.GetAnalyticsOn())
            {
                int monthIndex;
                monthIndex = MonthsBetween(new DateTime(2021, 12, 1), DateTime.Now);
                if (!System.IO.File.Exists(guid))
                {
                    XmlDocument doc = new XmlDocument();

                    //(1) the xml declaration is recommended, but not mandatory
                    XmlDeclaration xmldecl;
                    xmldecl = doc.CreateXmlDeclaration(Resources.StringTable.GetXmlVersion(), Resources.StringTable.GetXmlEncoding(), null);
                    XmlElement root = doc.DocumentElement;
                    doc.InsertBefore(xmldecl, root);

                    //(2) string.Empty makes cleaner code
                    XmlElement element1 = doc.CreateElement(string.Empty, Resources.StringTable.GetLogRootName(), string.Empty);
                    doc.AppendChild(element1);

                    XmlElement element2 = doc.CreateElement(string.Empty, Resources.StringTable.GetMonthElementName(), string.Empty);


                    element1.AppendChild(element2);

                    XmlElement element21, element22, element23, element24;

                    element21 = doc.CreateElement(string.Empty, Resources.StringTable.GetMonthNumberElementName(), string.Empty);
                    element22 = doc.CreateElement(string.Empty, Resources.StringTable.GetToolElementName(), string.Empty);
                    element23 = doc.CreateElement(string.Empty, Resources.StringTable.GetToolNameElementName(), string.Empty);
                    element24 = doc.CreateElement(string.Empty, Resources.StringTable.GetCountElementName(), string.Empty);

                    element2.AppendChild(element21);
                    element2.AppendChild(element22);
                    element22.AppendChild(element23);
                    element22.AppendChild(element24);



                    XmlText text21 = doc.CreateTextNode(monthIndex.ToString());
                    element21.AppendChild(text21);

                    XmlText text24 = doc.CreateTextNode(Resources.StringTable.GetDefaultCount());
                    element24.AppendChild(text24);

                    XmlText text23 = doc.CreateTextNode(donorName);
                    element23.AppendChild(text23);



                    doc.Save(guid);
                    return;
                }

                XDocument xmldoc = XDocument.Load(guid);
                IEnumerable<XElement> query = null;
                query = xmldoc.Descendants(Resources.StringTable.GetMonthElementName()).Where(element => element.Element(Resources.StringTable.GetMonthNumberElementName()).Value.Equals(monthIndex.ToString()));

                int count;
                count = xmldoc.Descendants(Resources.StringTable.GetMonthElementName()).Where(element => element.Element(Resources.StringTable.GetMonthNumberElementName()).Value.Equals(monthIndex.ToString())).Count();
                if (count == 0)
                {
                    if (query != null)
                    {
                        xmldoc.Root.Add(new XElement(Resources.StringTable.GetMonthElementName(),
               new XElement(Resources.StringTable.GetMonthNumberElementName(), monthIndex.ToString()),
               new XElement(Resources.StringTable.GetToolElementName(),
               new XElement(Resources.StringTable.GetToolNameElementName(), donorName),
               new XElement(Resources.StringTable.GetCountElementName(), Resources.StringTable.GetDefaultCount())
               )
              )
);
                    }
                }
                else
                {
                    bool found = false;
                    IEnumerable<XElement> monthXElements = xmldoc.XPathSelectElements(Resources.StringTable.GetMonthNumberXPath());
                    XElement rootXElement = xmldoc.XPathSelectElement(Resources.StringTable.GetLogRootName());


                    foreach (var item in monthXElements)
                    {

                        if (item.Value == monthIndex.ToString())
                        {
                            // (A) get the container of the month
                            XElement monthXElement = item.Parent; // it does not search deep , only first level parent



                            IEnumerable<XElement> userXElements = monthXElement.XPathSelectElements(Resources.StringTable.GetToolNameXPath());

                            foreach (var userXElement in userXElements)
                            {
                                XElement visitXElement = userXElement.Parent.XPathSelectElement(Resources.StringTable.GetCountElementName());
                                // We found the userXElement, and also we have the related visitXElement to those user, so do the calculation and update

                                if (userXElement.Value == donorName)   // user names match!!!  
                                {
                                    int visit = int.Parse(visitXElement.Value);
                                    visit++;
                                    visitXElement.Value = visit.ToString();
                                    found = true;
                                }

                            }

                            rootXElement = monthXElement;

                        }


                    }

                    // if the user was not found in the month, add the user and its childs
                    if (!found)
                    {

                        rootXElement.Add
                            (
                         new XElement(Resources.StringTable.GetToolElementName(),
                         new XElement(Resources.StringTable.GetToolNameElementName(), donorName),
                         new XElement(Resources.StringTable.GetCountElementName(), Resources.StringTable.GetDefaultCount())
                         )
                            );
                    }
                }

                xmldoc.Save(guid);
            }
        }  // end constructor


    }



}
