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
            string agToolsTab = GetTextFromConfig(StringTable.GetTabNameKey());
            foreach (RibbonTab tab in ComponentManager.Ribbon.Tabs)
            {
                if (tab.Id == agToolsTab)
                {
                    tabFound = true;
                    Autodesk.Revit.UI.RibbonPanel panel = a.CreateRibbonPanel(StringTable.GetInternalName());
                    PushButtonData buttonData = new PushButtonData(StringTable.GetInternalName(), StringTable.GetButtonText(), Assembly.GetExecutingAssembly().Location, typeof(Command).FullName);
                    buttonData.LargeImage = new BitmapImage(new Uri(StringTable.GetButtonImage()));
                    buttonData.ToolTip = StringTable.GetButtonToolTip();
                    buttonData.SetContextualHelp(new ContextualHelp(ContextualHelpType.Url, StringTable.GetHelpUrl()));
                    panel.AddItem(buttonData);
                }
            }
            if (!tabFound)
                TaskDialog.Show(StringTable.GetErrorTitle(), StringTable.GetLibraryMissing());
        }
    }
}
