using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using App.Strings;

namespace App.Forms
{
    partial class SettingsForm
    {
        private IContainer components = null;
        private TextBox textBox1_TextStyleName;
        private Label label1;
        private Label label2;
        private Button btnConfirm;
        private TextBox textBox1_LineStyleName;
        private Label label3;
        private Label label4;
        private GroupBox groupBox1;
        private RadioButton radioButtonCurrentViewOnly;
        private RadioButton radioButtonAllViews;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            var resources = new System.ComponentModel.ComponentResourceManager(typeof(SettingsForm));
            this.textBox1_TextStyleName = new TextBox();
            this.label1 = new Label();
            this.label2 = new Label();
            this.textBox1_LineStyleName = new TextBox();
            this.btnConfirm = new Button();
            this.label3 = new Label();
            this.label4 = new Label();
            this.groupBox1 = new GroupBox();
            this.radioButtonCurrentViewOnly = new RadioButton();
            this.radioButtonAllViews = new RadioButton();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // textBox1_TextStyleName
            // 
            this.textBox1_TextStyleName.Location = new Point(130, 49);
            this.textBox1_TextStyleName.Name = StringTable.TextStyleTextBoxName();
            this.textBox1_TextStyleName.Size = new Size(321, 20);
            this.textBox1_TextStyleName.TabIndex = 0;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new Font(StringTable.FontFamilyName(), 9.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.label1.Location = new Point(12, 50);
            this.label1.Name = StringTable.TextStyleLabelName();
            this.label1.Size = new Size(112, 17);
            this.label1.TabIndex = 1;
            this.label1.Text = StringTable.TextStyleLabelText();
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Font = new Font(StringTable.FontFamilyName(), 9.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.label2.Location = new Point(12, 76);
            this.label2.Name = StringTable.LineStyleLabelName();
            this.label2.Size = new Size(113, 17);
            this.label2.TabIndex = 2;
            this.label2.Text = StringTable.LineStyleLabelText();
            // 
            // textBox1_LineStyleName
            // 
            this.textBox1_LineStyleName.Location = new Point(130, 75);
            this.textBox1_LineStyleName.Name = StringTable.LineStyleTextBoxName();
            this.textBox1_LineStyleName.Size = new Size(321, 20);
            this.textBox1_LineStyleName.TabIndex = 3;
            // 
            // btnConfirm
            // 
            this.btnConfirm.Location = new Point(15, 101);
            this.btnConfirm.Name = StringTable.SaveButtonName();
            this.btnConfirm.Size = new Size(239, 23);
            this.btnConfirm.TabIndex = 4;
            this.btnConfirm.Text = StringTable.SaveButtonText();
            this.btnConfirm.UseVisualStyleBackColor = true;
            this.btnConfirm.Click += new EventHandler(OnClickEvent);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Font = new Font(StringTable.FontFamilyName(), 9.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.label3.Location = new Point(12, 9);
            this.label3.Name = StringTable.TitleLabelName();
            this.label3.Size = new Size(431, 17);
            this.label3.TabIndex = 1;
            this.label3.Text = StringTable.TitleLabelText();
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Font = new Font(StringTable.FontFamilyName(), 9.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.label4.Location = new Point(12, 26);
            this.label4.Name = StringTable.SubtitleLabelName();
            this.label4.Size = new Size(305, 17);
            this.label4.TabIndex = 1;
            this.label4.Text = StringTable.SubtitleLabelText();
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.radioButtonCurrentViewOnly);
            this.groupBox1.Controls.Add(this.radioButtonAllViews);
            this.groupBox1.Location = new Point(260, 96);
            this.groupBox1.Name = StringTable.RadioGroupName();
            this.groupBox1.Size = new Size(191, 28);
            this.groupBox1.TabIndex = 5;
            this.groupBox1.TabStop = false;
            // 
            // radioButtonCurrentViewOnly
            // 
            this.radioButtonCurrentViewOnly.AutoSize = true;
            this.radioButtonCurrentViewOnly.Location = new Point(80, 8);
            this.radioButtonCurrentViewOnly.Name = StringTable.CurrentViewRadioName();
            this.radioButtonCurrentViewOnly.Size = new Size(109, 17);
            this.radioButtonCurrentViewOnly.TabIndex = 0;
            this.radioButtonCurrentViewOnly.TabStop = true;
            this.radioButtonCurrentViewOnly.Text = StringTable.CurrentViewRadioText();
            this.radioButtonCurrentViewOnly.UseVisualStyleBackColor = true;
            // 
            // radioButtonAllViews
            // 
            this.radioButtonAllViews.AutoSize = true;
            this.radioButtonAllViews.Location = new Point(6, 8);
            this.radioButtonAllViews.Name = StringTable.AllViewsRadioName();
            this.radioButtonAllViews.Size = new Size(67, 17);
            this.radioButtonAllViews.TabIndex = 0;
            this.radioButtonAllViews.TabStop = true;
            this.radioButtonAllViews.Text = StringTable.AllViewsRadioText();
            this.radioButtonAllViews.UseVisualStyleBackColor = true;
            // 
            // SettingsForm
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(463, 136);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.btnConfirm);
            this.Controls.Add(this.textBox1_LineStyleName);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.textBox1_TextStyleName);
            this.FormBorderStyle = FormBorderStyle.FixedSingle;
            this.Icon = ((Icon)(resources.GetObject(StringTable.IconResourceName())));
            this.MaximizeBox = false;
            this.Name = StringTable.FormName();
            this.Text = StringTable.FormTitleText();
            this.TopMost = true;
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }


    }

}
