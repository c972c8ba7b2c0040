/*
 * Revit command that constructs a UsageLogger with the tool name and current user name, then shows
 * the options dialog with a new LengthSumHandler and reports success.
 */
using App.Dialogs;
using App.Strings;
using Autodesk.Revit.ApplicationServices;
using Autodesk.Revit.Attributes;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using Autodesk.Revit.UI.Selection;

namespace TorraLix
{
    [Transaction(TransactionMode.Manual)]
    [Regeneration(RegenerationOption.Manual)]
    public class Command : IExternalCommand
    {
        public Autodesk.Revit.UI.Result Execute(
      ExternalCommandData commandData,
      ref string message,
      ElementSet element_Set)
        {
            UIApplication uiApplication = commandData.Application;
            new UsageLogger(StringTable.GetToolName(), uiApplication.Application.Username);
            new OptionsDialog(new LengthSumHandler()).Show();
            return Autodesk.Revit.UI.Result.Succeeded;
        }
    }
}
