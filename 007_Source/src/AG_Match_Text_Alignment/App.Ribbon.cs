using System;
using System.Reflection;
using System.Windows.Media.Imaging;
using Autodesk.Revit.UI;
using Autodesk.Windows;
using Support;

namespace AG_Match_Text_Alignment
{
    partial class App
    {
        static void AddRibbonPanel(UIControlledApplication application)
        {
            bool tabFound = false;
            string agToolsTab = ReadSetting(ResourceStrings.GetTargetTabElement());
            foreach (RibbonTab tab in ComponentManager.Ribbon.Tabs)
            {
                if (tab.Id == agToolsTab)
                {
                    tabFound = true;
                    Autodesk.Revit.UI.RibbonPanel panel = application.CreateRibbonPanel(ResourceStrings.GetPanelName());
                    PushButtonData buttonData = new PushButtonData(ResourceStrings.GetButtonName(), ResourceStrings.GetButtonText(), Assembly.GetExecutingAssembly().Location, typeof(Command).FullName);
                    buttonData.LargeImage = new BitmapImage(new Uri(ResourceStrings.GetButtonImage()));
                    buttonData.ToolTip = ResourceStrings.GetButtonToolTip();
                    buttonData.SetContextualHelp(new ContextualHelp(ContextualHelpType.Url, ResourceStrings.GetHelpUrl()));
                    panel.AddItem(buttonData);
                }
            }
            if (!tabFound)
                TaskDialog.Show(ResourceStrings.GetDialogTitle(), ResourceStrings.GetLibraryMissing());
        }
    }
}
