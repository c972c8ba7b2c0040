/*
 * Holds the helpers the commands call. LineStyleCollector gathers curve elements by the line style
 * name in the non-plot settings file, and ViewGatherer fills caller-owned lists of views.
 * UsageLogger keeps a per-user XML tally of how many times each tool ran in each month, counting
 * months from a fixed reference month. Each helper rereads its settings file every time it is
 * used.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Autodesk.Revit.UI;
using Autodesk.Revit.Attributes;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI.Selection;
using Autodesk.Revit.DB.Events;
using Autodesk.Revit.ApplicationServices;
using Autodesk.Revit.Exceptions;
using System.IO;
using System.Xml;
using Autodesk.Windows;
using System.Xml.Linq;
using System.Xml.XPath;
using GaldeNia;
using StringTables;

namespace ViewHelpers
{
    /// <summary>
    /// Collects everything once, in the constructor, so the result reflects the document at
    /// construction time.
    /// </summary>
    public class LineStyleCollector
    {
        private List<Element> nonPlotLines = new List<Element>();

        public LineStyleCollector(Document doc)
        {
            String lineStyle = StringTable.DefaultLineStyle();

            //Apply Setting
            XmlDocument settings = new XmlDocument();
            settings.Load(StringTable.NonPlotSettingsPath());
            XmlNode Style = settings[StringTable.SettingsRoot()][StringTable.LineStyleKey()];
            // The configured name replaces the default. If the element is missing, Style is null
            // and this line throws to the caller.
            lineStyle = Style.InnerText;


            FilteredElementCollector collector = new FilteredElementCollector(doc);

            // The true argument inverts the filter, so it passes every element not in the given
            // category.
            ElementCategoryFilter curveFilter = new ElementCategoryFilter(new ElementId(-2000078L), true);
            // The null-conditional gives null for a curve with no line style, so that curve never
            // matches. Name matching is exact and case-sensitive.
            IEnumerable<CurveElement> lines = from e in collector.OfClass(typeof(CurveElement)).
                                WherePasses(curveFilter).ToElements().OfType<CurveElement>()
                                              where (e.LineStyle?.Name == lineStyle)
                                              select e;
            nonPlotLines.AddRange(lines);
        }

        /// <summary>
        /// Returns the field itself, so every caller sees and can change the same list.
        /// </summary>
        public List<Element> Elements()
        {
            return nonPlotLines;
        }
    }

    public class ViewGatherer
    {
        /// <summary>
        /// Appends to the lists the caller passes in without clearing them. Template views are
        /// skipped.
        /// </summary>
        public static void Gather(Document doc, List<View> views, List<ViewSheet> viewsheets)
        {
            //get all views
            FilteredElementCollector collector = new FilteredElementCollector(doc);
            collector.OfClass(typeof(View));
            foreach (Element element in collector)
            {
                if (element is View)
                {
                    View view = element as View;
                    
                    if (!view.IsTemplate)
                    {
                        views.Add(view);
                    }
                }

                else if (element is ViewSheet)
                {
                    viewsheets.Add(element as ViewSheet);
                }
            }
        }
    }

    /// <summary>
    /// Callers use only the constructor's side effect of updating the tally file.
    /// </summary>
    internal class UsageLogger
    {
        /// <summary>
        /// Gives the absolute difference in calendar months, ignoring days. For example, month 3 of
        /// year Y against month 11 of year Y-1 gives 12*1 + 3 - 11 = 4.
        /// </summary>
        public static int MonthsBetween(DateTime date1, DateTime date2)
        {
            return Math.Abs((12 * (date1.Year - date2.Year)) + date1.Month - date2.Month);
        }

        public UsageLogger(string applicationName, string username)
        {
            // Each user gets a separate tally file, named by putting the username between a fixed
            // prefix and suffix.
            string tallyPath = StringTable.TallyPathPrefix() + username + StringTable.TallyPathSuffix();

            XmlDocument settings = new XmlDocument();
            settings.Load(StringTable.MainSettingsPath());
            // Nothing is read or written unless the analytics setting equals AnalyticsOn exactly.
            if (settings[StringTable.SettingsRoot()][StringTable.AnalyticsKey()].InnerText == StringTable.AnalyticsOn())
            {
                var monthNumber = new { val = MonthsBetween(new DateTime(2021, 12, 1), DateTime.Now) };

                // A new file starts with one month entry that holds this tool with the first
                // count.
                if (!File.Exists(tallyPath))
                {
                    XmlDocument doc = new XmlDocument();

                    //(1) the xml declaration is recommended, but not mandatory
                    XmlDeclaration xmldecl = doc.CreateXmlDeclaration(StringTable.XmlVersion(), StringTable.XmlEncoding(), null);
                    XmlElement root = doc.DocumentElement;
                    // On a new document DocumentElement is null, and InsertBefore with a null
                    // reference adds the declaration at the end, which is currently the start.
                    doc.InsertBefore(xmldecl, root);

                    //(2) string.Empty makes cleaner code
                    XmlElement dataElement = doc.CreateElement(string.Empty, StringTable.TallyRoot(), string.Empty);
                    doc.AppendChild(dataElement);

                    XmlElement monthElement = doc.CreateElement(string.Empty, StringTable.MonthElement(), string.Empty);
                    dataElement.AppendChild(monthElement);
                    XmlElement monthNumberElement = doc.CreateElement(string.Empty, StringTable.MonthNumberElement(), string.Empty);
                    XmlElement toolElement = doc.CreateElement(string.Empty, StringTable.ToolElement(), string.Empty);
                    XmlElement toolNameElement = doc.CreateElement(string.Empty, StringTable.ToolNameElement(), string.Empty);
                    XmlElement countElement = doc.CreateElement(string.Empty, StringTable.CountElement(), string.Empty);

                    monthElement.AppendChild(monthNumberElement);

                    monthElement.AppendChild(toolElement);

                    toolElement.AppendChild(toolNameElement);
                    toolElement.AppendChild(countElement);

                    XmlText monthNumberText = doc.CreateTextNode(monthNumber.val.ToString());
                    monthNumberElement.AppendChild(monthNumberText);
                    XmlText countText = doc.CreateTextNode(StringTable.FirstCount());
                    countElement.AppendChild(countText);
                    XmlText toolNameText = doc.CreateTextNode(applicationName);

                    toolNameElement.AppendChild(toolNameText);
                    doc.Save(tallyPath);
                }
                else
                {
                    XDocument xDoc = XDocument.Load(tallyPath);

                    IEnumerable<XElement> currentMonths = xDoc.Descendants(StringTable.MonthElement()).Where(
                        month => month.Element(StringTable.MonthNumberElement()).Value.Equals(monthNumber.val.ToString()));
                    // Month elements are matched anywhere in the tree by their month-number text.
                    // When none matches, a new month entry holding only this tool is appended to
                    // the root. A month without a number child throws, and the error reaches the
                    // calling command.
                    if (xDoc.Descendants(StringTable.MonthElement()).Where(
                        month => month.Element(StringTable.MonthNumberElement()).Value.Equals(monthNumber.val.ToString())).Count() == 0)
                    {
                        if (currentMonths != null)
                        {
                            xDoc.Root.Add(new XElement(StringTable.MonthElement(),
                               new XElement(StringTable.MonthNumberElement(), monthNumber.val.ToString()),
                               new XElement(StringTable.ToolElement(),
                               new XElement(StringTable.ToolNameElement(), applicationName),
                               new XElement(StringTable.CountElement(),
                               StringTable.FirstCount()))));
                        }
                    }

                    else
                    {
                        // Otherwise every month element whose number matches is visited, and a
                        // count is incremented for each tool name equal to applicationName. If no
                        // tool matched, a new tool entry is added to the last matching month.
                        bool toolFound = false;
                        var monthNumbers = xDoc.XPathSelectElements(StringTable.MonthNumberXPath());
                        var targetMonth = xDoc.XPathSelectElement(StringTable.TallyRoot());

                        foreach (var monthNumberElement in monthNumbers)
                        {
                            if (monthNumberElement.Value == monthNumber.val.ToString())
                            {
                                XElement monthElement = monthNumberElement.Parent;

                                foreach (var toolNameElement in monthElement.XPathSelectElements(StringTable.ToolNameXPath()))
                                {
                                    XElement countElement = toolNameElement.Parent.XPathSelectElement(StringTable.CountElement());
                                    if (toolNameElement.Value == applicationName)
                                    {
                                        // A count of "4" becomes "5". Text that is not a number
                                        // makes int.Parse throw, so the command returns Failed
                                        // before it changes the document.
                                        int count = int.Parse(countElement.Value);
                                        count++;
                                        countElement.Value = count.ToString();
                                        toolFound = true;
                                    }
                                }
                                targetMonth = monthElement;
                            }
                        }

                        if (toolFound == false)
                            targetMonth.Add(new XElement(StringTable.ToolElement(),
                            new XElement(StringTable.ToolNameElement(), applicationName),
                            new XElement(StringTable.CountElement(),
                            StringTable.FirstCount())));
                    }

                    // Writes the whole tally back, replacing the previous file.
                    xDoc.Save(tallyPath);
                }
            }
        }
    }
}
