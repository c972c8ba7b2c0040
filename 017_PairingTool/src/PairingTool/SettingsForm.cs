/*
 * Shows a settings window that reports a remote status string, loads personnel and server values
 * from an XML settings file, a location from a second XML file, and hidden ribbon tabs from a text
 * list. The constructor fills every control from those sources. The save handler validates the
 * inputs and splits the checkbox states into shown and hidden tab lists. It writes each list into
 * a script and runs it, and only when both scripts exit with code 0 does it rewrite the XML files
 * and the hidden tab list. Another button gathers the live ribbon tabs and their panels and opens
 * one shared PairingForm with them.
 */
using System;
using System.IO;
using System.Linq;
using System.ComponentModel;
using System.Collections.Generic;
using System.Diagnostics;
using System.Net.Http;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using System.Xml;
using App.Strings;
using AdWin = Autodesk.Windows;
using TaskDialog = Autodesk.Revit.UI.TaskDialog;
namespace PairingTool
{
	public class SettingsForm : Form
	{
		/// <summary>
		/// Static, so every SettingsForm instance shares the one PairingForm window that
		/// buttonTabs_Click creates.
		/// </summary>
		private static PairingForm pairingForm;

		private System.ComponentModel.IContainer components;

		private System.Windows.Forms.TextBox textBoxTopInfo;

		private System.Windows.Forms.Label labelNews;

		private System.Windows.Forms.Button buttonSend;

		private System.Windows.Forms.TextBox textBoxInfo;

		private System.Windows.Forms.Label labelVersion;

		private System.Windows.Forms.Label labelUpdates;

		private System.Windows.Forms.WebBrowser webBrowser;

		private System.Windows.Forms.Label labelPersonnelNumber;

		private System.Windows.Forms.TextBox textBoxPersonnelNumber;

		private System.Windows.Forms.Button buttonSavePersonnelNumber;

		private System.Windows.Forms.Button buttonResetPersonnelNumber;

		private System.Windows.Forms.Label labelConfigTarget;

		private System.Windows.Forms.Button buttonReplaceLibrary;

		private System.Windows.Forms.Label labelUser;

		private System.Windows.Forms.Label labelTabLock;

		/// <summary>
		/// Each tab checkbox means "shown" when checked. The constructor and the save handler must
		/// pair each box with the same StringTable tab name, or a tab hidden on save would load
		/// back as shown.
		/// </summary>
		private System.Windows.Forms.CheckBox checkBoxAddIns;

		private System.Windows.Forms.CheckBox checkBoxAnalyze;

		private System.Windows.Forms.CheckBox checkBoxCollaborate;

		private System.Windows.Forms.CheckBox checkBoxInsert;

		private System.Windows.Forms.CheckBox checkBoxManage;

		private System.Windows.Forms.CheckBox checkBoxMassing;

		private System.Windows.Forms.CheckBox checkBoxModify;

		private System.Windows.Forms.CheckBox checkBoxView;

		private System.Windows.Forms.CheckBox checkBoxRibbon2015;

		private System.Windows.Forms.CheckBox checkBoxArchitecture;

		private System.Windows.Forms.CheckBox checkBoxMep;

		private System.Windows.Forms.CheckBox checkBoxOst;

		private System.Windows.Forms.CheckBox checkBoxPointCloud;

		private System.Windows.Forms.CheckBox checkBoxPrecast;

		private System.Windows.Forms.CheckBox checkBoxRevit;

		private System.Windows.Forms.CheckBox checkBoxStructure;

		private System.Windows.Forms.CheckBox checkBoxSystem;

		private System.Windows.Forms.CheckBox checkBoxAddIns2022;

		private System.Windows.Forms.CheckBox checkBoxAnalysis;

		private System.Windows.Forms.Button buttonTabs;

		private System.Windows.Forms.TextBox textBoxConfigFilePath;

		private System.Windows.Forms.Label labelConfigFilePath;

		private System.Windows.Forms.Label labelServerName;

		private System.Windows.Forms.TextBox textBoxServerName;

		private System.Windows.Forms.TextBox textBoxServerPort;

		private System.Windows.Forms.TextBox textBoxServerDatabase;

		/// <summary>
		/// A missing or unreadable file is an IOException and yields an empty array, so on first
		/// use every tab checkbox starts checked. Blank or whitespace-only lines are dropped, so a
		/// trailing newline written by File.WriteAllLines never becomes a tab name.
		/// </summary>
		public static string[] ReadNonBlankLines(string path)
		{
			try
			{
				return File.ReadAllLines(path).Where(line => !string.IsNullOrWhiteSpace(line)).ToArray();
			}
			catch (IOException ex)
			{
				Console.WriteLine(StringTable.FileReadErrorPrefix() + ex.Message);
				return new string[0];
			}
			catch (Exception ex)
			{
				Console.WriteLine(StringTable.UnexpectedErrorPrefix() + ex.Message);
				return new string[0];
			}
		}

		/// <summary>
		/// Null or empty input is rejected before the Regex is built. Regex.IsMatch succeeds on a
		/// match anywhere in the string unless the StringTable pattern is anchored.
		/// </summary>
		public static bool MatchesConfiguredPattern(string str)
		{
			if (string.IsNullOrEmpty(str))
			{
				return false;
			}
			Regex regex = new Regex(StringTable.NamePattern());
			return regex.IsMatch(str);
		}

		/// <summary>
		/// Set once from the constructor argument and shown only by buttonSend_Click.
		/// </summary>
		string revitVersion = string.Empty;

		/// <summary>
		/// Holds either the trimmed server reply or the OfflineStatus text, as FetchTrimmedContent
		/// returns.
		/// </summary>
		string remoteStatus = string.Empty;

