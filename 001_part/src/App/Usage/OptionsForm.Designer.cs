namespace App.Usage
{
    public partial class OptionsForm : System.Windows.Forms.Form
    {
        private System.ComponentModel.IContainer components;
        private global::System.Windows.Forms.Button okButton;
        private global::System.Windows.Forms.CheckBox optionCheckBox1;
        private global::System.Windows.Forms.CheckBox optionCheckBox2;
        private global::System.Windows.Forms.CheckBox optionCheckBox3;
        private global::System.Windows.Forms.CheckBox optionCheckBox4;
        private global::System.Windows.Forms.CheckBox optionCheckBox5;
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
            optionCheckBox1 = new global::System.Windows.Forms.CheckBox ();
            optionCheckBox2 = new global::System.Windows.Forms.CheckBox ();
            optionCheckBox3 = new global::System.Windows.Forms.CheckBox ();
            optionCheckBox4 = new global::System.Windows.Forms.CheckBox ();
            optionCheckBox5 = new global::System.Windows.Forms.CheckBox ();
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
            // optionCheckBox1
            // 
            optionCheckBox1.AutoSize = true;
            optionCheckBox1.Font = new global::System.Drawing.Font (global::App.Resources.StringTable.GetFontName (), 9.75F, global::System.Drawing.FontStyle.Regular, global::System.Drawing.GraphicsUnit.Point, ((byte) (0)));
            optionCheckBox1.Location = new global::System.Drawing.Point (215, 30);
            optionCheckBox1.Name = global::App.Resources.StringTable.GetRoomsCheckBoxName ();
            optionCheckBox1.Size = new global::System.Drawing.Size (71, 21);
            optionCheckBox1.TabIndex = 1;
            optionCheckBox1.Text = global::App.Resources.StringTable.GetRoomsText ();
            optionCheckBox1.UseVisualStyleBackColor = true;
            // 
            // optionCheckBox2
            // 
            optionCheckBox2.AutoSize = true;
            optionCheckBox2.Font = new global::System.Drawing.Font (global::App.Resources.StringTable.GetFontName (), 9.75F, global::System.Drawing.FontStyle.Regular, global::System.Drawing.GraphicsUnit.Point, ((byte) (0)));
            optionCheckBox2.Location = new global::System.Drawing.Point (12, 30);
            optionCheckBox2.Name = global::App.Resources.StringTable.GetFloorsCheckBoxName ();
            optionCheckBox2.Size = new global::System.Drawing.Size (63, 21);
            optionCheckBox2.TabIndex = 2;
            optionCheckBox2.Text = global::App.Resources.StringTable.GetFloorsText ();
            optionCheckBox2.UseVisualStyleBackColor = true;
            // 
            // optionCheckBox3
            // 
            optionCheckBox3.AutoSize = true;
            optionCheckBox3.Font = new global::System.Drawing.Font (global::App.Resources.StringTable.GetFontName (), 9.75F, global::System.Drawing.FontStyle.Regular, global::System.Drawing.GraphicsUnit.Point, ((byte) (0)));
            optionCheckBox3.Location = new global::System.Drawing.Point (147, 30);
            optionCheckBox3.Name = global::App.Resources.StringTable.GetRoofsCheckBoxName ();
            optionCheckBox3.Size = new global::System.Drawing.Size (62, 21);
            optionCheckBox3.TabIndex = 3;
            optionCheckBox3.Text = global::App.Resources.StringTable.GetRoofsText ();
            optionCheckBox3.UseVisualStyleBackColor = true;
            // 
            // optionCheckBox4
            // 
            optionCheckBox4.AutoSize = true;
            optionCheckBox4.Font = new global::System.Drawing.Font (global::App.Resources.StringTable.GetFontName (), 9.75F, global::System.Drawing.FontStyle.Regular, global::System.Drawing.GraphicsUnit.Point, ((byte) (0)));
            optionCheckBox4.Location = new global::System.Drawing.Point (292, 30);
            optionCheckBox4.Name = global::App.Resources.StringTable.GetAreasCheckBoxName ();
            optionCheckBox4.Size = new global::System.Drawing.Size (62, 21);
            optionCheckBox4.TabIndex = 4;
            optionCheckBox4.Text = global::App.Resources.StringTable.GetAreasText ();
            optionCheckBox4.UseVisualStyleBackColor = true;
            // 
            // optionCheckBox5
            // 
            optionCheckBox5.AutoSize = true;
            optionCheckBox5.Font = new global::System.Drawing.Font (global::App.Resources.StringTable.GetFontName (), 9.75F, global::System.Drawing.FontStyle.Regular, global::System.Drawing.GraphicsUnit.Point, ((byte) (0)));
            optionCheckBox5.Location = new global::System.Drawing.Point (81, 30);
            optionCheckBox5.Name = global::App.Resources.StringTable.GetWallsCheckBoxName ();
            optionCheckBox5.Size = new global::System.Drawing.Size (60, 21);
            optionCheckBox5.TabIndex = 5;
            optionCheckBox5.Text = global::App.Resources.StringTable.GetWallsText ();
            optionCheckBox5.UseVisualStyleBackColor = true;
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
            Controls.Add (optionCheckBox5);
            Controls.Add (optionCheckBox4);
            Controls.Add (optionCheckBox3);
            Controls.Add (optionCheckBox2);
            Controls.Add (optionCheckBox1);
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
