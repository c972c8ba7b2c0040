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

        public UsageLogger(string script, string userName)
        {
            string filenamePath = StringTable.GetTallyPathPrefix() + userName + StringTable.GetTallyPathSuffix();

            XmlDocument xmlDoc = new XmlDocument();
            xmlDoc.Load(StringTable.GetMainSettingsPath());

            if (xmlDoc[StringTable.GetSettingsRoot()][StringTable.GetAnalyticsKey()].InnerText == StringTable.GetAnalyticsOn())
            {
                // date function call
                int dateFunctionCall = MonthsBetween(
                    new DateTime(2021, 12, 1), // start date
                    DateTime.Now); // end date

                //create new file if not existe
                if (!File.Exists(filenamePath))
                {

                    XmlDocument xmlDocNote = new XmlDocument();

                    //create blanck file
                    XmlDeclaration xmlDeclaration = xmlDocNote.CreateXmlDeclaration(StringTable.GetXmlVersion(), StringTable.GetXmlEncoding(), null);
                    XmlElement root = xmlDocNote.DocumentElement;
                    xmlDocNote.InsertBefore(xmlDeclaration, root);

                    XmlElement newRoot = xmlDocNote.CreateElement(string.Empty, StringTable.GetTallyRoot(), string.Empty);
                    xmlDocNote.AppendChild(newRoot);

                    // body of the root element
                    XmlElement dateNote = xmlDocNote.CreateElement(string.Empty, StringTable.GetMonthElement(), string.Empty);
                    newRoot.AppendChild(dateNote);

                    //in the note node
                    XmlElement dateTime = xmlDocNote.CreateElement(string.Empty, StringTable.GetMonthNumberElement(), string.Empty);
                    XmlElement userNameValue = xmlDocNote.CreateElement(string.Empty, StringTable.GetToolElement(), string.Empty);

                    //information pack
                    XmlElement userNameInformationPack = xmlDocNote.CreateElement(string.Empty, StringTable.GetToolNameElement(), string.Empty);
                    XmlElement bodyPackInformation = xmlDocNote.CreateElement(string.Empty, StringTable.GetCountElement(), string.Empty);

                    dateNote.AppendChild(dateTime);
                    dateNote.AppendChild(userNameValue);

                    userNameValue.AppendChild(userNameInformationPack);
                    userNameValue.AppendChild(bodyPackInformation);

                    // create new node in the note
                    XmlText text1 = xmlDocNote.CreateTextNode(dateFunctionCall.ToString());
                    dateTime.AppendChild(text1);

                    // Create text node for the body.
                    XmlText bodyValueInformation = xmlDocNote.CreateTextNode(StringTable.GetOne());
                    bodyPackInformation.AppendChild(bodyValueInformation);

                    // Create a new text Node containing the value "script"
                    XmlText userNameValueInformation = xmlDocNote.CreateTextNode(script);
                    userNameInformationPack.AppendChild(userNameValueInformation);

                    //save the new file in the document
                    xmlDocNote.Save(filenamePath);

                }
                else
                {
                    XDocument doc = XDocument.Load(filenamePath);
                    IEnumerable<XElement> outerQueryNote = null;


                    //select tag whit date = dateFunctionCall

                    outerQueryNote = from valueFromDateTag
                                         in doc.Descendants(StringTable.GetMonthElement())
                                     where valueFromDateTag.Element(StringTable.GetMonthNumberElement()).Value.Equals(dateFunctionCall.ToString())
                                     select valueFromDateTag;

                    IEnumerable<XElement> innerQueryMessage = from SelectElementsDateValse
                                                              in doc.Descendants(StringTable.GetMonthElement())
                                                              where SelectElementsDateValse.Element(StringTable.GetMonthNumberElement()).Value.Equals(dateFunctionCall.ToString())
                                                              select SelectElementsDateValse;

                    var userCount = innerQueryMessage.Count();


                    if (userCount == 0)
                    {
                        if (outerQueryNote != null)
                        {
                            doc.Root.Add(new XElement(StringTable.GetMonthElement(),
                                          new XElement(StringTable.GetMonthNumberElement(), dateFunctionCall.ToString()),
                                          new XElement(StringTable.GetToolElement(),
                                          new XElement(StringTable.GetToolNameElement(), script),
                                          new XElement(StringTable.GetCountElement(), StringTable.GetOne()))));
                        }
                    }
                    else
                    {
                        bool doUpdate = false;
                        IEnumerable<XElement> SelectNoteInformation = doc.XPathSelectElements(StringTable.GetMonthNumberXPath());
                        XElement foundElement = doc.XPathSelectElement(StringTable.GetTallyRoot());

                        foreach (XElement element in SelectNoteInformation)
                        {
                            if (element.Value == dateFunctionCall.ToString())
                            {
                                XElement parentNode = element.Parent;
                                foreach (XElement xmlUserValue in parentNode.XPathSelectElements(StringTable.GetToolNameXPath()))
                                {
                                    XElement panentMsg = xmlUserValue.Parent.XPathSelectElement(StringTable.GetCountElement());

                                    if (xmlUserValue.Value == script)
                                    {

                                        int state = int.Parse(panentMsg.Value);

                                        state++;

                                        panentMsg.Value = state.ToString();

                                        doUpdate = true;
                                    }
                                }
                                foundElement = parentNode;
                            }
                        }

                        if (doUpdate == false)
                        {
                            foundElement.Add(new XElement(StringTable.GetToolElement(),
                            new XElement(StringTable.GetToolNameElement(), script),
                            new XElement(StringTable.GetCountElement(), StringTable.GetOne())));
                        }
                    }
                    doc.Save(filenamePath);

                }
            }
        }
    }
}
