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

            if (xmldocument[ResourceStrings.GetRootElementName()][ResourceStrings.GetLicenseElementName()].InnerText == ResourceStrings.GetLicensedValue())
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

                    XmlElement projectdetail = xmlDocument.CreateElement(string.Empty, ResourceStrings.GetRecordElementName(), string.Empty);
                    projectdetails.AppendChild(projectdetail);

                    XmlElement Unique_User_Count = xmlDocument.CreateElement(string.Empty, ResourceStrings.GetCountElementName(), string.Empty);
                    XmlElement User = xmlDocument.CreateElement(string.Empty, ResourceStrings.GetItemElementName(), string.Empty);
                    XmlElement User_Name = xmlDocument.CreateElement(string.Empty, ResourceStrings.GetNameElementName(), string.Empty);
                    XmlElement Used_Count = xmlDocument.CreateElement(string.Empty, ResourceStrings.GetUsageElementName(), string.Empty);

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

                    Unique_User_Paths = doc.Descendants(ResourceStrings.GetRecordElementName()).Where(i => i
                    .Element(ResourceStrings.GetCountElementName()).Value.Equals(
                    months.ToString()));

                    var userpath = doc.Descendants(
                        ResourceStrings.GetRecordElementName()).Where(i => i
                        .Element(ResourceStrings.GetCountElementName()).Value.Equals(months.ToString()));


                    if (userpath.Count() == 0)
                    {
                        if (Unique_User_Paths != null)
                        {
                            doc.Root.Add(new XElement(ResourceStrings.GetRecordElementName(),
                                new XElement(ResourceStrings.GetCountElementName(),
                                months.ToString()),
                                new XElement(ResourceStrings.GetItemElementName(),
                                    new XElement(ResourceStrings.GetNameElementName(), project_name),
                                    new XElement(ResourceStrings.GetUsageElementName(), ResourceStrings.GetInitialCountText()))));
                        }
                    }
                    else
                    {
                        bool nameexists = false;

                        var usercount = doc.
                            XPathSelectElements(ResourceStrings.GetRecordXPath());
                        var UniqueUserCount = doc.XPathSelectElement(ResourceStrings.GetLogRootElementName());

                        foreach (var count in usercount)
                        {
                            if (count.Value == months.ToString())
                            {
                                var user_parent = count.Parent;

                                var username_lists = user_parent.
                                    XPathSelectElements(ResourceStrings.GetNameXPath());

                                foreach (var username_list in username_lists)
                                {
                                    var count_ofuser = username_list.
                                        Parent.XPathSelectElement(ResourceStrings.GetUsageElementName());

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
                            UniqueUserCount.Add(new XElement(ResourceStrings.GetItemElementName(),
                                                new XElement(ResourceStrings.GetNameElementName(),
                                                project_name), new 
                                                XElement(ResourceStrings.GetUsageElementName(), ResourceStrings.GetInitialCountText())));
                        }
                    }

                    doc.Save(project_xml_path);
                }
            }
        }

        public static int MonthsBetween(DateTime first, DateTime second) => Math.Abs((first.Year - second.Year) * 12 + first.Month - second.Month);
    }

}
