/*
 * Renumbers the viewports on the active sheet in the order the user picks them. Execute logs
 * usage, requires a sheet view, gathers its viewports and asks for a starting number. Inside one
 * transaction it then assigns that number to each picked viewport and advances it with
 * LabelIncrementer.NextLabel.
 */
using Autodesk.Revit.Attributes;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using Autodesk.Revit.UI.Selection;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.XPath;
using Helpers;
using Resources;

namespace DorviTia
{
    /// <summary>
    /// Main Init of the Plugin 
    /// </summary>
    [Transaction(TransactionMode.Manual)]
    [Regeneration(RegenerationOption.Manual)]
    public class Command : IExternalCommand
    {
        /// <summary>
        /// Entry Point
        /// </summary>
        public Autodesk.Revit.UI.Result Execute(ExternalCommandData commandData, ref string message, ElementSet elements)
        {
            string currentNumber;
            UIApplication uiapp = commandData.Application;
            UIDocument uidoc = uiapp.ActiveUIDocument;
            Autodesk.Revit.DB.Document doc = uidoc.Document;
            // The constructor does all the logging; the object is discarded.
            new UsageLogger(Strings.GetToolName(), uiapp.Application.Username);
            View av = doc.ActiveView;
            if (av.ViewType != ViewType.DrawingSheet)
            {
                message = Strings.GetWrongViewMessage();
                return Result.Failed;
            }
            var sheet = av as ViewSheet;
            // The sheet's viewport count sets the maximum number of picks offered.
            var viewports = new FilteredElementCollector(doc, sheet.Id).OfClass(typeof(Viewport));

            List<Element> viewportElements = new List<Element>();
            foreach (var item in viewports)
            {
                viewportElements.Add(item);
            }

            currentNumber = string.Empty;
            // Each pass either gets non-blank text or returns, so the body runs once; cancelling
            // the box counts as blank.
            while (string.IsNullOrWhiteSpace(currentNumber))
            {
                currentNumber = Microsoft.VisualBasic.Interaction.InputBox(Strings.GetInputPrompt(), Strings.GetInputTitle(), Strings.GetDefaultValue(), 100, 100);
                if (string.IsNullOrWhiteSpace(currentNumber))
                {
                    Autodesk.Revit.UI.TaskDialog.Show(Strings.GetDialogTitle(), Strings.GetEmptyInputMessage());
                    return Result.Cancelled;
                }
            }

            using (Transaction tr = new Transaction(uiapp.ActiveUIDocument.Document))
            {
                tr.Start(Strings.GetToolName());

                try
                {
                    foreach (Element viewportElement in viewportElements)
                    {
                        // Highlights one viewport as a cue, but the number goes to whichever
                        // element is picked next.
                        uidoc.Selection.SetElementIds(new List<ElementId> { viewportElement.Id });
                        Reference reference = uidoc.Selection.PickObject(ObjectType.Element, Strings.GetPickPrompt());
                        if (reference == null) break;
                        // Lazy query, evaluated again by Any and First, finding a viewport that
                        // already holds the number about to be given.
                        var numberHolders = viewportElements.Where(e => e.LookupParameter(Strings.GetNumberParameterName()).AsString() == currentNumber);
                        // Revit forbids two viewports on a sheet sharing a detail number. The
                        // current holder is therefore moved to this millisecond-based throwaway
                        // value first, and it keeps that value.
                        Int64 temporaryNumber = DateTime.Now.Ticks / 10000;
                        if (numberHolders.Any())
                        {
                            numberHolders.First().get_Parameter(BuiltInParameter.VIEWPORT_DETAIL_NUMBER).Set(temporaryNumber.ToString());
                            doc.GetElement(reference).get_Parameter(BuiltInParameter.VIEWPORT_DETAIL_NUMBER).Set(currentNumber);
                            currentNumber = LabelIncrementer.NextLabel(currentNumber);
                        }
                        else
                        {
                            doc.GetElement(reference).get_Parameter(BuiltInParameter.VIEWPORT_DETAIL_NUMBER).Set(currentNumber);
                            currentNumber = LabelIncrementer.NextLabel(currentNumber);
                        }
                    }
                }
                catch
                {
                }
                // If a pick throws, as on cancel, the empty catch ends the loop and the numbers
                // already set are still committed.
                tr.Commit();
            }
            return Result.Succeeded;
        }
    }
}
