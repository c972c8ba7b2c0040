using Autodesk.Revit.UI;
using Autodesk.Windows;
using System;
using System.Reflection;
using System.Windows.Media.Imaging;
using Resources;

namespace CalvaZo
{
    partial class App
    {
        private static void CreateRibbonPanel(UIControlledApplication application)
        {
            bool tabFound = false;
            string agToolsTab = GetSetting(StringTable.GetTargetTabId());
            foreach (RibbonTab tab in ComponentManager.Ribbon.Tabs)
            {
                if (tab.Id == agToolsTab)
                {
                    tabFound = true;
                    Autodesk.Revit.UI.RibbonPanel panel = application.CreateRibbonPanel(StringTable.GetPanelName());
                    PushButtonData buttonData = new PushButtonData(StringTable.GetReservedText1(), StringTable.GetReservedText2(), Assembly.GetExecutingAssembly().Location, typeof(Command).FullName);
                    buttonData.LargeImage = new BitmapImage(new Uri(StringTable.GetReservedText5()));
                    buttonData.ToolTip = StringTable.GetReservedText4();
                    buttonData.SetContextualHelp(new ContextualHelp(ContextualHelpType.Url, StringTable.GetReservedText6()));
                    panel.AddItem(buttonData);
                }
            }
            if (!tabFound)
                TaskDialog.Show(StringTable.GetErrorTitle(), StringTable.GetReservedText7());
        }
    }
}
