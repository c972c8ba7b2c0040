using System;
using System.Reflection;
using System.Windows.Media.Imaging;
using Autodesk.Revit.UI;
using Autodesk.Windows;
using Strings;

namespace AG_Quick_Image
{
    internal partial class App
    {
        private static void AddRibbonPanel(UIControlledApplication application)
        {
            bool tabFound = false;
            string agToolsTab = ReadConfig(StringTable.TargetTabSettingKey());
            foreach (RibbonTab tab in ComponentManager.Ribbon.Tabs)
            {
                if (tab.Id == agToolsTab)
                {
                    tabFound = true;
                    Autodesk.Revit.UI.RibbonPanel panel = application.CreateRibbonPanel(StringTable.DefaultPanelName());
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
