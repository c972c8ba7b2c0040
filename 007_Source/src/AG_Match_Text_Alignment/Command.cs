/*
 * Copies horizontal alignment and left and right leader attachments from one picked text note to
 * several notes picked afterwards. Execute records a usage entry, runs both picks through
 * TextNoteFilter, then writes all targets inside a single transaction.
 */
#region Namespaces

using System;
using System.Collections.Generic;
using Autodesk.Revit.Attributes;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using Support;
using Tracking;

#endregion

namespace AG_Match_Text_Alignment
{
    [Transaction(TransactionMode.Manual)]
    [Regeneration(RegenerationOption.Manual)]

    public class Command : IExternalCommand
    {
        public Autodesk.Revit.UI.Result Execute(ExternalCommandData commandData, ref string message, ElementSet elements)
        {

            try
            {
                var uiapp = commandData.Application;
                Document doc = uiapp.ActiveUIDocument.Document;
                Autodesk.Revit.UI.Selection.Selection sel = uiapp.ActiveUIDocument.Selection;

                // The UsageLog constructor does its logging work at once. Any exception it throws
                // skips both picks and ends in the Failed branch.
                new UsageLog(ResourceStrings.GetToolName(),
                    uiapp.Application.Username);

                var selfilter = new TextNoteFilter();
                var sourceReference = sel.PickObject(
                    Autodesk.Revit.UI.Selection.ObjectType.Element,
                    selfilter, ResourceStrings.GetPickPrompt());
                // The cast relies on the selection filter; an element of another class would throw
                // here and be reported as Failed.
                var sourceNote = (TextNote)doc.
                    GetElement(sourceReference.ElementId);

                var textalignment = sourceNote.
                    HorizontalAlignment;

                var LeftAttachment = sourceNote
                    .LeaderLeftAttachment;
                var RightAttachment = sourceNote
                    .LeaderRightAttachment;


                // The targets may include the source note itself, which simply receives its own
                // values again.
                IList<Reference> targetReferences =
                 sel.PickObjects(Autodesk.Revit.UI.Selection.
                 ObjectType.Element, selfilter,
                 ResourceStrings.GetPickManyPrompt());

                // All targets change in one transaction, so a single undo reverts them together.
                // An exception before Commit leaves the transaction uncommitted, and disposing it
                // rolls every change back.
                using (Transaction transaction = new Transaction(uiapp.ActiveUIDocument.Document))
                {
                    transaction.Start(ResourceStrings.GetToolName());
                    foreach (Reference refer in targetReferences)
                    {

                        var textnote = (TextNote)doc.GetElement(refer.ElementId);
                        textnote.HorizontalAlignment = textalignment;
                        textnote.LeaderLeftAttachment = LeftAttachment;
                        textnote.LeaderRightAttachment = RightAttachment;

                    }
                    transaction.Commit();

                }


                return Autodesk.Revit.UI.Result.Succeeded;



            }
            catch (Autodesk.Revit.Exceptions.OperationCanceledException)
            {
                // Pressing Escape during either pick throws OperationCanceledException, which is
                // reported as Cancelled rather than as a failure.
                return Autodesk.Revit.UI.Result.Cancelled;
            }
            catch (Exception e)
            {
                message = e.Message;
                
                return Autodesk.Revit.UI.Result.Failed;

            }


        }
       

    }
}
