using System;
using System.Drawing;
using System.Reflection;
using System.Windows.Media.Imaging;
using System.Xml;
using System.Xml.XPath;
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Events;
using Autodesk.Revit.UI;
using App.Strings;

namespace VelvaLio
{
    internal class App : IExternalApplication
    {
        private static void AddRibbonPanel(UIControlledApplication application)
        {
            //获取应用程序功能区
            Autodesk.Windows.RibbonControl ribbon = Autodesk.Windows.ComponentManager.Ribbon;
            bool isExists = false;

            //读取参数文件，得到相关参数内容
            XmlDocument docReadOptions = new XmlDocument();
            docReadOptions.Load(StringTable.GetString0());
            string ribbonName = docReadOptions[StringTable.GetString1()][StringTable.GetString2()].InnerText;
            string ribbonPaneltext = docReadOptions[StringTable.GetString1()][StringTable.GetString3()].InnerText;

            //判断功能区中是否已存在目标功能区
            foreach (Autodesk.Windows.RibbonTab tab in ribbon.Tabs)
            {
                if (tab.Id == ribbonName)
                {
                    isExists = true;
                    break;
                }
            }
            if (!isExists)
            {
                TaskDialog.Show(StringTable.GetString4(), StringTable.GetString5());
                return;
            }

            //创建功能区
            RibbonPanel ribbonPanel1 = application.CreateRibbonPanel(ribbonName, ribbonPaneltext);
            string str = Assembly.GetExecutingAssembly().Location;

            //1.按参数文件的值创建按钮
            //初始化参数文件
            XmlDocument docReadFileOptions = new XmlDocument();
            docReadFileOptions.Load(StringTable.GetString6());
            string setXmlsubString = docReadFileOptions.OuterXml;

            //节点选择
            XmlNodeList RibbonPanelOptions = docReadFileOptions.SelectNodes(StringTable.GetString7());

            //按钮1参数
            string buttonName1 = RibbonPanelOptions[0][StringTable.GetString8()]?.InnerText ?? StringTable.GetString9();
            string buttonName2 = RibbonPanelOptions[1][StringTable.GetString8()]?.InnerText ?? StringTable.GetString10();

            PushButtonData openFileButton1 = new PushButtonData(StringTable.GetString11(), buttonName1, str, StringTable.GetString12());
            openFileButton1.Image = new BitmapImage(new Uri(StringTable.GetString13()));
            openFileButton1.ToolTip = StringTable.GetString14();
            ContextualHelp ch = new ContextualHelp(ContextualHelpType.Url, StringTable.GetString15());

            openFileButton1.SetContextualHelp(ch);

            //按钮2参数
            PushButtonData createFolderButton = new PushButtonData(StringTable.GetString16(), buttonName2, str, StringTable.GetString17());
            createFolderButton.Image = new BitmapImage(new Uri(StringTable.GetString13()));
            createFolderButton.ToolTip = StringTable.GetString14();
            createFolderButton.SetContextualHelp(ch);

            //设置按钮
            PushButtonData SetButton = new PushButtonData(StringTable.GetString18(), StringTable.GetString19(), str, StringTable.GetString20());
            SetButton.Image = new BitmapImage(new Uri(StringTable.GetString21())); //使用指定的路径创建 URI（统一资源标识符）
            SetButton.ToolTip = StringTable.GetString22();
            SetButton.SetContextualHelp(ch);

            //将按钮添加到叠放面板
            ribbonPanel1.AddStackedItems(openFileButton1, createFolderButton, SetButton);

        }
        public Result OnStartup(UIControlledApplication application)
        {
            AddRibbonPanel(application);
            return Result.Succeeded;
        }

        public Result OnShutdown(UIControlledApplication application)
        {
            return Result.Succeeded;
        }
    }
}
