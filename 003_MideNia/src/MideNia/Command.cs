/*
 * A ribbon command that logs one use of the tool under the current Revit user name, then opens the
 * donation address with the shell's default handler.
 */
using Autodesk.Revit.Attributes;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using System.Xml.XPath;

namespace MideNia
{
  [Transaction(TransactionMode.Manual)]
  [Regeneration(RegenerationOption.Manual)]
  public class Command : IExternalCommand
  {
        public Result Execute(ExternalCommandData commandData, ref string message, ElementSet elements)
        { 
            UIApplication uiApp = commandData.Application;

            string userName = uiApp.Application.Username;

            // The constructor does all the logging; the object is not kept, and if it throws,
            // Execute exits before the address opens.
            new Logging.DonationLog(Resources.StringTable.GetToolName(), userName);

            // open an external link
            System.Diagnostics.Process.Start(new System.Diagnostics.ProcessStartInfo
            {
                FileName = Resources.StringTable.GetDonationUrl(),
                UseShellExecute = true
            });

            return Result.Succeeded;
        }
    }
}
