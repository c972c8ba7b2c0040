/*
 * Extends Revit's ISelectionFilter with a Boolean read by GetSelectionAllowed and written by
 * SetSelectionAllowed.
 */
using System;

namespace App.Usage
{
    public interface IEnabledSelectionFilter : Autodesk.Revit.UI.Selection.ISelectionFilter
    {
        global::System.Boolean GetSelectionAllowed ();
        void SetSelectionAllowed (global::System.Boolean value);
    }
}
