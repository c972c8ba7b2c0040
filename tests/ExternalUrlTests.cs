using System.IO;
using System.Linq;
using System.Xml.Linq;
using Xunit;

namespace AGTools.Tests
{
    // 005_GithubDalsaVik: buttons 1 and 2 hand their entry's target of EXTERNAL_URL.XML to the shell;
    // the settings form edits both entries and saves only when both names pass its check.
    public class ExternalUrlTests
    {
        private const string Settings = @"C:\AG_Tools\0_Settings\EXTERNAL_URL.XML";

        private static string[] Entries(RevitRun run) =>
            XDocument.Parse(File.ReadAllText(run.SettingsFile(Settings))).Descendants("Button").Select(b => b.Element("Key").Value + "|" + b.Element("Name").Value + "|" + b.Element("Path").Value).ToArray();

        [Fact]
        public void EachButtonOpensItsOwnEntryTarget()
        {
            using (var run = new RevitRun())
            {
                run.Script("https:/www.letsbimtogether.com/tools.html", "tools.ran");
                run.Script("https:/letsbimtogether.com/donate.html", "donate.ran");
                Assert.Contains("VelvaLio.Command_URL_1: Succeeded", run.Start(RevitRun.Session(""), "VelvaLio.Command_URL_1"));
                Assert.NotNull(RevitRun.Ran("tools.ran"));
                Assert.False(File.Exists("donate.ran"));
                Assert.Contains("VelvaLio.Command_URL_2: Succeeded", run.Start(RevitRun.Session(""), "VelvaLio.Command_URL_2"));
                Assert.NotNull(RevitRun.Ran("donate.ran"));
                Assert.Equal(1, run.TallyCount("External URL 2"));
            }
        }

        [Fact]
        public void SettingsFormSavesOnlyWhenBothNamesAreValid()
        {
            using (var run = new RevitRun())
            {
                string[] defaults = { "1|AG Tools|https://www.letsbimtogether.com/tools.html", "2|Donate|https://letsbimtogether.com/donate.html" };
                string output = run.Start(RevitRun.Session("", "<Set Control=\"textBox4\" Value=\"Bad/Name?\"/><Set Control=\"textBox2\" Value=\"other.exe\"/>"
                    + "<Click Control=\"btn_confirm\"/><Close/>"), "VelvaLio.Command_URL_Settings");
                Assert.Contains("Form [External URL Settings] shown", output);
                Assert.Contains("TaskDialog [Error] Invalid button name: use only letters, digits, spaces, '-' or '.'", output);
                Assert.Equal(defaults, Entries(run));

                run.Script("calc.exe", "calc.ran");
                output = run.Start(RevitRun.Session("", "<Set Control=\"textBox4\" Value=\"Calc\"/><Set Control=\"textBox2\" Value=\"calc.exe\"/>"
                    + "<Click Control=\"btn_confirm\"/><Close/>"), "VelvaLio.Command_URL_Settings", "VelvaLio.Command_URL_2");
                Assert.Contains("VelvaLio.Command_URL_2: Succeeded", output);
                Assert.NotNull(RevitRun.Ran("calc.ran"));
                Assert.Equal(new[] { defaults[0], "2|Calc|calc.exe" }, Entries(run));
                Assert.Equal(2, run.TallyCount("External URL Settings"));
            }
        }

        [Fact]
        public void TallyCountsExternalUrl() =>
            TallyRules.Check(RevitRun.Session(""), "VelvaLio.Command_URL_1", "External URL 1");
    }
}
