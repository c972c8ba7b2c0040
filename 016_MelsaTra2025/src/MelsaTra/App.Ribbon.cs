using Autodesk.Revit.UI;
using Autodesk.Windows;
using System;
using System.Reflection;
using System.Windows.Media.Imaging;
using Resources;

namespace MelsaTra
{
    partial class App
    {
        private static void CreateRibbonButton(UIControlledApplication application)
        {
            bool tabFound = false;
            string agToolsTab = GetXMLValue(StringTable.TargetTabKey());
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
                Autodesk.Revit.UI.TaskDialog.Show(StringTable.ErrorDialogTitle(), StringTable.LibraryMissing());
        }
    }
}
