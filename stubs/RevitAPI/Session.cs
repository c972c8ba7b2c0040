// Stand-in for Revit itself: a session file (XML) gives the user, the display units, the ribbon's
// tabs and panels, the model's elements and the user's queued input; the model can be written back
// in the same form. See examples/ for the format. Not Autodesk's code.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Xml.Linq;
using Autodesk.Revit.ApplicationServices;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;

namespace RevitStandIn
{
    // One queued user input: a pick of elements, a picked point, Escape, or an action on a form.
    public class UserInput
    {
        public enum Kind { Pick, Point, Escape, Form }

        public Kind What { get; set; }

        public List<ElementId> Ids { get; set; } = new List<ElementId>();

        public XYZ Point { get; set; }

        public XElement Action { get; set; }
    }

    public class Session
    {
        private static readonly string[] Namespaces = { "Autodesk.Revit.DB", "Autodesk.Revit.DB.Architecture" };

        private Session(XElement root)
        {
            Document = new Document();
            Input = new Queue<UserInput>();
            var application = new Application { Username = (string)root.Attribute("User") ?? string.Empty };
            UIApplication = new UIApplication(application, new UIDocument(Document, new Autodesk.Revit.UI.Selection.Selection(Document, Input)));
            ControlledApplication = new UIControlledApplication(new ControlledApplication());
            Document.DisplayUnitSystem = (DisplayUnit)Enum.Parse(typeof(DisplayUnit), (string)root.Attribute("Units") ?? "IMPERIAL");
            ReadRibbon(root.Element("Ribbon"));
            ReadElements(root.Element("Elements"));
            if (root.Attribute("ActiveView") != null)
                Document.ActiveView = (View)Document.GetElement(new ElementId((long)root.Attribute("ActiveView")));
            foreach (var e in root.Element("Input")?.Elements() ?? Enumerable.Empty<XElement>())
                Input.Enqueue(ReadInput(e));
        }

        public static Session Current { get; private set; }

        public Document Document { get; }

        public UIApplication UIApplication { get; }

        public UIControlledApplication ControlledApplication { get; }

        public Queue<UserInput> Input { get; }

        public static Session Load(string path)
        {
            ExternalEvent.Pending.Clear();
            Current = new Session(XDocument.Load(path).Root);
            return Current;
        }

        public ExternalCommandData CommandData() => UIApplication.CommandData();

        public void RaiseApplicationInitialized() => ControlledApplication.ControlledApplication.RaiseApplicationInitialized();

        // Runs the external event handlers raised so far; true if there was one.
        public bool RunPendingEvents()
        {
            bool ran = false;
            while (ExternalEvent.Pending.Count > 0)
            {
                var handler = ExternalEvent.Pending.Dequeue();
                Console.WriteLine("ExternalEvent " + handler.GetName());
                try
                {
                    handler.Execute(UIApplication);
                }
                catch (Exception ex)
                {
                    Console.WriteLine("ExternalEvent " + handler.GetName() + ": " + ex.GetType().Name + ": " + ex.Message);
                }
                ran = true;
            }
            return ran;
        }

        public void Save(string path)
        {
            var root = new XElement("Session",
                new XAttribute("User", UIApplication.Application.Username),
                new XAttribute("Units", Document.DisplayUnitSystem));
            if (Document.ActiveView != null)
                root.Add(new XAttribute("ActiveView", Document.ActiveView.Id));
            root.Add(new XElement("Ribbon", Autodesk.Windows.ComponentManager.Ribbon.Tabs.Select(t =>
                new XElement("Tab", new XAttribute("Id", t.Id),
                    t.Panels.Select(p => new XElement("Panel", new XAttribute("Name", p.Source.AutomationName ?? string.Empty),
                        p.Source.Items.Select(i => new XElement("Item", new XAttribute("Name", i.Name ?? i.Id ?? string.Empty)))))))));
            root.Add(new XElement("Elements", Document.elements.Values.OrderBy(e => e.Id).Select(WriteElement)));
            new XDocument(root).Save(path);
        }

        private void ReadRibbon(XElement ribbon)
        {
            var control = new Autodesk.Windows.RibbonControl();
            foreach (var t in ribbon?.Elements("Tab") ?? Enumerable.Empty<XElement>())
            {
                var tab = new Autodesk.Windows.RibbonTab { Id = (string)t.Attribute("Id") };
                tab.Name = tab.Title = (string)t.Attribute("Title") ?? tab.Id;
                foreach (var p in t.Elements("Panel"))
                {
                    var panel = new Autodesk.Windows.RibbonPanel();
                    panel.Source.Id = panel.Source.Name = panel.Source.Title = panel.Source.AutomationName = (string)p.Attribute("Name");
                    foreach (var i in p.Elements("Item"))
                        panel.Source.Items.Add(new Autodesk.Windows.RibbonButton { Id = (string)i.Attribute("Name"), Name = (string)i.Attribute("Name") });
                    tab.Panels.Add(panel);
                }
                control.Tabs.Add(tab);
            }
            if (control.FindTab(UIControlledApplication.AddInsTab) == null)
                control.Tabs.Add(new Autodesk.Windows.RibbonTab { Id = UIControlledApplication.AddInsTab, Name = UIControlledApplication.AddInsTab, Title = UIControlledApplication.AddInsTab });
            Autodesk.Windows.ComponentManager.Ribbon = control;
        }

