using Xunit;

namespace AGTools.Tests
{
    // 010_DradeVex: the command makes the sheet that shows the active view the active view.
    public class OpenSheetsTests
    {
        private const string Model =
            "<Element Id=\"1\" Class=\"ViewPlan\" Name=\"Level 1\"/><Element Id=\"2\" Class=\"ViewPlan\" Name=\"Level 2\"/>"
            + "<Element Id=\"3\" Class=\"ViewPlan\" Name=\"Site\"/>"
            + "<Element Id=\"10\" Class=\"ViewSheet\" Name=\"Plans\"/><Element Id=\"11\" Class=\"ViewSheet\" Name=\"Upper\"/>"
            + "<Element Id=\"20\" Class=\"Viewport\" ViewId=\"2\" SheetId=\"10\"/><Element Id=\"21\" Class=\"Viewport\" ViewId=\"1\" SheetId=\"11\"/>";

        private static string Active(string view) => RevitRun.Session(Model, "", "User=\"tester\" Units=\"IMPERIAL\" ActiveView=\"" + view + "\"");

        [Fact]
        public void ViewOnASheetOpensThatSheet()
        {
            using (var run = new RevitRun())
            {
                string output = run.Start(Active("1"), "DradeVex.Command");
                Assert.Contains("DradeVex.Command: Succeeded", output);
                Assert.Equal("11", run.Model.Root.Attribute("ActiveView").Value);
                Assert.Equal(1, run.TallyCount("AG_Open_Sheets"));
                // start-up no longer looks a URL up in MAIN.XML
                string before = output.Substring(0, output.IndexOf("DradeVex.App.OnStartup"));
                Assert.DoesNotContain("Error reading XML", before.Substring(before.LastIndexOf("OnStartup:") + 1));
            }
        }

        [Fact]
        public void ViewOnNoSheetStaysActive()
        {
            using (var run = new RevitRun())
            {
                Assert.Contains("DradeVex.Command: Succeeded", run.Start(Active("3"), "DradeVex.Command"));
                Assert.Equal("3", run.Model.Root.Attribute("ActiveView").Value);
            }
        }

        [Fact]
        public void TallyCountsOpenSheets() => TallyRules.Check(Active("3"), "DradeVex.Command", "AG_Open_Sheets");
    }
}
