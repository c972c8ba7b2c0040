/*
 * Lets the user edit the display names and paths of two buttons stored in an external XML settings
 * file. The constructor loads that file and copies the entries for two keys into four text boxes.
 * The confirm button's handler loads the file again and writes the box contents back into the
 * matching entries, but only when both names pass IsValidValue. It then saves the file. Because
 * the file is reloaded on confirm rather than kept from construction, changes made to other parts
 * of it in the meantime survive the save.
 */
using System.Windows.Forms;
using System.Xml;
using App.Strings;

namespace Support
{
    public class SettingsForm : System.Windows.Forms.Form
    {
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// textBox1 and textBox2 hold the paths, and textBox3 and textBox4 the names, for the key
        /// from StringTable.GetOne() and the key from StringTable.GetKey2() respectively. On screen
        /// each name box sits above its path box.
        /// </summary>
        private TextBox textBox1;
        private Label label3;
        private Label label4;
        private TextBox textBox3;
        private Button btn_confirm;
        private TextBox textBox2;
        private Label label1;
        private TextBox textBox4;
        private Label label2;

        /// <summary>
        /// Rejects null or empty input before any regex runs. Regex.IsMatch succeeds when the
        /// pattern matches any part of the value, so whether the whole value is checked depends on
        /// anchors in the pattern from StringTable.GetNamePattern().
        /// </summary>
        public static bool IsValidValue(string value) //判断输入值是否合法
        {
            //判断是否为空
            if (string.IsNullOrEmpty(value))
            {
                return false;
            }

            //使用正则表达式判断
            string pattern = StringTable.GetNamePattern();
            //创建正则表达式对象
            System.Text.RegularExpressions.Regex regex = new System.Text.RegularExpressions.Regex(pattern);

            return regex.IsMatch(value);
        }

        public SettingsForm()
        {
            InitializeComponent();

            // A box keeps this default when no child of the buttons element carries its key.
            string strPath1 = StringTable.GetEmptyText();
            string strPath2 = StringTable.GetEmptyText();
            string strValue1 = StringTable.GetEmptyText();
            string strValue2 = StringTable.GetEmptyText();

            //读取当前路径
            XmlDocument doc = new XmlDocument();
            //加载文件
            doc.Load(StringTable.GetExternalUrlSettingsPath());
            XmlNodeList nodeList = doc[StringTable.GetSettingsRoot()][StringTable.GetButtonsElement()].ChildNodes;
            // Each child of the buttons element must have a key element, or the indexer returns
            // null and reading InnerText throws. If two children share a key, the later child's
            // values win because the loop overwrites.
            foreach (XmlNode xnode in nodeList)
            {
                if (xnode[StringTable.GetKeyElement()].InnerText.Equals(StringTable.GetOne()))
                {
                    strPath1 = xnode[StringTable.GetPathElement()].InnerText;
                }

                if (xnode[StringTable.GetKeyElement()].InnerText.Equals(StringTable.GetKey2()))
                {
                    strPath2 = xnode[StringTable.GetPathElement()].InnerText;
                }

                if (xnode[StringTable.GetKeyElement()].InnerText.Equals(StringTable.GetOne()))
                {
                    strValue1 = xnode[StringTable.GetNameElement()].InnerText;
                }

                if (xnode[StringTable.GetKeyElement()].InnerText.Equals(StringTable.GetKey2()))
                {
                    strValue2 = xnode[StringTable.GetNameElement()].InnerText;
                }
            }
            this.textBox1.Text = strPath1;
            this.textBox2.Text = strPath2;
            this.textBox3.Text = strValue1;
            this.textBox4.Text = strValue2;

        }

        /// <summary>
        /// Paths are written back exactly as typed, without any check. Only the two names are
        /// validated, and both must pass before any node is changed.
        /// </summary>
        private void OnConfirmClick(System.Object sender, System.EventArgs e)
        {
            string strPath1 = this.textBox1.Text;
            string strPath2 = this.textBox2.Text;
            string strValue1 = this.textBox3.Text;
            string strValue2 = this.textBox4.Text;

            //写入XML文件
            XmlDocument xmlDoc = new XmlDocument();
            xmlDoc.Load(StringTable.GetExternalUrlSettingsPath()); //加载文件

            XmlNode buttonsNode = xmlDoc[StringTable.GetSettingsRoot()][StringTable.GetButtonsElement()];

            if (IsValidValue(strValue1) && IsValidValue(strValue2)) //判断输入值是否合法
            {
                //修改节点信息
                foreach (XmlNode xnode in buttonsNode.ChildNodes)
                {
                    if (xnode[StringTable.GetKeyElement()].InnerText.Equals(StringTable.GetOne()))
                    {
                        xnode[StringTable.GetPathElement()].InnerText = strPath1;
                    }
                    if (xnode[StringTable.GetKeyElement()].InnerText.Equals(StringTable.GetKey2()))
                    {
                        xnode[StringTable.GetPathElement()].InnerText = strPath2;
                    }
                    if (xnode[StringTable.GetKeyElement()].InnerText.Equals(StringTable.GetOne()))
                    {
                        xnode[StringTable.GetNameElement()].InnerText = strValue1;
                    }
                    if (xnode[StringTable.GetKeyElement()].InnerText.Equals(StringTable.GetKey2()))
                    {
                        xnode[StringTable.GetNameElement()].InnerText = strValue2;
                    }
                }
            }
            else
            {
                // Nothing in the loaded document changes in this branch, so the save below
                // rewrites the file with the contents it was loaded with.
                Autodesk.Revit.UI.TaskDialog.Show(StringTable.GetErrorTitle(), StringTable.GetInvalidNameMessage());
            }

            xmlDoc.Save(StringTable.GetExternalUrlSettingsPath());
        }

