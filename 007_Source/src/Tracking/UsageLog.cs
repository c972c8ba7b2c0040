#region Namespaces
using System;
using System.Collections.Generic;
using System.IO;
using System.Xml;
using System.Xml.Linq;
using System.Xml.XPath;

using System.Linq;
using Support;
#endregion

namespace Tracking
{
    class UsageLog
    {
        public UsageLog(string project_name, string username)
        {
            var project_xml_path = ResourceStrings.GetLogFilePrefix() + username + ResourceStrings.GetLogFileExtension();

            var xmldocument = new XmlDocument();
            xmldocument.Load(ResourceStrings.GetConfigPath());

            if (xmldocument[ResourceStrings.GetRootElementName()][ResourceStrings.GetAnalyticsKey()].InnerText == ResourceStrings.GetAnalyticsOn())
            {
                var months = MonthsBetween(new DateTime(2021, 12, 1), DateTime.Now);

                if (!System.IO.File.Exists(project_xml_path))
                {
                    // Sets the XMLDeclaration
                    var xmlDocument = new XmlDocument();
                    XmlDeclaration xmlDeclaration = xmlDocument.CreateXmlDeclaration(ResourceStrings.GetXmlVersion(), ResourceStrings.GetXmlEncoding(), null);
                    XmlElement root = xmlDocument.DocumentElement;
                    xmlDocument.InsertBefore(xmlDeclaration, root);

                    // Create Parent
                    XmlElement projectdetails = xmlDocument.CreateElement(string.Empty, ResourceStrings.GetLogRootElementName(), string.Empty);
                    xmlDocument.AppendChild(projectdetails);

                    XmlElement projectdetail = xmlDocument.CreateElement(string.Empty, ResourceStrings.GetMonthElementName(), string.Empty);
                    projectdetails.AppendChild(projectdetail);

                    XmlElement Unique_User_Count = xmlDocument.CreateElement(string.Empty, ResourceStrings.GetMonthNumberElementName(), string.Empty);
                    XmlElement User = xmlDocument.CreateElement(string.Empty, ResourceStrings.GetToolElementName(), string.Empty);
                    XmlElement User_Name = xmlDocument.CreateElement(string.Empty, ResourceStrings.GetToolNameElementName(), string.Empty);
                    XmlElement Used_Count = xmlDocument.CreateElement(string.Empty, ResourceStrings.GetCountElementName(), string.Empty);

                    projectdetail.AppendChild(Unique_User_Count);

                    projectdetail.AppendChild(User);
                    User.AppendChild(User_Name);
                    User.AppendChild(Used_Count);

                    XmlText count_number = xmlDocument.CreateTextNode(months.ToString());
                    Unique_User_Count.AppendChild(count_number);

                    XmlText used_count = xmlDocument.CreateTextNode(ResourceStrings.GetInitialCountText());
                    Used_Count.AppendChild(used_count);

                    XmlText user_name = xmlDocument.CreateTextNode(project_name);
                    User_Name.AppendChild(user_name);
                    xmlDocument.Save(project_xml_path);
                }

                else
                {
                    var doc = XDocument.Load(project_xml_path);
                    IEnumerable<XElement> Unique_User_Paths = null;

                    Unique_User_Paths = doc.Descendants(ResourceStrings.GetMonthElementName()).Where(i => i
                    .Element(ResourceStrings.GetMonthNumberElementName()).Value.Equals(
                    months.ToString()));

                    var userpath = doc.Descendants(
                        ResourceStrings.GetMonthElementName()).Where(i => i
                        .Element(ResourceStrings.GetMonthNumberElementName()).Value.Equals(months.ToString()));


                    if (userpath.Count() == 0)
                    {
                        if (Unique_User_Paths != null)
                        {
                            doc.Root.Add(new XElement(ResourceStrings.GetMonthElementName(),
                                new XElement(ResourceStrings.GetMonthNumberElementName(),
                                months.ToString()),
                                new XElement(ResourceStrings.GetToolElementName(),
                                    new XElement(ResourceStrings.GetToolNameElementName(), project_name),
                                    new XElement(ResourceStrings.GetCountElementName(), ResourceStrings.GetInitialCountText()))));
                        }
                    }
                    else
                    {
                        bool nameexists = false;

                        var usercount = doc.
                            XPathSelectElements(ResourceStrings.GetMonthNumberXPath());
                        var UniqueUserCount = doc.XPathSelectElement(ResourceStrings.GetLogRootElementName());

                        foreach (var count in usercount)
                        {
                            if (count.Value == months.ToString())
                            {
                                var user_parent = count.Parent;

                                var username_lists = user_parent.
                                    XPathSelectElements(ResourceStrings.GetToolNameXPath());

                                foreach (var username_list in username_lists)
                                {
                                    var count_ofuser = username_list.
                                        Parent.XPathSelectElement(ResourceStrings.GetCountElementName());

                                    if (username_list.Value == project_name)
                                    {
                                        var incrementuser = int.Parse(count_ofuser.Value);

                                        incrementuser++;

                                        count_ofuser.Value = incrementuser.ToString();
                                        nameexists = true;
                                    }


                                }

                                UniqueUserCount = user_parent;
                            }

                           

                        }

                        if (!nameexists)
                        {
                            UniqueUserCount.Add(new XElement(ResourceStrings.GetToolElementName(),
                                                new XElement(ResourceStrings.GetToolNameElementName(),
                                                project_name), new 
                                                XElement(ResourceStrings.GetCountElementName(), ResourceStrings.GetInitialCountText())));
                        }
                    }

                    doc.Save(project_xml_path);
                }
            }
        }

        public static int MonthsBetween(DateTime first, DateTime second) => Math.Abs((first.Year - second.Year) * 12 + first.Month - second.Month);
    }

}
