// Stand-in for Autodesk Revit's API (RevitAPIUI.dll and the rest of RevitAPI.dll): applications,
// commands, picks answered from the session's queued input, task dialogs written to standard
// output, external events run by the host when idle. Not Autodesk's code.
using System;
using System.Collections.Generic;
using System.Linq;
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Events;
using Autodesk.Revit.UI.Selection;

namespace Autodesk.Revit.Attributes
{
    public enum TransactionMode { Manual, ReadOnly }

    public enum RegenerationOption { Manual }

    [AttributeUsage(AttributeTargets.Class)]
    public class TransactionAttribute : Attribute
    {
        public TransactionAttribute(TransactionMode mode) { }
    }

    [AttributeUsage(AttributeTargets.Class)]
    public class RegenerationAttribute : Attribute
    {
        public RegenerationAttribute(RegenerationOption option) { }
    }
}

namespace Autodesk.Revit.Exceptions
{
    public class ApplicationException : System.ApplicationException
    {
        public ApplicationException(string message) : base(message) { }
    }

    public class OperationCanceledException : ApplicationException
    {
        public OperationCanceledException(string message) : base(message) { }
    }

    public class InvalidOperationException : ApplicationException
    {
        public InvalidOperationException(string message) : base(message) { }
    }

    public class ArgumentException : ApplicationException
    {
        public ArgumentException(string message) : base(message) { }
    }

    public class FileNotFoundException : ApplicationException
    {
        public FileNotFoundException(string message) : base(message) { }
    }
}

namespace Autodesk.Revit.ApplicationServices
{
    public class ControlledApplication
    {
        public event EventHandler<ApplicationInitializedEventArgs> ApplicationInitialized;

        internal void RaiseApplicationInitialized() => ApplicationInitialized?.Invoke(this, new ApplicationInitializedEventArgs());
    }

    public class Application
    {
        public string Username { get; internal set; } = string.Empty;

        public string VersionNumber => "2025";
    }
}

namespace Autodesk.Revit.UI
{
    public enum Result { Failed = -1, Succeeded = 0, Cancelled = 1 }

    public interface IExternalApplication
    {
        Result OnStartup(UIControlledApplication application);

        Result OnShutdown(UIControlledApplication application);
    }

    public interface IExternalCommand
    {
        Result Execute(ExternalCommandData commandData, ref string message, ElementSet elements);
    }

    public interface IExternalEventHandler
    {
        void Execute(UIApplication app);

        string GetName();
    }

    public class ExternalCommandData
    {
        internal ExternalCommandData(UIApplication application) { Application = application; }

        public UIApplication Application { get; }

    }

    public class UIApplication
    {
        internal UIApplication(Autodesk.Revit.ApplicationServices.Application application, UIDocument document)
        {
            Application = application;
            ActiveUIDocument = document;
        }

        public Autodesk.Revit.ApplicationServices.Application Application { get; }

        public UIDocument ActiveUIDocument { get; }

        internal ExternalCommandData CommandData() => new ExternalCommandData(this);
    }

    public class UIDocument
    {
        internal UIDocument(Document document, Selection.Selection selection)
        {
            Document = document;
            Selection = selection;
        }

        public Document Document { get; }

        public Selection.Selection Selection { get; }

        public View ActiveView
        {
            get => Document.ActiveView;
            set => Document.ActiveView = value;
        }
    }

    public enum TaskDialogResult { None = 0, Ok = 1, Cancel = 2, Yes = 6, No = 7, Close = 8 }

    public class TaskDialog
    {
        public static TaskDialogResult Show(string title, string mainInstruction)
        {
            Console.WriteLine("TaskDialog [" + title + "] " + mainInstruction);
            return TaskDialogResult.Close;
        }
    }

    public enum ExternalEventRequest { Accepted, Pending, Denied, TimedOut }

    // Raise queues the handler; the host runs queued handlers when it is idle.
    public class ExternalEvent
    {
        internal static readonly Queue<IExternalEventHandler> Pending = new Queue<IExternalEventHandler>();
        private readonly IExternalEventHandler handler;

        private ExternalEvent(IExternalEventHandler handler) { this.handler = handler; }

        public static ExternalEvent Create(IExternalEventHandler handler) => new ExternalEvent(handler);

        public ExternalEventRequest Raise()
        {
            if (Pending.Contains(handler))
                return ExternalEventRequest.Pending;
            Pending.Enqueue(handler);
            return ExternalEventRequest.Accepted;
        }
    }
}

namespace Autodesk.Revit.UI.Selection
{
    public enum ObjectType { Nothing, Element, PointOnElement, Edge, Face, LinkedElement, Subelement }

    public interface ISelectionFilter
    {
        bool AllowElement(Element elem);

        bool AllowReference(Reference reference, XYZ position);
    }

    // Answers picks from the session's queued input: each pick takes the next input; an
    // element the filter refuses cannot be picked; Escape or an empty queue cancels.
    public class Selection
    {
        private readonly Document document;
        private readonly Queue<RevitStandIn.UserInput> input;

        internal Selection(Document document, Queue<RevitStandIn.UserInput> input)
        {
            this.document = document;
            this.input = input;
        }

        // The UI's highlighted selection: nothing in the stand-in reads it back.
        public void SetElementIds(ICollection<ElementId> ids) { }

        public Reference PickObject(ObjectType objectType) => PickObject(objectType, null, string.Empty);

        public Reference PickObject(ObjectType objectType, string statusPrompt) => PickObject(objectType, null, statusPrompt);

        public Reference PickObject(ObjectType objectType, ISelectionFilter filter) => PickObject(objectType, filter, string.Empty);

        public Reference PickObject(ObjectType objectType, ISelectionFilter filter, string statusPrompt)
        {
            while (true)
            {
                var picked = Picks(filter, statusPrompt);
                if (picked.Count > 0)
                    return picked[0];
            }
        }

        public IList<Reference> PickObjects(ObjectType objectType) => PickObjects(objectType, null, string.Empty);

        public IList<Reference> PickObjects(ObjectType objectType, string statusPrompt) => PickObjects(objectType, null, statusPrompt);

        public IList<Reference> PickObjects(ObjectType objectType, ISelectionFilter filter) => PickObjects(objectType, filter, string.Empty);

        public IList<Reference> PickObjects(ObjectType objectType, ISelectionFilter filter, string statusPrompt) => Picks(filter, statusPrompt);

        public XYZ PickPoint(string statusPrompt) => Next(statusPrompt, RevitStandIn.UserInput.Kind.Point).Point;

        public XYZ PickPoint() => PickPoint(string.Empty);

        private IList<Reference> Picks(ISelectionFilter filter, string statusPrompt) =>
            Next(statusPrompt, RevitStandIn.UserInput.Kind.Pick).Ids
                .Select(document.GetElement)
                .Where(e => e != null && (filter == null || filter.AllowElement(e)))
                .Select(e => new Reference(e))
                .ToList();

        private RevitStandIn.UserInput Next(string statusPrompt, RevitStandIn.UserInput.Kind kind)
        {
            Console.WriteLine("Prompt: " + statusPrompt);
            if (input.Count == 0 || input.Peek().What != kind)
            {
                if (input.Count > 0 && input.Peek().What == RevitStandIn.UserInput.Kind.Escape)
                    input.Dequeue();
                throw new Autodesk.Revit.Exceptions.OperationCanceledException("The user aborted the pick operation.");
            }
            return input.Dequeue();
        }
    }
}
