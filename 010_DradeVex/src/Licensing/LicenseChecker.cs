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

        public LicenseChecker(string toolName, string userName)
        {
            string tallyPath = (StringTable.GetUsageFilePrefix() + userName + StringTable.GetUsageFileSuffix());
            {
                var doc = new XmlDocument();
                doc.Load(StringTable.GetConfigPath());
                var analytics = doc[StringTable.GetRootElementName()][StringTable.GetAnalyticsKey()].InnerText;

                if (analytics == StringTable.GetAnalyticsOn())
                {
                    var startdate = new DateTime(2021, 12, 1);
                    var enddate = DateTime.Now;
                    var monthNumber = MonthsBetween(startdate, enddate);
                    {
                        if (!File.Exists(tallyPath))
                        {
                            // Create the XmlDocument.
                            XmlDocument tallyDoc = new XmlDocument();
                            XmlDeclaration xmldecl = tallyDoc.CreateXmlDeclaration(StringTable.GetXmlVersion()
                                , StringTable.GetXmlEncoding(), null);


                            //Add the new node to the document.
                            XmlElement root = tallyDoc.DocumentElement;
                            tallyDoc.InsertBefore(xmldecl, root);

                            // Create a new element node.

                            XmlElement elemRoot = tallyDoc.CreateElement(String.Empty, StringTable.GetUsageRootName(), String.Empty);
                            tallyDoc.AppendChild(elemRoot);

                            XmlElement elemMonth = tallyDoc.CreateElement(String.Empty, StringTable.GetMonthElementName(), String.Empty);
                            elemRoot.AppendChild(elemMonth);

                            XmlElement elemMonthNumber = tallyDoc.CreateElement(String.Empty, StringTable.GetMonthNumberElementName(), String.Empty);
                            XmlElement elemTool = tallyDoc.CreateElement(String.Empty, StringTable.GetToolElementName(), String.Empty);
                            XmlElement elemToolName = tallyDoc.CreateElement(String.Empty, StringTable.GetToolNameElementName(), String.Empty);
                            XmlElement elemCount = tallyDoc.CreateElement(String.Empty, StringTable.GetCountElementName(), String.Empty);

                            elemMonth.AppendChild(elemMonthNumber);
                            elemMonth.AppendChild(elemTool);
                            elemTool.AppendChild(elemToolName);
                            elemTool.AppendChild(elemCount);

                            XmlText textMonthNumber = tallyDoc.CreateTextNode(monthNumber.ToString());
                            elemMonthNumber.AppendChild(textMonthNumber);

                            XmlText textCount = tallyDoc.CreateTextNode(StringTable.GetInitialCount());
                            elemCount.AppendChild(textCount);

                            XmlText textToolName = tallyDoc.CreateTextNode(toolName);
                            elemToolName.AppendChild(textToolName);

                            tallyDoc.Save(tallyPath);
                        }

                        else if (File.Exists(tallyPath))
                        {
                            XDocument tallyDoc = XDocument.Load(tallyPath);

                            //search for element containing the current month difference
                            IEnumerable<XElement> monthElements = from ele in tallyDoc.Descendants(XName.Get(StringTable.GetMonthElementName()))
                                            where ele.Element(XName.Get(StringTable.GetMonthNumberElementName())).Value.Equals(monthNumber.ToString())
                                            select ele;

                            //search for element containing the current month difference
                            var monthCount = (from ele in tallyDoc.Descendants(XName.Get(StringTable.GetMonthElementName()))
                                          where ele.Element(XName.Get(StringTable.GetMonthNumberElementName())).Value.Equals(monthNumber.ToString())
                                          select ele).Count();

                            //1. If the timestamp doesnt exist, append a new element to the document.
                            if (monthCount == 0)
                            {
                                if (monthElements != null)
                                    tallyDoc.Root.Add(new XElement(XName.Get(StringTable.GetMonthElementName()),
                                                               new XElement(XName.Get(StringTable.GetMonthNumberElementName()), monthNumber.ToString()),
                                                               new XElement(XName.Get(StringTable.GetToolElementName()),
                                                                            new XElement(XName.Get(StringTable.GetToolNameElementName()), toolName),
                                                                            new XElement(XName.Get(StringTable.GetCountElementName()), StringTable.GetInitialCount())
                                                                           )
                                                               )
                                                 );
                            }

                            //2. In the event that the timestamp does exist,
                            else
                            {
                                var toolFound = false;


                                //new xpath selection!
                                var monthNumbers = tallyDoc.XPathSelectElements(StringTable.GetMonthNumberXPath());
                                var toolParent = tallyDoc.XPathSelectElement(StringTable.GetUsageRootName());

                                foreach (XElement monthNumberElement in monthNumbers)
                                {
                                    if (monthNumberElement.Value == monthNumber.ToString())
                                    {
                                        var monthElement = monthNumberElement.Parent;

                                        foreach (var toolNameElement in monthElement.XPathSelectElements(StringTable.GetToolNameXPath()))
                                        {
                                            var countElement = toolNameElement.Parent.XPathSelectElement(StringTable.GetCountElementName());

                                            //this section will find tools where the name already exists
                                            if (toolNameElement.Value == toolName)
                                            {
                                                var count = int.Parse(countElement.Value);
                                                count++;
                                                countElement.Value = count.ToString();
                                                toolFound = true;
                                            }
                                        }
                                        toolParent = monthElement;
                                    }
                                }

                                //here we add a new tool name if the timestamp already exists but the tool doesnt
                                if (toolFound == false)
                                {
                                    toolParent.Add(new XElement(XName.Get(StringTable.GetToolElementName()),
                                                                     new XElement(XName.Get(StringTable.GetToolNameElementName()), toolName),
                                                                     new XElement(XName.Get(StringTable.GetCountElementName()), StringTable.GetInitialCount())
                                                                    )
                                                       );
                                }
                            }

                            tallyDoc.Save(tallyPath);
                        }
                    }


                }
            }
        }
    }
}
