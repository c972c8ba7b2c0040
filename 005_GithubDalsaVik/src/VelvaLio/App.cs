/*
 * Registers a Revit external application that, at startup, adds a panel with three stacked buttons
 * to a ribbon tab named in the main settings file. The tab must already exist: the code searches
 * the ribbon for it, and if it is absent it shows an error and adds nothing. The first two buttons
 * take their captions from the same external button settings file that SettingsForm edits, and the
 * third is the settings button.
 */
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
            docReadOptions.Load(StringTable.GetMainSettingsPath());
            string tabName = docReadOptions[StringTable.GetSettingsRoot()][StringTable.GetTabNameKey()].InnerText;
            string panelName = docReadOptions[StringTable.GetSettingsRoot()][StringTable.GetPanelKey()].InnerText;

            //判断功能区中是否已存在目标功能区
            foreach (Autodesk.Windows.RibbonTab tab in ribbon.Tabs)
            {
                // Matches on the tab's Id, not on its displayed title.
                if (tab.Id == tabName)
                {
                    isExists = true;
                    break;
                }
            }
            // CreateRibbonPanel needs the tab to exist, so the method stops here. OnStartup still
            // reports success.
            if (!isExists)
            {
                TaskDialog.Show(StringTable.GetErrorTitle(), StringTable.GetLibraryMissing());
                return;
            }

            //创建功能区
            RibbonPanel ribbonPanel = application.CreateRibbonPanel(tabName, panelName);
            // Every button's command class is loaded from this same assembly file.
            string assemblyPath = Assembly.GetExecutingAssembly().Location;

            //1.按参数文件的值创建按钮
            //初始化参数文件
            XmlDocument docReadFileOptions = new XmlDocument();
            docReadFileOptions.Load(StringTable.GetExternalUrlSettingsPath());

            //节点选择
            XmlNodeList RibbonPanelOptions = docReadFileOptions.SelectNodes(StringTable.GetButtonXPath());

            //按钮1参数
            string buttonName1 = RibbonPanelOptions[0][StringTable.GetNameElement()]?.InnerText ?? StringTable.GetDefaultName1();
            string buttonName2 = RibbonPanelOptions[1][StringTable.GetNameElement()]?.InnerText ?? StringTable.GetDefaultName2();

            PushButtonData openFileButton1 = new PushButtonData(StringTable.GetButtonName1(), buttonName1, assemblyPath, StringTable.GetButtonClassName1());
            openFileButton1.Image = new BitmapImage(new Uri(StringTable.GetButtonImage()));
            openFileButton1.ToolTip = StringTable.GetButtonToolTip();
            // One help object is shared by all three buttons.
            ContextualHelp help = new ContextualHelp(ContextualHelpType.Url, StringTable.GetHelpUrl());

            openFileButton1.SetContextualHelp(help);

            //按钮2参数
            PushButtonData openFileButton2 = new PushButtonData(StringTable.GetButtonName2(), buttonName2, assemblyPath, StringTable.GetButtonClassName2());
            openFileButton2.Image = new BitmapImage(new Uri(StringTable.GetButtonImage()));
            openFileButton2.ToolTip = StringTable.GetButtonToolTip();
            openFileButton2.SetContextualHelp(help);

            //设置按钮
            PushButtonData SetButton = new PushButtonData(StringTable.GetSettingsButtonName(), StringTable.GetSettingsButtonText(), assemblyPath, StringTable.GetSettingsButtonClassName());
            SetButton.Image = new BitmapImage(new Uri(StringTable.GetSettingsButtonImage())); //使用指定的路径创建 URI（统一资源标识符）
            SetButton.ToolTip = StringTable.GetSettingsButtonToolTip();
            SetButton.SetContextualHelp(help);

            //将按钮添加到叠放面板
            ribbonPanel.AddStackedItems(openFileButton1, openFileButton2, SetButton);

        }
        public Result OnStartup(UIControlledApplication application)
        {
            AddRibbonPanel(application);
            // Returned whether or not the panel was added.
            return Result.Succeeded;
        }

        public Result OnShutdown(UIControlledApplication application)
        {
            return Result.Succeeded;
        }
    }
}
