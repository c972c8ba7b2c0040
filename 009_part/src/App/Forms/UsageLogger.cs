using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml;
using System.Xml.Linq;
using System.Xml.XPath;
using App.Strings;

#region Namespaces

#endregion Namespaces

namespace App.Forms
{
    class UsageLogger
    {
        public static int MonthsBetween(DateTime dateCurrentGenerationFile, DateTime dateCurrent)
        {
            int dif = Math.Abs((12 * (dateCurrentGenerationFile.Year -dateCurrent.Year) + dateCurrentGenerationFile.Month -dateCurrent.Month));
            return dif;
        }

        public UsageLogger(string version, string userName)
        {
            string myComputerPathstr = StringTable.LogFilePrefix() + userName + StringTable.LogFileSuffix();

            System.Xml.XmlDocument myXML = new System.Xml.XmlDocument();
            myXML.Load(StringTable.ConfigFilePath());

            if (myXML[StringTable.RootElementName()][StringTable.AnalyticsKey()].InnerText == StringTable.AnalyticsOn()) {

                var pDFile_Version = new
                {
                    y = UsageLogger.MonthsBetween(new DateTime(2021, 12, 1), DateTime.Now)
                };

                // Create XML-File if File does not exist
                if (!File.Exists(myComputerPathstr)) {
                    XmlDocument xmlDoc = new XmlDocument();
                    XmlDeclaration dec = xmlDoc.CreateXmlDeclaration(StringTable.XmlVersion(),
                        StringTable.XmlEncoding(), null);
                    // Create the XML Declaration, and append it to XML document
                    XmlElement root = xmlDoc.DocumentElement;
                    xmlDoc.InsertBefore(dec, root);

                    var RevitVersion = xmlDoc.CreateElement(string.Empty, StringTable.LogRootElement(), string.Empty);
                    
                    xmlDoc.AppendChild(RevitVersion);

                    XmlElement versionInfo = xmlDoc.CreateElement(string.Empty, StringTable.MonthElement(), string.Empty);
                    RevitVersion.AppendChild(versionInfo);

                    XmlElement rvt = xmlDoc.CreateElement(string.Empty, StringTable.ToolElement(), string.Empty);
                    XmlElement userData = xmlDoc.CreateElement(string.Empty, StringTable.ToolNameElement(), string.Empty);
                    XmlElement userName1 = xmlDoc.CreateElement(string.Empty, StringTable.CountElement(), string.Empty);

                    XmlElement month = xmlDoc.CreateElement(string.Empty, StringTable.MonthNumberElement(), string.Empty);
                    versionInfo.AppendChild(month);
                    versionInfo.AppendChild(rvt);
                    rvt.AppendChild(userData);
                    rvt.AppendChild(userName1);

                    XmlText txtMonth = xmlDoc.CreateTextNode(pDFile_Version.y.ToString());
                    month.AppendChild(txtMonth);

                    XmlText newAtt = xmlDoc.CreateTextNode(StringTable.InitialCountValue());
                    userName1.AppendChild(newAtt);

                    XmlText txtName = xmlDoc.CreateTextNode(version);
                    userData.AppendChild(txtName);
                    
                    xmlDoc.Save(myComputerPathstr);
                } else {
                    XDocument xdoc = XDocument.Load(myComputerPathstr);

                    System.Collections.IEnumerable elements = null;
                    elements = xdoc.Descendants(StringTable.MonthElement()).Where(e => (string)e.Element(StringTable.MonthNumberElement()).Value == pDFile_Version.y.ToString());

                    var count2 = xdoc.Descendants(StringTable.MonthElement()).Where(e => (string)e.Element(StringTable.MonthNumberElement()).Value == pDFile_Version.y.ToString()).Count();

                    if (count2 == 0) { // Month does not exist
                        if (elements != null) {
                            xdoc.Root.Add(
                                new XElement(StringTable.MonthElement(),
                                new XElement(StringTable.MonthNumberElement(), pDFile_Version.y.ToString()),
                                    new XElement(StringTable.ToolElement(),
                                    new XElement(StringTable.ToolNameElement(), version),
                                    new XElement(StringTable.CountElement(), StringTable.InitialCountValue()
                                    )
                                )
                            ));
                        }
                    } else {
                        bool bChk = false;
                        var versionNr = xdoc.XPathSelectElements(StringTable.MonthNumberXPath());

                        var version_File = xdoc.XPathSelectElement(StringTable.LogRootElement());

                        foreach (var revitVersionNrs in versionNr) { // Checks months

                            if (revitVersionNrs.Value == pDFile_Version.y.ToString()) {

                                var sParent = revitVersionNrs.Parent;
                                var userIds = sParent.XPathSelectElements(StringTable.ToolNameXPath());

                                foreach (var usernr in userIds) {

                                    var xCount = usernr.Parent.XPathSelectElement(StringTable.CountElement());

                                    if (usernr.Value == version) { // Entry matches
                                        int i = Int32.Parse(xCount.Value);
                                        i = i + 1;
                                        xCount.Value = i.ToString();
                                        bChk = true;
                                    }

                                }

                                version_File = sParent;
                                
                            }
                        }

                        if (!bChk) {
                            version_File.Add(
                                    new XElement(StringTable.ToolElement(),
                                    new XElement(StringTable.ToolNameElement(), version),
                                    new XElement(StringTable.CountElement(), StringTable.InitialCountValue()
                                    )
                                )
                            );
                        }
                    }  
                    
                    xdoc.Save(myComputerPathstr);
                }   
            }           
        }
    }
}
