using Autodesk.Revit.UI;
using Autodesk.Windows;
using System;
using System.Reflection;
using System.Windows.Media.Imaging;
using ZenbeNex.Common;

namespace ZenbeNex
{
    internal partial class App
    {
        private static void CreateRibbon(UIControlledApplication application)
        {
            bool tabFound = false;
            string agToolsTab = GetXmlSettingValue(Strings.TabSettingName());
            foreach (RibbonTab tab in ComponentManager.Ribbon.Tabs)
            {
                if (tab.Id == agToolsTab)
                {
                    tabFound = true;
                    Autodesk.Revit.UI.RibbonPanel panel = application.CreateRibbonPanel(Strings.SourcePanelName());
                    PushButtonData buttonData = new PushButtonData(Strings.ButtonName(), Strings.ButtonText(), Assembly.GetExecutingAssembly().Location, typeof(Command).FullName);
                    buttonData.LargeImage = new BitmapImage(new Uri(Strings.ButtonImage()));
                    buttonData.ToolTip = Strings.ButtonToolTip();
                    buttonData.SetContextualHelp(new ContextualHelp(ContextualHelpType.Url, Strings.HelpUrl()));
                    panel.AddItem(buttonData);
                }
            }
            if (!tabFound)
                TaskDialog.Show(Strings.MessageTitle(), Strings.LibraryMissing());
        }
    }
}
