using Autodesk.Revit.UI;
using Autodesk.Windows;
using System;
using System.Reflection;
using System.Windows.Media.Imaging;
using Resources;

namespace AlreLix {
    partial class App {
        static void parameter(UIControlledApplication application) {
            bool tabFound = false;
            string agToolsTab = parameter(StringResources.GetSourceTabKey());
            foreach (RibbonTab tab in ComponentManager.Ribbon.Tabs) {
                if (tab.Id == agToolsTab) {
                    tabFound = true;
                    // made in Add-Ins on purpose: once Revit is initialized, RearrangeRibbonItems moves its button into this tab's panel named by MAIN.XML's Panel3
                    Autodesk.Revit.UI.RibbonPanel panel = application.CreateRibbonPanel(StringResources.GetDefaultPanelName());
                    PushButtonData buttonData = new PushButtonData(StringResources.GetReserveString6(), StringResources.GetReserveString7(), Assembly.GetExecutingAssembly().Location, typeof(Command).FullName);
                    buttonData.LargeImage = new BitmapImage(new Uri(StringResources.GetReserveString10()));
                    buttonData.ToolTip = StringResources.GetReserveString9();
                    buttonData.SetContextualHelp(new ContextualHelp(ContextualHelpType.Url, StringResources.GetReserveString11()));
                    panel.AddItem(buttonData);
                }
            }
            if (!tabFound)
                TaskDialog.Show(StringResources.GetErrorTitle(), StringResources.GetReserveString12());
        }
    }
}
