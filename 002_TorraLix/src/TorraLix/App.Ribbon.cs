using App.Strings;
using Autodesk.Revit.UI;
using Autodesk.Windows;
using System;
using System.Reflection;
using System.Windows.Media.Imaging;

namespace TorraLix
{
    partial class App
    {
        private static void CreateRibbon(UIControlledApplication a)
        {
            bool tabFound = false;
            string agToolsTab = GetTextFromConfig(StringTable.GetString4());
            foreach (RibbonTab tab in ComponentManager.Ribbon.Tabs)
            {
                if (tab.Id == agToolsTab)
                {
                    tabFound = true;
                    Autodesk.Revit.UI.RibbonPanel panel = a.CreateRibbonPanel(StringTable.GetString5());
                    PushButtonData buttonData = new PushButtonData(StringTable.GetString5(), StringTable.GetString6(), Assembly.GetExecutingAssembly().Location, typeof(Command).FullName);
                    buttonData.LargeImage = new BitmapImage(new Uri(StringTable.GetString9()));
                    buttonData.ToolTip = StringTable.GetString8();
                    buttonData.SetContextualHelp(new ContextualHelp(ContextualHelpType.Url, StringTable.GetString10()));
                    panel.AddItem(buttonData);
                }
            }
            if (!tabFound)
                TaskDialog.Show(StringTable.GetString2(), StringTable.GetString11());
        }
    }
}
