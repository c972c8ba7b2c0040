using Xunit;

namespace AGTools.Tests
{
    // 016_MelsaTra2025: the command counts its use and starts C:\AG_Tools\StructSTL_Metric\AG_Struct_STL_Metric_Browser.exe (/AG_Tools/... under Mono).
    public class StructStlMetricLookupTests
    {
        [Fact]
        public void StartsTheAlternateSteelBrowser()
        {
            using (var run = new RevitRun())
                Assert.Contains("MelsaTra.Command: Succeeded", run.Start(RevitRun.Session(""), "MelsaTra.Command"));
        }

        [Fact]
        public void TallyCountsStructuralSteelAlternateBrowser() =>
            TallyRules.Check(RevitRun.Session(""), "MelsaTra.Command", "Structural Steel Alternate Browser");
    }
}
