using Autodesk.Revit.UI;
using Autodesk.Windows;
using System;
using System.Reflection;
using System.Windows.Media.Imaging;
using Resources;

namespace DorviTia
{
    partial class App
    {
        private static void CreateRibbon(UIControlledApplication application)
        {
            bool tabFound = false;
            string agToolsTab = ReadXML(Strings.GetTargetTabKey());
            foreach (RibbonTab tab in ComponentManager.Ribbon.Tabs)
            {
                if (tab.Id == agToolsTab)
                {
                    tabFound = true;
                    Autodesk.Revit.UI.RibbonPanel panel = application.CreateRibbonPanel(Strings.GetDefaultPanelName());
                    PushButtonData buttonData = new PushButtonData(Strings.GetButtonName(), Strings.GetButtonText(), Assembly.GetExecutingAssembly().Location, typeof(Command).FullName);
                    buttonData.LargeImage = new BitmapImage(new Uri(Strings.GetButtonImage()));
                    buttonData.ToolTip = Strings.GetButtonToolTip();
                    buttonData.SetContextualHelp(new ContextualHelp(ContextualHelpType.Url, Strings.GetHelpUrl()));
                    panel.AddItem(buttonData);
                }
            }
            if (!tabFound)
                TaskDialog.Show(Strings.GetDialogTitle(), Strings.GetLibraryMissing());
        }
    }
}
