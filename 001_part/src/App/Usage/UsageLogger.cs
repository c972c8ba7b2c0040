/*
 * Records one use of toolName in a per-user XML tally file keyed by a month number, but only when
 * a settings XML file marks analytics as on. The constructor does all the work and keeps no state:
 * it computes the month number and reads the flag. It then either creates the tally file with this
 * month and tool at a first count, or loads the file, adds a missing month or tool or increments
 * an existing count, and saves it. Errors from file access, missing nodes or bad counts throw out
 * of the constructor.
 */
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
        /// <summary>
        /// Absolute difference in calendar months, ignoring days: a first date in month 12 of year
        /// Y and a second in month 3 of year Y+2 give |12 × (−2) + 12 − 3| = 15, and swapping the
        /// arguments gives the same.
        /// </summary>
        public static int MonthsBetween(DateTime date1, DateTime date2)
        {
            return Math.Abs(12 * (date1.Year - date2.Year) + date1.Month - date2.Month);
        }

        public UsageLogger(string toolName, string userName)
        {
            #region number of months since
            // Whole months from a fixed start month to the current local month; this number, as
            // text, identifies the month element in the tally file.
            int monthNumber = MonthsBetween(new DateTime(2021, 12, 1), System.DateTime.Now);
            #endregion

            #region file path and extension
            // Path.Combine with a single argument returns it unchanged.
            string configPath = System.IO.Path.Combine(StringTable.GetMainSettingsPath());
            #endregion

            #region file path and extension
            string tallyPath = StringTable.GetTallyPathPrefix() + userName + StringTable.GetTallyPathSuffix();
            #endregion

            #region Load configuration
            XmlDocument settingsDoc = new XmlDocument();
            // Load throws if the settings file is missing or not well-formed XML, and that
            // exception leaves the constructor.
            settingsDoc.Load(configPath);

            // Either indexer yields null when its element is absent, and a missing element on
            // either level ends in NullReferenceException.
            XmlNode analyticsNode = settingsDoc[StringTable.GetSettingsRoot()][StringTable.GetAnalyticsKey()];
            string analytics = analyticsNode.InnerText; // Gets the value of the XMLNode as a string.
            if (analytics == StringTable.GetAnalyticsOn())
            {
                #region create and write value in local data file
                // No tally yet: write a new file whose root holds one month element with this
                // month's number and one tool element with toolName and the first count.
                if (!System.IO.File.Exists(tallyPath))
                {
                    XmlDocument activitiesData = new XmlDocument();
                    XmlDeclaration Declaration = activitiesData.CreateXmlDeclaration(StringTable.GetXmlVersion(), StringTable.GetXmlEncoding(), null);
                    // DocumentElement is still null here, so InsertBefore with a null reference
                    // node appends the declaration, which then comes first in the still-empty
                    // document.
                    XmlElement Root = activitiesData.DocumentElement;
                    activitiesData.InsertBefore(Declaration, Root);
                    #region document model
                    XmlElement Activity = activitiesData.CreateElement(string.Empty, StringTable.GetTallyRoot(), string.Empty);
                    activitiesData.AppendChild(Activity);
                    XmlElement TrackingActivity = activitiesData.CreateElement(string.Empty, StringTable.GetMonthElement(), string.Empty);
                    Activity.AppendChild(TrackingActivity);
                    XmlElement Date = activitiesData.CreateElement(string.Empty, StringTable.GetMonthNumberElement(), string.Empty);
                    XmlElement Trackings = activitiesData.CreateElement(string.Empty, StringTable.GetToolElement(), string.Empty);
                    XmlElement Tracking = activitiesData.CreateElement(string.Empty, StringTable.GetToolNameElement(), string.Empty);
                    XmlElement NumberOfTrackings = activitiesData.CreateElement(string.Empty, StringTable.GetCountElement(), string.Empty);
                    TrackingActivity.AppendChild(Date);
                    TrackingActivity.AppendChild(Trackings);
                    Trackings.AppendChild(Tracking);
                    Trackings.AppendChild(NumberOfTrackings);
                    XmlNode DateValue = activitiesData.CreateTextNode(monthNumber.ToString());
                    Date.AppendChild(DateValue);
                    XmlNode NumberOfTrackingsValue = activitiesData.CreateTextNode(StringTable.GetFirstCount());
                    NumberOfTrackings.AppendChild(NumberOfTrackingsValue);
                    XmlNode TrackingValue = activitiesData.CreateTextNode(toolName);
                    Tracking.AppendChild(TrackingValue);
                    activitiesData.Save(tallyPath);
                    #endregion
                }
                else
                {
                    XDocument xDoc = XDocument.Load(tallyPath);
                    // Month elements whose month-number child equals this month's number as text;
                    // a month element missing that child makes the lambda throw
                    // NullReferenceException when the query is enumerated.
                    System.Collections.IEnumerable nodeExists = xDoc.Descendants(StringTable.GetMonthElement()).Where(p => p.Element(StringTable.GetMonthNumberElement()).Value.Equals(monthNumber.ToString()));
                    IEnumerable<XElement> nodeTrackingExists = xDoc.Descendants(StringTable.GetMonthElement()).Where(p => p.Element(StringTable.GetMonthNumberElement()).Value.Equals(monthNumber.ToString()));
                    // Count enumerates the lazy query; zero means this month has no element yet.
                    Int32 Count = nodeTrackingExists.Count();
                    if (Count == 0)
                    {
                        if (nodeExists != null)
                        {
                            #region document model
                            // Appends a whole new month, with toolName at the first count,
                            // directly under the root.
                            xDoc.Root.Add(new XElement(StringTable.GetMonthElement(),
                            new XElement(StringTable.GetMonthNumberElement(), monthNumber.ToString()),
                            new XElement(StringTable.GetToolElement(),
                            new XElement(StringTable.GetToolNameElement(), toolName),
                            new XElement(StringTable.GetCountElement(), StringTable.GetFirstCount()))));
                            #endregion
                        }
                    }
                    else
                    {
                        bool toolFound = false;
                        IEnumerable<XElement> NumberOfTrackingsNodeExists = xDoc.XPathSelectElements(StringTable.GetMonthNumberXPath());
                        // Target for a new tool element; the loop replaces it with the matching
                        // month element, and it stays this XPath result only if no month-number
                        // element matches there.
                        XElement TrackingActivity = xDoc.XPathSelectElement(StringTable.GetTallyRoot());
                        foreach (var TrackingNode in NumberOfTrackingsNodeExists)
                        {
                            if (TrackingNode.Value == monthNumber.ToString())
                            {
                                XElement Trackings = TrackingNode.Parent;
                                foreach (XElement TrackingSeek in Trackings.XPathSelectElements(StringTable.GetToolNameXPath()))
                                {
                                    XElement NumberOfTracking = TrackingSeek.Parent.XPathSelectElement(StringTable.GetCountElement());
                                    // The loop keeps going after a hit, so duplicate tool elements
                                    // for one month are each incremented.
                                    if (TrackingSeek.Value == toolName)
                                    {
                                        // Text 4 parses, becomes 5 and is written back;
                                        // non-integer text makes Int32.Parse throw
                                        // FormatException, and nothing is saved.
                                        Int32 num = Int32.Parse(NumberOfTracking.Value);
                                        num = num + 1;
                                        NumberOfTracking.Value = num.ToString();

                                        toolFound = true;
                                    }
                                }

                                TrackingActivity = Trackings;
                            }
                        }

                        // This month exists but has no element for toolName, so it gets one at the
                        // first count.
                        if (!toolFound)
                        {
                            #region document model
                            TrackingActivity.Add(new XElement(StringTable.GetToolElement(), new XElement(StringTable.GetToolNameElement(), toolName), new XElement(StringTable.GetCountElement(), StringTable.GetFirstCount())));
                            #endregion
                        }
                    }

                    // Writes the whole document back in every branch that loaded it, including the
                    // increment path.
                    xDoc.Save(tallyPath);
                }
                #endregion
            }
            #endregion
        }
    }
}
