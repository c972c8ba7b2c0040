/*
 * Opens the URL settings window without blocking Revit and keeps at most one instance of it alive
 * across runs of the command.
 */
using System.Windows.Forms;
using Autodesk.Revit.Attributes;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using App.Strings;

namespace VelvaLio
{
    [Transaction(TransactionMode.Manual)]
    [Regeneration(RegenerationOption.Manual)]
    public class Command_URL_Settings : IExternalCommand
    {
        /// <summary>
        /// Static, so the form reference survives between Execute calls.
        /// </summary>
        static Support.SettingsForm settingForm;

        public Result Execute(ExternalCommandData commandData, ref string message, ElementSet elements)
        {
            UIApplication uiApp = commandData.Application;
            new Support.UsageLogger(StringTable.GetSettingsToolName(), uiApp.Application.Username);

            // A closed form is disposed, so a new form is made. While one is still open, the
            // command does nothing more.
            if (settingForm == null || settingForm.IsDisposed)
            {
                settingForm = new Support.SettingsForm();
                settingForm.Show();
            }
            return Result.Succeeded;
        }
    }
}
