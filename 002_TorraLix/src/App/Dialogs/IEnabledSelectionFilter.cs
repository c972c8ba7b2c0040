/*
 * Declares three interfaces extending Revit's ISelectionFilter; one adds a settable
 * AllowsSelection flag.
 */
using Autodesk.Revit.UI.Selection;

namespace App.Dialogs;

public interface IEnabledSelectionFilter : ISelectionFilter
{
    bool AllowsSelection { get; set; }
}

public interface IElementSelectionFilter : ISelectionFilter
{
}

public interface IReferenceSelectionFilter : ISelectionFilter
{
}
