/*
 * Counts how often each tool is used per month, per user, in an XML tally file, but only when
 * analytics are switched on in the main settings file. All the work happens in the constructor,
 * which turns the current date into a month number relative to a fixed start month. If the tally
 * file is missing, it creates one holding that month with the tool at the start count. If the
 * month number is absent from the file, it appends a new month block. Otherwise it increments the
 * tool's count in that month, adding a tool entry if the tool is not listed yet.
 */
using Autodesk.Revit.UI;
using System;
using System.IO;
using System.Xml;
using System.Xml.Linq;
using System.Xml.XPath;
using System.Linq;
using App.Strings;
namespace Support
{
    internal class UsageLogger
    {
        /// <summary>
        /// Counts calendar months between two dates, ignoring days, and returns the absolute value
        /// so argument order does not matter. Example: month 3 of year Y against month 1 of year
        /// Y-1 gives |12*1 + 3 - 1| = 14, and swapping the arguments gives |-14| = 14.
        /// </summary>
        public static int MonthsBetween(DateTime DateTime1, DateTime DateTime2)
        {
            int dateDiff = Math.Abs(12 * (DateTime1.Year - DateTime2.Year) + DateTime1.Month - DateTime2.Month);
            return dateDiff;
        }
        public UsageLogger(string toolName, string userName)
        {
            //读取XML文件夹
            string tallyPath = StringTable.GetTallyPathPrefix() + userName + StringTable.GetTallyPathSuffix();

            XmlDocument doc = new XmlDocument();
            doc.Load(StringTable.GetMainSettingsPath()); //读取参数文件
            // The settings root and analytics elements must exist, or the indexer returns null and
            // this throws. Any text other than the exact switch-on value skips all tally work.
            if (doc[StringTable.GetSettingsRoot()][StringTable.GetAnalyticsKey()].InnerText == StringTable.GetAnalyticsOn())
            {
                // Only the year and month of this reference date matter, because MonthsBetween
                // ignores days.
                DateTime startDate = new DateTime(2021, 12, 1);
                DateTime dtmNow = DateTime.Now; //获取当前计算机时间

                //计算使用功能总时间（月）
                int monthNumber = MonthsBetween(startDate, dtmNow); //采样起始日期与当前计算机日期的月份差

                //读取或创建XML文件
                if (!File.Exists(tallyPath)) //判断XML文件是否已存在：若不存在则新建XML文件
                {
                    XmlDocument xmldoc = new XmlDocument();
                    XmlDeclaration xmldecl = xmldoc.CreateXmlDeclaration(StringTable.GetXmlVersion(), StringTable.GetXmlEncoding(), null);
                    XmlElement root = xmldoc.DocumentElement;
                    // DocumentElement is still null in the new document, so InsertBefore with a
                    // null reference appends the declaration, which lands first because the
                    // document is otherwise empty.
                    xmldoc.InsertBefore(xmldecl, root); //将XmlDeclaration插入xmldoc

                    //添加根节点
                    XmlElement Record = xmldoc.CreateElement(string.Empty, StringTable.GetTallyRoot(), string.Empty);
                    xmldoc.AppendChild(Record);

                    XmlElement monthElement = xmldoc.CreateElement(string.Empty, StringTable.GetMonthElement(), string.Empty);
                    Record.AppendChild(monthElement);

                    //创建使用时间节点
                    XmlElement pointTime = xmldoc.CreateElement(string.Empty, StringTable.GetMonthNumberElement(), string.Empty);
                    //创建统计节点
                    XmlElement pointInfo = xmldoc.CreateElement(string.Empty, StringTable.GetToolElement(), string.Empty);
                    XmlElement pointItemName = xmldoc.CreateElement(string.Empty, StringTable.GetToolNameElement(), string.Empty);
                    XmlElement pointAmount = xmldoc.CreateElement(string.Empty, StringTable.GetCountElement(), string.Empty);

                    // Resulting shape: the root holds one month element, which holds the month
                    // number and one tool element; the tool element holds the tool name and its
                    // count.
                    monthElement.AppendChild(pointTime);
                    monthElement.AppendChild(pointInfo);
                    pointInfo.AppendChild(pointItemName);
                    pointInfo.AppendChild(pointAmount);

                    XmlText textTime = xmldoc.CreateTextNode(monthNumber.ToString());
                    pointTime.AppendChild(textTime);

                    XmlText textamount = xmldoc.CreateTextNode(StringTable.GetOne());
                    pointAmount.AppendChild(textamount);

                    XmlText textItemName = xmldoc.CreateTextNode(toolName);
                    pointItemName.AppendChild(textItemName);

                    xmldoc.Save(tallyPath); //输出XML文件
                }
                else
                {
                    //读取XML文件
                    XDocument xDocument = XDocument.Load(tallyPath);

                    //读取XML文件，获取使用时间节点的InnerText文本
                    var monthQuery = xDocument.Descendants(StringTable.GetMonthElement()).Where(x => x.Element(StringTable.GetMonthNumberElement()).Value.Equals(monthNumber.ToString()));

                    // Every month element must have a month-number child, or Element returns null
                    // and reading Value throws. A count of zero means this month has no block yet,
                    // so a fresh one is appended to the root with the tool at the start count.
                    if (xDocument.Descendants(StringTable.GetMonthElement()).Where(x => x.Element(StringTable.GetMonthNumberElement()).Value.Equals(monthNumber.ToString())).Count() == 0)
                    {
                        if (monthQuery != null)
                        {
                            xDocument.Root.Add(new XElement(StringTable.GetMonthElement(),
                                new XElement(StringTable.GetMonthNumberElement(), monthNumber.ToString()),
                                new XElement(StringTable.GetToolElement(),
                                    new XElement(StringTable.GetToolNameElement(), toolName),
                                    new XElement(StringTable.GetCountElement(), StringTable.GetOne())
                                    )
                                ));
                        }
                    }

                    else
                    {
                        // Set when any tool-name element under a matching month equals toolName; a
                        // new tool entry is added only if none does.
                        bool toolFound = false;

                        var result = xDocument.XPathSelectElements(StringTable.GetMonthNumberXPath());
                        XElement pointTime = xDocument.XPathSelectElement(StringTable.GetTallyRoot());

                        foreach (XElement timeValue in result)
                        {
                            if (timeValue.Value == monthNumber.ToString())
                            {
                                XElement pointTimevalue = timeValue.Parent;
                                var resultValue = pointTimevalue.XPathSelectElements(StringTable.GetToolNameXPath());
                                foreach (XElement changeValue in resultValue)
                                {
                                    XElement pointAmount = changeValue.Parent.XPathSelectElement(StringTable.GetCountElement());
                                    if (changeValue.Value == toolName)
                                    {
                                        // int.Parse throws on a count that is non-numeric or out
                                        // of int range. Every matching tool-name element in a
                                        // matching month is incremented, so duplicate entries each
                                        // rise by one.
                                        int Sum = int.Parse(pointAmount.Value);
                                        Sum += 1;
                                        pointAmount.Value = Sum.ToString();
                                        toolFound = true;
                                    }
                                }
                                // pointTime ends up as the month element of the last matching
                                // month number, which is where a missing tool gets added.
                                pointTime = pointTimevalue;
                            }
                        }
                        if (!toolFound)
                        {
                            //在XML文件中"使用时间"节点中写入：（使用功能/ 统计/ 查看使用时间）
                            pointTime.Add(new XElement(StringTable.GetToolElement(),
                                    new XElement(StringTable.GetToolNameElement(), toolName),
                                    new XElement(StringTable.GetCountElement(), StringTable.GetOne())
                                    ));
                        }
                    }

                    //保存xml文件
                    xDocument.Save(tallyPath);
                }
            }
        }
    }
}
