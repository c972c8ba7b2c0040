using System;
using Autodesk.Revit.Attributes;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using Autodesk.Revit.UI.Selection;
using System.Linq;
using System.Windows.Forms;
using ZenbeNex.Dialogs;
using ZenbeNex.Common;

namespace ZenbeNex
{
    [TransactionAttribute(TransactionMode.Manual)]
    public class Command : IExternalCommand
    {
        public Autodesk.Revit.UI.Result Execute(Autodesk.Revit.UI.ExternalCommandData commandData, ref string message, Autodesk.Revit.DB.ElementSet elements)
        {
            UIDocument uiDoc = commandData.Application.ActiveUIDocument;
            UIApplication uiApp = commandData.Application;
            Document doc = uiDoc.Document;
            Autodesk.Revit.DB.View activeView = doc.ActiveView;

            if (activeView.ViewType != ViewType.FloorPlan && activeView.ViewType != ViewType.AreaPlan && activeView.ViewType != ViewType.CeilingPlan)
            {
                TaskDialog.Show(Strings.MessageTitle(), Strings.UnsupportedViewMessage());
                return Autodesk.Revit.UI.Result.Failed;
            }

            // Sélection des points
            XYZ startPoint = uiDoc.Selection.PickPoint(Strings.FirstPointPrompt());
            XYZ endPoint = uiDoc.Selection.PickPoint(Strings.SecondPointPrompt());
            Autodesk.Revit.DB.DisplayUnit displayUnit = uiApp.ActiveUIDocument.Document.DisplayUnitSystem;
            // Demande les valeurs de FloorDistance et WallSectionDistance à l'utilisateur
            using Window1 inputForm = new Window1();

            var result = inputForm.ShowDialog();
            double floorDistance = 0.0;
            double wallSectionDistance = 0.0;
            if (result == DialogResult.OK)
            {
                floorDistance = inputForm.FloorDistance;
                wallSectionDistance = inputForm.WallSectionDistance;
            }
            else
            {
                return Autodesk.Revit.UI.Result.Cancelled;
            }
            if (displayUnit.ToString() != Strings.UnitSystemName())
            {
                floorDistance = floorDistance / 304.8;
                wallSectionDistance = wallSectionDistance / 304.8;
            }
            // Obtient le GenLevel de la vue active
            Level genLevel = activeView.GenLevel;
            // Crée des XYZ pour les coordonnées des points
            double minX = Math.Min(startPoint.X, endPoint.X);
            double minY = Math.Min(startPoint.Y, endPoint.Y);
            double maxX = Math.Max(startPoint.X, endPoint.X);
            double maxY = Math.Max(startPoint.Y, endPoint.Y);
            double minZ = genLevel.Elevation + floorDistance;
            double maxZ = genLevel.Elevation + wallSectionDistance;
            // Créer un FilteredElementCollector pour trouver le ViewFamilyType de la vue 3D
            ViewFamilyType viewFamilyTypeSectionBox = new FilteredElementCollector(doc)
                .OfClass(typeof(ViewFamilyType))
                .Cast<ViewFamilyType>()
                .Where(vft => vft.ViewFamily == ViewFamily.ThreeDimensional)
                .First();
            // Commence une transaction dans Revit pour créer la vue 3D
            using Transaction transaction = new Transaction(doc, Strings.TransactionName());
            transaction.Start();
            //Créer la vue 3D isométrique
            View3D sectionView = View3D.CreateIsometric(doc, viewFamilyTypeSectionBox.Id);
            // Créer un objet BoundingBoxXYZ pour définir la boîte de coupe
            BoundingBoxXYZ sectionBoxPoints = new BoundingBoxXYZ();
            sectionBoxPoints.Min = new XYZ(minX, minY, minZ);
            sectionBoxPoints.Max = new XYZ(maxX, maxY, maxZ);
            // Active la boîte de sectionnement pour la vue 3D
            sectionView.IsSectionBoxActive = true;
            // Définit les limites de la boîte de coupe
            sectionView.SetSectionBox(sectionBoxPoints);
            //Termine la transaction
            transaction.Commit();
            //Active la vue 3D précedemment créé
            uiDoc.ActiveView = sectionView;
            return Autodesk.Revit.UI.Result.Succeeded;
        }
    }
}