        // Elements: <Element Id= Class= Category= Name= Property=value...> with <Parameter Name=
        // [BuiltIn=] [Type=String|Double|Integer|ElementId] Value=/> children. Any other attribute
        // sets the element's property of that name; an element-valued property takes an id.
        private void ReadElements(XElement elements)
        {
            var read = new List<(Element, XElement)>();
            foreach (var x in elements?.Elements("Element") ?? Enumerable.Empty<XElement>())
            {
                string className = (string)x.Attribute("Class") ?? "Element";
                var type = Namespaces.Select(n => typeof(Element).Assembly.GetType(n + "." + className)).FirstOrDefault(t => t != null)
                    ?? throw new ArgumentException("Unknown element class " + className);
                var element = Document.Add((Element)Activator.CreateInstance(type), (long?)x.Attribute("Id") ?? 0);
                if (x.Attribute("Category") != null)
                    element.Category = Document.GetCategory((long)x.Attribute("Category"));
                foreach (var p in x.Elements("Parameter"))
                {
                    var storage = (StorageType)Enum.Parse(typeof(StorageType), (string)p.Attribute("Type") ?? "String");
                    var builtIn = (BuiltInParameter)Enum.Parse(typeof(BuiltInParameter), (string)p.Attribute("BuiltIn") ?? "INVALID");
                    element.AddParameter(new Parameter((string)p.Attribute("Name"), storage, builtIn, Convert((string)p.Attribute("Value"), StorageClr(storage))));
                }
                read.Add((element, x));
            }
            foreach (var (element, x) in read)
            {
                foreach (var a in x.Attributes().Where(a => a.Name != "Id" && a.Name != "Class" && a.Name != "Category"))
                {
                    var property = Settable(element.GetType()).FirstOrDefault(p => p.Name == a.Name.LocalName)
                        ?? throw new ArgumentException(element.GetType().Name + " has no property " + a.Name);
                    property.SetValue(element, Convert(a.Value, property.PropertyType));
                }
            }
        }

        private XElement WriteElement(Element element)
        {
            var x = new XElement("Element", new XAttribute("Id", element.Id), new XAttribute("Class", element.GetType().Name));
            if (element.Category != null)
                x.Add(new XAttribute("Category", element.Category.Id));
            foreach (var property in Settable(element.GetType()))
            {
                object value = property.GetValue(element);
                if (value == null || value.Equals(ElementId.InvalidElementId) || value as string == string.Empty)
                    continue;
                x.Add(new XAttribute(property.Name, value is Element e ? (object)e.Id : value is bool b ? (b ? "true" : "false") : value is double d ? d.ToString("R", CultureInfo.InvariantCulture) : value));
            }
            foreach (var p in element.parameters)
            {
                var px = new XElement("Parameter", new XAttribute("Name", p.Definition.Name), new XAttribute("Type", p.StorageType));
                if (p.BuiltIn != BuiltInParameter.INVALID)
                    px.Add(new XAttribute("BuiltIn", p.BuiltIn));
                if (p.RawValue != null)
                    px.Add(new XAttribute("Value", p.RawValue is double d ? d.ToString("R", CultureInfo.InvariantCulture) : p.RawValue));
                x.Add(px);
            }
            return x;
        }

        private static IEnumerable<PropertyInfo> Settable(Type type) =>
            type.GetProperties(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
                .Where(p => p.GetSetMethod(true) != null && p.GetIndexParameters().Length == 0 && p.Name != "Id" && p.Name != "Category" && p.Name != "Document");

        private static Type StorageClr(StorageType storage) =>
            storage == StorageType.Double ? typeof(double) : storage == StorageType.Integer ? typeof(int) : storage == StorageType.ElementId ? typeof(ElementId) : typeof(string);

        private object Convert(string value, Type type)
        {
            if (value == null)
                return null;
            if (type == typeof(string))
                return value;
            if (type == typeof(ElementId))
                return new ElementId(long.Parse(value, CultureInfo.InvariantCulture));
            if (typeof(Element).IsAssignableFrom(type))
                return Document.GetElement(new ElementId(long.Parse(value, CultureInfo.InvariantCulture)));
            if (type == typeof(XYZ))
                return ReadXYZ(value.Split(' '));
            if (type.IsEnum)
                return Enum.Parse(type, value);
            return System.Convert.ChangeType(value, type, CultureInfo.InvariantCulture);
        }

        private static XYZ ReadXYZ(IList<string> xyz) =>
            new XYZ(double.Parse(xyz[0], CultureInfo.InvariantCulture), double.Parse(xyz[1], CultureInfo.InvariantCulture), double.Parse(xyz[2], CultureInfo.InvariantCulture));

        // Input: <Pick Ids="1 2"/>, <Point X= Y= Z=/>, <Escape/>; anything else is an action on
        // a form (<Set Control= Value=/>, <Click Control=/>, <Close/>), carried out by the host.
        private static UserInput ReadInput(XElement x)
        {
            switch (x.Name.LocalName)
            {
                case "Pick":
                    return new UserInput
                    {
                        What = UserInput.Kind.Pick,
                        Ids = ((string)x.Attribute("Ids") ?? string.Empty).Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries)
                            .Select(s => new ElementId(long.Parse(s, CultureInfo.InvariantCulture))).ToList(),
                    };
                case "Point":
                    return new UserInput { What = UserInput.Kind.Point, Point = ReadXYZ(new[] { (string)x.Attribute("X"), (string)x.Attribute("Y"), (string)x.Attribute("Z") }) };
                case "Escape":
                    return new UserInput { What = UserInput.Kind.Escape };
                default:
                    return new UserInput { What = UserInput.Kind.Form, Action = x };
            }
        }
    }
}
