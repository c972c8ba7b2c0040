using Autodesk.Revit.UI;
using Autodesk.Windows;
using System;
using System.Reflection;
using System.Windows.Media.Imaging;
using Resources;

namespace AlreLix {
    partial class App {
        static void CreateRibbon(UIControlledApplication application) {
            bool tabFound = false;
            string agToolsTab = GetSetting(StringResources.GetTabNameKey());
            foreach (RibbonTab tab in ComponentManager.Ribbon.Tabs) {
                if (tab.Id == agToolsTab) {
                    tabFound = true;
                    // made in Add-Ins on purpose: once Revit is initialized, RearrangeRibbonItems moves its button into this tab's panel named by MAIN.XML's Panel3
                    Autodesk.Revit.UI.RibbonPanel panel = application.CreateRibbonPanel(StringResources.GetDefaultPanelName());
                    PushButtonData buttonData = new PushButtonData(StringResources.GetButtonName(), StringResources.GetButtonText(), Assembly.GetExecutingAssembly().Location, typeof(Command).FullName);
                    buttonData.LargeImage = new BitmapImage(new Uri(StringResources.GetButtonImage()));
                    buttonData.ToolTip = StringResources.GetButtonToolTip();
                    buttonData.SetContextualHelp(new ContextualHelp(ContextualHelpType.Url, StringResources.GetHelpUrl()));
                    panel.AddItem(buttonData);
                }
            }
            if (!tabFound)
                TaskDialog.Show(StringResources.GetErrorTitle(), StringResources.GetLibraryMissing());
        }
    }
}