		public SettingsForm(string versionNumber)
		{
			InitializeComponent();
			revitVersion = versionNumber;
			// This makes a network request that blocks the constructor until a reply or an
			// exception arrives.
			remoteStatus = FetchTrimmedContent(StringTable.StatusUrl());
			// The reply is compared exactly with the online and offline texts. Any other reply is
			// shown as a server message, with the message suffix appended.
			if (remoteStatus == StringTable.OnlineStatus())
			{
				textBoxTopInfo.Text = remoteStatus + StringTable.ServerReachableSuffix();
			}
			else if (remoteStatus == StringTable.OfflineStatus())
			{
				textBoxTopInfo.Text = remoteStatus + StringTable.ServerNotReachableSuffix();
			}
			else
			{
				textBoxTopInfo.Text = remoteStatus + StringTable.ServerMessageSuffix();
			}
			XmlDocument xmlDocument = new XmlDocument();
			xmlDocument.Load(StringTable.SettingsFilePath());
			// The XmlDocument indexers return null for a missing element, so the settings file
			// must contain the root and all four child elements, or the InnerText reads below
			// throw.
			XmlNode personnelNumberNode = xmlDocument[StringTable.SettingsRoot()][StringTable.PersonnelNumberElement()];
			XmlNode serverNameNode = xmlDocument[StringTable.SettingsRoot()][StringTable.ServerNameElement()];
			XmlNode serverPortNode = xmlDocument[StringTable.SettingsRoot()][StringTable.ServerPortElement()];
			XmlNode serverDatabaseNode = xmlDocument[StringTable.SettingsRoot()][StringTable.ServerDatabaseElement()];
			textBoxPersonnelNumber.Text = personnelNumberNode.InnerText;
			textBoxServerName.Text = serverNameNode.InnerText;
			textBoxServerPort.Text = serverPortNode.InnerText;
			textBoxServerDatabase.Text = serverDatabaseNode.InnerText;
			XmlDocument quickImageDocument = new XmlDocument();
			quickImageDocument.Load(StringTable.QuickImageSettingsPath());
			XmlNode locationNode = quickImageDocument[StringTable.SettingsRoot()][StringTable.LocationElement()];
			// The stored location may be the desktop keyword in any letter case. It is turned back
			// into the real desktop path here, which is the reverse of the mapping in the save
			// handler.
			if (locationNode.InnerText.ToLower() == StringTable.DesktopKeyword())
			{
				textBoxConfigFilePath.Text = Environment.GetFolderPath(Environment.SpecialFolder.Desktop);
			}
			else
			{
				textBoxConfigFilePath.Text = locationNode.InnerText;
			}
			string[] hiddenTabs = ReadNonBlankLines(StringTable.HiddenTabsListPath());
			// A tab is checked, meaning shown, unless its exact name appears as a line of the
			// hidden list.
			checkBoxAddIns.Checked = !hiddenTabs.Contains(StringTable.AddInsTab());
			checkBoxAnalyze.Checked = !hiddenTabs.Contains(StringTable.AnalyzeTab());
			checkBoxCollaborate.Checked = !hiddenTabs.Contains(StringTable.CollaborateTab());
			checkBoxInsert.Checked = !hiddenTabs.Contains(StringTable.InsertTab());
			checkBoxManage.Checked = !hiddenTabs.Contains(StringTable.ManageTab());
			checkBoxMassing.Checked = !hiddenTabs.Contains(StringTable.MassingSiteTab());
			checkBoxModify.Checked = !hiddenTabs.Contains(StringTable.ModifyTab());
			checkBoxView.Checked = !hiddenTabs.Contains(StringTable.ViewTab());
			checkBoxRibbon2015.Checked = !hiddenTabs.Contains(StringTable.Ribbon2015Tab());
			checkBoxArchitecture.Checked = !hiddenTabs.Contains(StringTable.ArchitectureTab());
			checkBoxMep.Checked = !hiddenTabs.Contains(StringTable.MepTab());
			checkBoxOst.Checked = !hiddenTabs.Contains(StringTable.OstTab());
			checkBoxPointCloud.Checked = !hiddenTabs.Contains(StringTable.PointCloudTab());
			checkBoxPrecast.Checked = !hiddenTabs.Contains(StringTable.PrecastTab());
			checkBoxRevit.Checked = !hiddenTabs.Contains(StringTable.RevitTab());
			checkBoxStructure.Checked = !hiddenTabs.Contains(StringTable.StructureTab());
			checkBoxSystem.Checked = !hiddenTabs.Contains(StringTable.SystemsTab());
			checkBoxAddIns2022.Checked = !hiddenTabs.Contains(StringTable.AddIns2022Tab());
			checkBoxAnalysis.Checked = !hiddenTabs.Contains(StringTable.AnalysisTab());
		}

		private void buttonSend_Click(object sender, EventArgs e)
		{
			// The machine name typed into the info box reveals the version passed to the
			// constructor. Any other text shows an error dialog.
			if (textBoxInfo.Text == Environment.MachineName)
			{
				MessageBox.Show(revitVersion, StringTable.InfoTitle());
				return;
			}
			TaskDialog.Show(StringTable.ErrorTitle(), StringTable.UnknownCodeMessage());
		}

		/// <summary>
		/// Every failure path returns the OfflineStatus text: an empty URL, any exception from the
		/// request, a non-success status (via DownloadString) or a blank body. A body of "  ok \n"
		/// comes back as "ok".
		/// </summary>
		public string FetchTrimmedContent(string url)
		{
			string result = StringTable.OfflineStatus();
			if (string.IsNullOrEmpty(url))
			{
				return result;
			}
			try
			{
				result = DownloadString(url);
			}
			catch (Exception)
			{
				return StringTable.OfflineStatus();
			}
			if (!string.IsNullOrWhiteSpace(result))
			{
				return result.Trim();
			}
			return StringTable.OfflineStatus();
		}

		/// <summary>
		/// Sends a GET request with the StringTable user agent and waits on .Result for both the
		/// response and the body. A non-success status code returns the OfflineStatus text instead
		/// of throwing.
		/// </summary>
		private string DownloadString(string url)
		{
			using (HttpClient httpClient = new HttpClient())
			{
				httpClient.DefaultRequestHeaders.UserAgent.ParseAdd(StringTable.UserAgent());
				HttpResponseMessage httpResponseMessage = httpClient.GetAsync(url).Result;
				if (httpResponseMessage.IsSuccessStatusCode)
				{
					return httpResponseMessage.Content.ReadAsStringAsync().Result;
				}
			}
			return StringTable.OfflineStatus();
		}

		/// <summary>
		/// Checks the parent of the given path, not the path itself. For C:\Data\Out it returns
		/// true when C:\Data exists, whether or not Out does.
		/// </summary>
		private bool IsDirectoryPathValid(string path)
		{
			if (!string.IsNullOrWhiteSpace(path))
			{
				return Directory.Exists(Path.GetDirectoryName(path));
			}
			return false;
		}

