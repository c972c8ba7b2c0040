/*
 * Records per-user tool usage counts in an XML tally file, grouped by a month index, all inside
 * the constructor. It reads a main settings file first and writes only when its analytics setting
 * matches the on value. A missing tally file is created with one month and one tool entry. An
 * existing one is loaded, the tool's count for the current month is incremented or a tool or month
 * entry is added, and the file is saved. MonthsBetween supplies the month index.
 */
using System; 
using System.Linq; 
using App.Strings;
using System.Xml.Linq;
using System.Xml.XPath;

namespace App.Dialogs;

internal class UsageLogger
{
    public UsageLogger(string toolName, string userName)
    {
        // Each user name maps to its own tally file between a fixed prefix and suffix.
        string tallyPath = StringTable.GetTallyPathPrefix() + userName + StringTable.GetTallyPathSuffix();
        System.Xml.XmlDocument xmlDocument = new System.Xml.XmlDocument();
        xmlDocument.Load(StringTable.GetMainSettingsPath());
        // If the analytics text differs from the on value, the constructor does nothing more and
        // no file is touched.
        if (xmlDocument[StringTable.GetSettingsRoot()][StringTable.GetAnalyticsKey()].InnerText == StringTable.GetAnalyticsOn())
        {
            // Whole calendar months since a fixed start month, so every run within one calendar
            // month shares the same index.
            int monthsElapsed = UsageLogger.MonthsBetween(new DateTime(2021, 12, 1), DateTime.Now);
            if (!System.IO.File.Exists(tallyPath))
            {
                System.Xml.XmlDocument xmlDoc = new System.Xml.XmlDocument();
                System.Xml.XmlDeclaration declaration = xmlDoc.CreateXmlDeclaration(StringTable.GetXmlVersion(), StringTable.GetXmlEncoding(), null);
                // The new document is empty, so this is null and InsertBefore appends the
                // declaration as the first node.
                System.Xml.XmlElement documentElement = xmlDoc.DocumentElement;
                xmlDoc.InsertBefore(declaration, documentElement);
                System.Xml.XmlElement dataElement = xmlDoc.CreateElement(string.Empty, StringTable.GetTallyRoot(), string.Empty);
                xmlDoc.AppendChild(dataElement);
                System.Xml.XmlElement monthElement = xmlDoc.CreateElement(string.Empty, StringTable.GetMonthElement(), string.Empty);
                dataElement.AppendChild(monthElement);
                System.Xml.XmlElement monthNumberElement = xmlDoc.CreateElement(string.Empty, StringTable.GetMonthNumberElement(), string.Empty);
                System.Xml.XmlElement toolElement = xmlDoc.CreateElement(string.Empty, StringTable.GetToolElement(), string.Empty);
                System.Xml.XmlElement toolNameElement = xmlDoc.CreateElement(string.Empty, StringTable.GetToolNameElement(), string.Empty);
                System.Xml.XmlElement countElement = xmlDoc.CreateElement(string.Empty, StringTable.GetCountElement(), string.Empty);
                monthElement.AppendChild(monthNumberElement);
                monthElement.AppendChild(toolElement);
                toolElement.AppendChild(toolNameElement);
                toolElement.AppendChild(countElement);
                System.Xml.XmlText monthNumberText = xmlDoc.CreateTextNode(monthsElapsed.ToString());
                monthNumberElement.AppendChild(monthNumberText);
                System.Xml.XmlText countText = xmlDoc.CreateTextNode(StringTable.GetFirstCount());
                countElement.AppendChild(countText);
                System.Xml.XmlText toolNameText = xmlDoc.CreateTextNode(toolName);
                toolNameElement.AppendChild(toolNameText);
                xmlDoc.Save(tallyPath);
                // The new file already records this use with the first count, so the update path
                // is skipped.
                return;
            }
            XDocument xDocument = XDocument.Load(tallyPath);
            // Number of month elements whose month-number child matches the current index; zero
            // means this month has no entry yet.
            int monthCount = xDocument.Descendants(StringTable.GetMonthElement()).Where(c => c.Element(StringTable.GetMonthNumberElement()).Value.Equals(monthsElapsed.ToString())).Count<XElement>();
            if (monthCount != 0)
            {
                bool toolFound = false;
                System.Collections.Generic.IEnumerable<XElement> monthNumberElements = xDocument.XPathSelectElements(StringTable.GetMonthNumberXPath());
                // Fallback parent for a new tool entry; the loop replaces it with the matching
                // month element.
                XElement toolParent = xDocument.XPathSelectElement(StringTable.GetTallyRoot());
                foreach (XElement periodElement in monthNumberElements)
                {
                    if (periodElement.Value == monthsElapsed.ToString())
                    {
                        XElement periodParent = periodElement.Parent;
                        // Every tool under the matching month whose name equals toolName is
                        // incremented, so duplicate entries each gain one.
                        foreach (XElement toolNameElement in periodParent.XPathSelectElements(StringTable.GetToolNameXPath()))
                        {
                            XElement countElement = toolNameElement.Parent.XPathSelectElement(StringTable.GetCountElement());
                            if (toolNameElement.Value == toolName)
                            {
                                // The count text must parse as an integer or this throws before
                                // anything is saved.
                                int count = int.Parse(countElement.Value);
                                count++;
                                countElement.Value = count.ToString();
                                toolFound = true;
                            }
                        }
                        // If several month elements share the index, the last one becomes the
                        // parent for a new tool entry.
                        toolParent = periodParent;
                    }
                }
                // The month exists but lacks this tool, so a tool entry starting at the first
                // count is added to it.
                if (!toolFound)
                {
                    toolParent.Add(new XElement(StringTable.GetToolElement(), new object[]
                    {
                            new XElement(StringTable.GetToolNameElement(), toolName),
                            new XElement(StringTable.GetCountElement(), StringTable.GetFirstCount())
                    }));
                }
            }
            else
            {
                // No entry for this month, so a new month element holding this tool with the first
                // count is appended to the root.
                xDocument.Root.Add(new XElement(StringTable.GetMonthElement(), new object[]
                {
                             new XElement(StringTable.GetMonthNumberElement(), monthsElapsed.ToString()),
                             new XElement(StringTable.GetToolElement(), new object[]
                             {
                                 new XElement(StringTable.GetToolNameElement(), toolName),
                                 new XElement(StringTable.GetCountElement(), StringTable.GetFirstCount())
                            })
                }));
            }
            // Overwrites the tally file with the updated document.
            xDocument.Save(tallyPath);
        }
    }

    /// <summary>
    /// Counts calendar-month boundaries and ignores days. The result is absolute, so argument order
    /// does not matter: month 12 of year Y against month 2 of year Y+1 gives |12·(−1) + 12 − 2| =
    /// 2.
    /// </summary>
    public static int MonthsBetween(DateTime date1, DateTime date2)
    {
        return Math.Abs(12 * (date1.Year - date2.Year) + date1.Month - date2.Month);
    }
}
