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
    public class LineStyleCollector
    {
        private List<Element> plotLines = new List<Element>();

        public LineStyleCollector(Document doc)
        {
            String PLineStyle = StringTable.DefaultLineStyle();

            //Apply Setting
            XmlDocument doc2 = new XmlDocument();
            doc2.Load(StringTable.NonPlotSettingsPath());
            XmlNode Style = doc2[StringTable.SettingsRoot()][StringTable.LineStyleKey()];
            PLineStyle = Style.InnerText;


            FilteredElementCollector collector = new FilteredElementCollector(doc);

            ElementCategoryFilter curveFilter = new ElementCategoryFilter(new ElementId(-2000078L), true);
            IEnumerable<CurveElement> lines = from e in collector.OfClass(typeof(CurveElement)).
                                WherePasses(curveFilter).ToElements().OfType<CurveElement>()
                                              where (e.LineStyle?.Name == PLineStyle)
                                              select e;
            plotLines.AddRange(lines);
        }

        public List<Element> Elements()
        {
            return plotLines;
        }
    }

    public class ViewGatherer
    {
        public static void Gather(Document doc, List<View> views, List<ViewSheet> viewsheets)
        {
            //get all views
            FilteredElementCollector collector = new FilteredElementCollector(doc);
            collector.OfClass(typeof(View));
            foreach (Element element in collector)
            {
                if (element is View)
                {
                    View v = element as View;
                    
                    if (!v.IsTemplate)
                    {
                        views.Add(v);
                    }
                }

                else if (element is ViewSheet)
                {
                    viewsheets.Add(element as ViewSheet);
                }
            }
        }
    }

    internal class UsageLogger
    {
        public static int MonthsBetween(DateTime date1, DateTime date2)
        {
            return Math.Abs((12 * (date1.Year - date2.Year)) + date1.Month - date2.Month);
        }

        public UsageLogger(string applicationName, string username)
        {
            string path = StringTable.TallyPathPrefix() + username + StringTable.TallyPathSuffix();

            XmlDocument doc2 = new XmlDocument();
            doc2.Load(StringTable.MainSettingsPath());
            if (doc2[StringTable.SettingsRoot()][StringTable.AnalyticsKey()].InnerText == StringTable.AnalyticsOn())
            {
                var dayCount = new { val = MonthsBetween(new DateTime(2021, 12, 1), DateTime.Now) };

                if (!File.Exists(path))
                {
                    XmlDocument doc = new XmlDocument();

                    //(1) the xml declaration is recommended, but not mandatory
                    XmlDeclaration xmldecl;
                    xmldecl = doc.CreateXmlDeclaration(StringTable.XmlVersion(), StringTable.XmlEncoding(), null);
                    XmlElement root = doc.DocumentElement;
                    doc.InsertBefore(xmldecl, root);

                    //(2) string.Empty makes cleaner code
                    XmlElement parentNode = doc.CreateElement(string.Empty, StringTable.TallyRoot(), string.Empty);
                    doc.AppendChild(parentNode);

                    XmlElement parentNode2 = doc.CreateElement(string.Empty, StringTable.MonthElement(), string.Empty);
                    parentNode.AppendChild(parentNode2);
                    XmlElement childNode1 = doc.CreateElement(string.Empty, StringTable.MonthNumberElement(), string.Empty);
                    XmlElement childNode2 = doc.CreateElement(string.Empty, StringTable.ToolElement(), string.Empty);
                    XmlElement childNode3 = doc.CreateElement(string.Empty, StringTable.ToolNameElement(), string.Empty);
                    XmlElement childNode4 = doc.CreateElement(string.Empty, StringTable.CountElement(), string.Empty);

                    parentNode2.AppendChild(childNode1);

                    parentNode2.AppendChild(childNode2);

                    childNode2.AppendChild(childNode3);
                    childNode2.AppendChild(childNode4);

                    XmlText textNode1 = doc.CreateTextNode(dayCount.val.ToString());
                    childNode1.AppendChild(textNode1);
                    XmlText textNode2 = doc.CreateTextNode(StringTable.FirstCount());
                    childNode4.AppendChild(textNode2);
                    XmlText textNode3 = doc.CreateTextNode(applicationName);

                    childNode3.AppendChild(textNode3);
                    doc.Save(path);
                }
                else
                {
                    XDocument xDoc = XDocument.Load(path);

                    IEnumerable<XElement> monthCounts = null;
                    monthCounts = xDoc.Descendants(StringTable.MonthElement()).Where(
                        x => x.Element(StringTable.MonthNumberElement()).Value.Equals(dayCount.val.ToString()));
                    if (xDoc.Descendants(StringTable.MonthElement()).Where(
                        x => x.Element(StringTable.MonthNumberElement()).Value.Equals(dayCount.val.ToString())).Count() == 0)
                    {
                        if (monthCounts != null)
                        {
                            xDoc.Root.Add(new XElement(StringTable.MonthElement(),
                               new XElement(StringTable.MonthNumberElement(), dayCount.val.ToString()),
                               new XElement(StringTable.ToolElement(),
                               new XElement(StringTable.ToolNameElement(), applicationName),
                               new XElement(StringTable.CountElement(),
                               StringTable.FirstCount()))));
                        }
                    }

                    else
                    {
                        bool doesContain = false;
                        var monthCounts2 = xDoc.XPathSelectElements(StringTable.MonthNumberXPath());
                        var hisMonth = xDoc.XPathSelectElement(StringTable.TallyRoot());

                        foreach (var mo in monthCounts2)
                        {
                            if (mo.Value == dayCount.val.ToString())
                            {
                                XElement parentElement = mo.Parent;

                                foreach (var user in parentElement.XPathSelectElements(StringTable.ToolNameXPath()))
                                {
                                    XElement rep = user.Parent.XPathSelectElement(StringTable.CountElement());
                                    if (user.Value == applicationName)
                                    {
                                        int count = int.Parse(rep.Value);
                                        count++;
                                        rep.Value = count.ToString();
                                        doesContain = true;
                                    }
                                }
                                hisMonth = parentElement;
                            }
                        }

                        if (doesContain == false)
                            hisMonth.Add(new XElement(StringTable.ToolElement(),
                            new XElement(StringTable.ToolNameElement(), applicationName),
                            new XElement(StringTable.CountElement(),
                            StringTable.FirstCount())));
                    }

                    xDoc.Save(path);
                }
            }
        }
    }
}