		private void buttonSavePersonnelNumber_Click(object sender, EventArgs e)
		{
			// The location is checked first, then the personnel number, then all three server
			// fields. The first failure shows its message and stops before any file is touched.
			string location = textBoxConfigFilePath.Text;
			if (!IsDirectoryPathValid(location) || location.ToLower() == StringTable.DesktopKeyword())
			{
				MessageBox.Show(StringTable.LocationMissingMessage(), StringTable.ErrorTitle());
				return;
			}
			if (!MatchesConfiguredPattern(textBoxPersonnelNumber.Text))
			{
				MessageBox.Show(StringTable.InvalidPersonnelNumberMessage(), StringTable.ErrorTitle());
				return;
			}
			if (!MatchesConfiguredPattern(textBoxServerName.Text) || !MatchesConfiguredPattern(textBoxServerPort.Text) || !MatchesConfiguredPattern(textBoxServerDatabase.Text))
			{
				MessageBox.Show(StringTable.InvalidServerMessage(), StringTable.ErrorTitle());
				return;
			}
			string savedLocation;
			// The desktop folder, matched without regard to case, is stored as the DesktopLocation
			// token rather than as the literal path. The constructor maps the token back to the
			// real path on load.
			if (location.Equals(Environment.GetFolderPath(Environment.SpecialFolder.Desktop), StringComparison.OrdinalIgnoreCase))
			{
				savedLocation = StringTable.DesktopLocation();
			}
			else
			{
				savedLocation = location;
			}
			// Every tab name lands in exactly one of the two lists. With only View unchecked,
			// hiddenTabs is [View] and shownTabs holds the other eighteen names.
			List<string> hiddenTabs = new List<string>();
			List<string> shownTabs = new List<string>();
			if (!checkBoxAddIns.Checked)
			{
				hiddenTabs.Add(StringTable.AddInsTab());
			}
			else
			{
				shownTabs.Add(StringTable.AddInsTab());
			}
			if (!checkBoxAnalyze.Checked)
			{
				hiddenTabs.Add(StringTable.AnalyzeTab());
			}
			else
			{
				shownTabs.Add(StringTable.AnalyzeTab());
			}
			if (!checkBoxCollaborate.Checked)
			{
				hiddenTabs.Add(StringTable.CollaborateTab());
			}
			else
			{
				shownTabs.Add(StringTable.CollaborateTab());
			}
			if (!checkBoxInsert.Checked)
			{
				hiddenTabs.Add(StringTable.InsertTab());
			}
			else
			{
				shownTabs.Add(StringTable.InsertTab());
			}
			if (!checkBoxManage.Checked)
			{
				hiddenTabs.Add(StringTable.ManageTab());
			}
			else
			{
				shownTabs.Add(StringTable.ManageTab());
			}
			if (!checkBoxMassing.Checked)
			{
				hiddenTabs.Add(StringTable.MassingSiteTab());
			}
			else
			{
				shownTabs.Add(StringTable.MassingSiteTab());
			}
			if (!checkBoxModify.Checked)
			{
				hiddenTabs.Add(StringTable.ModifyTab());
			}
			else
			{
				shownTabs.Add(StringTable.ModifyTab());
			}
			if (!checkBoxView.Checked)
			{
				hiddenTabs.Add(StringTable.ViewTab());
			}
			else
			{
				shownTabs.Add(StringTable.ViewTab());
			}
			if (!checkBoxRibbon2015.Checked)
			{
				hiddenTabs.Add(StringTable.Ribbon2015Tab());
			}
			else
			{
				shownTabs.Add(StringTable.Ribbon2015Tab());
			}
			if (!checkBoxArchitecture.Checked)
			{
				hiddenTabs.Add(StringTable.ArchitectureTab());
			}
			else
			{
				shownTabs.Add(StringTable.ArchitectureTab());
			}
			if (!checkBoxMep.Checked)
			{
				hiddenTabs.Add(StringTable.MepTab());
			}
			else
			{
				shownTabs.Add(StringTable.MepTab());
			}
			if (!checkBoxOst.Checked)
			{
				hiddenTabs.Add(StringTable.OstTab());
			}
			else
			{
				shownTabs.Add(StringTable.OstTab());
			}
			if (!checkBoxPointCloud.Checked)
			{
				hiddenTabs.Add(StringTable.PointCloudTab());
			}
			else
			{
				shownTabs.Add(StringTable.PointCloudTab());
			}
			if (!checkBoxPrecast.Checked)
			{
				hiddenTabs.Add(StringTable.PrecastTab());
			}
			else
			{
				shownTabs.Add(StringTable.PrecastTab());
			}
			if (!checkBoxRevit.Checked)
			{
				hiddenTabs.Add(StringTable.RevitTab());
			}
			else
			{
				shownTabs.Add(StringTable.RevitTab());
			}
			if (!checkBoxStructure.Checked)
			{
				hiddenTabs.Add(StringTable.StructureTab());
			}
			else
			{
				shownTabs.Add(StringTable.StructureTab());
			}
			if (!checkBoxSystem.Checked)
			{
				hiddenTabs.Add(StringTable.SystemsTab());
			}
			else
			{
				shownTabs.Add(StringTable.SystemsTab());
			}
			if (!checkBoxAddIns2022.Checked)
			{
				hiddenTabs.Add(StringTable.AddIns2022Tab());
			}
			else
			{
				shownTabs.Add(StringTable.AddIns2022Tab());
			}
			if (!checkBoxAnalysis.Checked)
			{
				hiddenTabs.Add(StringTable.AnalysisTab());
			}
			else
			{
				shownTabs.Add(StringTable.AnalysisTab());
			}
			// Both strings use the same separator, and the order follows the fixed sequence of
			// checks above.
			string hiddenTabsText = string.Join(StringTable.TabSeparator(), hiddenTabs);
			string shownTabsText = string.Join(StringTable.TabSeparator(), shownTabs);
			bool tabsApplied = true;
			// The shown-tab script runs before the hidden-tab script. If either fails to be
			// written or exits non-zero, the handler returns and none of the XML or list files
			// below are saved.
			if (!WriteShownTabsFile(shownTabsText))
			{
				tabsApplied = false;
				MessageBox.Show(StringTable.TabsNotAppliedMessage(), StringTable.ErrorTitle());
				return;
			}
			if (!WriteHiddenTabsFile(hiddenTabsText))
			{
				tabsApplied = false;
				MessageBox.Show(StringTable.TabsNotAppliedMessage(), StringTable.ErrorTitle());
				return;
			}
			try
			{
				if (tabsApplied)
				{
					XmlDocument xmlDocument = new XmlDocument();
					xmlDocument.Load(StringTable.SettingsFilePath());
					XmlNode personnelNumberNode = xmlDocument[StringTable.SettingsRoot()][StringTable.PersonnelNumberElement()];
					XmlNode serverNameNode = xmlDocument[StringTable.SettingsRoot()][StringTable.ServerNameElement()];
					XmlNode serverPortNode = xmlDocument[StringTable.SettingsRoot()][StringTable.ServerPortElement()];
					XmlElement serverDatabaseNode = xmlDocument[StringTable.SettingsRoot()][StringTable.ServerDatabaseElement()];
					personnelNumberNode.InnerText = textBoxPersonnelNumber.Text;
					serverNameNode.InnerText = textBoxServerName.Text;
					serverPortNode.InnerText = textBoxServerPort.Text;
					serverDatabaseNode.InnerText = textBoxServerDatabase.Text;
					xmlDocument.Save(StringTable.SettingsFilePath());
					// Writes one tab name per line, which is the format ReadNonBlankLines reads
					// back the next time the form opens.
					File.WriteAllLines(StringTable.HiddenTabsListPath(), hiddenTabs);
					XmlDocument quickImageDocument = new XmlDocument();
					quickImageDocument.Load(StringTable.QuickImageSettingsPath());
					// Only the location element of the second XML file changes. Its other content
					// is loaded and saved back.
					quickImageDocument[StringTable.SettingsRoot()][StringTable.LocationElement()].InnerText = savedLocation;
					quickImageDocument.Save(StringTable.QuickImageSettingsPath());
					TaskDialog.Show(StringTable.InfoTitle(), StringTable.SettingsSavedMessage());
				}
			}
			catch (Exception ex)
			{
				// An exception here arrives after both scripts have already run, so any files
				// written before the failing step stay written.
				TaskDialog.Show(StringTable.ErrorTitle(), StringTable.SaveErrorPrefix() + ex.Message);
			}
		}

