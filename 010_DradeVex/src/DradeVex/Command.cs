namespace DradeVex
{
    #region Namespaces
    using System;
    using System.Collections.Generic;
    using System.Windows;
    using Autodesk.Revit.Attributes;
    using Autodesk.Revit.ApplicationServices;
    using Autodesk.Revit.Exceptions;
    using Autodesk.Revit.DB;
    using Autodesk.Revit.UI;
    using Autodesk.Revit.UI.Selection;
    #endregion // Namespaces

    [TransactionAttribute(TransactionMode.Manual)]
    [RegenerationAttribute(RegenerationOption.Manual)]
    public class Command : IExternalCommand
    {
        public Result Execute(
          ExternalCommandData commandData,
          ref string message,
          ElementSet elements)
        {


            try
            {
                new Licensing.LicenseChecker(Strings.StringTable.GetToolName(), commandData.Application.Application.Username);
                Document doc = commandData.Application.ActiveUIDocument.Document;
                UIDocument uidoc = commandData.Application.ActiveUIDocument;


                var activeView = doc.ActiveView;
                //get viewports
                FilteredElementCollector viewSheetCollector = new FilteredElementCollector(doc)
                    .OfClass(typeof(ViewSheet));

                // loop all viewsheets
                foreach (ViewSheet sheet in viewSheetCollector)
                {
                    //get viewports
                    ICollection<ElementId> viewportIds =
                        sheet.GetAllViewports();
                    foreach (ElementId viewportId in viewportIds)
                    {
                        // get viewport elements and check if this viewport
                        // refers to our assigned view.
                        Viewport viewport = doc.GetElement(viewportId) as Viewport;

                        if (viewport.ViewId == activeView.Id)
                        {
                            ViewSheet viewSheet = doc.GetElement(sheet.Id) as ViewSheet;

                            uidoc.ActiveView = viewSheet;
                        }

                    }

                }
            }
            catch (Autodesk.Revit.Exceptions.OperationCanceledException)
            {
                return Result.Cancelled;
            }
            catch (Exception ex)
            {
                message = ex.Message;
                return Result.Failed;
            }

            return Result.Succeeded;
        }

    }
}

namespace Licensing
{
    #region Namespaces
    using Autodesk.Revit.DB;
    using Autodesk.Revit.UI.Selection;
    #endregion // Namespaces

    public class CategoryFilter : ISelectionFilter
    {
        public bool AllowElement(Element elem)
        {
            if (elem.Category != null && elem.Category.Id.Value.Equals(-2000510L))
                return true;


            return false;

        }

        public bool AllowReference(Reference reference, XYZ position)
        {
            return false;
        }
    }
}
