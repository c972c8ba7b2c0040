// Stand-in for Autodesk Revit's API (RevitAPI.dll), Autodesk.Revit.DB: the document and its
// elements held in memory, as read from a session file (see Session.cs). Not Autodesk's code.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace Autodesk.Revit.DB
{
    public enum DisplayUnit { IMPERIAL, METRIC }

    public enum StorageType { None, Integer, Double, String, ElementId }

    public enum BuiltInParameter
    {
        INVALID = -1,
        VIEWPORT_DETAIL_NUMBER = -1005102,
    }

    public class ElementId : IEquatable<ElementId>, IComparable<ElementId>
    {
        public static readonly ElementId InvalidElementId = new ElementId(-1L);

        public ElementId(long id) { Value = id; }

        public ElementId(BuiltInParameter parameter) : this((long)parameter) { }

        public long Value { get; }

        public bool Equals(ElementId other) => !(other is null) && other.Value == Value;

        public override bool Equals(object obj) => Equals(obj as ElementId);

        public override int GetHashCode() => Value.GetHashCode();

        public int CompareTo(ElementId other) => Value.CompareTo(other.Value);

        public override string ToString() => Value.ToString();

        public static bool operator ==(ElementId a, ElementId b) => a is null ? b is null : a.Equals(b);

        public static bool operator !=(ElementId a, ElementId b) => !(a == b);
    }

    public class Category
    {
        internal Category(ElementId id) { Id = id; }

        public ElementId Id { get; }

        public string Name { get; internal set; } = string.Empty;
    }

    public class Definition
    {
        internal Definition(string name) { Name = name; }

        public string Name { get; }
    }

    public class Parameter
    {
        private object value;

        internal Parameter(string name, StorageType storageType, BuiltInParameter builtIn, object value)
        {
            Definition = new Definition(name);
            StorageType = storageType;
            BuiltIn = builtIn;
            this.value = value;
        }

        public Definition Definition { get; }

        public StorageType StorageType { get; }

        internal BuiltInParameter BuiltIn { get; }

        internal object RawValue => value;

        public double AsDouble() => value is double d ? d : 0.0;

        public string AsString() => StorageType == StorageType.String ? value as string : null;

        public bool Set(int v) => Store(StorageType.Integer, v);

        public bool Set(string v) => Store(StorageType.String, v);

        private bool Store(StorageType type, object v)
        {
            if (type != StorageType)
                throw new Autodesk.Revit.Exceptions.InvalidOperationException("The parameter's storage type is " + StorageType + ".");
            value = v;
            return true;
        }
    }

    public class XYZ
    {
        public static readonly XYZ Zero = new XYZ(0, 0, 0);

        public XYZ(double x, double y, double z) { X = x; Y = y; Z = z; }

        public double X { get; }

        public double Y { get; }

        public double Z { get; }

        public double GetLength() => Math.Sqrt(X * X + Y * Y + Z * Z);

        public XYZ Normalize() { double l = GetLength(); return l == 0 ? this : new XYZ(X / l, Y / l, Z / l); }

        public bool IsAlmostEqualTo(XYZ o) => Math.Abs(X - o.X) < 1e-9 && Math.Abs(Y - o.Y) < 1e-9 && Math.Abs(Z - o.Z) < 1e-9;

        public static XYZ operator *(double f, XYZ v) => new XYZ(f * v.X, f * v.Y, f * v.Z);

        public override string ToString() => FormattableString.Invariant($"{X} {Y} {Z}");
    }

    public class UV
    {
        public static readonly UV Zero = new UV(0, 0);

        public UV(double u, double v) { U = u; V = v; }

        public double U { get; }

        public double V { get; }
    }

    public class BoundingBoxXYZ
    {
        public XYZ Min { get; set; }

        public XYZ Max { get; set; }
    }

    public class GeometryObject { }

    public abstract class Face : GeometryObject
    {
        public abstract XYZ ComputeNormal(UV point);
    }

    public class Reference
    {
        public Reference(Element element) { ElementId = element.Id; }

        public ElementId ElementId { get; }
    }

    public class ElementSet
    {
    }

    public class Element
    {
        internal readonly List<Parameter> parameters = new List<Parameter>();

        public ElementId Id { get; internal set; }

        public Document Document { get; internal set; }

        public Category Category { get; internal set; }

        public virtual string Name { get; set; } = string.Empty;

        public ElementId OwnerViewId { get; internal set; } = ElementId.InvalidElementId;

        public Parameter LookupParameter(string name) => parameters.FirstOrDefault(p => p.Definition.Name == name);

        public Parameter get_Parameter(BuiltInParameter parameter) => parameters.FirstOrDefault(p => p.BuiltIn == parameter && parameter != BuiltInParameter.INVALID);

        // A view-specific element can be hidden only in its own view; a model element in any view
        // but a template.
        public bool CanBeHidden(View view) => !(this is View) && !view.IsTemplate
            && (OwnerViewId == ElementId.InvalidElementId || OwnerViewId == view.Id);

        public GeometryObject GetGeometryObjectFromReference(Reference reference) => null;

        internal void AddParameter(Parameter p) => parameters.Add(p);
    }

    public class ElementType : Element { }

    public class ProjectInfo : Element
    {
        public string Address { get; set; } = string.Empty;
    }

    public class Document
    {
        internal readonly Dictionary<ElementId, Element> elements = new Dictionary<ElementId, Element>();
        internal readonly Dictionary<ElementId, Category> categories = new Dictionary<ElementId, Category>();
        private long nextId = 1;

        public DisplayUnit DisplayUnitSystem { get; internal set; } = DisplayUnit.IMPERIAL;

        public View ActiveView { get; internal set; }

        public ProjectInfo ProjectInformation => elements.Values.OfType<ProjectInfo>().FirstOrDefault();

        internal Transaction OpenTransaction;

        public Element GetElement(ElementId id) => id != null && elements.TryGetValue(id, out var e) ? e : null;

        public Element GetElement(Reference reference) => GetElement(reference?.ElementId);

        public ICollection<ElementId> Delete(ElementId id)
        {
            if (!elements.Remove(id))
                throw new Autodesk.Revit.Exceptions.ArgumentException("The element " + id + " does not exist in the document.");
            foreach (var view in elements.Values.OfType<View>())
                view.hidden.Remove(id);
            var deleted = new List<ElementId> { id };
            foreach (var owned in elements.Values.Where(e => e.OwnerViewId == id).Select(e => e.Id).ToList())
                deleted.AddRange(Delete(owned));
            return deleted;
        }

        // The renderer is not rebuilt: the image is a blank placeholder PNG at the options' path.
        public void ExportImage(ImageExportOptions options)
        {
            string path = options.FilePath;
            if (!string.Equals(System.IO.Path.GetExtension(path), ".png", StringComparison.OrdinalIgnoreCase))
                path += ".png";
            string folder = System.IO.Path.GetDirectoryName(System.IO.Path.GetFullPath(path));
            if (!System.IO.Directory.Exists(folder))
                throw new Autodesk.Revit.Exceptions.FileNotFoundException("The folder " + folder + " does not exist.");
            using (var bitmap = new System.Drawing.Bitmap(1, 1))
                bitmap.Save(path, System.Drawing.Imaging.ImageFormat.Png);
        }

        internal T Add<T>(T element, long id = 0) where T : Element
        {
            element.Id = new ElementId(id > 0 ? id : nextId);
            nextId = Math.Max(nextId, element.Id.Value + 1);
            element.Document = this;
            elements[element.Id] = element;
            return element;
        }

        internal Category GetCategory(long id)
        {
            var key = new ElementId(id);
            if (!categories.TryGetValue(key, out var c))
                categories[key] = c = new Category(key);
            return c;
        }
    }

    public enum TransactionStatus { Uninitialized, Started, RolledBack, Committed, Pending, Error, Proceed }

    public class Transaction : IDisposable
    {
        private readonly Document document;
        private string name;
        private TransactionStatus status = TransactionStatus.Uninitialized;

        public Transaction(Document document) { this.document = document; }

        public Transaction(Document document, string name) : this(document) { this.name = name; }

        public TransactionStatus Start(string name) { this.name = name; return Start(); }

        public TransactionStatus Start()
        {
            if (document.OpenTransaction != null)
                throw new Autodesk.Revit.Exceptions.InvalidOperationException("A transaction is already open.");
            document.OpenTransaction = this;
            return status = TransactionStatus.Started;
        }

        public TransactionStatus Commit() => End(TransactionStatus.Committed);

        public TransactionStatus RollBack() => End(TransactionStatus.RolledBack);

        private TransactionStatus End(TransactionStatus end)
        {
            if (status != TransactionStatus.Started)
                throw new Autodesk.Revit.Exceptions.InvalidOperationException("The transaction has not been started.");
            document.OpenTransaction = null;
            return status = end;
        }

        public void Dispose()
        {
            if (status == TransactionStatus.Started)
                RollBack();
        }
    }
}
