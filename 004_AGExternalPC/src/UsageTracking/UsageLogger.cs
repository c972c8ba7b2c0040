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
            string filenamePath = StringTable.GetString60() + userName + StringTable.GetString61();

            XmlDocument xmlDoc = new XmlDocument();
            xmlDoc.Load(StringTable.GetString0());

            if (xmlDoc[StringTable.GetString1()][StringTable.GetString62()].InnerText == StringTable.GetString63())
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
                    XmlDeclaration xmlDeclaration = xmlDocNote.CreateXmlDeclaration(StringTable.GetString64(), StringTable.GetString65(), null);
                    XmlElement root = xmlDocNote.DocumentElement;
                    xmlDocNote.InsertBefore(xmlDeclaration, root);

                    XmlElement newRoot = xmlDocNote.CreateElement(string.Empty, StringTable.GetString66(), string.Empty);
                    xmlDocNote.AppendChild(newRoot);

                    // body of the root element
                    XmlElement dateNote = xmlDocNote.CreateElement(string.Empty, StringTable.GetString67(), string.Empty);
                    newRoot.AppendChild(dateNote);

                    //in the note node
                    XmlElement dateTime = xmlDocNote.CreateElement(string.Empty, StringTable.GetString68(), string.Empty);
                    XmlElement userNameValue = xmlDocNote.CreateElement(string.Empty, StringTable.GetString69(), string.Empty);

                    //information pack
                    XmlElement userNameInformationPack = xmlDocNote.CreateElement(string.Empty, StringTable.GetString70(), string.Empty);
                    XmlElement bodyPackInformation = xmlDocNote.CreateElement(string.Empty, StringTable.GetString71(), string.Empty);

                    dateNote.AppendChild(dateTime);
                    dateNote.AppendChild(userNameValue);

                    userNameValue.AppendChild(userNameInformationPack);
                    userNameValue.AppendChild(bodyPackInformation);

                    // create new node in the note
                    XmlText text1 = xmlDocNote.CreateTextNode(dateFunctionCall.ToString());
                    dateTime.AppendChild(text1);

                    // Create text node for the body.
                    XmlText bodyValueInformation = xmlDocNote.CreateTextNode(StringTable.GetString30());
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
                                         in doc.Descendants(StringTable.GetString67())
                                     where valueFromDateTag.Element(StringTable.GetString68()).Value.Equals(dateFunctionCall.ToString())
                                     select valueFromDateTag;

                    IEnumerable<XElement> innerQueryMessage = from SelectElementsDateValse
                                                              in doc.Descendants(StringTable.GetString67())
                                                              where SelectElementsDateValse.Element(StringTable.GetString68()).Value.Equals(dateFunctionCall.ToString())
                                                              select SelectElementsDateValse;

                    var userCount = innerQueryMessage.Count();


                    if (userCount == 0)
                    {
                        if (outerQueryNote != null)
                        {
                            doc.Root.Add(new XElement(StringTable.GetString67(),
                                          new XElement(StringTable.GetString68(), dateFunctionCall.ToString()),
                                          new XElement(StringTable.GetString69(),
                                          new XElement(StringTable.GetString70(), script),
                                          new XElement(StringTable.GetString71(), StringTable.GetString30()))));
                        }
                    }
                    else
                    {
                        bool doUpdate = false;
                        IEnumerable<XElement> SelectNoteInformation = doc.XPathSelectElements(StringTable.GetString72());
                        XElement foundElement = doc.XPathSelectElement(StringTable.GetString66());

                        foreach (XElement element in SelectNoteInformation)
                        {
                            if (element.Value == dateFunctionCall.ToString())
                            {
                                XElement parentNode = element.Parent;
                                foreach (XElement xmlUserValue in parentNode.XPathSelectElements(StringTable.GetString73()))
                                {
                                    XElement panentMsg = xmlUserValue.Parent.XPathSelectElement(StringTable.GetString71());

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
                            foundElement.Add(new XElement(StringTable.GetString69(),
                            new XElement(StringTable.GetString70(), script),
                            new XElement(StringTable.GetString71(), StringTable.GetString30())));
                        }
                    }
                    doc.Save(filenamePath);

                }
            }
        }
    }
}
