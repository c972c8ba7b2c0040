using Xunit;

namespace AGTools.Tests
{
    // 002_TorraLix: the command opens OptionsDialog; its handler sums the picked elements' lengths.
    public class TotalLengthTests
    {
        private const string Model =
            "<Element Id=\"1\" Class=\"ViewPlan\" Name=\"Level 1\"/>"
            + "<Element Id=\"10\" Class=\"Wall\" Category=\"-2000011\"><Parameter Name=\"Length\" Type=\"Double\" Value=\"10\"/></Element>"
            + "<Element Id=\"11\" Class=\"Wall\" Category=\"-2000011\"><Parameter Name=\"Longueur\" Type=\"Double\" Value=\"12.5\"/></Element>"
            + "<Element Id=\"20\" Class=\"DetailLine\" Category=\"-2000051\" OwnerViewId=\"1\"><Parameter Name=\"Length\" Type=\"Double\" Value=\"3\"/></Element>"
            + "<Element Id=\"21\" Class=\"ModelArc\" Category=\"-2000051\"><Parameter Name=\"Length\" Type=\"Double\" Value=\"1.25\"/></Element>"
            + "<Element Id=\"30\" Class=\"DetailLine\" Category=\"-2000051\" OwnerViewId=\"1\"/>";

        private static string Ticked(string lines, string walls, string picks, string units = "IMPERIAL") => RevitRun.Session(Model,
            "<Set Control=\"checkBox1_Lines\" Value=\"" + lines + "\"/><Set Control=\"checkBox1_Walls\" Value=\"" + walls + "\"/>"
            + "<Click Control=\"button1\"/><Pick Ids=\"" + picks + "\"/>", "User=\"tester\" Units=\"" + units + "\"");

        [Fact]
        public void WallsTickedSumsThePickedWallsInFeet()
        {
            using (var run = new RevitRun())
            {
                string output = run.Start(Ticked("false", "true", "10 11 20"), "TorraLix.Command");
                Assert.Contains("TorraLix.Command: Succeeded", output);
                Assert.Contains("Form [Add Lengths] shown", output);
                Assert.Contains("TaskDialog [Message] Total Length: 22.5 FT", output);
                Assert.Equal(1, run.TallyCount("Total Length"));
            }
        }

        [Fact]
        public void LinesTickedRefusesWallsAndTakesDetailAndModelCurves()
        {
            using (var run = new RevitRun())
                Assert.Contains("TaskDialog [Message] Total Length: 4.25 FT", run.Start(Ticked("true", "false", "10 20 21"), "TorraLix.Command"));
        }

        [Fact]
        public void MetricReportsWholeMillimetres()
        {
            using (var run = new RevitRun())
                Assert.Contains("TaskDialog [Message] Total Length: 3810 mm", run.Start(Ticked("true", "true", "11", "METRIC"), "TorraLix.Command"));
        }

        [Fact]
        public void NothingTickedSaysSoAndRunsNoHandler()
        {
            using (var run = new RevitRun())
            {
                string output = run.Start(Ticked("false", "false", "10"), "TorraLix.Command");
                Assert.Contains("TaskDialog [Message] Must select at least one element type filter", output);
                Assert.DoesNotContain("ExternalEvent", output);
                Assert.DoesNotContain("Total Length:", output);
            }
        }

        [Fact]
        public void AnElementWithoutLengthIsReportedAndLeftOut()
        {
            using (var run = new RevitRun())
            {
                string output = run.Start(Ticked("true", "false", "20 30"), "TorraLix.Command");
                Assert.Contains("TaskDialog [Error] Length parameter not found.", output);
                Assert.Contains("TaskDialog [Message] Total Length: 3 FT", output);
            }
        }

        [Fact]
        public void EscapeAtThePickEndsQuietly()
        {
            using (var run = new RevitRun())
            {
                string output = run.Start(RevitRun.Session(Model, "<Set Control=\"checkBox1_Walls\" Value=\"true\"/><Click Control=\"button1\"/><Escape/>"), "TorraLix.Command");
                Assert.Contains("Prompt: Select objects:", output);
                Assert.DoesNotContain("OperationCanceledException", output);
                Assert.DoesNotContain("Total Length:", output);
            }
        }

        [Fact]
        public void TallyCountsTotalLength() =>
            TallyRules.Check(RevitRun.Session(Model, "<Close/>"), "TorraLix.Command", "Total Length");
    }
}
