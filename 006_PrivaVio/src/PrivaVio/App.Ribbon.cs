using System;
using System.Reflection;
using System.Windows.Media.Imaging;
using Autodesk.Revit.UI;
using Autodesk.Windows;
using Config;
using TaskDialog = Autodesk.Revit.UI.TaskDialog;

namespace PrivaVio
{
    partial class App
    {
        static void AddLaunchPanel(UIControlledApplication app)
        {
            bool tabFound = false;
            string agToolsTab = GetSetting(Strings.TargetTabIdKey());
            foreach (RibbonTab tab in ComponentManager.Ribbon.Tabs)
            {
                if (tab.Id == agToolsTab)
                {
                    tabFound = true;
                    Autodesk.Revit.UI.RibbonPanel panel = app.CreateRibbonPanel(Strings.SourcePanelName());
                    PushButtonData buttonData = new PushButtonData(Strings.ButtonName(), Strings.ButtonText(), Assembly.GetExecutingAssembly().Location, typeof(Command).FullName);
                    buttonData.LargeImage = new BitmapImage(new Uri(Strings.ButtonImagePath()));
                    buttonData.ToolTip = Strings.ButtonToolTip();
                    buttonData.SetContextualHelp(new ContextualHelp(ContextualHelpType.Url, Strings.HelpUrl()));
                    panel.AddItem(buttonData);
                }
            }
            if (!tabFound)
                TaskDialog.Show(Strings.ErrorDialogTitle(), Strings.LibraryMissingMessage());
        }
    }
}
