/*
 * Ribbon command that first records a use through UsageLogger, then reads the project address. If
 * the address equals the placeholder text, it shows a message. Otherwise it appends the address to
 * the map search URL, after replacing spaces and line breaks, and opens the result through the
 * shell.
 */
#region Namespaces

using System;
using Autodesk.Revit.UI;
using Autodesk.Revit.DB;
using Autodesk.Revit.Attributes;
using System.Diagnostics;
using Tracking;
using Config;
#endregion

namespace PrivaVio
{
    /// <summary>
    /// Manual transaction mode is enough here, since the command only reads project information and
    /// never opens a transaction.
    /// </summary>
    [TransactionAttribute(TransactionMode.Manual)]
    [RegenerationAttribute(RegenerationOption.Manual)]
    public class Command : IExternalCommand
    {
        public Result Execute(ExternalCommandData commandData, ref string message, ElementSet elements)
        {
            UIApplication app = commandData.Application;
            Document doc = app.ActiveUIDocument.Document;
            // The constructor does all the logging and the object is then discarded. It reads the
            // config without a catch, so a config error throws out of Execute before the address
            // is read.
            new UsageLogger(Strings.ToolName(), app.Application.Username);

            string address = doc.ProjectInformation.Address;
            if (address == Strings.PlaceholderAddress())
                TaskDialog.Show(Strings.ErrorDialogTitle(), Strings.NoAddressMessage());
            else
            {
                string url = Strings.MapSearchUrl();
                // For "A B" followed by a line break and "C", the next two lines produce "A",
                // EncodedSpace, "B", EncodedSpace, "C". All other characters are appended to the
                // URL unchanged.
                address = address.Replace(Strings.Space(), Strings.EncodedSpace());
                address = address.Replace(Strings.LineBreak(), Strings.EncodedSpace());
                url += address;
                // UseShellExecute must be true for a URL to open in its default handler, because
                // on .NET Core the default is false.
                Process.Start(new ProcessStartInfo { FileName = url, UseShellExecute = true });
            }
            return Result.Succeeded;
        }
    }
}
