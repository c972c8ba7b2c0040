using App.Dialogs;
using App.Resources;
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Architecture;
using Autodesk.Revit.UI;
using System;
using System.Collections.Generic;
using Autodesk.Revit.UI.Selection;

namespace App.Usage
{
    public class OptionsHandler : IExternalEventHandler
    {
        public void SetOption1(bool value) => includeRooms = value;

        public void SetOption2(bool value) => includeFloors = value;

        public void SetOption3(bool value) => includeRoofs = value;

        public void SetOption4(bool value) => includeAreas = value;

        public void SetOption5(bool value) => includeWalls = value;

        public void Execute(UIApplication app)
        {
            Document Document = app.ActiveUIDocument.Document;
            Selection Selection = app.ActiveUIDocument.Selection;
            var filter = SelectionFilters.FilterByTypes(includeRooms ? typeof(Room) : typeof(void), includeFloors ? typeof(Floor) : typeof(void),
                includeRoofs ? typeof(RoofBase) : typeof(void), includeAreas ? typeof(Area) : typeof(void), includeWalls ? typeof(Wall) : typeof(void)
            );
            IList<Reference> elements;
            try
            {
                elements = Selection.PickObjects(ObjectType.Element, filter, StringTable.GetString16());
            }
            catch (Autodesk.Revit.Exceptions.OperationCanceledException)
            {
                return;
            }
            double Total_Area = 0.0;

            foreach (Reference refel in elements)
            {
                var el = Document.GetElement(refel.ElementId);
                Parameter is_area = Method_area(el);

                if (is_area != null && is_area.StorageType == StorageType.Double)
                    Total_Area += is_area.AsDouble();
                else TaskDialog.Show(StringTable.GetString2(), StringTable.GetString17());
            }
            DisplayUnit currentFormatOptions = app.ActiveUIDocument.Document.DisplayUnitSystem;

            if (currentFormatOptions.ToString() == StringTable.GetString18())
                TaskDialog.Show(StringTable.GetString19(), StringTable.GetString20() + Total_Area.ToString(StringTable.GetString21()) +
                    StringTable.GetString22());
            else
                TaskDialog.Show(StringTable.GetString19(), StringTable.GetString20() + (Total_Area * 0.09290304).ToString(StringTable.GetString21()) +
                    StringTable.GetString23());
        }

        public string GetName() => StringTable.GetString24();

        private Parameter Method_area(Element elem)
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
            { StringTable.GetString25(), StringTable.GetString26() },
            { StringTable.GetString27(), StringTable.GetString28() },
            { StringTable.GetString29(), StringTable.GetString30() },
            { StringTable.GetString31(), StringTable.GetString26() },
            { StringTable.GetString32(), StringTable.GetString33() },
            { StringTable.GetString34(), StringTable.GetString35() },
            { StringTable.GetString36(), StringTable.GetString37() },
            { StringTable.GetString38(), StringTable.GetString35() },
            { StringTable.GetString39(), StringTable.GetString40() },
            { StringTable.GetString41(), StringTable.GetString42() },
            { StringTable.GetString43(), StringTable.GetString44() },
            { StringTable.GetString45(), StringTable.GetString46() },
            { StringTable.GetString47(), StringTable.GetString33() } };

        #region Class Members

        bool includeRooms;
        bool includeFloors;
        bool includeRoofs;
        bool includeAreas;
        bool includeWalls;

        #endregion

    }

}
