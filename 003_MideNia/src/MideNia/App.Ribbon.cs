using System;
using System.Reflection;
using System.Windows.Media.Imaging;

namespace MideNia
{
    internal partial class App
    {
        static void SetUpApplication(Autodesk.Revit.UI.UIControlledApplication application)
        {
            bool tabFound = false;
            string agToolsTab = ReadConfigValue(Resources.StringTable.GetTabNameKey());
            foreach (Autodesk.Windows.RibbonTab tab in Autodesk.Windows.ComponentManager.Ribbon.Tabs)
            {
                if (tab.Id == agToolsTab)
                {
                    tabFound = true;
                    Autodesk.Revit.UI.RibbonPanel panel = application.CreateRibbonPanel(Resources.StringTable.GetDefaultPanelName());
                    Autodesk.Revit.UI.PushButtonData buttonData = new Autodesk.Revit.UI.PushButtonData(Resources.StringTable.GetButtonName(), Resources.StringTable.GetButtonText(), Assembly.GetExecutingAssembly().Location, typeof(Command).FullName);
                    buttonData.LargeImage = new BitmapImage(new Uri(Resources.StringTable.GetButtonImage()));
                    buttonData.ToolTip = Resources.StringTable.GetButtonToolTip();
                    buttonData.SetContextualHelp(new Autodesk.Revit.UI.ContextualHelp(Autodesk.Revit.UI.ContextualHelpType.Url, Resources.StringTable.GetHelpUrl()));
                    panel.AddItem(buttonData);
                }
            }
            if (!tabFound)
                Autodesk.Revit.UI.TaskDialog.Show(Resources.StringTable.GetErrorTitle(), Resources.StringTable.GetLibraryMissing());
        }
    }
}
