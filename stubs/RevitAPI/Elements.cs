// Stand-in for Autodesk Revit's API (RevitAPI.dll): the element classes, views, collectors and
// filters that the AG Tools call, with plain in-memory behaviour. Not Autodesk's code.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace Autodesk.Revit.DB
{
    public enum ViewType
    {
        Undefined, FloorPlan, EngineeringPlan, AreaPlan, CeilingPlan, Elevation, Section, Detail,
        ThreeD, Schedule, DraftingView, DrawingSheet, Legend, Report, ProjectBrowser, SystemBrowser,
        CostReport, LoadsReport, PresureLossReport, ColumnSchedule, PanelSchedule, Walkthrough, Rendering,
    }

    public enum ViewFamily
    {
        Invalid, ThreeDimensional, Walkthrough, ImageView, CostReport, LoadsReport, PressureLossReport,
        Schedule, FloorPlan, CeilingPlan, AreaPlan, Elevation, Section, Detail, Drafting, Legend, Sheet,
        StructuralPlan, GraphicalColumnSchedule, PanelSchedule,
    }

    public enum HorizontalTextAlignment { Left, Center, Right }

    public enum LeaderAtachement { TopLine, Midpoint, BottomLine }

    public class Level : Element
    {
        public double Elevation { get; set; }
    }

    public class View : Element
    {
        internal readonly SortedSet<ElementId> hidden = new SortedSet<ElementId>();

        public ViewType ViewType { get; internal set; } = ViewType.FloorPlan;

        public bool IsTemplate { get; internal set; }

        public Level GenLevel { get; internal set; }

        public void HideElements(ICollection<ElementId> ids)
        {
            foreach (var id in ids)
                hidden.Add(id);
        }

        public void UnhideElements(ICollection<ElementId> ids)
        {
            foreach (var id in ids)
                hidden.Remove(id);
        }

        // The ids hidden in this view, as the session file writes them.
        internal string Hidden
        {
            get => string.Join(" ", hidden);
            set => HideElements(value.Split(' ').Select(s => new ElementId(long.Parse(s))).ToList());
        }

        public void SetBackground(ViewDisplayBackground background) { }
    }

    public class ViewPlan : View { }

    public class ViewSheet : View
    {
        public ViewSheet() { ViewType = ViewType.DrawingSheet; }

        public ISet<ElementId> GetAllViewports() =>
            new HashSet<ElementId>(Document.elements.Values.OfType<Viewport>().Where(v => v.SheetId == Id).Select(v => v.Id));
    }

    public class View3D : View
    {
        public View3D() { ViewType = ViewType.ThreeD; }

        public bool IsSectionBoxActive { get; set; }

        internal XYZ SectionBoxMin { get; set; }

        internal XYZ SectionBoxMax { get; set; }

        public void SetSectionBox(BoundingBoxXYZ box)
        {
            SectionBoxMin = box.Min;
            SectionBoxMax = box.Max;
        }

        public static View3D CreateIsometric(Document document, ElementId viewFamilyTypeId)
        {
            if (!(document.GetElement(viewFamilyTypeId) is ViewFamilyType type) || type.ViewFamily != ViewFamily.ThreeDimensional)
                throw new Autodesk.Revit.Exceptions.ArgumentException("viewFamilyTypeId is not a 3D view family type.");
            var view = document.Add(new View3D());
            view.Name = "{3D} " + view.Id;
            return view;
        }

        public RenderingSettings GetRenderingSettings() => new RenderingSettings();

        public void SetRenderingSettings(RenderingSettings settings) { }
    }

    public class ViewFamilyType : ElementType
    {
        public ViewFamily ViewFamily { get; internal set; }
    }

    public class Viewport : Element
    {
        public ElementId ViewId { get; internal set; } = ElementId.InvalidElementId;

        public ElementId SheetId
        {
            get => OwnerViewId;
            internal set => OwnerViewId = value;
        }
    }

    public class TextNote : Element
    {
        public string Text { get; set; } = string.Empty;

        public HorizontalTextAlignment HorizontalAlignment { get; set; }

        public LeaderAtachement LeaderLeftAttachment { get; set; }

        public LeaderAtachement LeaderRightAttachment { get; set; }
    }

    public class GraphicsStyle : Element { }

    public class CurveElement : Element
    {
        public Element LineStyle { get; set; }
    }

    public class DetailLine : CurveElement { }

    public class DetailArc : CurveElement { }

    public class DetailNurbSpline : CurveElement { }

    public class DetailEllipse : CurveElement { }

    public class ModelLine : CurveElement { }

    public class ModelArc : CurveElement { }

    public class ModelNurbSpline : CurveElement { }

    public class ModelEllipse : CurveElement { }

    public class Wall : Element { }

    public class Floor : Element { }

    public class RoofBase : Element { }

    public class FootPrintRoof : RoofBase { }

    public class SpatialElement : Element { }

    public class Area : SpatialElement { }

    public abstract class ElementFilter
    {
        protected ElementFilter(bool inverted) { Inverted = inverted; }

        public bool Inverted { get; }

        public bool PassesFilter(Element element) => Passes(element) != Inverted;

        internal abstract bool Passes(Element element);
    }

    public class ElementCategoryFilter : ElementFilter
    {
        private readonly ElementId category;

        public ElementCategoryFilter(ElementId categoryId) : this(categoryId, false) { }

        public ElementCategoryFilter(ElementId categoryId, bool inverted) : base(inverted) { category = categoryId; }

        internal override bool Passes(Element element) => element.Category?.Id == category;
    }

    public class ElementClassFilter : ElementFilter
    {
        private readonly Type type;

        public ElementClassFilter(Type type) : this(type, false) { }

        public ElementClassFilter(Type type, bool inverted) : base(inverted) { this.type = type; }

        internal override bool Passes(Element element) => type.IsInstanceOfType(element);
    }

    public class FilteredElementCollector : IEnumerable<Element>
    {
        private IEnumerable<Element> elements;

        public FilteredElementCollector(Document document)
        {
            elements = document.elements.Values.ToList();
        }

        // The elements visible in a view: those it owns (view-specific elements, viewports on a
        // sheet) and, unless it is a sheet, the model elements (owned by no view), less those it hides.
        public FilteredElementCollector(Document document, ElementId viewId)
        {
            var view = (View)document.GetElement(viewId);
            elements = document.elements.Values.Where(e => (e.OwnerViewId == viewId
                || (e.OwnerViewId == ElementId.InvalidElementId && !(view is ViewSheet)))
                && !view.hidden.Contains(e.Id)).ToList();
        }

        public FilteredElementCollector OfClass(Type type) => WherePasses(new ElementClassFilter(type));

        public FilteredElementCollector WherePasses(ElementFilter filter)
        {
            elements = elements.Where(filter.PassesFilter).ToList();
            return this;
        }

        public IList<Element> ToElements() => elements.ToList();

        public IEnumerator<Element> GetEnumerator() => elements.GetEnumerator();

        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }

    // Image export: the options that Document.ExportImage reads; the rest is kept as set.
    public enum ImageFileType { BMP, JPEGLossless, JPEGMedium, JPEGSmart, PNG, TARGA, TIFF }

    public enum ImageResolution { DPI_72, DPI_150, DPI_300, DPI_600 }

    public enum FitDirectionType { Horizontal, Vertical }

    public enum ExportRange { CurrentView, VisibleRegionOfCurrentView, SetOfViews }

    public enum ZoomFitType { FitToPage, Zoom }

    public class ImageExportOptions
    {
        private IList<ElementId> views = new List<ElementId>();

        public string FilePath { get; set; }

        public string ViewName { get; set; }

        public FitDirectionType FitDirection { get; set; }

        public ImageFileType HLRandWFViewsFileType { get; set; }

        public ImageFileType ShadowViewsFileType { get; set; }

        public ImageResolution ImageResolution { get; set; }

        public bool ShouldCreateWebSite { get; set; }

        public ExportRange ExportRange { get; set; }

        public ZoomFitType ZoomType { get; set; }

        public int PixelSize { get; set; }

        public void SetViewsAndSheets(IList<ElementId> ids) { views = ids; }

        public static bool IsValidFileName(string fileName) =>
            !string.IsNullOrEmpty(fileName) && fileName.IndexOfAny(System.IO.Path.GetInvalidPathChars()) < 0;
    }

    public class Color
    {
        public Color(byte red, byte green, byte blue) { }
    }

    public class ViewDisplayBackground
    {
        public static ViewDisplayBackground CreateGradient(Color skyColor, Color horizonColor, Color groundColor) => new ViewDisplayBackground();
    }

    public enum BackgroundStyle { Sky, Color, Image }

    public class BackgroundSettings { }

    public class ColorBackgroundSettings : BackgroundSettings
    {
        public Color Color { get; set; }
    }

    public class RenderingSettings
    {
        private BackgroundSettings background = new ColorBackgroundSettings();

        public BackgroundStyle BackgroundStyle { get; set; }

        public BackgroundSettings GetBackgroundSettings() => background;

        public void SetBackgroundSettings(BackgroundSettings settings) { background = settings; }
    }
}

namespace Autodesk.Revit.DB.Architecture
{
    public class Room : SpatialElement { }
}

namespace Autodesk.Revit.DB.Events
{
    public class RevitAPIEventArgs : EventArgs { }

    public class ApplicationInitializedEventArgs : RevitAPIEventArgs { }
}
