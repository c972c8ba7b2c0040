using Xunit;

namespace AGTools.Tests
{
    // 015_JalleNor: the command counts its use and starts C:\AG_Tools\StructSTL\AG_Struct_STL_Browser.exe (/AG_Tools/... under Mono).
    public class StructStlLookupTests
    {
        [Fact]
        public void StartsTheSteelBrowser()
        {
            using (var run = new RevitRun())
                Assert.Contains("JalleNor.Command: Succeeded", run.Start(RevitRun.Session(""), "JalleNor.Command"));
        }

        [Fact]
        public void TallyCountsStructuralSteelBrowser() =>
            TallyRules.Check(RevitRun.Session(""), "JalleNor.Command", "Structural Steel Browser");
    }
}
