/*
 * Limits picks to elements whose category id equals one fixed value, and rejects every sub-element
 * reference.
 */
using System;
using Autodesk.Revit.DB;

namespace Tracking
{
  public class TextNoteFilter : Autodesk.Revit.UI.Selection.ISelectionFilter
    {
        public bool AllowElement(Element elem)
        {
            return elem.Category.Id.Value.Equals(-2000300L);
        }

        public bool AllowReference(Reference reference, XYZ position)
        {
            return false;
        }



    }
}
