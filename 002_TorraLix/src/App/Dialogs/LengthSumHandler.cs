/*
 * Sums the lengths of elements the user picks in the active Revit document and reports the total
 * in a dialog. Execute runs when its external event is raised. It builds a pick filter from the
 * two include flags, which are set beforehand. It then reads each picked element's length
 * parameter by trying the localized parameter names in the dictionary. Finally it formats the sum
 * in feet or millimetres, depending on the document's display unit system.
 */
using App.Strings;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using System;
using System.Collections.Generic;
using Autodesk.Revit.UI.Selection;

namespace App.Dialogs
{
    public class LengthSumHandler : IExternalEventHandler
    {
        public bool IncludeDetailCurves
        {
            get => includeDetailCurves;
            set => includeDetailCurves = value;
        }

        public bool IncludeWalls
        {
            get => includeWalls;
            set => includeWalls = value;
        }

        public void Execute(UIApplication app)
        {
            Document Document = app.ActiveUIDocument.Document;
            Selection Selection = app.ActiveUIDocument.Selection;
            // Each include flag swaps its types for typeof(void): with IncludeDetailCurves off
            // only Wall is passed as a real type, and with IncludeWalls off only the eight detail
            // and model curve types are.
            var filter = SelectionFilters.FilterByTypes(IncludeDetailCurves ? typeof(DetailLine) : typeof(void), IncludeDetailCurves ? typeof(DetailArc) : typeof(void),
                IncludeDetailCurves ? typeof(DetailNurbSpline) : typeof(void), IncludeDetailCurves ? typeof(DetailEllipse) : typeof(void), IncludeDetailCurves ? typeof(ModelLine) : typeof(void),
                IncludeDetailCurves ? typeof(ModelArc) : typeof(void), IncludeDetailCurves ? typeof(ModelNurbSpline) : typeof(void), IncludeDetailCurves ? typeof(ModelEllipse) : typeof(void),
                IncludeWalls ? typeof(Wall) : typeof(void)

            );
            IList<Reference> curves;
            try
            {
                curves = Selection.PickObjects(ObjectType.Element, filter, StringTable.GetSelectPrompt());
            }
            catch (Autodesk.Revit.Exceptions.OperationCanceledException)
            {
                // Cancelling the pick ends the command silently, with no total shown.
                return;
            }
            double Total_Length = 0.0;

            foreach (Reference reference in curves)
            {
                var element = Document.GetElement(reference.ElementId);
                Parameter lengthParameter = FindLengthParameter(element);

                // An element without a double-valued length parameter adds nothing to the sum and
                // raises its own error dialog, so several such elements mean several dialogs; an
                // empty selection gives a total of 0.
                if (lengthParameter != null && lengthParameter.StorageType == StorageType.Double)
                    Total_Length += lengthParameter.AsDouble();
                else TaskDialog.Show(StringTable.GetErrorTitle(), StringTable.GetLengthNotFound());
            }
            DisplayUnit displayUnitSystem = app.ActiveUIDocument.Document.DisplayUnitSystem;

            // AsDouble gives Revit's internal feet, so the imperial branch rounds to two decimals
            // and the other converts at 304.8 mm per foot and rounds to whole millimetres; for
            // example, 10.5 ft shows as 10.5 or as 3200.
            if (displayUnitSystem.ToString() == StringTable.GetImperialUnits())
                TaskDialog.Show(StringTable.GetMessageTitle(), StringTable.GetTotalLengthPrefix() + Math.Round(Total_Length, 2).ToString() +
                    StringTable.GetFeetSuffix());
            else 
                TaskDialog.Show(StringTable.GetMessageTitle(), StringTable.GetTotalLengthPrefix() + Math.Round(Total_Length * 304.8, 0).ToString() +
                    StringTable.GetMillimetresSuffix());
        }

        public string GetName() => StringTable.GetHandlerName();

        /// <summary>
        /// Returns the first parameter found under any of the dictionary's names, or null when none
        /// exists; only the values are read, and the language codes are not used here.
        /// </summary>
        private Parameter FindLengthParameter(Element elem)
        {
            foreach (String parameterName in parameters.Values)
            {
                Parameter parameter = elem.LookupParameter(parameterName);

                if (parameter != null)
                    return parameter;
            }
            return null;
        }

        private Dictionary<string, string> parameters = new Dictionary<string, string>
        {
            { StringTable.GetEnuCode(), StringTable.GetEnuLengthName() },
            { StringTable.GetDeuCode(), StringTable.GetDeuLengthName() },
            { StringTable.GetFraCode(), StringTable.GetFraLengthName() },
            { StringTable.GetItaCode(), StringTable.GetItaLengthName() },
            { StringTable.GetEspCode(), StringTable.GetEspLengthName() },
            { StringTable.GetJpnCode(), StringTable.GetJpnLengthName() },
            { StringTable.GetChsCode(), StringTable.GetChsLengthName() },
            { StringTable.GetChtCode(), StringTable.GetChtLengthName() },
            { StringTable.GetKorCode(), StringTable.GetKorLengthName() },
            { StringTable.GetCsyCode(), StringTable.GetCsyLengthName() },
            { StringTable.GetPolCode(), StringTable.GetPolLengthName() },
            { StringTable.GetRusCode(), StringTable.GetRusLengthName() },
            { StringTable.GetPtbCode(), StringTable.GetPtbLengthName() } };

        #region Class Members

        bool includeDetailCurves;
        bool includeWalls;

        #endregion

    }

}
