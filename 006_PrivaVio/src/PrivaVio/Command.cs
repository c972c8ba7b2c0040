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
    [TransactionAttribute(TransactionMode.Manual)]
    [RegenerationAttribute(RegenerationOption.Manual)]
    public class Command : IExternalCommand
    {
        public Result Execute(ExternalCommandData commandData, ref string message, ElementSet elements)
        {
            UIApplication app = commandData.Application;
            Document doc = app.ActiveUIDocument.Document;
            new UsageLogger(Strings.ToolName(), app.Application.Username);

            string ad = doc.ProjectInformation.Address;
            if (ad == Strings.PlaceholderAddress())
                TaskDialog.Show(Strings.ErrorDialogTitle(), Strings.NoAddressMessage());
            else
            {
                string myLink = Strings.MapSearchUrl();
                ad = ad.Replace(Strings.Space(), Strings.EncodedSpace());
                ad = ad.Replace(Strings.LineBreak(), Strings.EncodedSpace());
                myLink += ad;
                Process.Start(new ProcessStartInfo { FileName = myLink, UseShellExecute = true });
            }
            return Result.Succeeded;
        }
    }
}