        //清理窗体资源
        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds and positions the controls and wires the confirm button's Click to
        /// OnConfirmClick. The constructor calls this before filling the text boxes, since the
        /// boxes are null until it runs.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SettingsForm));
            this.textBox1 = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.textBox2 = new System.Windows.Forms.TextBox();
            this.btn_confirm = new System.Windows.Forms.Button();
            this.textBox3 = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.textBox4 = new System.Windows.Forms.TextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // textBox1
            // 
            this.textBox1.Location = new System.Drawing.Point(72, 39);
            this.textBox1.Name = StringTable.GetTextBox1Name();
            this.textBox1.Size = new System.Drawing.Size(379, 20);
            this.textBox1.TabIndex = 0;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font(StringTable.GetFontName(), 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.Location = new System.Drawing.Point(12, 40);
            this.label1.Name = StringTable.GetLabel1Name();
            this.label1.Size = new System.Drawing.Size(54, 17);
            this.label1.TabIndex = 1;
            this.label1.Text = StringTable.GetLabel1Text();
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Font = new System.Drawing.Font(StringTable.GetFontName(), 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label2.Location = new System.Drawing.Point(12, 91);
            this.label2.Name = StringTable.GetLabel2Name();
            this.label2.Size = new System.Drawing.Size(54, 17);
            this.label2.TabIndex = 2;
            this.label2.Text = StringTable.GetLabel2Text();
            // 
            // textBox2
            // 
            this.textBox2.Location = new System.Drawing.Point(72, 90);
            this.textBox2.Name = StringTable.GetTextBox2Name();
            this.textBox2.Size = new System.Drawing.Size(379, 20);
            this.textBox2.TabIndex = 3;
            // 
            // btn_confirm
            // 
            this.btn_confirm.Location = new System.Drawing.Point(15, 116);
            this.btn_confirm.Name = StringTable.GetConfirmButtonName();
            this.btn_confirm.Size = new System.Drawing.Size(436, 23);
            this.btn_confirm.TabIndex = 4;
            this.btn_confirm.Text = StringTable.GetConfirmButtonText();
            this.btn_confirm.UseVisualStyleBackColor = true;
            this.btn_confirm.Click += new System.EventHandler(this.OnConfirmClick);
            // 
            // textBox3
            // 
            this.textBox3.Location = new System.Drawing.Point(72, 13);
            this.textBox3.Name = StringTable.GetTextBox3Name();
            this.textBox3.Size = new System.Drawing.Size(379, 20);
            this.textBox3.TabIndex = 0;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Font = new System.Drawing.Font(StringTable.GetFontName(), 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label3.Location = new System.Drawing.Point(12, 14);
            this.label3.Name = StringTable.GetLabel3Name();
            this.label3.Size = new System.Drawing.Size(52, 17);
            this.label3.TabIndex = 1;
            this.label3.Text = StringTable.GetNameLabelText();
            // 
            // textBox4
            // 
            this.textBox4.Location = new System.Drawing.Point(72, 64);
            this.textBox4.Name = StringTable.GetTextBox4Name();
            this.textBox4.Size = new System.Drawing.Size(379, 20);
            this.textBox4.TabIndex = 0;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Font = new System.Drawing.Font(StringTable.GetFontName(), 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label4.Location = new System.Drawing.Point(12, 65);
            this.label4.Name = StringTable.GetLabel4Name();
            this.label4.Size = new System.Drawing.Size(52, 17);
            this.label4.TabIndex = 1;
            this.label4.Text = StringTable.GetNameLabelText();
            // 
            // SettingsForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(463, 152);
            this.Controls.Add(this.btn_confirm);
            this.Controls.Add(this.textBox2);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.textBox4);
            this.Controls.Add(this.textBox3);
            this.Controls.Add(this.textBox1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject(StringTable.GetIconResourceName())));
            this.MaximizeBox = false;
            this.Name = StringTable.GetFormName();
            this.Text = StringTable.GetFormTitle();
            this.TopMost = true;
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    }
}
