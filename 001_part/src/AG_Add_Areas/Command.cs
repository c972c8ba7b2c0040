using App.Resources;
using App.Usage;
using Autodesk.Revit.Attributes;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;

namespace AG_Add_Areas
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
            new OptionsForm(new OptionsHandler()).Show();
            return Autodesk.Revit.UI.Result.Succeeded;
        }
    }
}
