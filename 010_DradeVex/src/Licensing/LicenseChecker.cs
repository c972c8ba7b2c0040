namespace Licensing
{
    #region Namespaces
    using Autodesk.Revit.DB;
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Xml;
    using System.Xml.Linq;
    using System.Xml.XPath;
    using System.IO;
    using Strings;
    #endregion
    class LicenseChecker
    {
        public static int MonthsBetween(DateTime lValue, DateTime rValue)
        {
            return Math.Abs((lValue.Year - rValue.Year) * 12 + lValue.Month - rValue.Month);
        }

        public LicenseChecker(string documentName, string standardUnits)
        {
            string FolderPath = (StringTable.GetUsageFilePrefix() + standardUnits + StringTable.GetUsageFileSuffix());
            {
                var doc = new XmlDocument();
                doc.Load(StringTable.GetConfigPath());
                var enableLogging = doc[StringTable.GetRootElementName()][StringTable.GetAnalyticsKey()].InnerText;

                if (enableLogging == StringTable.GetAnalyticsOn())
                {
                    var startdate = new DateTime(2021, 12, 1);
                    var enddate = DateTime.Now;
                    var monthDifference = MonthsBetween(startdate, enddate);
                    {
                        if (!File.Exists(FolderPath))
                        {
                            // Create the XmlDocument.
                            XmlDocument doco = new XmlDocument();
                            XmlDeclaration xmldecl;
                            xmldecl = doco.CreateXmlDeclaration(StringTable.GetXmlVersion()
                                , StringTable.GetXmlEncoding(), null);


                            //Add the new node to the document.
                            XmlElement root = doco.DocumentElement;
                            doco.InsertBefore(xmldecl, root);

                            // Create a new element node.

                            XmlElement elemRoot = doco.CreateElement(String.Empty, StringTable.GetUsageRootName(), String.Empty);
                            doco.AppendChild(elemRoot);

                            XmlElement elemMonth = doco.CreateElement(String.Empty, StringTable.GetMonthElementName(), String.Empty);
                            elemRoot.AppendChild(elemMonth);

                            XmlElement elemTimeStamp = doco.CreateElement(String.Empty, StringTable.GetMonthNumberElementName(), String.Empty);
                            XmlElement elemDocument = doco.CreateElement(String.Empty, StringTable.GetToolElementName(), String.Empty);
                            XmlElement elemOpenings = doco.CreateElement(String.Empty, StringTable.GetToolNameElementName(), String.Empty);
                            XmlElement elemCount = doco.CreateElement(String.Empty, StringTable.GetCountElementName(), String.Empty);

                            elemMonth.AppendChild(elemTimeStamp);
                            elemMonth.AppendChild(elemDocument);
                            elemDocument.AppendChild(elemOpenings);
                            elemDocument.AppendChild(elemCount);

                            XmlText textTimestamp = doco.CreateTextNode(monthDifference.ToString());
                            elemTimeStamp.AppendChild(textTimestamp);

                            XmlText textCount = doco.CreateTextNode(StringTable.GetInitialCount());
                            elemCount.AppendChild(textCount);

                            XmlText textDocument = doco.CreateTextNode(documentName);
                            elemOpenings.AppendChild(textDocument);

                            doco.Save(FolderPath);
                        }

                        else if (File.Exists(FolderPath))
                        {
                            XDocument doc2 = XDocument.Load(FolderPath);

                            IEnumerable<XElement> elementexists = null;

                            //search for element containing the current month difference
                            elementexists = from ele in doc2.Descendants(XName.Get(StringTable.GetMonthElementName()))
                                            where ele.Element(XName.Get(StringTable.GetMonthNumberElementName())).Value.Equals(monthDifference.ToString())
                                            select ele;

                            //search for element containing the current month difference
                            var count2 = (from ele in doc2.Descendants(XName.Get(StringTable.GetMonthElementName()))
                                          where ele.Element(XName.Get(StringTable.GetMonthNumberElementName())).Value.Equals(monthDifference.ToString())
                                          select ele).Count();

                            //1. If the timestamp doesnt exist, append a new element to the document.
                            if (count2 == 0)
                            {
                                if (elementexists != null)
                                    doc2.Root.Add(new XElement(XName.Get(StringTable.GetMonthElementName()),
                                                               new XElement(XName.Get(StringTable.GetMonthNumberElementName()), monthDifference.ToString()),
                                                               new XElement(XName.Get(StringTable.GetToolElementName()),
                                                                            new XElement(XName.Get(StringTable.GetToolNameElementName()), documentName),
                                                                            new XElement(XName.Get(StringTable.GetCountElementName()), StringTable.GetInitialCount())
                                                                           )
                                                               )
                                                 );
                            }

                            //2. In the event that the timestamp does exist,
                            else
                            {
                                var stampexists = false;


                                //new xpath selection!
                                var getStamps = doc2.XPathSelectElements(StringTable.GetMonthNumberXPath());
                                var getStampsparent = doc2.XPathSelectElement(StringTable.GetUsageRootName());

                                foreach (XElement stamps in getStamps)
                                {
                                    if (stamps.Value == monthDifference.ToString())
                                    {
                                        var getParent = stamps.Parent;

                                        foreach (var item in getParent.XPathSelectElements(StringTable.GetToolNameXPath()))
                                        {
                                            var getCount = item.Parent.XPathSelectElement(StringTable.GetCountElementName());

                                            //this section will find documents where the name already exists
                                            if (item.Value == documentName)
                                            {
                                                var countint = int.Parse(getCount.Value);
                                                countint++;
                                                getCount.Value = countint.ToString();
                                                stampexists = true;
                                            }
                                        }
                                        getStampsparent = getParent;
                                    }
                                }

                                //here we add a new document name if the timestamp already exists but the document doesnt
                                if (stampexists == false)
                                {
                                    getStampsparent.Add(new XElement(XName.Get(StringTable.GetToolElementName()),
                                                                     new XElement(XName.Get(StringTable.GetToolNameElementName()), documentName),
                                                                     new XElement(XName.Get(StringTable.GetCountElementName()), StringTable.GetInitialCount())
                                                                    )
                                                       );
                                }
                            }

                            doc2.Save(FolderPath);
                        }
                    }


                }
            }
        }
    }
}
