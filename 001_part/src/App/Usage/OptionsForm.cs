/*
 * Checks that at least one of the five checkboxes is ticked, copies each box's state into the
 * OptionsHandler given to the constructor, raises a Revit ExternalEvent created on that handler,
 * and closes. Raise only asks Revit to run the handler; the work happens after the click returns.
 */
using System;
using Autodesk.Revit.UI;
using App.Resources;

namespace App.Usage
{
    // Input form that collects user choices for which areas to add
    public partial class OptionsForm : System.Windows.Forms.Form
    {
        private ExternalEvent externalEvent;
        private OptionsHandler handler;

        private OptionsHandler defaultHandler = new OptionsHandler();

        public OptionsForm(OptionsHandler optionsHandler)
        {
            InitializeComponent();
            handler = optionsHandler;

            externalEvent = ExternalEvent.Create(handler);
        }

        private void OkButton_Click(object sender, EventArgs args)
        {
            // Check that at least one checkbox is selected
            if (!areasCheckBox.Checked && !floorsCheckBox.Checked && !roofsCheckBox.Checked && !roomsCheckBox.Checked && !wallsCheckBox.Checked)
            {
                // Leaves the handler unchanged and the form open, so the user can tick a box and
                // press again.
                TaskDialog.Show(StringTable.GetMessageTitle(), StringTable.GetNoFilterMessage());
                return;
            }

            handler.SetIncludeAreas(areasCheckBox.Checked);
            handler.SetIncludeFloors(floorsCheckBox.Checked);
            handler.SetIncludeRoofs(roofsCheckBox.Checked);
            handler.SetIncludeRooms(roomsCheckBox.Checked);
            handler.SetIncludeWalls(wallsCheckBox.Checked);

            // All five flags are set before Raise, so the handler already holds them whenever
            // Revit calls it.
            externalEvent.Raise();

            Close();
        }
    }
}
