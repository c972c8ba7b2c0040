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

            UsageLogger us = new UsageLogger(StringTable.GetString26(), uiApp.Application.Username);
            string arg = "";

            // Load the XML file
            XmlDocument xmlDoc = new XmlDocument();
            xmlDoc.Load(StringTable.GetString6());

            foreach (XmlNode node in xmlDoc[StringTable.GetString1()][StringTable.GetString28()].ChildNodes)
            {
                if (node[StringTable.GetString29()].InnerText.Equals(StringTable.GetString30()))
                {
                    arg = node[StringTable.GetString31()].InnerText;
                }

            }

            using Process cmd = new Process();
            cmd.StartInfo.FileName = StringTable.GetString32();
            cmd.StartInfo.Arguments = StringTable.GetString33() + arg + StringTable.GetString33();
            cmd.Start();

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
           
            UsageLogger us = new UsageLogger(StringTable.GetString34(), uiApp.Application.Username);
            string arg = "";

            // Load the XML file
            XmlDocument xmlDoc = new XmlDocument();
            xmlDoc.Load(StringTable.GetString6());

            foreach (XmlNode node in xmlDoc[StringTable.GetString1()][StringTable.GetString28()].ChildNodes)
            {
                if (node[StringTable.GetString29()].InnerText.Equals(StringTable.GetString35()))
                {
                    arg = node[StringTable.GetString31()].InnerText;
                }
            }

            using Process cmd = new Process();
            cmd.StartInfo.FileName = StringTable.GetString32();
            cmd.StartInfo.Arguments = StringTable.GetString33() + arg + StringTable.GetString33();
            cmd.Start();

            return Result.Succeeded;
        }

    }
    #endregion
    [TransactionAttribute(TransactionMode.Manual)]
    [Regeneration(RegenerationOption.Manual)]
    #region "CONFIG_Button"
    public class Command_PC_Settings : IExternalCommand
    {
        static SettingsForm f1;
        public Result Execute(ExternalCommandData data, ref string message, ElementSet elements)
        {
            UIApplication uiApp = data.Application;
            string username = uiApp.Application.Username;

            UsageLogger us = new UsageLogger(StringTable.GetString22(), username);
            if (f1 == null || f1.IsDisposed)
            {
                f1 = new SettingsForm();
                f1.Show();
            }

            return Result.Succeeded;
        }
        

    }
    #endregion
}
