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
        public static int MonthsBetween(DateTime DateTime1, DateTime DateTime2)
        {
            int dateDiff = Math.Abs(12 * (DateTime1.Year - DateTime2.Year) + DateTime1.Month - DateTime2.Month);
            return dateDiff;
        }
        public UsageLogger(string strPathName, string peopleName)
        {
            //读取XML文件夹
            string csvFileName = StringTable.GetString51() + peopleName + StringTable.GetString52();

            XmlDocument doc = new XmlDocument();
            doc.Load(StringTable.GetString0()); //读取参数文件
            if (doc[StringTable.GetString1()][StringTable.GetString53()].InnerText == StringTable.GetString54())
            {
                DateTime victoryDay = new DateTime(2021, 12, 1);
                DateTime dtmNow = DateTime.Now; //获取当前计算机时间

                //计算使用功能总时间（月）
                int txtDate = MonthsBetween(victoryDay, dtmNow); //采样起始日期与当前计算机日期的月份差

                //读取或创建XML文件
                if (!File.Exists(csvFileName)) //判断XML文件是否已存在：若不存在则新建XML文件
                {
                    XmlDocument xmldoc = new XmlDocument();
                    XmlDeclaration xmldecl = xmldoc.CreateXmlDeclaration(StringTable.GetString55(), StringTable.GetString56(), null);
                    XmlElement root = xmldoc.DocumentElement;
                    xmldoc.InsertBefore(xmldecl, root); //将XmlDeclaration插入xmldoc

                    //添加根节点
                    XmlElement Record = xmldoc.CreateElement(string.Empty, StringTable.GetString57(), string.Empty);
                    xmldoc.AppendChild(Record);

                    XmlElement element2 = xmldoc.CreateElement(string.Empty, StringTable.GetString58(), string.Empty);
                    Record.AppendChild(element2);

                    //创建使用时间节点
                    XmlElement pointTime = xmldoc.CreateElement(string.Empty, StringTable.GetString59(), string.Empty);
                    //创建统计节点
                    XmlElement pointInfo = xmldoc.CreateElement(string.Empty, StringTable.GetString60(), string.Empty);
                    XmlElement pointItemName = xmldoc.CreateElement(string.Empty, StringTable.GetString61(), string.Empty);
                    XmlElement pointAmount = xmldoc.CreateElement(string.Empty, StringTable.GetString62(), string.Empty);

                    element2.AppendChild(pointTime);
                    element2.AppendChild(pointInfo);
                    pointInfo.AppendChild(pointItemName);
                    pointInfo.AppendChild(pointAmount);

                    XmlText textTime = xmldoc.CreateTextNode(txtDate.ToString());
                    pointTime.AppendChild(textTime);

                    XmlText textamount = xmldoc.CreateTextNode(StringTable.GetString27());
                    pointAmount.AppendChild(textamount);

                    XmlText textItemName = xmldoc.CreateTextNode(strPathName);
                    pointItemName.AppendChild(textItemName);

                    xmldoc.Save(csvFileName); //输出XML文件
                }
                else
                {
                    //读取XML文件
                    XDocument xDocument = XDocument.Load(csvFileName);

                    //读取XML文件，获取使用时间节点的InnerText文本
                    var Timeamount = xDocument.Descendants(StringTable.GetString58()).Where(x => x.Element(StringTable.GetString59()).Value.Equals(txtDate.ToString()));

                    if (xDocument.Descendants(StringTable.GetString58()).Where(x => x.Element(StringTable.GetString59()).Value.Equals(txtDate.ToString())).Count() == 0)
                    {
                        if (Timeamount != null)
                        {
                            xDocument.Root.Add(new XElement(StringTable.GetString58(),
                                new XElement(StringTable.GetString59(), txtDate.ToString()),
                                new XElement(StringTable.GetString60(),
                                    new XElement(StringTable.GetString61(), strPathName),
                                    new XElement(StringTable.GetString62(), StringTable.GetString27())
                                    )
                                ));
                        }
                    }

                    else
                    {
                        bool exist = false;

                        var result = xDocument.XPathSelectElements(StringTable.GetString63());
                        XElement pointTime = xDocument.XPathSelectElement(StringTable.GetString57());

                        foreach (XElement timeValue in result)
                        {
                            if (timeValue.Value == txtDate.ToString())
                            {
                                XElement pointTimevalue = timeValue.Parent;
                                var resultValue = pointTimevalue.XPathSelectElements(StringTable.GetString64());
                                foreach (XElement changeValue in resultValue)
                                {
                                    XElement pointAmount = changeValue.Parent.XPathSelectElement(StringTable.GetString62());
                                    if (changeValue.Value == strPathName)
                                    {
                                        int Sum = int.Parse(pointAmount.Value);
                                        Sum += 1;
                                        pointAmount.Value = Sum.ToString();
                                        exist = true;
                                    }
                                }
                                pointTime = pointTimevalue;
                            }
                        }
                        if (!exist)
                        {
                            //在XML文件中"使用时间"节点中写入：（使用功能/ 统计/ 查看使用时间）
                            pointTime.Add(new XElement(StringTable.GetString60(),
                                    new XElement(StringTable.GetString61(), strPathName),
                                    new XElement(StringTable.GetString62(), StringTable.GetString27())
                                    ));
                        }
                    }

                    //保存xml文件
                    xDocument.Save(csvFileName);
                }
            }
        }
    }
}
