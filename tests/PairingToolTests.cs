using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace AGTools.Tests
{
    // 017_PairingTool: the command opens SettingsForm (stored settings, offline status, tabs to keep,
    // Save, Reset); its Tabs button opens PairingForm (pair the add-in tabs with their panels).
    public class PairingToolTests
    {
        private const string Dir = @"C:\AG_Tools\0_Settings\";
        private const string Pairs = "C:/AG_Tools/0_Settings/TAB_PAIRS.CSV";
        private const string Ribbon = "<Tab Id=\"Architecture\"><Panel Name=\"Build\"/></Tab><Tab Id=\"Add-Ins\"><Panel Name=\"External\"/></Tab>"
            + "<Tab Id=\"pyRevit\"><Panel Name=\"Tools\"/><Panel Name=\"Views\"/></Tab>";

        private static string Session(string input) =>
            "<Session User=\"tester\" Units=\"IMPERIAL\"><Ribbon>" + Ribbon + "</Ribbon><Elements/><Input>" + input + "</Input></Session>";

        private static string Set(string control, string value) => "<Set Control=\"" + control + "\" Value=\"" + value + "\"/>";

        private static string Click(string control) => "<Click Control=\"" + control + "\"/>";

        private static string Read(RevitRun run, string name) => File.ReadAllText(run.SettingsFile(name)).Trim();

        private static string[] Boxes(string output) => output.Split('\n').Select(l => l.TrimEnd('\r')).Where(l => l.StartsWith("MessageBox") || l.StartsWith("TaskDialog")).ToArray();

        private static void Store(RevitRun run, string number, string location, params string[] hidden)
        {
            File.WriteAllText(run.SettingsFile(Dir + "SETTINGS.XML"), "<Settings><Personnel_Number>" + number
                + "</Personnel_Number><Server_Name>sql01</Server_Name><Server_Port>5000</Server_Port><Server_Database>Projects</Server_Database></Settings>");
            File.WriteAllText(run.SettingsFile(Dir + "QUICK_IMAGE.XML"), "<Settings><Location>" + location + "</Location></Settings>");
            File.WriteAllLines(run.SettingsFile(Dir + "HIDDEN_TABS.TXT"), hidden);
        }

        [Fact]
        public void SettingsShowsTheStoredValuesOfflineAndSavesTheChanges()
        {
            using (var run = new RevitRun())
            using (var watch = new Watch())
            {
                string images = Path.Combine(run.Folder, "images");
                Directory.CreateDirectory(images);
                Store(run, "424242", images, "Manage", "Analysis");
                string output = run.Start(Session(Set("textBoxInfo", Environment.MachineName) + Click("buttonSend")
                    + Set("textBoxServerPort", "1433") + Set("checkBoxView", "false") + Click("buttonSavePersonnelNumber") + "<Close/>"), "PairingTool.Command");
                Assert.Contains("PairingTool.Command: Succeeded", output);
                Assert.Equal("Offline - AG Tools server not reachable|424242|sql01|5000|Projects|" + images + "|False|False|True|True",
                    watch.Texts("SettingsForm", "textBoxTopInfo", "textBoxPersonnelNumber", "textBoxServerName", "textBoxServerPort",
                        "textBoxServerDatabase", "textBoxConfigFilePath", "checkBoxManage", "checkBoxAnalysis", "checkBoxAnalyze", "checkBoxView"));
                Assert.Equal(new[] { "MessageBox [Info] 2025", "TaskDialog [Info] Settings saved. Restart Revit to apply the tab settings." }, Boxes(output));
                Assert.Contains("<Server_Port>1433</Server_Port>", Read(run, Dir + "SETTINGS.XML"));
                Assert.Contains("<Personnel_Number>424242</Personnel_Number>", Read(run, Dir + "SETTINGS.XML"));
                Assert.Contains("<Location>" + images + "</Location>", Read(run, Dir + "QUICK_IMAGE.XML"));
                Assert.Equal("Manage\nView\nAnalysis", Read(run, Dir + "HIDDEN_TABS.TXT").Replace("\r", ""));
                Assert.Equal("@reg add HKLM\\SOFTWARE\\AG_Tools /f /d \"Manage;View;Analysis\" /v HiddenTabs", Read(run, Dir + "HIDDEN_TABS.BAT"));
                Assert.StartsWith("@reg add HKLM\\SOFTWARE\\AG_Tools /f /d \"Add-Ins;Analyze;Collaborate;Insert;Massing & Site;Modify;Ribbon 2015;", Read(run, Dir + "SHOWN_TABS.BAT"));
            }
        }

        [Fact]
        public void EachInvalidFieldShowsItsMessageAndNothingIsWritten()
        {
            using (var run = new RevitRun())
            {
                Store(run, "424242", "desktop");
                string save = Click("buttonSavePersonnelNumber");
                string output = run.Start(Session(Set("textBoxInfo", "guess") + Click("buttonSend")
                    + Set("textBoxConfigFilePath", "desktop") + save + Set("textBoxConfigFilePath", "/no/such/folder") + save
                    + Set("textBoxConfigFilePath", run.Desktop) + Set("textBoxPersonnelNumber", "42 42") + save + Set("textBoxPersonnelNumber", "4242")
                    + Set("textBoxServerName", "sql 01") + save + Set("textBoxServerName", "sql01") + Set("textBoxServerPort", "") + save
                    + Set("textBoxServerPort", "1") + Set("textBoxServerDatabase", "a/b") + save + "<Close/>"), "PairingTool.Command");
                string folder = "MessageBox [Error] Choose an existing folder for the Quick Image save location.";
                string server = "MessageBox [Error] The server name, port and database may only hold letters, digits, \".\", \"_\" and \"-\".";
                Assert.Equal(new[] { "TaskDialog [Error] Unknown code.", folder, folder,
                    "MessageBox [Error] The personnel number may only hold letters, digits, \".\", \"_\" and \"-\".", server, server, server }, Boxes(output));
                Assert.Contains("<Personnel_Number>424242</Personnel_Number>", Read(run, Dir + "SETTINGS.XML"));
                Assert.Contains("<Location>desktop</Location>", Read(run, Dir + "QUICK_IMAGE.XML"));
                Assert.Equal("", Read(run, Dir + "HIDDEN_TABS.TXT"));
                Assert.False(File.Exists(run.SettingsFile(Dir + "SHOWN_TABS.BAT")));
            }
        }

        [Fact]
        public void ResetRestoresTheDefaultNumberAndTheDesktopIsSavedByName()
        {
            using (var run = new RevitRun())
            using (var watch = new Watch())
            {
                Store(run, "424242", "desktop");
                string output = run.Start(Session(Click("buttonResetPersonnelNumber") + Click("buttonSavePersonnelNumber") + "<Close/>"), "PairingTool.Command");
                Assert.Equal(run.Desktop, watch.Texts("SettingsForm", "textBoxConfigFilePath"));
                Assert.Contains("TaskDialog [Info] Personnel number reset to 000000.", output);
                Assert.Contains("<Personnel_Number>000000</Personnel_Number>", Read(run, Dir + "SETTINGS.XML"));
                Assert.Contains("<Location>Desktop</Location>", Read(run, Dir + "QUICK_IMAGE.XML"));
            }
        }

        [Fact]
        public void TabsPairsTheAddInTabsWithTheirPanelsSavesExportsAndClears()
        {
            using (var run = new RevitRun())
            using (var watch = new Watch())
            {
                string output = run.Start(Session(Click("buttonTabs") + Set("listBoxParameters", "pyRevit") + Set("listBoxValues", "Tools") + Click("buttonAdd")
                    + Set("listBoxValues", "Views") + Click("buttonAdd") + Set("listBoxParameters", "Add-Ins") + Set("listBoxValues", "External") + Click("buttonAdd")
                    + Set("listBoxSelectedValues", "Completed: Add-Ins") + Click("buttonRemoveSelected") + Set("listBoxSelectedValues", "pyRevit,Tools")
                    + Click("buttonRemoveSelected") + Click("buttonAdd") + Click("buttonSave") + Click("buttonOpenExcel") + Click("buttonLoad") + Click("buttonLoad")
                    + Click("buttonOpenExcel") + "<Close/><Close/>"), "PairingTool.Command");
                Assert.Equal("Add-Ins|pyRevit", watch.Texts("PairingForm", "listBoxParameters"));
                Assert.Equal(new[] { "MessageBox [Info] No saved pairs yet: select a tab, then its panels.",
                    "MessageBox [Error] A completed tab is not removed by itself: remove one of its pairs.", "MessageBox [Error] Select a panel to pair.",
                    "MessageBox [] Pairs saved.", "MessageBox [] Pairs exported to the Desktop.", "MessageBox [] Saved pairs cleared.",
                    "MessageBox [Error] No saved pairs to clear.", "MessageBox [Error] No saved pairs to export." }, Boxes(output));
                Assert.Equal("AG Tools Tab Pairs\nTab,Panel\npyRevit,Views\nAdd-Ins,External\nCompleted: Add-Ins\n",
                    File.ReadAllText(Path.Combine(run.Desktop, "AG_Tab_Pairs.csv")).Replace("\r", ""));
                Assert.False(File.Exists(Pairs));
            }
        }

        [Fact]
        public void ImportTakesOnlyAPairFileAndReplacesTheSavedPairs()
        {
            using (var run = new RevitRun())
            using (var watch = new Watch())
            {
                Directory.CreateDirectory(Path.GetDirectoryName(Pairs));
                File.WriteAllText(Pairs, "AG Tools Tab Pairs\nTab,Panel\npyRevit,Tools\n");
                File.WriteAllText(Path.Combine(run.Desktop, "bad.csv"), "Tab,Panel\nAdd-Ins,External\n");
                File.WriteAllText(Path.Combine(run.Desktop, "good.csv"), "AG Tools Tab Pairs\nTab,Panel\nAdd-Ins,External\n");
                string locked = Path.Combine(run.Desktop, "locked.csv");
                File.WriteAllText(locked, "AG Tools Tab Pairs\nTab,Panel\npyRevit,Views\n");
                watch.Files.Enqueue(Path.Combine(run.Desktop, "bad.csv"));
                watch.Files.Enqueue(Path.Combine(run.Desktop, "good.csv"));
                watch.Files.Enqueue(locked);
                string wait = Set("textBoxInfo", "");
                string output;
                using (File.Open(locked, FileMode.Open, FileAccess.ReadWrite, FileShare.None)) // still open in a spreadsheet program
                    output = run.Start(Session(Click("buttonTabs") + Click("buttonImportExcel") + wait + wait + Click("buttonImportExcel") + wait + wait
                        + Click("buttonImportExcel") + wait + wait + Click("buttonSave") + "<Close/><Close/>"), "PairingTool.Command");
                Assert.Equal("pyRevit,Tools", watch.Texts("PairingForm", "listBoxSelectedValues"));
                Assert.Equal(new[] { "MessageBox [Info] Saved pairs loaded.", "MessageBox [Error] Not a pair file: its first line must be \"AG Tools Tab Pairs\".",
                    "MessageBox [] Pairs imported.", "MessageBox [Error] An error occurred: Sharing violation on path " + locked, "MessageBox [] Pairs saved." }, Boxes(output));
                Assert.Equal("AG Tools Tab Pairs\nTab,Panel\nAdd-Ins,External\n", File.ReadAllText(Pairs).Replace("\r", ""));
            }
        }

        // Runs on the host's message loop: records each form's control texts (a list box's items
        // joined by |, a check box's state) when first seen open, and answers the file dialog.
        private sealed class Watch : IDisposable
        {
            private readonly Dictionary<string, string> seen = new Dictionary<string, string>();
            private readonly Timer timer = new Timer { Interval = 10 };
            public readonly Queue<string> Files = new Queue<string>();

            public Watch()
            {
                timer.Tick += (s, e) => Look();
                timer.Start();
            }

            public string Texts(string form, params string[] controls) => string.Join("|", controls.Select(c => seen[form + "." + c]));

            private void Look()
            {
                foreach (Form form in Application.OpenForms.Cast<Form>().Where(f => f.Visible).ToList())
                {
                    if (form.Text == "Open" && Files.Count > 0)
                    {
                        form.Controls.OfType<ComboBox>().First(c => c.Text == "").Text = Files.Dequeue();
                        form.Controls.OfType<Button>().First(b => b.Text == "Open").PerformClick();
                    }
                    else if (!seen.ContainsKey(form.Name))
                    {
                        seen[form.Name] = form.Text;
                        foreach (Control c in form.Controls)
                            seen[form.Name + "." + c.Name] = c is ListBox list ? string.Join("|", list.Items.Cast<object>())
                                : c is CheckBox box ? box.Checked.ToString() : c.Text;
                    }
                }
            }

            public void Dispose() => timer.Dispose();
        }
    }
}