		/// <summary>
		/// Wraps the content in a fixed start and end from StringTable and overwrites the script
		/// file. A write error shows a dialog and returns false. Otherwise the result is whether
		/// RunElevated reports exit code 0.
		/// </summary>
		public static bool WriteShownTabsFile(string content)
		{
			string path = StringTable.ShownTabsBatchPath();
			string contents = StringTable.RegistryCommandStart() + content + StringTable.ShownTabsCommandEnd();
			try
			{
				File.WriteAllText(path, contents);
			}
			catch (Exception ex)
			{
				TaskDialog.Show(StringTable.ErrorTitle(), ex.Message);
				return false;
			}
			if (RunElevated(path))
			{
				return true;
			}
			return false;
		}

		/// <summary>
		/// Identical to WriteShownTabsFile except for its own script path and closing text.
		/// </summary>
		public static bool WriteHiddenTabsFile(string content)
		{
			string path = StringTable.HiddenTabsBatchPath();
			string contents = StringTable.RegistryCommandStart() + content + StringTable.HiddenTabsCommandEnd();
			try
			{
				File.WriteAllText(path, contents);
			}
			catch (Exception ex)
			{
				TaskDialog.Show(StringTable.ErrorTitle(), ex.Message);
				return false;
			}
			if (RunElevated(path))
			{
				return true;
			}
			return false;
		}

		/// <summary>
		/// Starts the StringTable command shell with the run switch followed by the script path,
		/// using shell execute and the StringTable verb. It waits for the process to finish and
		/// treats only exit code 0 as success. A Win32Exception from Start returns false.
		/// </summary>
		private static bool RunElevated(string path)
		{
			using Process process = new Process
			{
				StartInfo = new ProcessStartInfo
				{
					FileName = StringTable.CommandShell(),
					Arguments = StringTable.RunCommandSwitch() + path,
					UseShellExecute = true,
					CreateNoWindow = true,
					Verb = StringTable.RunAsVerb()
				}
			};
			try
			{
				process.Start();
				process.WaitForExit();
				return process.ExitCode == 0;
			}
			catch (Win32Exception)
			{
				return false;
			}
		}

		/// <summary>
		/// Writes the default personnel number straight to the settings file without the pattern
		/// check used on save, then shows it in the text box.
		/// </summary>
		private void buttonResetPersonnelNumber_Click(object sender, EventArgs e)
		{
			XmlDocument xmlDocument = new XmlDocument();
			xmlDocument.Load(StringTable.SettingsFilePath());
			xmlDocument[StringTable.SettingsRoot()][StringTable.PersonnelNumberElement()].InnerText = StringTable.DefaultPersonnelNumber();
			xmlDocument.Save(StringTable.SettingsFilePath());
			textBoxPersonnelNumber.Text = StringTable.DefaultPersonnelNumber();
			TaskDialog.Show(StringTable.InfoTitle(), StringTable.PersonnelNumberResetMessage());
		}

		private void buttonReplaceLibrary_Click(object sender, EventArgs e)
		{
			// Hands the StringTable page address to Process.Start.
			Process.Start(StringTable.ToolsPageUrl());
		}

		private void buttonTabs_Click(object sender, EventArgs e)
		{
			Dictionary<string, List<string>> tabPanels = new Dictionary<string, List<string>>();
			// Maps each ribbon tab Id to its panels' AutomationName values. Dictionary.Add throws
			// if two tabs share an Id.
			foreach (AdWin.RibbonTab tab in AdWin.ComponentManager.Ribbon.Tabs)
			{
				List<string> panelNames = new List<string>();
				foreach (AdWin.RibbonPanel panel in tab.Panels)
				{
					panelNames.Add(panel.Source.AutomationName);
				}
				tabPanels.Add(tab.Id, panelNames);
			}
			foreach (string tabId in new List<string>
			{
				StringTable.ArchitectureTabId(),
				StringTable.StructureTabId(),
				StringTable.SystemsTabId(),
				StringTable.InsertTabId(),
				StringTable.AnnotateTabId(),
				StringTable.AnalyzeTabId(),
				StringTable.MassingSiteTabId(),
				StringTable.CollaborateTabId(),
				StringTable.ViewTabId(),
				StringTable.ManageTabId()
			})
			{
				// Remove ignores an Id that is absent, so listed tabs missing from the ribbon
				// cause no error.
				tabPanels.Remove(tabId);
			}
			// Opens a new window only when none exists or the previous one was closed and
			// disposed. While one is open, a click builds the dictionary but shows nothing new.
			if (pairingForm == null || pairingForm.IsDisposed)
			{
				pairingForm = new PairingForm(tabPanels);
				pairingForm.Show();
			}
		}

