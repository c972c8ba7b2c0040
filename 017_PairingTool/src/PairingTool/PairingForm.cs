/*
 * Runs a dialog for pairing tab names with panel names, keeping the pairs in a list box that is
 * mirrored to a pair file. The constructor fills the tab list from the dictionary the caller
 * passes in, leaving out the tab named by the personnel number in the settings file, then loads
 * any saved pairs. Choosing a tab fills the middle list with that tab's panels that are not yet
 * paired. Add and remove move panel names between the middle list and the pair list, and add or
 * drop a completed-tab marker as a tab's panels run out. Save writes a two-line header followed by
 * the pair list; import, export and clear copy or delete that same file.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Autodesk.Revit.UI;
using System.Diagnostics;
using System.Xml;
using App.Strings;

namespace PairingTool
{
    public class PairingForm : Form
    {

        private ExternalEvent externalEvent;
        /// <summary>
        /// Maps each tab name to its panel names; it holds the caller's dictionary, not a copy of
        /// it.
        /// </summary>
        private Dictionary<string, List<string>> panelsByTab;
        internal PairingForm(Dictionary<string, List<string>> tabPanels)
        {
            InitializeComponent();
            panelsByTab = tabPanels;

            // XmlDocument.Load throws if the settings file is missing, and the indexers return
            // null for a missing element, so either case makes the constructor throw.
            XmlDocument settings = new XmlDocument();
            settings.Load(StringTable.SettingsFilePath());
            string personnelNumber = settings[StringTable.SettingsRoot()][StringTable.PersonnelNumberElement()].InnerText;

            foreach (var tabName in panelsByTab.Keys)
            {
                if (tabName != personnelNumber)
                {
                    listBoxParameters.Items.Add(tabName);
                }
            }

            // Subscribed after the tabs are added, and no tab is selected yet, so filling the list
            // does not run the handler.
            listBoxParameters.SelectedIndexChanged += ListBoxParameters_SelectedIndexChanged;
            LoadSavedPairs();
            if (listBoxSelectedValues.Items.Count > 0)
            {
                MessageBox.Show(StringTable.PairsLoadedMessage(), StringTable.InfoTitle());
            }
            else
            {
                MessageBox.Show(StringTable.NoSavedPairsMessage(), StringTable.InfoTitle());
            }
        }

        private IContainer components;
        private ListBox listBoxParameters;
        private ListBox listBoxValues;
        private ListBox listBoxSelectedValues;
        private Button buttonAdd;
        private Button buttonSave;
        private Button buttonRemoveSelected;
        private Button buttonLoad;

        private Label label1;
        private Label label2;
        private Label label3;
        private Label label4;
        private Button buttonImportExcel;
        private Button buttonOpenExcel;
        private Label label5;
        private Label label6;
        private Label label7;
        private Label label8;



        /// <summary>
        /// Appends the file's lines to the pair list without clearing it first, so callers that
        /// reload must clear the list themselves, as import does.
        /// </summary>
        private void LoadSavedPairs()
        {

            if (File.Exists(PairFile.FilePath()))
            {
                try
                {
                    // Skips the header and column lines that save writes first, so only pair and
                    // marker lines come back.
                    foreach (var line in File.ReadAllLines(PairFile.FilePath()).Skip(2))
                    {
                        listBoxSelectedValues.Items.Add(line);
                    }
                }
                catch (Exception ex)
                {
                    MessageBox.Show(StringTable.PairFileReadErrorPrefix() + ex.Message, StringTable.ErrorTitle());
                }
            }
        }


        /// <summary>
        /// Shows the chosen tab's panels minus those already paired. For example, if tab A has
        /// panels P1 and P2 and the pair list holds A plus separator plus P1, only P2 is shown.
        /// </summary>
        private void ListBoxParameters_SelectedIndexChanged(object sender, EventArgs e)
        {
            string tabName = listBoxParameters.SelectedItem?.ToString();
            if (tabName == null) return;
            listBoxValues.Items.Clear();
            if (panelsByTab.TryGetValue(tabName, out var panels))
            {
                foreach (var panelName in panels)
                {
                    listBoxValues.Items.Add(panelName);
                }
            }

            List<string> alreadySelected = new List<string>();
            foreach (var item in listBoxSelectedValues.Items)
            {
                // Entries that do not split into exactly two parts, such as completed markers, are
                // ignored here.
                string[] parts = item.ToString().Split(new[] { StringTable.PairSeparator() }, StringSplitOptions.None);
                if (parts.Length == 2)
                {
                    string pairTab = parts[0];
                    string pairPanel = parts[1];
                    if (pairTab == tabName && listBoxValues.Items.Contains(pairPanel))
                    {
                        alreadySelected.Add(pairPanel);
                    }
                }
            }

            foreach (var panelName in alreadySelected)
            {
                listBoxValues.Items.Remove(panelName);
            }
        }
        private void buttonAdd_Click(object sender, EventArgs e)
        {
            string panelName = listBoxValues.SelectedItem?.ToString();
            string tabName = listBoxParameters.SelectedItem?.ToString();

            if (panelName == null)
            {
                MessageBox.Show(StringTable.SelectPanelMessage(), StringTable.ErrorTitle());
                return;
            }

            // An entry is the tab name, then the separator, then the panel name; removing an entry
            // and switching tabs both split it back on the same separator.
            string pair = tabName + StringTable.PairSeparator() + panelName;
            listBoxSelectedValues.Items.Add(pair);

            // Removing the panel from the middle list keeps it from being paired a second time
            // while this tab stays selected.
            listBoxValues.Items.Remove(panelName);

            // Pairing the last visible panel of a tab adds a completed marker; with P1 and P2 on
            // tab A, adding P2 after P1 leaves two pairs and the marker.
            if (listBoxValues.Items.Count == 0)
            {
                string completedEntry = StringTable.CompletedPrefix() + tabName;
                listBoxSelectedValues.Items.Add(completedEntry);
            }
        }
        private void buttonSave_Click(object sender, EventArgs e)
        {
            try
            {
                string directory = Path.GetDirectoryName(PairFile.FilePath());
                if (!Directory.Exists(directory))
                {
                    Directory.CreateDirectory(directory);
                }

                // This StreamWriter constructor overwrites any existing file, so the saved file
                // always matches the current list.
                using (StreamWriter writer = new StreamWriter(PairFile.FilePath()))
                {
                    writer.WriteLine(StringTable.PairFileHeader());
                    writer.WriteLine(StringTable.PairFileColumns());
                    foreach (var item in listBoxSelectedValues.Items)
                    {
                        writer.WriteLine(item.ToString());
                    }
                }
                MessageBox.Show(StringTable.PairsSavedMessage());
            }
            catch (Exception ex)
            {
                MessageBox.Show(StringTable.ErrorOccurredPrefix() + ex.Message, StringTable.ErrorTitle());
            }
        }

        private void buttonRemoveSelected_Click(object sender, EventArgs e)
        {
            string selected = listBoxSelectedValues.SelectedItem?.ToString();
            if (string.IsNullOrEmpty(selected))
                return;

            // Completed markers cannot be removed directly; they only go away when a pair from
            // their tab is removed.
            if (selected.StartsWith(StringTable.CompletedPrefix()))
            {
                MessageBox.Show(StringTable.CompletedTabMessage(), StringTable.ErrorTitle());
                return;
            }

            // The entry is removed before it is split, so an entry that fails the two-part check
            // is still gone when the error appears.
            listBoxSelectedValues.Items.Remove(selected);

            string[] parts = selected.Split(new[] { StringTable.PairSeparator() }, StringSplitOptions.None);
            if (parts.Length != 2)
            {
                MessageBox.Show(StringTable.NotAPairPrefix() + selected, StringTable.ErrorTitle());
                return;
            }

            string pairTab = parts[0];
            string pairPanel = parts[1];

            string currentTab = listBoxParameters.SelectedItem?.ToString();
            // The freed panel returns to the middle list only if its tab is the one on screen;
            // otherwise it reappears the next time that tab is selected.
            if (pairTab.Equals(currentTab, StringComparison.OrdinalIgnoreCase))
            {
                listBoxValues.Items.Add(pairPanel);
            }

            // Once any panel of a tab is unpaired, that tab no longer counts as complete, so its
            // marker is dropped.
            string completedEntry = StringTable.CompletedPrefix() + pairTab;
            if (listBoxSelectedValues.Items.Contains(completedEntry))
            {
                listBoxSelectedValues.Items.Remove(completedEntry);
            }
        }

        private void LinkLabelGitHub_LinkClicked(object sender, EventArgs e)
        {
            Process.Start(StringTable.GitHubUrl());
        }

        /// <summary>
        /// Deletes the saved pair file and empties the pair list; with no file present it only
        /// shows an error.
        /// </summary>
        private void buttonLoad_Click(object sender, EventArgs e)
        {
            if (File.Exists(PairFile.FilePath()))
            {
                try
                {
                    File.Delete(PairFile.FilePath());
                    MessageBox.Show(StringTable.PairsClearedMessage());
                    listBoxSelectedValues.Items.Clear();
                }
                catch (Exception ex)
                {
                    MessageBox.Show(StringTable.ErrorOccurredPrefix() + ex.Message, StringTable.ErrorTitle());
                }
            }
            else
            {
                MessageBox.Show(StringTable.NoPairsToClearMessage(), StringTable.ErrorTitle());
            }
        }

        private void buttonImportExcel_Click(object sender, EventArgs e)
        {
            using OpenFileDialog dialog = new OpenFileDialog();
            dialog.Filter = StringTable.CsvFileFilter();
            if (dialog.ShowDialog() == DialogResult.OK)
            {
                string fileName = dialog.FileName;
                if (File.Exists(fileName))
                {
                    try
                    {
                        var firstLine = File.ReadLines(fileName).FirstOrDefault();
                        // A file is accepted only if its first line equals the header exactly; it
                        // then overwrites the saved pair file and the list is reloaded from it.
                        if (firstLine == StringTable.PairFileHeader())
                        {
                            File.Copy(fileName, PairFile.FilePath(), true);
                            MessageBox.Show(StringTable.PairsImportedMessage());
                            listBoxSelectedValues.Items.Clear();
                            LoadSavedPairs();
                        }
                        else
                        {
                            MessageBox.Show(StringTable.NotAPairFileMessage(), StringTable.ErrorTitle());
                        }
                    }
                    catch (Exception ex)
                    {
                        MessageBox.Show(StringTable.ErrorOccurredPrefix() + ex.Message, StringTable.ErrorTitle());
                    }
                }
            }
        }

        private void buttonOpenExcel_Click(object sender, EventArgs e)
        {
            if (File.Exists(PairFile.FilePath()))
            {
                try
                {
                    // The copy goes to the user's desktop under a fixed name, overwriting any
                    // earlier export.
                    string destination = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Desktop), StringTable.ExportFileName());
                    File.Copy(PairFile.FilePath(), destination, true);
                    MessageBox.Show(StringTable.PairsExportedMessage());
                }
                catch (Exception ex)
                {
                    MessageBox.Show(StringTable.ErrorOccurredPrefix() + ex.Message, StringTable.ErrorTitle());
                }
            }
            else
            {
                MessageBox.Show(StringTable.NoPairsToExportMessage(), StringTable.ErrorTitle());
            }
        }

        private void adesk_Click(object sender, EventArgs e)
        {
            // Opens a URL from the string table with the system's default handler.
            Process.Start(StringTable.RevitUrl());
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
        /// Builds the layout, with three list boxes side by side (tabs, panels, pairs) and two rows
        /// of buttons beneath them. It wires the Click handlers of the buttons and of the two
        /// clickable labels, and takes control names, texts and the font name from the string
        /// table. Layout is suspended while the controls are set up and resumed once at the end.
        /// </summary>
        private void InitializeComponent()
        {
            global::System.ComponentModel.ComponentResourceManager resources = new global::System.ComponentModel.ComponentResourceManager(typeof(PairingForm));
            listBoxParameters = new ListBox();
            listBoxValues = new ListBox();
            listBoxSelectedValues = new ListBox();
            buttonAdd = new Button();
            buttonSave = new Button();
            buttonRemoveSelected = new Button();
            buttonLoad = new Button();
            label1 = new Label();
            label2 = new Label();
            label3 = new Label();
            label4 = new Label();
            buttonImportExcel = new Button();
            buttonOpenExcel = new Button();
            label5 = new Label();
            label6 = new Label();
            label7 = new Label();
            label8 = new Label();
            SuspendLayout();
            listBoxParameters.FormattingEnabled = true;
            listBoxParameters.ItemHeight = 17;
            listBoxParameters.Location = new System.Drawing.Point(11, 94);
            listBoxParameters.Margin = new Padding(2, 3, 2, 3);
            listBoxParameters.Name = StringTable.ListBoxParametersName();
            listBoxParameters.Size = new System.Drawing.Size(226, 191);
            listBoxParameters.TabIndex = 0;
            listBoxValues.FormattingEnabled = true;
            listBoxValues.ItemHeight = 17;
            listBoxValues.Location = new System.Drawing.Point(242, 94);
            listBoxValues.Margin = new Padding(2, 3, 2, 3);
            listBoxValues.Name = StringTable.ListBoxValuesName();
            listBoxValues.Size = new System.Drawing.Size(226, 191);
            listBoxValues.TabIndex = 1;
            listBoxSelectedValues.FormattingEnabled = true;
            listBoxSelectedValues.ItemHeight = 17;
            listBoxSelectedValues.Location = new System.Drawing.Point(472, 94);
            listBoxSelectedValues.Margin = new Padding(2, 3, 2, 3);
            listBoxSelectedValues.Name = StringTable.ListBoxSelectedValuesName();
            listBoxSelectedValues.Size = new System.Drawing.Size(226, 191);
            listBoxSelectedValues.TabIndex = 2;
            buttonAdd.Location = new System.Drawing.Point(242, 295);
            buttonAdd.Margin = new Padding(2, 3, 2, 3);
            buttonAdd.Name = StringTable.ButtonAddName();
            buttonAdd.Size = new System.Drawing.Size(225, 23);
            buttonAdd.TabIndex = 3;
            buttonAdd.Text = StringTable.ButtonAddText();
            buttonAdd.UseVisualStyleBackColor = true;
            buttonAdd.Click += new EventHandler(buttonAdd_Click);
            buttonSave.Location = new System.Drawing.Point(11, 295);
            buttonSave.Margin = new Padding(2, 3, 2, 3);
            buttonSave.Name = StringTable.ButtonSaveName();
            buttonSave.Size = new System.Drawing.Size(225, 23);
            buttonSave.TabIndex = 4;
            buttonSave.Text = StringTable.ButtonSaveText();
            buttonSave.UseVisualStyleBackColor = true;
            buttonSave.Click += new EventHandler(buttonSave_Click);
            buttonRemoveSelected.Location = new System.Drawing.Point(472, 295);
            buttonRemoveSelected.Margin = new Padding(2, 3, 2, 3);
            buttonRemoveSelected.Name = StringTable.ButtonRemoveSelectedName();
            buttonRemoveSelected.Size = new System.Drawing.Size(225, 23);
            buttonRemoveSelected.TabIndex = 5;
            buttonRemoveSelected.Text = StringTable.ButtonRemoveSelectedText();
            buttonRemoveSelected.UseVisualStyleBackColor = true;
            buttonRemoveSelected.Click += new EventHandler(buttonRemoveSelected_Click);
            buttonLoad.Location = new System.Drawing.Point(11, 325);
            buttonLoad.Margin = new Padding(2, 3, 2, 3);
            buttonLoad.Name = StringTable.ButtonLoadName();
            buttonLoad.Size = new System.Drawing.Size(225, 23);
            buttonLoad.TabIndex = 7;
            buttonLoad.Text = StringTable.ButtonLoadText();
            buttonLoad.UseVisualStyleBackColor = true;
            buttonLoad.Click += new EventHandler(buttonLoad_Click);
            label1.AutoSize = true;
            label1.Location = new System.Drawing.Point(8, 74);
            label1.Margin = new Padding(2, 0, 2, 0);
            label1.Name = StringTable.Label1Name();
            label1.Size = new System.Drawing.Size(142, 17);
            label1.TabIndex = 8;
            label1.Text = StringTable.SelectTabLabelText();
            label2.AutoSize = true;
            label2.Location = new System.Drawing.Point(238, 74);
            label2.Margin = new Padding(2, 0, 2, 0);
            label2.Name = StringTable.Label2Name();
            label2.Size = new System.Drawing.Size(154, 17);
            label2.TabIndex = 8;
            label2.Text = StringTable.SelectPanelLabelText();
            label3.AutoSize = true;
            label3.Location = new System.Drawing.Point(469, 74);
            label3.Margin = new Padding(2, 0, 2, 0);
            label3.Name = StringTable.Label3Name();
            label3.Size = new System.Drawing.Size(198, 17);
            label3.TabIndex = 8;
            label3.Text = StringTable.PairListLabelText();
            label4.AutoSize = true;
            label4.Cursor = System.Windows.Forms.Cursors.Hand;
            label4.Font = new System.Drawing.Font(StringTable.SegoeUiFont(), 9F, System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Underline, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            label4.Location = new System.Drawing.Point(535, 25);
            label4.Margin = new Padding(2, 0, 2, 0);
            label4.Name = StringTable.Label4Name();
            label4.Size = new System.Drawing.Size(163, 16);
            label4.TabIndex = 8;
            label4.Text = StringTable.GitHubLinkText();
            label4.TextAlign = System.Drawing.ContentAlignment.TopRight;
            label4.Click += new EventHandler(LinkLabelGitHub_LinkClicked);
            buttonImportExcel.Location = new System.Drawing.Point(242, 325);
            buttonImportExcel.Margin = new Padding(2, 2, 2, 2);
            buttonImportExcel.Name = StringTable.ButtonImportExcelName();
            buttonImportExcel.Size = new System.Drawing.Size(225, 23);
            buttonImportExcel.TabIndex = 9;
            buttonImportExcel.Text = StringTable.ButtonImportExcelText();
            buttonImportExcel.UseVisualStyleBackColor = true;
            buttonImportExcel.Click += new EventHandler(buttonImportExcel_Click);
            buttonOpenExcel.Location = new System.Drawing.Point(472, 324);
            buttonOpenExcel.Margin = new Padding(2, 2, 2, 2);
            buttonOpenExcel.Name = StringTable.ButtonOpenExcelName();
            buttonOpenExcel.Size = new System.Drawing.Size(225, 23);
            buttonOpenExcel.TabIndex = 10;
            buttonOpenExcel.Text = StringTable.ButtonOpenExcelText();
            buttonOpenExcel.UseVisualStyleBackColor = true;
            buttonOpenExcel.Click += new EventHandler(buttonOpenExcel_Click);
            label5.AutoSize = true;
            label5.Location = new System.Drawing.Point(637, 8);
            label5.Margin = new Padding(2, 0, 2, 0);
            label5.Name = StringTable.Label5Name();
            label5.Size = new System.Drawing.Size(60, 17);
            label5.TabIndex = 8;
            label5.Text = StringTable.AgToolsLabelText();
            label5.TextAlign = System.Drawing.ContentAlignment.TopRight;
            label6.AutoSize = true;
            label6.Location = new System.Drawing.Point(11, 8);
            label6.Margin = new Padding(2, 0, 2, 0);
            label6.Name = StringTable.Label6Name();
            label6.Size = new System.Drawing.Size(86, 17);
            label6.TabIndex = 8;
            label6.Text = StringTable.TabPairingLabelText();
            label7.AutoSize = true;
            label7.Font = new System.Drawing.Font(StringTable.SegoeUiFont(), 9F, System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Underline, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            label7.Location = new System.Drawing.Point(11, 42);
            label7.Margin = new Padding(2, 0, 2, 0);
            label7.Name = StringTable.Label7Name();
            label7.Size = new System.Drawing.Size(182, 16);
            label7.TabIndex = 11;
            label7.Text = StringTable.RevitLinkText();
            label7.Click += new EventHandler(adesk_Click);
            label8.AutoSize = true;
            label8.Location = new System.Drawing.Point(11, 25);
            label8.Margin = new Padding(2, 0, 2, 0);
            label8.Name = StringTable.Label8Name();
            label8.Size = new System.Drawing.Size(109, 17);
            label8.TabIndex = 8;
            label8.Text = StringTable.PairTabsLabelText();
            AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            AutoScaleMode = AutoScaleMode.Dpi;
            ClientSize = new System.Drawing.Size(708, 359);
            Controls.Add(label7);
            Controls.Add(buttonOpenExcel);
            Controls.Add(buttonImportExcel);
            Controls.Add(label3);
            Controls.Add(label2);
            Controls.Add(label4);
            Controls.Add(label8);
            Controls.Add(label6);
            Controls.Add(label5);
            Controls.Add(label1);
            Controls.Add(buttonLoad);
            Controls.Add(buttonRemoveSelected);
            Controls.Add(buttonSave);
            Controls.Add(buttonAdd);
            Controls.Add(listBoxSelectedValues);
            Controls.Add(listBoxValues);
            Controls.Add(listBoxParameters);
            Font = new System.Drawing.Font(StringTable.SegoeUiFont(), 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            FormBorderStyle = FormBorderStyle.FixedSingle;
            Icon = (System.Drawing.Icon)resources.GetObject(StringTable.IconResourceKey());
            Margin = new Padding(2, 3, 2, 3);
            MaximizeBox = false;
            Name = StringTable.PairingFormName();
            Text = StringTable.PairingFormTitle();
            ResumeLayout(false);
            PerformLayout();
        }

    }
}
