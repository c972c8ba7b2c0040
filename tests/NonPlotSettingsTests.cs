using System.IO;
using Xunit;

namespace AGTools.Tests
{
    // 009_part: SettingsForm shows NON_PLOT.XML's values; Update saves them (through the save
    // path's doubled-backslash name) and the next Non Plot lines command follows them.
    public class NonPlotSettingsTests
    {
        private const string File0 = "<Settings><TextStyle>NP Text</TextStyle><LineStyle>NP Lines</LineStyle><Function>Yes</Function></Settings>";

        private static string Settings(RevitRun run) => File.ReadAllText(run.SettingsFile(@"C:\AG_Tools\0_Settings\NON_PLOT.XML"));

        [Fact]
        public void FormShowsTheFileAndUpdateSavesWhatTheNextCommandFollows()
        {
            using (var run = new RevitRun())
            {
                File.WriteAllText(run.SettingsFile(@"C:\AG_Tools\0_Settings\NON_PLOT.XML"), File0);
                string output = run.Start(NonPlotLinesTests.Session(NonPlotLinesTests.Model, "<Click Control=\"button1_Update\"/><Close/>"), "WeldaLio.Command");
                Assert.Contains("WeldaLio.Command: Succeeded", output);
                Assert.Contains("Form [NP Text & Lines Settings] shown: App.Forms.SettingsForm", output);
                Assert.Contains("<TextStyle>NP Text</TextStyle>", Settings(run));
                Assert.Contains("<LineStyle>NP Lines</LineStyle>", Settings(run));
                Assert.Contains("<Function>Yes</Function>", Settings(run));

                // Active view 2; with All Views the Thin Lines curve 103 is hidden in its own view 1.
                run.Start(NonPlotLinesTests.Session(NonPlotLinesTests.Model,
                    "<Set Control=\"textBox1_TextStyleName\" Value=\"Plain Text\"/><Set Control=\"textBox1_LineStyleName\" Value=\"Thin Lines\"/>"
                    + "<Set Control=\"radioButtonAllViews\" Value=\"true\"/><Click Control=\"button1_Update\"/><Close/>", "2"),
                    "WeldaLio.Command", "GaldeNia.Command_Enable");
                Assert.Contains("<TextStyle>Plain Text</TextStyle>", Settings(run));
                Assert.Contains("<LineStyle>Thin Lines</LineStyle>", Settings(run));
                Assert.Contains("<Function>No</Function>", Settings(run));
                Assert.Equal("103", (string)run.Element(1).Attribute("Hidden"));
                Assert.Null(run.Element(2).Attribute("Hidden"));
            }
        }

        [Fact]
        public void TallyCountsNonPlotSettings() =>
            TallyRules.Check(NonPlotLinesTests.Session(NonPlotLinesTests.Model, "<Close/>"), "WeldaLio.Command", "Non Plot Settings");
    }
}
