using System.IO;
using System.Linq;
using System.Xml.Linq;
using Xunit;

namespace AGTools.Tests
{
    // 004_AGExternalPC: buttons 1 and 2 open their entry's path of EXTERNAL_PC.XML with explorer.exe;
    // the settings form edits both entries and saves only when both names pass its check.
    public class ExternalPcTests
    {
        private const string Settings = @"C:\AG_Tools\0_Settings\EXTERNAL_PC.XML";

        // Mono runs a bare program name from the current folder first: this explorer.exe records its arguments.
        private static string Explorer(RevitRun run, string session, params string[] commands)
        {
            run.Script("explorer.exe", "started.txt");
            Assert.Contains(commands.Last() + ": Succeeded", run.Start(session, commands));
            return RevitRun.Ran("started.txt");
        }

        private static string[] Entries(RevitRun run) =>
            XDocument.Parse(File.ReadAllText(run.SettingsFile(Settings))).Descendants("Button").Select(b => b.Element("Key").Value + "|" + b.Element("Name").Value + "|" + b.Element("Path").Value).ToArray();

        [Fact]
        public void EachButtonOpensItsOwnEntryPath()
        {
            using (var run = new RevitRun())
            {
                Assert.Equal("C:\\AG_Tools\n", Explorer(run, RevitRun.Session(""), "AG_External_PC.Command_PC_1"));
                Assert.Equal("C:\\AG_Tools\\0_Settings\n", Explorer(run, RevitRun.Session(""), "AG_External_PC.Command_PC_2"));
                Assert.Equal(1, run.TallyCount("External PC 2"));
            }
        }

        [Fact]
        public void SettingsFormSavesOnlyWhenBothNamesAreValid()
        {
            using (var run = new RevitRun())
            {
                string[] defaults = { "1|AG Tools|C:\\AG_Tools", "2|Paramètres|C:\\AG_Tools\\0_Settings" };
                string output = run.Start(RevitRun.Session("", "<Set Control=\"UrlTextBox1\" Value=\"AG/Tools?\"/><Set Control=\"UrlTextBox2\" Value=\"C:\\Autre\"/>"
                    + "<Click Control=\"button2\"/><Close/>"), "AG_External_PC.Command_PC_Settings");
                Assert.Contains("Form [Configuration des informations] shown", output);
                Assert.Contains("TaskDialog [Error] tset", output);
                Assert.Equal(defaults, Entries(run));

                string started = Explorer(run, RevitRun.Session("", "<Set Control=\"UrlTextBox2\" Value=\"C:\\Mes Projets\"/><Click Control=\"button2\"/><Close/>"),
                    "AG_External_PC.Command_PC_Settings", "AG_External_PC.Command_PC_1");
                Assert.Equal("C:\\Mes Projets\n", started);
                Assert.Equal(new[] { "1|AG Tools|C:\\Mes Projets", defaults[1] }, Entries(run));
                Assert.Equal(2, run.TallyCount("External PC Settings"));
            }
        }

        [Fact]
        public void CancelledBrowsingKeepsBothPaths()
        {
            using (var run = new RevitRun())
            {
                string output = run.Start(RevitRun.Session("", "<Click Control=\"button3\"/><Close/><Click Control=\"button4\"/><Close/><Click Control=\"button2\"/><Close/>"),
                    "AG_External_PC.Command_PC_Settings");
                Assert.Contains("Form [Open] shown", output);
                Assert.Equal(new[] { "1|AG Tools|C:\\AG_Tools", "2|Paramètres|C:\\AG_Tools\\0_Settings" }, Entries(run));
            }
        }

        [Fact]
        public void TallyCountsExternalPc() =>
            TallyRules.Check(RevitRun.Session(""), "AG_External_PC.Command_PC_1", "External PC 1");
    }
}
