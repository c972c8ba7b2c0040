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
        private TextBox tbNaviswork;
        private Label label1;
        private Label label2;
        private Button btnConfirm;
        private TextBox tbProgData;
        private Label label3;
        private Label label4;
        private GroupBox groupBox1;
        private RadioButton rbYes;
        private RadioButton rbNo;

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
            this.tbNaviswork = new TextBox();
            this.label1 = new Label();
            this.label2 = new Label();
            this.tbProgData = new TextBox();
            this.btnConfirm = new Button();
            this.label3 = new Label();
            this.label4 = new Label();
            this.groupBox1 = new GroupBox();
            this.rbYes = new RadioButton();
            this.rbNo = new RadioButton();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // tbNaviswork
            // 
            this.tbNaviswork.Location = new Point(130, 49);
            this.tbNaviswork.Name = StringTable.TextStyleTextBoxName();
            this.tbNaviswork.Size = new Size(321, 20);
            this.tbNaviswork.TabIndex = 0;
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
            // tbProgData
            // 
            this.tbProgData.Location = new Point(130, 75);
            this.tbProgData.Name = StringTable.LineStyleTextBoxName();
            this.tbProgData.Size = new Size(321, 20);
            this.tbProgData.TabIndex = 3;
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
            this.groupBox1.Controls.Add(this.rbYes);
            this.groupBox1.Controls.Add(this.rbNo);
            this.groupBox1.Location = new Point(260, 96);
            this.groupBox1.Name = StringTable.RadioGroupName();
            this.groupBox1.Size = new Size(191, 28);
            this.groupBox1.TabIndex = 5;
            this.groupBox1.TabStop = false;
            // 
            // rbYes
            // 
            this.rbYes.AutoSize = true;
            this.rbYes.Location = new Point(80, 8);
            this.rbYes.Name = StringTable.CurrentViewRadioName();
            this.rbYes.Size = new Size(109, 17);
            this.rbYes.TabIndex = 0;
            this.rbYes.TabStop = true;
            this.rbYes.Text = StringTable.CurrentViewRadioText();
            this.rbYes.UseVisualStyleBackColor = true;
            // 
            // rbNo
            // 
            this.rbNo.AutoSize = true;
            this.rbNo.Location = new Point(6, 8);
            this.rbNo.Name = StringTable.AllViewsRadioName();
            this.rbNo.Size = new Size(67, 17);
            this.rbNo.TabIndex = 0;
            this.rbNo.TabStop = true;
            this.rbNo.Text = StringTable.AllViewsRadioText();
            this.rbNo.UseVisualStyleBackColor = true;
            // 
            // SettingsForm
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(463, 136);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.btnConfirm);
            this.Controls.Add(this.tbProgData);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.tbNaviswork);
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
