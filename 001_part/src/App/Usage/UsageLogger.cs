using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml;
using System.Xml.Linq;
using System.Xml.XPath;
using App.Resources;

namespace App.Usage
{
    // Keeps a local XML count, per month, of how often each function is used

    class UsageLogger
    {
        public static int MonthsBetween(DateTime date1, DateTime date2)
        {
            return Math.Abs(12 * (date1.Year - date2.Year) + date1.Month - date2.Month);
        }

        public UsageLogger(string trackingName, string fileName)
        {
            #region number of months since
            int correctionStart = MonthsBetween(new DateTime(2021, 12, 1), System.DateTime.Now);
            #endregion

            #region file path and extension
            string configPath = System.IO.Path.Combine(StringTable.GetString0());
            #endregion

            #region file path and extension
            string outputFile = StringTable.GetString66() + fileName + StringTable.GetString67();
            #endregion

            #region Load configuration
            XmlDocument serverConfig = new XmlDocument();
            serverConfig.Load(configPath);

            XmlNode idsGA = serverConfig[StringTable.GetString1()][StringTable.GetString68()];
            string googleAnalytics = idsGA.InnerText; // Gets the value of the XMLNode as a string.
            if (googleAnalytics == StringTable.GetString69())
            {
                #region create and write value in local data file
                if (!System.IO.File.Exists(outputFile))
                {
                    XmlDocument activitiesData = new XmlDocument();
                    XmlDeclaration Declaration = activitiesData.CreateXmlDeclaration(StringTable.GetString70(), StringTable.GetString71(), null);
                    XmlElement Root = activitiesData.DocumentElement;
                    activitiesData.InsertBefore(Declaration, Root);
                    #region document model
                    XmlElement Activity = activitiesData.CreateElement(string.Empty, StringTable.GetString72(), string.Empty);
                    activitiesData.AppendChild(Activity);
                    XmlElement TrackingActivity = activitiesData.CreateElement(string.Empty, StringTable.GetString73(), string.Empty);
                    Activity.AppendChild(TrackingActivity);
                    XmlElement Date = activitiesData.CreateElement(string.Empty, StringTable.GetString74(), string.Empty);
                    XmlElement Trackings = activitiesData.CreateElement(string.Empty, StringTable.GetString75(), string.Empty);
                    XmlElement Tracking = activitiesData.CreateElement(string.Empty, StringTable.GetString76(), string.Empty);
                    XmlElement NumberOfTrackings = activitiesData.CreateElement(string.Empty, StringTable.GetString77(), string.Empty);
                    TrackingActivity.AppendChild(Date);
                    TrackingActivity.AppendChild(Trackings);
                    Trackings.AppendChild(Tracking);
                    Trackings.AppendChild(NumberOfTrackings);
                    XmlNode DateValue = activitiesData.CreateTextNode(correctionStart.ToString());
                    Date.AppendChild(DateValue);
                    XmlNode NumberOfTrackingsValue = activitiesData.CreateTextNode(StringTable.GetString78());
                    NumberOfTrackings.AppendChild(NumberOfTrackingsValue);
                    XmlNode TrackingValue = activitiesData.CreateTextNode(trackingName);
                    Tracking.AppendChild(TrackingValue);
                    activitiesData.Save(outputFile);
                    #endregion
                }
                else
                {
                    XDocument xDoc = XDocument.Load(outputFile);
                    System.Collections.IEnumerable nodeExists = null;
                    nodeExists = xDoc.Descendants(StringTable.GetString73()).Where(p => p.Element(StringTable.GetString74()).Value.Equals(correctionStart.ToString()));
                    IEnumerable<XElement> nodeTrackingExists = xDoc.Descendants(StringTable.GetString73()).Where(p => p.Element(StringTable.GetString74()).Value.Equals(correctionStart.ToString()));
                    Int32 Count = nodeTrackingExists.Count();
                    if (Count == 0)
                    {
                        if (nodeExists != null)
                        {
                            #region document model
                            xDoc.Root.Add(new XElement(StringTable.GetString73(),
                            new XElement(StringTable.GetString74(), correctionStart.ToString()),
                            new XElement(StringTable.GetString75(),
                            new XElement(StringTable.GetString76(), trackingName),
                            new XElement(StringTable.GetString77(), StringTable.GetString78()))));
                            #endregion
                        }
                    }
                    else
                    {
                        bool NumberOfTrackingsBool = false;
                        IEnumerable<XElement> NumberOfTrackingsNodeExists = xDoc.XPathSelectElements(StringTable.GetString79());
                        XElement TrackingActivity = xDoc.XPathSelectElement(StringTable.GetString72());
                        foreach (var TrackingNode in NumberOfTrackingsNodeExists)
                        {
                            if (TrackingNode.Value == correctionStart.ToString())
                            {
                                XElement Trackings = TrackingNode.Parent;
                                foreach (XElement TrackingSeek in Trackings.XPathSelectElements(StringTable.GetString80()))
                                {
                                    XElement NumberOfTracking = TrackingSeek.Parent.XPathSelectElement(StringTable.GetString77());
                                    if (TrackingSeek.Value == trackingName)
                                    {
                                        Int32 num = Int32.Parse(NumberOfTracking.Value);
                                        num = num + 1;
                                        NumberOfTracking.Value = num.ToString();

                                        NumberOfTrackingsBool = true;
                                    }
                                }

                                TrackingActivity = Trackings;
                            }
                        }

                        if (!NumberOfTrackingsBool)
                        {
                            #region document model
                            TrackingActivity.Add(new XElement(StringTable.GetString75(), new XElement(StringTable.GetString76(), trackingName), new XElement(StringTable.GetString77(), StringTable.GetString78())));
                            #endregion
                        }
                    }

                    xDoc.Save(outputFile);
                }
                #endregion
            }
            #endregion
        }
    }
}
