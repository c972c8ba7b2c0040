using Xunit;

namespace AGTools.Tests
{
    // 001_part: the command opens OptionsForm; its handler sums the picked elements' areas.
    public class TotalAreaTests
    {
        private const string Model =
            "<Element Id=\"10\" Class=\"Wall\" Category=\"-2000011\"><Parameter Name=\"Area\" Type=\"Double\" Value=\"20\"/></Element>"
            + "<Element Id=\"20\" Class=\"Room\" Category=\"-2000160\"><Parameter Name=\"Area\" Type=\"Double\" Value=\"100\"/></Element>"
            + "<Element Id=\"21\" Class=\"Room\" Category=\"-2000160\"><Parameter Name=\"Area\" Type=\"Double\" Value=\"50.5\"/></Element>"
            + "<Element Id=\"22\" Class=\"Room\" Category=\"-2000160\"/>"
            + "<Element Id=\"30\" Class=\"Floor\" Category=\"-2000032\"><Parameter Name=\"Fläche\" Type=\"Double\" Value=\"4\"/></Element>"
            + "<Element Id=\"31\" Class=\"FootPrintRoof\" Category=\"-2000035\"><Parameter Name=\"Surface\" Type=\"Double\" Value=\"2\"/></Element>"
            + "<Element Id=\"32\" Class=\"Area\" Category=\"-2003200\"><Parameter Name=\"面積\" Type=\"Double\" Value=\"1\"/></Element>";

        // Ticks the form's checkboxes named in ticked (Rooms, Floors, Roofs, Areas, Walls), clicks OK, picks.
        private static string Ticked(string picks, string units, params string[] ticked)
        {
            string input = "";
            foreach (string box in ticked)
                input += "<Set Control=\"checkBox1_" + box + "\" Value=\"true\"/>";
            return RevitRun.Session(Model, input + "<Click Control=\"button1\"/><Pick Ids=\"" + picks + "\"/>", "User=\"tester\" Units=\"" + units + "\"");
        }

        [Fact]
        public void RoomsTickedSumsThePickedRoomsInSquareFeet()
        {
            using (var run = new RevitRun())
            {
                string output = run.Start(Ticked("20 21 10", "IMPERIAL", "Rooms"), "AG_Add_Areas.Command");
                Assert.Contains("AG_Add_Areas.Command: Succeeded", output);
                Assert.Contains("Form [Add Areas] shown", output);
                Assert.Contains("Prompt: Select objects:", output);
                Assert.Contains("TaskDialog [Message] Total Area: 150.50 SF", output);
                Assert.Equal(1, run.TallyCount("Total Area"));
            }
        }

        [Fact]
        public void MetricReportsSquareMetres()
        {
            using (var run = new RevitRun())
                Assert.Contains("TaskDialog [Message] Total Area: 13.98 m2", run.Start(Ticked("20 21 10", "METRIC", "Rooms"), "AG_Add_Areas.Command"));
        }

        [Fact]
        public void EachBoxLetsItsKindThroughByItsLocalizedAreaName()
        {
            using (var run = new RevitRun())
                Assert.Contains("TaskDialog [Message] Total Area: 27.00 SF", run.Start(Ticked("10 20 30 31 32", "IMPERIAL", "Floors", "Roofs", "Areas", "Walls"), "AG_Add_Areas.Command"));
        }

        [Fact]
        public void NothingTickedSaysSoAndRunsNoHandler()
        {
            using (var run = new RevitRun())
            {
                string output = run.Start(Ticked("20", "IMPERIAL"), "AG_Add_Areas.Command");
                Assert.Contains("TaskDialog [Message] Must select at least one element type filter", output);
                Assert.DoesNotContain("ExternalEvent", output);
                Assert.DoesNotContain("Total Area:", output);
            }
        }

        [Fact]
        public void AnElementWithoutAreaIsReportedAndLeftOut()
        {
            using (var run = new RevitRun())
            {
                string output = run.Start(Ticked("21 22", "IMPERIAL", "Rooms"), "AG_Add_Areas.Command");
                Assert.Contains("TaskDialog [Error] Area parameter not found.", output);
                Assert.Contains("TaskDialog [Message] Total Area: 50.50 SF", output);
            }
        }

        [Fact]
        public void EscapeAtThePickEndsQuietly()
        {
            using (var run = new RevitRun())
            {
                string output = run.Start(RevitRun.Session(Model, "<Set Control=\"checkBox1_Rooms\" Value=\"true\"/><Click Control=\"button1\"/><Escape/>"), "AG_Add_Areas.Command");
                Assert.Contains("Prompt: Select objects:", output);
                Assert.DoesNotContain("OperationCanceledException", output);
                Assert.DoesNotContain("Total Area:", output);
            }
        }

        [Fact]
        public void TallyCountsTotalArea() =>
            TallyRules.Check(RevitRun.Session(Model, "<Close/>"), "AG_Add_Areas.Command", "Total Area");
    }
}
