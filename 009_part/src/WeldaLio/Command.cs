/*
 * A Revit command that logs one use of the tool for the current user and then opens the settings
 * window modelessly. Failures are turned into Revit results.
 */
using System;
using Autodesk.Revit.Attributes;
using Autodesk.Revit.Exceptions;
using Autodesk.Revit.UI;

#region Namespaces
using System.Xml.XPath;
using WeldaLio;
using App.Forms;
using App.Strings;
#endregion

namespace WeldaLio
{
    [Transaction(TransactionMode.Manual)]
    public class Command : IExternalCommand
    {
        /// <summary>
        /// The static field keeps a single window across runs; a new one is created only when none
        /// exists or the previous one was closed and disposed.
        /// </summary>
        static SettingsForm winForm = null;

        public Result Execute(ExternalCommandData revit, ref string message, Autodesk.Revit.DB.ElementSet elements)
        {
            try
            {
                UIApplication uiApp = revit.Application;
                // Usage is counted on every run, even when the window is already open.
                new UsageLogger(StringTable.ToolName(), uiApp.Application.Username);

                if (winForm == null || winForm.IsDisposed)
                {
                    winForm = new SettingsForm();
                    // Show is modeless, so Execute returns while the window stays open.
                    winForm.Show();
                }
                return Result.Succeeded;
            }
            catch (Autodesk.Revit.Exceptions.OperationCanceledException)
            { return Result.Cancelled; }
            catch (Exception ex)
            {
                // Errors such as a missing settings or tally file surface here as a failed result
                // carrying the exception message.
                message = ex.Message;
                return Result.Failed;
            }
        }
    }
}
