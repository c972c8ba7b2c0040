namespace App.Usage
{
    public partial class OptionsForm : System.Windows.Forms.Form
    {
        private System.ComponentModel.IContainer components;
        private global::System.Windows.Forms.Button okButton;
        private global::System.Windows.Forms.CheckBox roomsCheckBox;
        private global::System.Windows.Forms.CheckBox floorsCheckBox;
        private global::System.Windows.Forms.CheckBox roofsCheckBox;
        private global::System.Windows.Forms.CheckBox areasCheckBox;
        private global::System.Windows.Forms.CheckBox wallsCheckBox;
        private global::System.Windows.Forms.Label promptLabel;
        protected override void Dispose (global::System.Boolean disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose ();
            }

            base.Dispose (disposing);
        }
        private void InitializeComponent ()
        {
            global::System.ComponentModel.ComponentResourceManager resources = new global::System.ComponentModel.ComponentResourceManager (typeof (OptionsForm));
            okButton = new global::System.Windows.Forms.Button ();
            roomsCheckBox = new global::System.Windows.Forms.CheckBox ();
            floorsCheckBox = new global::System.Windows.Forms.CheckBox ();
            roofsCheckBox = new global::System.Windows.Forms.CheckBox ();
            areasCheckBox = new global::System.Windows.Forms.CheckBox ();
            wallsCheckBox = new global::System.Windows.Forms.CheckBox ();
            promptLabel = new global::System.Windows.Forms.Label ();
            SuspendLayout ();
            // 
            // okButton
            // 
            okButton.Location = new global::System.Drawing.Point (12, 57);
            okButton.Name = global::App.Resources.StringTable.GetOkButtonName ();
            okButton.Size = new global::System.Drawing.Size (342, 31);
            okButton.TabIndex = 0;
            okButton.Text = global::App.Resources.StringTable.GetAddAreasText ();
            okButton.UseVisualStyleBackColor = true;
            okButton.Click += OkButton_Click;
            // 
            // roomsCheckBox
            // 
            roomsCheckBox.AutoSize = true;
            roomsCheckBox.Font = new global::System.Drawing.Font (global::App.Resources.StringTable.GetFontName (), 9.75F, global::System.Drawing.FontStyle.Regular, global::System.Drawing.GraphicsUnit.Point, ((byte) (0)));
            roomsCheckBox.Location = new global::System.Drawing.Point (215, 30);
            roomsCheckBox.Name = global::App.Resources.StringTable.GetRoomsCheckBoxName ();
            roomsCheckBox.Size = new global::System.Drawing.Size (71, 21);
            roomsCheckBox.TabIndex = 1;
            roomsCheckBox.Text = global::App.Resources.StringTable.GetRoomsText ();
            roomsCheckBox.UseVisualStyleBackColor = true;
            // 
            // floorsCheckBox
            // 
            floorsCheckBox.AutoSize = true;
            floorsCheckBox.Font = new global::System.Drawing.Font (global::App.Resources.StringTable.GetFontName (), 9.75F, global::System.Drawing.FontStyle.Regular, global::System.Drawing.GraphicsUnit.Point, ((byte) (0)));
            floorsCheckBox.Location = new global::System.Drawing.Point (12, 30);
            floorsCheckBox.Name = global::App.Resources.StringTable.GetFloorsCheckBoxName ();
            floorsCheckBox.Size = new global::System.Drawing.Size (63, 21);
            floorsCheckBox.TabIndex = 2;
            floorsCheckBox.Text = global::App.Resources.StringTable.GetFloorsText ();
            floorsCheckBox.UseVisualStyleBackColor = true;
            // 
            // roofsCheckBox
            // 
            roofsCheckBox.AutoSize = true;
            roofsCheckBox.Font = new global::System.Drawing.Font (global::App.Resources.StringTable.GetFontName (), 9.75F, global::System.Drawing.FontStyle.Regular, global::System.Drawing.GraphicsUnit.Point, ((byte) (0)));
            roofsCheckBox.Location = new global::System.Drawing.Point (147, 30);
            roofsCheckBox.Name = global::App.Resources.StringTable.GetRoofsCheckBoxName ();
            roofsCheckBox.Size = new global::System.Drawing.Size (62, 21);
            roofsCheckBox.TabIndex = 3;
            roofsCheckBox.Text = global::App.Resources.StringTable.GetRoofsText ();
            roofsCheckBox.UseVisualStyleBackColor = true;
            // 
            // areasCheckBox
            // 
            areasCheckBox.AutoSize = true;
            areasCheckBox.Font = new global::System.Drawing.Font (global::App.Resources.StringTable.GetFontName (), 9.75F, global::System.Drawing.FontStyle.Regular, global::System.Drawing.GraphicsUnit.Point, ((byte) (0)));
            areasCheckBox.Location = new global::System.Drawing.Point (292, 30);
            areasCheckBox.Name = global::App.Resources.StringTable.GetAreasCheckBoxName ();
            areasCheckBox.Size = new global::System.Drawing.Size (62, 21);
            areasCheckBox.TabIndex = 4;
            areasCheckBox.Text = global::App.Resources.StringTable.GetAreasText ();
            areasCheckBox.UseVisualStyleBackColor = true;
            // 
            // wallsCheckBox
            // 
            wallsCheckBox.AutoSize = true;
            wallsCheckBox.Font = new global::System.Drawing.Font (global::App.Resources.StringTable.GetFontName (), 9.75F, global::System.Drawing.FontStyle.Regular, global::System.Drawing.GraphicsUnit.Point, ((byte) (0)));
            wallsCheckBox.Location = new global::System.Drawing.Point (81, 30);
            wallsCheckBox.Name = global::App.Resources.StringTable.GetWallsCheckBoxName ();
            wallsCheckBox.Size = new global::System.Drawing.Size (60, 21);
            wallsCheckBox.TabIndex = 5;
            wallsCheckBox.Text = global::App.Resources.StringTable.GetWallsText ();
            wallsCheckBox.UseVisualStyleBackColor = true;
            // 
            // promptLabel
            // 
            promptLabel.AutoSize = true;
            promptLabel.Font = new global::System.Drawing.Font (global::App.Resources.StringTable.GetFontName (), 9.75F, global::System.Drawing.FontStyle.Regular, global::System.Drawing.GraphicsUnit.Point, ((byte) (0)));
            promptLabel.Location = new global::System.Drawing.Point (9, 9);
            promptLabel.Name = global::App.Resources.StringTable.GetPromptLabelName ();
            promptLabel.Size = new global::System.Drawing.Size (178, 17);
            promptLabel.TabIndex = 6;
            promptLabel.Text = global::App.Resources.StringTable.GetPromptText ();
            // 
            // OptionsForm
            // 
            AutoScaleDimensions = new global::System.Drawing.SizeF (96F, 96F);
            AutoScaleMode = global::System.Windows.Forms.AutoScaleMode.Dpi;
            ClientSize = new global::System.Drawing.Size (365, 101);
            Controls.Add (promptLabel);
            Controls.Add (wallsCheckBox);
            Controls.Add (areasCheckBox);
            Controls.Add (roofsCheckBox);
            Controls.Add (floorsCheckBox);
            Controls.Add (roomsCheckBox);
            Controls.Add (okButton);
            FormBorderStyle = global::System.Windows.Forms.FormBorderStyle.FixedSingle;
            Icon = (global::System.Drawing.Icon) resources.GetObject (global::App.Resources.StringTable.GetIconResourceKey ());
            MaximizeBox = false;
            Name = global::App.Resources.StringTable.GetFormName ();
            Text = global::App.Resources.StringTable.GetAddAreasText ();
            TopMost = true;
            ResumeLayout (false);
            PerformLayout ();
        }
    }
}
