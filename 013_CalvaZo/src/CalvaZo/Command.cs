/*
 * Implements the ribbon command. Each invocation first records a usage entry through UsageTracker,
 * using the product name and the Revit username. It then launches the program path from
 * StringTable through the shell.
 */
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using Autodesk.Revit.Attributes;
using System.Diagnostics;
using CalvaZo;
using System.Xml.XPath;
using Resources;
using Tracking;
using Path = System.IO.Path;

namespace CalvaZo
{
    [TransactionAttribute(TransactionMode.Manual)]
    public class Command : IExternalCommand
    {
        public Result Execute(ExternalCommandData commandData, ref string message, ElementSet elements)
        {

            UIApplication uiapp = commandData.Application;

            // The constructor does all the logging, so the instance is discarded. An exception
            // thrown there leaves Execute before the program is started.
            new UsageTracker(StringTable.GetProductName(), uiapp.Application.Username);

            // With UseShellExecute set to true, the operating system opens the path through its
            // file association, so the path need not be an executable.
            Process.Start(new ProcessStartInfo(StringTable.GetProgramPath()) { UseShellExecute = true }); //Starting the calculator.

            return Result.Succeeded;
        }
    }
}
