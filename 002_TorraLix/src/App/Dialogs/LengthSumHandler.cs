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
            var filter = SelectionFilters.FilterByTypes(IncludeDetailCurves ? typeof(DetailLine) : typeof(void), IncludeDetailCurves ? typeof(DetailArc) : typeof(void),
                IncludeDetailCurves ? typeof(DetailNurbSpline) : typeof(void), IncludeDetailCurves ? typeof(DetailEllipse) : typeof(void), IncludeDetailCurves ? typeof(ModelLine) : typeof(void),
                IncludeDetailCurves ? typeof(ModelArc) : typeof(void), IncludeDetailCurves ? typeof(ModelNurbSpline) : typeof(void), IncludeDetailCurves ? typeof(ModelEllipse) : typeof(void),
                IncludeWalls ? typeof(Wall) : typeof(void)

            );
            IList<Reference> curves;
            try
            {
                curves = Selection.PickObjects(ObjectType.Element, filter, StringTable.GetString15());
            }
            catch (Autodesk.Revit.Exceptions.OperationCanceledException)
            {
                return;
            }
            double Total_Length = 0.0;

            foreach (Reference refel in curves)
            {
                var el = Document.GetElement(refel.ElementId);
                Parameter is_length = Method_length(el);

                if (is_length != null && is_length.StorageType == StorageType.Double)
                    Total_Length += is_length.AsDouble();
                else TaskDialog.Show(StringTable.GetString2(), StringTable.GetString16());
            }
            DisplayUnit currentFormatOptions = app.ActiveUIDocument.Document.DisplayUnitSystem;

            if (currentFormatOptions.ToString() == StringTable.GetString17())
                TaskDialog.Show(StringTable.GetString18(), StringTable.GetString19() + Math.Round(Total_Length, 2).ToString() +
                    StringTable.GetString20());
            else 
                TaskDialog.Show(StringTable.GetString18(), StringTable.GetString19() + Math.Round(Total_Length * 304.8, 0).ToString() +
                    StringTable.GetString21());
        }

        public string GetName() => StringTable.GetString22();

        private Parameter Method_length(Element elem)
        {
            foreach (String plabel in parameters.Values)
            {
                Parameter paramy = elem.LookupParameter(plabel);

                if (paramy != null)
                    return paramy;
            }
            return null;
        }

        private Dictionary<string, string> parameters = new Dictionary<string, string>
        {
            { StringTable.GetString23(), StringTable.GetString24() },
            { StringTable.GetString25(), StringTable.GetString26() },
            { StringTable.GetString27(), StringTable.GetString28() },
            { StringTable.GetString29(), StringTable.GetString30() },
            { StringTable.GetString31(), StringTable.GetString32() },
            { StringTable.GetString33(), StringTable.GetString34() },
            { StringTable.GetString35(), StringTable.GetString36() },
            { StringTable.GetString37(), StringTable.GetString38() },
            { StringTable.GetString39(), StringTable.GetString40() },
            { StringTable.GetString41(), StringTable.GetString42() },
            { StringTable.GetString43(), StringTable.GetString44() },
            { StringTable.GetString45(), StringTable.GetString46() },
            { StringTable.GetString47(), StringTable.GetString48() } };

        #region Class Members

        bool includeDetailCurves;
        bool includeWalls;

        #endregion

    }

}
