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
        public void SetIncludeRooms(bool value) => includeRooms = value;

        public void SetIncludeFloors(bool value) => includeFloors = value;

        public void SetIncludeRoofs(bool value) => includeRoofs = value;

        public void SetIncludeAreas(bool value) => includeAreas = value;

        public void SetIncludeWalls(bool value) => includeWalls = value;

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
                elements = Selection.PickObjects(ObjectType.Element, filter, StringTable.GetSelectPrompt());
            }
            catch (Autodesk.Revit.Exceptions.OperationCanceledException)
            {
                return;
            }
            double Total_Area = 0.0;

            foreach (Reference reference in elements)
            {
                var element = Document.GetElement(reference.ElementId);
                Parameter areaParameter = FindAreaParameter(element);

                if (areaParameter != null && areaParameter.StorageType == StorageType.Double)
                    Total_Area += areaParameter.AsDouble();
                else TaskDialog.Show(StringTable.GetErrorTitle(), StringTable.GetAreaNotFound());
            }
            DisplayUnit displayUnitSystem = app.ActiveUIDocument.Document.DisplayUnitSystem;

            if (displayUnitSystem.ToString() == StringTable.GetImperialUnits())
                TaskDialog.Show(StringTable.GetMessageTitle(), StringTable.GetTotalAreaPrefix() + Total_Area.ToString(StringTable.GetAreaFormat()) +
                    StringTable.GetSquareFeetSuffix());
            else
                TaskDialog.Show(StringTable.GetMessageTitle(), StringTable.GetTotalAreaPrefix() + (Total_Area * 0.09290304).ToString(StringTable.GetAreaFormat()) +
                    StringTable.GetSquareMetresSuffix());
        }

        public string GetName() => StringTable.GetHandlerName();

        private Parameter FindAreaParameter(Element elem)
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
            { StringTable.GetEngCode(), StringTable.GetPlainAreaName() },
            { StringTable.GetDeuCode(), StringTable.GetDeuAreaName() },
            { StringTable.GetFraCode(), StringTable.GetFraAreaName() },
            { StringTable.GetItaCode(), StringTable.GetPlainAreaName() },
            { StringTable.GetEspCode(), StringTable.GetAccentedAreaName() },
            { StringTable.GetJpnCode(), StringTable.GetTraditionalAreaName() },
            { StringTable.GetChsCode(), StringTable.GetChsAreaName() },
            { StringTable.GetChtCode(), StringTable.GetTraditionalAreaName() },
            { StringTable.GetKorCode(), StringTable.GetKorAreaName() },
            { StringTable.GetCsyCode(), StringTable.GetCsyAreaName() },
            { StringTable.GetPolCode(), StringTable.GetPolAreaName() },
            { StringTable.GetRusCode(), StringTable.GetRusAreaName() },
            { StringTable.GetPtbCode(), StringTable.GetAccentedAreaName() } };

        #region Class Members

        bool includeRooms;
        bool includeFloors;
        bool includeRoofs;
        bool includeAreas;
        bool includeWalls;

        #endregion

    }

}
