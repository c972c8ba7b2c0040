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
            string tabName = doc[StringTable.RootElementName()][StringTable.TabNameKey()].InnerText;
            string panelName = doc[StringTable.RootElementName()][StringTable.PanelKey()].InnerText;

            foreach (Autodesk.Windows.RibbonTab tab in ribbon.Tabs)
            {
                if (tab.Id == tabName)
                {
                    tabFound = true;
                    RibbonPanel panel = app.CreateRibbonPanel(tabName, panelName);
                    PushButtonData buttonData = new PushButtonData(StringTable.ButtonName(), StringTable.ButtonText(), Assembly.GetExecutingAssembly().Location, typeof(Command).FullName);
                    buttonData.LargeImage = new BitmapImage(new Uri(StringTable.ButtonImage()));
                    buttonData.ToolTip = StringTable.ButtonToolTip();
                    buttonData.SetContextualHelp(new ContextualHelp(ContextualHelpType.Url, StringTable.HelpUrl()));
                    panel.AddItem(buttonData);
                }
            }
            if (!tabFound)
                TaskDialog.Show(StringTable.ErrorTitle(), StringTable.LibraryMissing());
        }
    }
}
