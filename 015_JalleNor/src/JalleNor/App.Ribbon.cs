using Autodesk.Revit.UI;
using Autodesk.Windows;
using System;
using System.Reflection;
using System.Windows.Media.Imaging;
using Resources;

namespace JalleNor
{
    partial class App
    {
        private static void CreateRibbon(UIControlledApplication application)
        {
            bool tabFound = false;
            string agToolsTab = GetData(StringTable.GetTabNameKey());
            foreach (RibbonTab tab in ComponentManager.Ribbon.Tabs)
            {
                if (tab.Id == agToolsTab)
                {
                    tabFound = true;
                    Autodesk.Revit.UI.RibbonPanel panel = application.CreateRibbonPanel(StringTable.GetPanelTitle());
                    PushButtonData buttonData = new PushButtonData(StringTable.GetButtonName(), StringTable.GetButtonText(), Assembly.GetExecutingAssembly().Location, typeof(Command).FullName);
                    buttonData.LargeImage = new BitmapImage(new Uri(StringTable.GetButtonImage()));
                    buttonData.ToolTip = StringTable.GetHelpText();
                    buttonData.SetContextualHelp(new ContextualHelp(ContextualHelpType.Url, StringTable.GetHelpUrl()));
                    panel.AddItem(buttonData);
                }
            }
            if (!tabFound)
                TaskDialog.Show(StringTable.GetErrorTitle(), StringTable.GetLibraryMissing());
        }
    }
}
