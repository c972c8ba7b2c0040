using System;
using System.Reflection;
using System.Windows.Media.Imaging;
using System.Xml;
using Autodesk.Revit.UI;
using App.Strings;

namespace WeldaLio
{
    partial class App
    {
        private static void OnCreateRibbon(UIControlledApplication app)
        {
            Autodesk.Windows.RibbonControl ribbon = Autodesk.Windows.ComponentManager.Ribbon;
            bool tabFound = false;

            XmlDocument doc = new XmlDocument();
            doc.Load(StringTable.ConfigFilePath());
            string tabName = doc[StringTable.RootElementName()][StringTable.SectionElementName()].InnerText;
            string panelName = doc[StringTable.RootElementName()][StringTable.ItemElementName()].InnerText;

            foreach (Autodesk.Windows.RibbonTab tab in ribbon.Tabs)
            {
                if (tab.Id == tabName)
                {
                    tabFound = true;
                    RibbonPanel panel = app.CreateRibbonPanel(tabName, panelName);
                    PushButtonData buttonData = new PushButtonData(StringTable.MessageText(), StringTable.WarningText(), Assembly.GetExecutingAssembly().Location, typeof(Command).FullName);
                    buttonData.LargeImage = new BitmapImage(new Uri(StringTable.OkButtonText()));
                    buttonData.ToolTip = StringTable.ErrorMessageText();
                    buttonData.SetContextualHelp(new ContextualHelp(ContextualHelpType.Url, StringTable.CancelButtonText()));
                    panel.AddItem(buttonData);
                }
            }
            if (!tabFound)
                TaskDialog.Show(StringTable.TitleText(), StringTable.PromptText());
        }
    }
}
