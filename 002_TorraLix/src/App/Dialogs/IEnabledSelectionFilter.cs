using Autodesk.Revit.UI.Selection;

namespace App.Dialogs;

public interface IEnabledSelectionFilter : ISelectionFilter
{
    [System.Runtime.CompilerServices.SpecialName]
    bool AllowsSelection();

    [System.Runtime.CompilerServices.SpecialName]
    void AllowsSelection(bool value);
}
