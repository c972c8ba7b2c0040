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

        public OptionsForm(OptionsHandler e)
        {
            InitializeComponent();
            handler = e;

            externalEvent = ExternalEvent.Create(handler);
        }

        private void OkButton_Click(object sender, EventArgs args)
        {
            // Check that at least one checkbox is selected
            if (!optionCheckBox4.Checked && !optionCheckBox2.Checked && !optionCheckBox3.Checked && !optionCheckBox1.Checked && !optionCheckBox5.Checked)
            {
                TaskDialog.Show(StringTable.GetMessageTitle(), StringTable.GetNoFilterMessage());
                return;
            }

            handler.SetOption4(optionCheckBox4.Checked);
            handler.SetOption2(optionCheckBox2.Checked);
            handler.SetOption3(optionCheckBox3.Checked);
            handler.SetOption1(optionCheckBox1.Checked);
            handler.SetOption5(optionCheckBox5.Checked);

            externalEvent.Raise();

            Close();
        }
    }
}
