/*
 * A Revit dialog that edits two distances kept in an XML settings file. On construction it fills
 * the two text boxes from the file. On clicking the button it validates the entries, writes them
 * back to the same file, copies them into FloorDistance and WallSectionDistance, and closes with
 * DialogResult.OK. Callers should read those properties only after ShowDialog returns OK, since on
 * any other outcome they keep their default values.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using Autodesk.Revit.DB;
using System.ComponentModel;
using Autodesk.Revit.UI;
using Autodesk.Revit.UI.Selection;
using Autodesk.Revit.Attributes;
using Autodesk.Revit.ApplicationServices;
using Autodesk.Revit.DB.Architecture;
using System.Xml;
using ZenbeNex.Common;

namespace ZenbeNex.Dialogs
{
    public class Window1 : System.Windows.Forms.Form
    {
        private double _floorDistance;
        private double _wallSectionDistance;
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox textBox1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.TextBox textBox2;
        private System.Windows.Forms.Button button1;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label6;
        public double FloorDistance { get { return _floorDistance; } set { _floorDistance = value; } }
        public double WallSectionDistance { get { return _wallSectionDistance; } set { _wallSectionDistance = value; } }

        public Window1()
        {
            InitializeComponent();

            // Chargez les valeurs précédemment enregistrées dans les TextBox
            XmlDocument xdoc = new XmlDocument();
            // textBox2 holds the floor distance and textBox1 the wall section distance, matching
            // their label positions in InitializeComponent.
            xdoc.Load(Strings.FormSettingsPath());
            XmlNode floorDistanceNode = xdoc[Strings.SettingsRootName()][Strings.FloorDistanceNodeName()];
            textBox2.Text = floorDistanceNode.InnerText;
            XmlNode wallSectionDistanceNode = xdoc[Strings.SettingsRootName()][Strings.WallSectionDistanceNodeName()];
            textBox1.Text = wallSectionDistanceNode.InnerText;
        }
        private void button1_Click(object sender, EventArgs e)
        {
            double floorDistance;
            double wallSectionDistance;
            // The text boxes are crossed: textBox2 is parsed as the floor distance and textBox1 as
            // the wall section distance.
            bool isFloorDistanceValid = double.TryParse(textBox2.Text, out floorDistance);
            bool isWallSectionDistanceValid = double.TryParse(textBox1.Text, out wallSectionDistance);
            bool isValid = true;
            // A parse failure returns at once, so the range checks below never see unparsed zeros.
            if (!isFloorDistanceValid || !isWallSectionDistanceValid)
            {
                isValid = false;
                MessageBox.Show(Strings.InvalidNumberMessage(), Strings.MessageTitle(), MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            if (wallSectionDistance < 0)
            {
                isValid = false;
                MessageBox.Show(Strings.NegativeValueMessage(), Strings.MessageTitle(), MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            // This check still runs after the negative-value check fails, so one click can raise
            // two messages. The floor distance plus one must stay strictly below the wall section
            // distance. With a floor distance of 2, a wall value of 3 fails (3 >= 3) while 3.5
            // passes.
            if (floorDistance + 1 >= wallSectionDistance)
            {
                isValid = false;
                MessageBox.Show(Strings.InvalidRangeMessage(), Strings.MessageTitle(), MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            if (isValid)
            {
                try
                {
                    XmlDocument xdoc = new XmlDocument();
                    xdoc.Load(Strings.FormSettingsPath());
                    // Remplacer la valeur de floorDistance dans le fichier XML
                    XmlNode floorDistanceNode = xdoc.SelectSingleNode(Strings.FloorDistanceXPath());
                    // A node that the XPath does not match is skipped without notice, so that
                    // value is not saved but the dialog still closes with OK.
                    if (floorDistanceNode != null) floorDistanceNode.InnerText = floorDistance.ToString();
                    // Remplacer la valeur de wallSectionDistance dans le fichier XML
                    XmlNode wallSectionDistanceNode = xdoc.SelectSingleNode(Strings.WallSectionDistanceXPath());
                    if (wallSectionDistanceNode != null) wallSectionDistanceNode.InnerText = wallSectionDistance.ToString();
                    // Sauvegarder le document XML
                    xdoc.Save(Strings.FormSettingsPath());
                    // Assignez les valeurs de floorDistance et wallSectionDistance aux propriétés
                    FloorDistance = floorDistance;
                    WallSectionDistance = wallSectionDistance;
                    // DialogResult is set before Close so that ShowDialog reports OK to the
                    // caller.
                    DialogResult = DialogResult.OK;
                    Close();
                }
                catch (Exception ex)
                {
                    // A load or save failure leaves the dialog open and the properties unchanged,
                    // so the user can retry.
                    MessageBox.Show(Strings.SaveErrorPrefix() + ex.Message, Strings.MessageTitle(), MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the layout. Each text box sits beside the label on its row, and the button's
        /// Click is wired to button1_Click here.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Window1));
            this.label1 = new System.Windows.Forms.Label();
            this.textBox1 = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.textBox2 = new System.Windows.Forms.TextBox();
            this.button1 = new System.Windows.Forms.Button();
            this.label5 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(12, 15);
            this.label1.Name = Strings.Label1Name();
            this.label1.Size = new System.Drawing.Size(181, 17);
            this.label1.TabIndex = 0;
            this.label1.Text = Strings.Label1Text();
            // 
            // textBox1
            // 
            this.textBox1.Location = new System.Drawing.Point(199, 12);
            this.textBox1.Name = Strings.TextBox1Name();
            this.textBox1.Size = new System.Drawing.Size(100, 23);
            this.textBox1.TabIndex = 1;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(12, 32);
            this.label2.Name = Strings.Label2Name();
            this.label2.Size = new System.Drawing.Size(140, 17);
            this.label2.TabIndex = 0;
            this.label2.Text = Strings.Label2Text();
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(12, 58);
            this.label3.Name = Strings.Label3Name();
            this.label3.Size = new System.Drawing.Size(179, 17);
            this.label3.TabIndex = 0;
            this.label3.Text = Strings.Label3Text();
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(12, 75);
            this.label4.Name = Strings.Label4Name();
            this.label4.Size = new System.Drawing.Size(138, 17);
            this.label4.TabIndex = 0;
            this.label4.Text = Strings.Label4Text();
            // 
            // textBox2
            // 
            this.textBox2.Location = new System.Drawing.Point(199, 55);
            this.textBox2.Name = Strings.TextBox2Name();
            this.textBox2.Size = new System.Drawing.Size(100, 23);
            this.textBox2.TabIndex = 1;
            // 
            // button1
            // 
            this.button1.Location = new System.Drawing.Point(15, 106);
            this.button1.Name = Strings.Button1Name();
            this.button1.Size = new System.Drawing.Size(284, 23);
            this.button1.TabIndex = 2;
            this.button1.Text = Strings.Button1Text();
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Click += new System.EventHandler(this.button1_Click);
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(12, 141);
            this.label5.Name = Strings.Label5Name();
            this.label5.Size = new System.Drawing.Size(269, 17);
            this.label5.TabIndex = 0;
            this.label5.Text = Strings.Label5Text();
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(12, 158);
            this.label6.Name = Strings.Label6Name();
            this.label6.Size = new System.Drawing.Size(272, 17);
            this.label6.TabIndex = 0;
            this.label6.Text = Strings.Label6Text();
            // 
            // Window1
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.ClientSize = new System.Drawing.Size(312, 187);
            this.Controls.Add(this.button1);
            this.Controls.Add(this.textBox2);
            this.Controls.Add(this.textBox1);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.Font = new System.Drawing.Font(Strings.FormFontName(), 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject(Strings.FormIconKey())));
            this.MaximizeBox = false;
            this.Name = Strings.FormName();
            this.Text = Strings.FormTitle();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
