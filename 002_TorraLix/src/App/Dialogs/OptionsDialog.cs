/*
 * Shows a small fixed-size form with two check boxes and a run button, which hand the chosen
 * options to a LengthSumHandler and raise a Revit external event for it. The constructor creates
 * the event from the handler. The click handler copies the check-box states onto the handler
 * before raising the event, so the handler holds them when Revit later runs it.
 */
using System; 
using System.ComponentModel; 
using System.Drawing; 
using System.Windows.Forms;
using App.Strings;
using Autodesk.Revit.UI;

namespace App.Dialogs;

public class OptionsDialog : Form
{
    private ExternalEvent externalEvent;
    private LengthSumHandler handler;
    private IContainer components;
    private Button runButton;
    private CheckBox detailCurvesCheckBox;
    private CheckBox wallsCheckBox;
    private Label promptLabel;

    public OptionsDialog(LengthSumHandler lengthSumHandler)
    {
        this.InitializeComponent();
        this.handler = lengthSumHandler;
        // The event is created once per dialog and reused on every click, always targeting the
        // same handler instance.
        this.externalEvent = ExternalEvent.Create(this.handler);
    }

    private void RunButton_Click(object sender, EventArgs eventArgs)
    {
        // At least one box must be checked; otherwise a message is shown and the form stays open
        // without raising the event.
        if (!this.detailCurvesCheckBox.Checked && !this.wallsCheckBox.Checked)
        {
            TaskDialog.Show(StringTable.GetMessageTitle(), StringTable.GetNoFilterMessage());
            return;
        }
        this.handler.IncludeDetailCurves = this.detailCurvesCheckBox.Checked;
        this.handler.IncludeWalls = this.wallsCheckBox.Checked;
        this.externalEvent.Raise();
        // The form closes right after raising; the handler's work runs later, when Revit processes
        // the event.
        base.Close();
    }

    protected override void Dispose(bool disposing)
    {
        if (disposing && this.components != null)
        {
            this.components.Dispose();
        }
        base.Dispose(disposing);
    }

    private void InitializeComponent()
    {
        ComponentResourceManager resources = new ComponentResourceManager(typeof(OptionsDialog));
        this.runButton = new Button();
        this.detailCurvesCheckBox = new CheckBox();
        this.wallsCheckBox = new CheckBox();
        this.promptLabel = new Label();
        base.SuspendLayout();
        this.runButton.Location = new Point(12, 57);
        this.runButton.Name = StringTable.GetRunButtonName();
        this.runButton.Size = new Size(342, 31);
        this.runButton.TabIndex = 0;
        this.runButton.Text = StringTable.GetAddLengthsText();
        this.runButton.UseVisualStyleBackColor = true;
        this.runButton.Click += new EventHandler(this.RunButton_Click);
        this.detailCurvesCheckBox.AutoSize = true;
        this.detailCurvesCheckBox.Font = new Font(StringTable.GetFontName(), 9.75f, FontStyle.Regular, GraphicsUnit.Point, (byte)0);
        this.detailCurvesCheckBox.Location = new Point(12, 30);
        this.detailCurvesCheckBox.Name = StringTable.GetLinesCheckBoxName();
        this.detailCurvesCheckBox.Size = new Size(57, 21);
        this.detailCurvesCheckBox.TabIndex = 2;
        this.detailCurvesCheckBox.Text = StringTable.GetLinesText();
        this.detailCurvesCheckBox.UseVisualStyleBackColor = true;
        this.wallsCheckBox.AutoSize = true;
        this.wallsCheckBox.Font = new Font(StringTable.GetFontName(), 9.75f, FontStyle.Regular, GraphicsUnit.Point, (byte)0);
        this.wallsCheckBox.Location = new Point(81, 30);
        this.wallsCheckBox.Name = StringTable.GetWallsCheckBoxName();
        this.wallsCheckBox.Size = new Size(60, 21);
        this.wallsCheckBox.TabIndex = 5;
        this.wallsCheckBox.Text = StringTable.GetWallsText();
        this.wallsCheckBox.UseVisualStyleBackColor = true;
        this.promptLabel.AutoSize = true;
        this.promptLabel.Font = new Font(StringTable.GetFontName(), 9.75f, FontStyle.Regular, GraphicsUnit.Point, (byte)0);
        this.promptLabel.Location = new Point(9, 9);
        this.promptLabel.Name = StringTable.GetPromptLabelName();
        this.promptLabel.Size = new Size(178, 17);
        this.promptLabel.TabIndex = 6;
        this.promptLabel.Text = StringTable.GetPromptText();
        base.AutoScaleDimensions = new SizeF(96f, 96f);
        base.AutoScaleMode = AutoScaleMode.Dpi;
        base.ClientSize = new Size(365, 101);
        base.Controls.Add(this.promptLabel);
        base.Controls.Add(this.wallsCheckBox);
        base.Controls.Add(this.detailCurvesCheckBox);
        base.Controls.Add(this.runButton);
        base.FormBorderStyle = FormBorderStyle.FixedSingle;
        base.Icon = (Icon)resources.GetObject(StringTable.GetIconResourceKey());
        base.MaximizeBox = false;
        base.Name = StringTable.GetFormName();
        this.Text = StringTable.GetAddLengthsText();
        base.TopMost = true;
        base.ResumeLayout(false);
        base.PerformLayout();
    }
}
