using System;

using Autodesk.Revit.UI;
using Autodesk.Revit.DB;
using Autodesk.Revit.Attributes;
using System.Diagnostics;
using UsageTracking;
using System.Xml;
using Autodesk.Revit.ApplicationServices;
using Strings;

namespace AG_External_PC
{
    [Transaction(TransactionMode.Manual)]
    [Regeneration(RegenerationOption.Manual)]
    #region "PC_Button"
    public class Command_PC_1 : IExternalCommand
    {
        public Result Execute(ExternalCommandData data, ref string message, ElementSet elements)
        {
            UIApplication uiApp = data.Application;

            new UsageLogger(StringTable.GetToolName1(), uiApp.Application.Username);
            string arg = "";

            // Load the XML file
            XmlDocument xmlDoc = new XmlDocument();
            xmlDoc.Load(StringTable.GetExternalPcSettingsPath());

            foreach (XmlNode node in xmlDoc[StringTable.GetSettingsRoot()][StringTable.GetButtonsElement()].ChildNodes)
            {
                if (node[StringTable.GetKeyElement()].InnerText.Equals(StringTable.GetOne()))
                {
                    arg = node[StringTable.GetPathElement()].InnerText;
                }

            }

            using Process explorer = new Process();
            explorer.StartInfo.FileName = StringTable.GetExplorerProgram();
            explorer.StartInfo.Arguments = StringTable.GetQuote() + arg + StringTable.GetQuote();
            explorer.Start();

            return Result.Succeeded;
        }

    }
    #endregion
    [TransactionAttribute(TransactionMode.Manual)]
    [Regeneration(RegenerationOption.Manual)]
    #region "PC_LOGIC_Button"
    public class Command_PC_2 : IExternalCommand
    {
        public Result Execute(ExternalCommandData data, ref string message, ElementSet elements)
        {
            UIApplication uiApp = data.Application;
           
            new UsageLogger(StringTable.GetToolName2(), uiApp.Application.Username);
            string arg = "";

            // Load the XML file
            XmlDocument xmlDoc = new XmlDocument();
            xmlDoc.Load(StringTable.GetExternalPcSettingsPath());

            foreach (XmlNode node in xmlDoc[StringTable.GetSettingsRoot()][StringTable.GetButtonsElement()].ChildNodes)
            {
                if (node[StringTable.GetKeyElement()].InnerText.Equals(StringTable.GetKey2()))
                {
                    arg = node[StringTable.GetPathElement()].InnerText;
                }
            }

            using Process explorer = new Process();
            explorer.StartInfo.FileName = StringTable.GetExplorerProgram();
            explorer.StartInfo.Arguments = StringTable.GetQuote() + arg + StringTable.GetQuote();
            explorer.Start();

            return Result.Succeeded;
        }

    }
    #endregion
    [TransactionAttribute(TransactionMode.Manual)]
    [Regeneration(RegenerationOption.Manual)]
    #region "CONFIG_Button"
    public class Command_PC_Settings : IExternalCommand
    {
        static SettingsForm settingsForm;
        public Result Execute(ExternalCommandData data, ref string message, ElementSet elements)
        {
            UIApplication uiApp = data.Application;
            string username = uiApp.Application.Username;

            new UsageLogger(StringTable.GetSettingsToolName(), username);
            if (settingsForm == null || settingsForm.IsDisposed)
            {
                settingsForm = new SettingsForm();
                settingsForm.Show();
            }

            return Result.Succeeded;
        }
        

    }
    #endregion
}