		/// <summary>
		/// Releases the designer components container when disposing, then lets the Form base class
		/// dispose the controls.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Builds and places the controls. The tab checkboxes form two columns at x 475 and x 644,
		/// with rows 27 pixels apart starting at y 56. Setting webBrowser.Url here starts
		/// navigation during construction.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SettingsForm));
			this.textBoxTopInfo = new System.Windows.Forms.TextBox();
			this.labelNews = new System.Windows.Forms.Label();
			this.textBoxInfo = new System.Windows.Forms.TextBox();
			this.buttonSend = new System.Windows.Forms.Button();
			this.labelVersion = new System.Windows.Forms.Label();
			this.labelUpdates = new System.Windows.Forms.Label();
			this.webBrowser = new System.Windows.Forms.WebBrowser();
			this.labelPersonnelNumber = new System.Windows.Forms.Label();
			this.textBoxPersonnelNumber = new System.Windows.Forms.TextBox();
			this.buttonSavePersonnelNumber = new System.Windows.Forms.Button();
			this.buttonResetPersonnelNumber = new System.Windows.Forms.Button();
			this.labelConfigTarget = new System.Windows.Forms.Label();
			this.buttonReplaceLibrary = new System.Windows.Forms.Button();
			this.labelUser = new System.Windows.Forms.Label();
			this.labelTabLock = new System.Windows.Forms.Label();
			this.checkBoxAddIns = new System.Windows.Forms.CheckBox();
			this.checkBoxAnalyze = new System.Windows.Forms.CheckBox();
			this.checkBoxCollaborate = new System.Windows.Forms.CheckBox();
			this.checkBoxInsert = new System.Windows.Forms.CheckBox();
			this.checkBoxManage = new System.Windows.Forms.CheckBox();
			this.checkBoxMassing = new System.Windows.Forms.CheckBox();
			this.checkBoxModify = new System.Windows.Forms.CheckBox();
			this.checkBoxView = new System.Windows.Forms.CheckBox();
			this.checkBoxRibbon2015 = new System.Windows.Forms.CheckBox();
			this.checkBoxArchitecture = new System.Windows.Forms.CheckBox();
			this.checkBoxMep = new System.Windows.Forms.CheckBox();
			this.checkBoxOst = new System.Windows.Forms.CheckBox();
			this.checkBoxPointCloud = new System.Windows.Forms.CheckBox();
			this.checkBoxPrecast = new System.Windows.Forms.CheckBox();
			this.checkBoxRevit = new System.Windows.Forms.CheckBox();
			this.checkBoxStructure = new System.Windows.Forms.CheckBox();
			this.checkBoxSystem = new System.Windows.Forms.CheckBox();
			this.checkBoxAddIns2022 = new System.Windows.Forms.CheckBox();
			this.checkBoxAnalysis = new System.Windows.Forms.CheckBox();
			this.buttonTabs = new System.Windows.Forms.Button();
			this.textBoxConfigFilePath = new System.Windows.Forms.TextBox();
			this.labelConfigFilePath = new System.Windows.Forms.Label();
			this.labelServerName = new System.Windows.Forms.Label();
			this.textBoxServerName = new System.Windows.Forms.TextBox();
			this.textBoxServerPort = new System.Windows.Forms.TextBox();
			this.textBoxServerDatabase = new System.Windows.Forms.TextBox();
			base.SuspendLayout();
			this.textBoxTopInfo.Location = new System.Drawing.Point(180, 59);
			this.textBoxTopInfo.Name = StringTable.TextBoxTopInfoName();
			this.textBoxTopInfo.Size = new System.Drawing.Size(271, 20);
			this.textBoxTopInfo.TabIndex = 0;
			this.labelNews.AutoSize = true;
			this.labelNews.Font = new System.Drawing.Font(StringTable.SegoeUiFont(), 9.75f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
			this.labelNews.Location = new System.Drawing.Point(9, 60);
			this.labelNews.Name = StringTable.Label1Name();
			this.labelNews.Size = new System.Drawing.Size(165, 17);
			this.labelNews.TabIndex = 1;
			this.labelNews.Text = StringTable.ServerStatusLabelText();
			this.textBoxInfo.Location = new System.Drawing.Point(12, 505);
			this.textBoxInfo.Name = StringTable.TextBoxInfoName();
			this.textBoxInfo.Size = new System.Drawing.Size(342, 20);
			this.textBoxInfo.TabIndex = 3;
			this.buttonSend.Font = new System.Drawing.Font(StringTable.SansSerifFont(), 8.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
			this.buttonSend.Location = new System.Drawing.Point(359, 504);
			this.buttonSend.Name = StringTable.ButtonSendName();
			this.buttonSend.Size = new System.Drawing.Size(92, 22);
			this.buttonSend.TabIndex = 4;
			this.buttonSend.Text = StringTable.ButtonSendText();
			this.buttonSend.UseVisualStyleBackColor = true;
			this.buttonSend.Click += new System.EventHandler(buttonSend_Click);
			this.labelVersion.AutoSize = true;
			this.labelVersion.Font = new System.Drawing.Font(StringTable.SegoeUiFont(), 9.75f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
			this.labelVersion.Location = new System.Drawing.Point(9, 9);
			this.labelVersion.Name = StringTable.Label3Name();
			this.labelVersion.Size = new System.Drawing.Size(105, 17);
			this.labelVersion.TabIndex = 1;
			this.labelVersion.Text = StringTable.LabelVersionText();
			this.labelUpdates.AutoSize = true;
			this.labelUpdates.Font = new System.Drawing.Font(StringTable.SegoeUiFont(), 9.75f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
			this.labelUpdates.Location = new System.Drawing.Point(8, 30);
			this.labelUpdates.Name = StringTable.LabelUpdatesName();
			this.labelUpdates.Size = new System.Drawing.Size(245, 17);
			this.labelUpdates.TabIndex = 1;
			this.labelUpdates.Text = StringTable.LabelUpdatesText();
			this.webBrowser.Location = new System.Drawing.Point(12, 134);
			this.webBrowser.MinimumSize = new System.Drawing.Size(20, 20);
			this.webBrowser.Name = StringTable.WebBrowserName();
			this.webBrowser.Size = new System.Drawing.Size(439, 355);
			this.webBrowser.TabIndex = 5;
			this.webBrowser.Url = new System.Uri(StringTable.WebBrowserUrl(), System.UriKind.Absolute);
			this.labelPersonnelNumber.AutoSize = true;
			this.labelPersonnelNumber.Font = new System.Drawing.Font(StringTable.SegoeUiFont(), 9.75f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
			this.labelPersonnelNumber.Location = new System.Drawing.Point(472, 311);
			this.labelPersonnelNumber.Name = StringTable.Label2Name();
			this.labelPersonnelNumber.Size = new System.Drawing.Size(79, 17);
			this.labelPersonnelNumber.TabIndex = 1;
			this.labelPersonnelNumber.Text = StringTable.LabelPersonnelNumberText();
			this.textBoxPersonnelNumber.Location = new System.Drawing.Point(475, 331);
			this.textBoxPersonnelNumber.Name = StringTable.TextBoxPersonnelNumberName();
			this.textBoxPersonnelNumber.Size = new System.Drawing.Size(107, 20);
			this.textBoxPersonnelNumber.TabIndex = 6;
			this.textBoxPersonnelNumber.Text = StringTable.TextBoxPersonnelNumberText();
			this.buttonSavePersonnelNumber.Location = new System.Drawing.Point(475, 503);
			this.buttonSavePersonnelNumber.Name = StringTable.ButtonSavePersonnelNumberName();
			this.buttonSavePersonnelNumber.Size = new System.Drawing.Size(156, 22);
			this.buttonSavePersonnelNumber.TabIndex = 7;
			this.buttonSavePersonnelNumber.Text = StringTable.ButtonSavePersonnelNumberText();
			this.buttonSavePersonnelNumber.UseVisualStyleBackColor = true;
			this.buttonSavePersonnelNumber.Click += new System.EventHandler(buttonSavePersonnelNumber_Click);
			this.buttonResetPersonnelNumber.Location = new System.Drawing.Point(644, 503);
			this.buttonResetPersonnelNumber.Name = StringTable.ButtonResetPersonnelNumberName();
			this.buttonResetPersonnelNumber.Size = new System.Drawing.Size(187, 22);
			this.buttonResetPersonnelNumber.TabIndex = 8;
			this.buttonResetPersonnelNumber.Text = StringTable.ButtonResetPersonnelNumberText();
			this.buttonResetPersonnelNumber.UseVisualStyleBackColor = true;
			this.buttonResetPersonnelNumber.Click += new System.EventHandler(buttonResetPersonnelNumber_Click);
			this.labelConfigTarget.AutoSize = true;
			this.labelConfigTarget.Font = new System.Drawing.Font(StringTable.SegoeUiFont(), 9.75f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
			this.labelConfigTarget.Location = new System.Drawing.Point(472, 540);
			this.labelConfigTarget.Name = StringTable.LabelConfigTargetName();
			this.labelConfigTarget.Size = new System.Drawing.Size(274, 17);
			this.labelConfigTarget.TabIndex = 1;
			this.labelConfigTarget.Text = StringTable.LabelConfigTargetText();
			this.buttonReplaceLibrary.Font = new System.Drawing.Font(StringTable.SansSerifFont(), 8.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
			this.buttonReplaceLibrary.Location = new System.Drawing.Point(11, 537);
			this.buttonReplaceLibrary.Name = StringTable.ButtonReplaceLibraryName();
			this.buttonReplaceLibrary.Size = new System.Drawing.Size(440, 22);
			this.buttonReplaceLibrary.TabIndex = 4;
			this.buttonReplaceLibrary.Text = StringTable.ButtonReplaceLibraryText();
			this.buttonReplaceLibrary.UseVisualStyleBackColor = true;
			this.buttonReplaceLibrary.Click += new System.EventHandler(buttonReplaceLibrary_Click);
			this.labelUser.AutoSize = true;
			this.labelUser.Font = new System.Drawing.Font(StringTable.SegoeUiFont(), 9.75f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
			this.labelUser.Location = new System.Drawing.Point(472, 9);
			this.labelUser.Name = StringTable.Label4Name();
			this.labelUser.Size = new System.Drawing.Size(84, 17);
			this.labelUser.TabIndex = 1;
			this.labelUser.Text = StringTable.LabelUserText();
			this.labelTabLock.AutoSize = true;
			this.labelTabLock.Font = new System.Drawing.Font(StringTable.SegoeUiFont(), 9.75f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
			this.labelTabLock.Location = new System.Drawing.Point(472, 30);
			this.labelTabLock.Name = StringTable.Label5Name();
			this.labelTabLock.Size = new System.Drawing.Size(148, 17);
			this.labelTabLock.TabIndex = 1;
			this.labelTabLock.Text = StringTable.LabelTabLockText();
			this.checkBoxAddIns.AutoSize = true;
			this.checkBoxAddIns.Font = new System.Drawing.Font(StringTable.SegoeUiFont(), 9.75f);
			this.checkBoxAddIns.Location = new System.Drawing.Point(475, 56);
			this.checkBoxAddIns.Name = StringTable.CheckBoxAddInsName();
			this.checkBoxAddIns.Size = new System.Drawing.Size(138, 21);
			this.checkBoxAddIns.TabIndex = 9;
			this.checkBoxAddIns.Text = StringTable.CheckBoxAddInsText();
			this.checkBoxAddIns.UseVisualStyleBackColor = true;
			this.checkBoxAnalyze.AutoSize = true;
			this.checkBoxAnalyze.Font = new System.Drawing.Font(StringTable.SegoeUiFont(), 9.75f);
			this.checkBoxAnalyze.Location = new System.Drawing.Point(475, 83);
			this.checkBoxAnalyze.Name = StringTable.CheckBoxAnalyzeName();
			this.checkBoxAnalyze.Size = new System.Drawing.Size(166, 21);
			this.checkBoxAnalyze.TabIndex = 9;
			this.checkBoxAnalyze.Text = StringTable.CheckBoxAnalyzeText();
			this.checkBoxAnalyze.UseVisualStyleBackColor = true;
			this.checkBoxCollaborate.AutoSize = true;
			this.checkBoxCollaborate.Font = new System.Drawing.Font(StringTable.SegoeUiFont(), 9.75f);
			this.checkBoxCollaborate.Location = new System.Drawing.Point(475, 110);
			this.checkBoxCollaborate.Name = StringTable.CheckBoxCollaborateName();
			this.checkBoxCollaborate.Size = new System.Drawing.Size(167, 21);
			this.checkBoxCollaborate.TabIndex = 9;
			this.checkBoxCollaborate.Text = StringTable.CheckBoxCollaborateText();
			this.checkBoxCollaborate.UseVisualStyleBackColor = true;
			this.checkBoxInsert.AutoSize = true;
			this.checkBoxInsert.Font = new System.Drawing.Font(StringTable.SegoeUiFont(), 9.75f);
			this.checkBoxInsert.Location = new System.Drawing.Point(475, 137);
			this.checkBoxInsert.Name = StringTable.CheckBoxInsertName();
			this.checkBoxInsert.Size = new System.Drawing.Size(92, 21);
			this.checkBoxInsert.TabIndex = 9;
			this.checkBoxInsert.Text = StringTable.CheckBoxInsertText();
			this.checkBoxInsert.UseVisualStyleBackColor = true;
			this.checkBoxManage.AutoSize = true;
			this.checkBoxManage.Font = new System.Drawing.Font(StringTable.SegoeUiFont(), 9.75f);
			this.checkBoxManage.Location = new System.Drawing.Point(475, 164);
			this.checkBoxManage.Name = StringTable.CheckBoxManageName();
			this.checkBoxManage.Size = new System.Drawing.Size(106, 21);
			this.checkBoxManage.TabIndex = 9;
			this.checkBoxManage.Text = StringTable.CheckBoxManageText();
			this.checkBoxManage.UseVisualStyleBackColor = true;
			this.checkBoxMassing.AutoSize = true;
			this.checkBoxMassing.Font = new System.Drawing.Font(StringTable.SegoeUiFont(), 9.75f);
			this.checkBoxMassing.Location = new System.Drawing.Point(475, 191);
			this.checkBoxMassing.Name = StringTable.CheckBoxMassingName();
			this.checkBoxMassing.Size = new System.Drawing.Size(166, 21);
			this.checkBoxMassing.TabIndex = 9;
			this.checkBoxMassing.Text = StringTable.CheckBoxMassingText();
			this.checkBoxMassing.UseVisualStyleBackColor = true;
			this.checkBoxModify.AutoSize = true;
			this.checkBoxModify.Font = new System.Drawing.Font(StringTable.SegoeUiFont(), 9.75f);
			this.checkBoxModify.Location = new System.Drawing.Point(475, 218);
			this.checkBoxModify.Name = StringTable.CheckBoxModifyName();
			this.checkBoxModify.Size = new System.Drawing.Size(156, 21);
			this.checkBoxModify.TabIndex = 9;
			this.checkBoxModify.Text = StringTable.CheckBoxModifyText();
			this.checkBoxModify.UseVisualStyleBackColor = true;
			this.checkBoxView.AutoSize = true;
			this.checkBoxView.Font = new System.Drawing.Font(StringTable.SegoeUiFont(), 9.75f);
			this.checkBoxView.Location = new System.Drawing.Point(475, 245);
			this.checkBoxView.Name = StringTable.CheckBoxViewName();
			this.checkBoxView.Size = new System.Drawing.Size(134, 21);
			this.checkBoxView.TabIndex = 9;
			this.checkBoxView.Text = StringTable.CheckBoxViewText();
			this.checkBoxView.UseVisualStyleBackColor = true;
			this.checkBoxRibbon2015.AutoSize = true;
			this.checkBoxRibbon2015.Font = new System.Drawing.Font(StringTable.SegoeUiFont(), 9.75f);
			this.checkBoxRibbon2015.Location = new System.Drawing.Point(475, 272);
			this.checkBoxRibbon2015.Name = StringTable.CheckBoxRibbon2015Name();
			this.checkBoxRibbon2015.Size = new System.Drawing.Size(136, 21);
			this.checkBoxRibbon2015.TabIndex = 9;
			this.checkBoxRibbon2015.Text = StringTable.CheckBoxRibbon2015Text();
			this.checkBoxRibbon2015.UseVisualStyleBackColor = true;
			this.checkBoxArchitecture.AutoSize = true;
			this.checkBoxArchitecture.Font = new System.Drawing.Font(StringTable.SegoeUiFont(), 9.75f);
			this.checkBoxArchitecture.Location = new System.Drawing.Point(644, 56);
			this.checkBoxArchitecture.Name = StringTable.CheckBoxArchitectureName();
			this.checkBoxArchitecture.Size = new System.Drawing.Size(160, 21);
			this.checkBoxArchitecture.TabIndex = 9;
			this.checkBoxArchitecture.Text = StringTable.CheckBoxArchitectureText();
			this.checkBoxArchitecture.UseVisualStyleBackColor = true;
			this.checkBoxMep.AutoSize = true;
			this.checkBoxMep.Font = new System.Drawing.Font(StringTable.SegoeUiFont(), 9.75f);
			this.checkBoxMep.Location = new System.Drawing.Point(644, 83);
			this.checkBoxMep.Name = StringTable.CheckBoxMepName();
			this.checkBoxMep.Size = new System.Drawing.Size(161, 21);
			this.checkBoxMep.TabIndex = 9;
			this.checkBoxMep.Text = StringTable.CheckBoxMepText();
			this.checkBoxMep.UseVisualStyleBackColor = true;
			this.checkBoxOst.AutoSize = true;
			this.checkBoxOst.Font = new System.Drawing.Font(StringTable.SegoeUiFont(), 9.75f);
			this.checkBoxOst.Location = new System.Drawing.Point(644, 110);
			this.checkBoxOst.Name = StringTable.CheckBoxOstName();
			this.checkBoxOst.Size = new System.Drawing.Size(110, 21);
			this.checkBoxOst.TabIndex = 9;
			this.checkBoxOst.Text = StringTable.CheckBoxOstText();
			this.checkBoxOst.UseVisualStyleBackColor = true;
			this.checkBoxPointCloud.AutoSize = true;
			this.checkBoxPointCloud.Font = new System.Drawing.Font(StringTable.SegoeUiFont(), 9.75f);
			this.checkBoxPointCloud.Location = new System.Drawing.Point(644, 137);
			this.checkBoxPointCloud.Name = StringTable.CheckBoxPointCloudName();
			this.checkBoxPointCloud.Size = new System.Drawing.Size(161, 21);
			this.checkBoxPointCloud.TabIndex = 9;
			this.checkBoxPointCloud.Text = StringTable.CheckBoxPointCloudText();
			this.checkBoxPointCloud.UseVisualStyleBackColor = true;
			this.checkBoxPrecast.AutoSize = true;
			this.checkBoxPrecast.Font = new System.Drawing.Font(StringTable.SegoeUiFont(), 9.75f);
			this.checkBoxPrecast.Location = new System.Drawing.Point(644, 164);
			this.checkBoxPrecast.Name = StringTable.CheckBoxPrecastName();
			this.checkBoxPrecast.Size = new System.Drawing.Size(131, 21);
			this.checkBoxPrecast.TabIndex = 9;
			this.checkBoxPrecast.Text = StringTable.CheckBoxPrecastText();
			this.checkBoxPrecast.UseVisualStyleBackColor = true;
			this.checkBoxRevit.AutoSize = true;
			this.checkBoxRevit.Font = new System.Drawing.Font(StringTable.SegoeUiFont(), 9.75f);
			this.checkBoxRevit.Location = new System.Drawing.Point(644, 191);
			this.checkBoxRevit.Name = StringTable.CheckBoxRevitName();
			this.checkBoxRevit.Size = new System.Drawing.Size(107, 21);
			this.checkBoxRevit.TabIndex = 9;
			this.checkBoxRevit.Text = StringTable.CheckBoxRevitText();
			this.checkBoxRevit.UseVisualStyleBackColor = true;
			this.checkBoxStructure.AutoSize = true;
			this.checkBoxStructure.Font = new System.Drawing.Font(StringTable.SegoeUiFont(), 9.75f);
			this.checkBoxStructure.Location = new System.Drawing.Point(644, 218);
			this.checkBoxStructure.Name = StringTable.CheckBoxStructureName();
			this.checkBoxStructure.Size = new System.Drawing.Size(131, 21);
			this.checkBoxStructure.TabIndex = 9;
			this.checkBoxStructure.Text = StringTable.CheckBoxStructureText();
			this.checkBoxStructure.UseVisualStyleBackColor = true;
			this.checkBoxSystem.AutoSize = true;
			this.checkBoxSystem.Font = new System.Drawing.Font(StringTable.SegoeUiFont(), 9.75f);
			this.checkBoxSystem.Location = new System.Drawing.Point(644, 245);
			this.checkBoxSystem.Name = StringTable.CheckBoxSystemName();
			this.checkBoxSystem.Size = new System.Drawing.Size(99, 21);
			this.checkBoxSystem.TabIndex = 9;
			this.checkBoxSystem.Text = StringTable.CheckBoxSystemText();
			this.checkBoxSystem.UseVisualStyleBackColor = true;
			this.checkBoxAddIns2022.AutoSize = true;
			this.checkBoxAddIns2022.Font = new System.Drawing.Font(StringTable.SegoeUiFont(), 9.75f);
			this.checkBoxAddIns2022.Location = new System.Drawing.Point(644, 272);
			this.checkBoxAddIns2022.Name = StringTable.CheckBoxAddIns2022Name();
			this.checkBoxAddIns2022.Size = new System.Drawing.Size(117, 21);
			this.checkBoxAddIns2022.TabIndex = 9;
			this.checkBoxAddIns2022.Text = StringTable.CheckBoxAddIns2022Text();
			this.checkBoxAddIns2022.UseVisualStyleBackColor = true;
			this.checkBoxAnalysis.AutoSize = true;
			this.checkBoxAnalysis.Font = new System.Drawing.Font(StringTable.SegoeUiFont(), 9.75f);
			this.checkBoxAnalysis.Location = new System.Drawing.Point(644, 299);
			this.checkBoxAnalysis.Name = StringTable.CheckBoxAnalysisName();
			this.checkBoxAnalysis.Size = new System.Drawing.Size(140, 21);
			this.checkBoxAnalysis.TabIndex = 9;
			this.checkBoxAnalysis.Text = StringTable.CheckBoxAnalysisText();
			this.checkBoxAnalysis.UseVisualStyleBackColor = true;
			this.buttonTabs.Location = new System.Drawing.Point(475, 467);
			this.buttonTabs.Name = StringTable.ButtonTabsName();
			this.buttonTabs.Size = new System.Drawing.Size(356, 22);
			this.buttonTabs.TabIndex = 11;
			this.buttonTabs.Text = StringTable.ButtonTabsText();
			this.buttonTabs.UseVisualStyleBackColor = true;
			this.buttonTabs.Click += new System.EventHandler(buttonTabs_Click);
			this.textBoxConfigFilePath.Location = new System.Drawing.Point(475, 432);
			this.textBoxConfigFilePath.Name = StringTable.TextBoxConfigFilePathName();
			this.textBoxConfigFilePath.Size = new System.Drawing.Size(356, 20);
			this.textBoxConfigFilePath.TabIndex = 12;
			this.labelConfigFilePath.AutoSize = true;
			this.labelConfigFilePath.Font = new System.Drawing.Font(StringTable.SegoeUiFont(), 9.75f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
			this.labelConfigFilePath.Location = new System.Drawing.Point(472, 412);
			this.labelConfigFilePath.Name = StringTable.Label6Name();
			this.labelConfigFilePath.Size = new System.Drawing.Size(164, 17);
			this.labelConfigFilePath.TabIndex = 1;
			this.labelConfigFilePath.Text = StringTable.LabelConfigFilePathText();
			this.labelServerName.AutoSize = true;
			this.labelServerName.Font = new System.Drawing.Font(StringTable.SegoeUiFont(), 9.75f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
			this.labelServerName.Location = new System.Drawing.Point(472, 361);
			this.labelServerName.Name = StringTable.Label8Name();
			this.labelServerName.Size = new System.Drawing.Size(97, 17);
			this.labelServerName.TabIndex = 1;
			this.labelServerName.Text = StringTable.LabelServerNameText();
			this.textBoxServerName.Location = new System.Drawing.Point(475, 381);
			this.textBoxServerName.Name = StringTable.TextBoxServerNameName();
			this.textBoxServerName.Size = new System.Drawing.Size(107, 20);
			this.textBoxServerName.TabIndex = 12;
			this.textBoxServerPort.Location = new System.Drawing.Point(600, 381);
			this.textBoxServerPort.Name = StringTable.TextBoxServerPortName();
			this.textBoxServerPort.Size = new System.Drawing.Size(107, 20);
			this.textBoxServerPort.TabIndex = 12;
			this.textBoxServerDatabase.Location = new System.Drawing.Point(724, 381);
			this.textBoxServerDatabase.Name = StringTable.TextBoxServerDatabaseName();
			this.textBoxServerDatabase.Size = new System.Drawing.Size(107, 20);
			this.textBoxServerDatabase.TabIndex = 12;
			base.AutoScaleDimensions = new System.Drawing.SizeF(96f, 96f);
			base.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			base.ClientSize = new System.Drawing.Size(843, 569);
			base.Controls.Add(this.textBoxServerDatabase);
			base.Controls.Add(this.textBoxServerPort);
			base.Controls.Add(this.textBoxServerName);
			base.Controls.Add(this.textBoxConfigFilePath);
			base.Controls.Add(this.buttonTabs);
			base.Controls.Add(this.checkBoxRevit);
			base.Controls.Add(this.checkBoxPrecast);
			base.Controls.Add(this.checkBoxPointCloud);
			base.Controls.Add(this.checkBoxOst);
			base.Controls.Add(this.checkBoxMep);
			base.Controls.Add(this.checkBoxArchitecture);
			base.Controls.Add(this.checkBoxRibbon2015);
			base.Controls.Add(this.checkBoxView);
			base.Controls.Add(this.checkBoxModify);
			base.Controls.Add(this.checkBoxMassing);
			base.Controls.Add(this.checkBoxManage);
			base.Controls.Add(this.checkBoxInsert);
			base.Controls.Add(this.checkBoxCollaborate);
			base.Controls.Add(this.checkBoxAnalyze);
			base.Controls.Add(this.checkBoxAnalysis);
			base.Controls.Add(this.checkBoxAddIns2022);
			base.Controls.Add(this.checkBoxSystem);
			base.Controls.Add(this.checkBoxStructure);
			base.Controls.Add(this.checkBoxAddIns);
			base.Controls.Add(this.buttonResetPersonnelNumber);
			base.Controls.Add(this.buttonSavePersonnelNumber);
			base.Controls.Add(this.textBoxPersonnelNumber);
			base.Controls.Add(this.webBrowser);
			base.Controls.Add(this.buttonReplaceLibrary);
			base.Controls.Add(this.buttonSend);
			base.Controls.Add(this.textBoxInfo);
			base.Controls.Add(this.labelTabLock);
			base.Controls.Add(this.labelUpdates);
			base.Controls.Add(this.labelServerName);
			base.Controls.Add(this.labelConfigFilePath);
			base.Controls.Add(this.labelConfigTarget);
			base.Controls.Add(this.labelPersonnelNumber);
			base.Controls.Add(this.labelUser);
			base.Controls.Add(this.labelVersion);
			base.Controls.Add(this.labelNews);
			base.Controls.Add(this.textBoxTopInfo);
			base.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			base.Icon = (System.Drawing.Icon)resources.GetObject(StringTable.IconResourceKey());
			base.MaximizeBox = false;
			base.Name = StringTable.SettingsFormName();
			this.Text = StringTable.SettingsFormTitle();
			base.ResumeLayout(false);
			base.PerformLayout();
		}
	}
}
