/*
 * Revit command that counts one use of the product in the per-user tally file and then hands the
 * manual path to the shell to open.
 */
using System.Diagnostics;
using Autodesk.Revit.UI;
using Autodesk.Revit.Attributes;
using Autodesk.Windows;
using Autodesk.Revit.DB;
using Resources;

namespace AlreLix
{
    [Transaction(TransactionMode.Manual)]
    [Regeneration(RegenerationOption.Manual)]
    public class Command : Autodesk.Revit.UI.IExternalCommand
    {        
        public Autodesk.Revit.UI.Result Execute(
            ExternalCommandData commandData,
            ref string message,
            Autodesk.Revit.DB.ElementSet elements)
        {
            UIApplication uiapp = commandData.Application;
            // The UsageCounter constructor does the counting as a side effect. If it throws, the
            // exception leaves Execute before the manual is opened.
            new UsageTracking.UsageCounter(StringResources.GetProductName(), uiapp.Application.Username);
            string manualUrl = StringResources.GetManualPath();

            ProcessStartInfo startInfo = new ProcessStartInfo
            {
                FileName = manualUrl,
                UseShellExecute = true
            };
            // With shell execution the system picks the program for the path. Start may return
            // null when no new process is created, hence the null-conditional Dispose.
            Process.Start(startInfo)?.Dispose();
            return Result.Succeeded;
        }
    }
}
