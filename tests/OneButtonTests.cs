using Xunit;

namespace AGTools.Tests
{
    // The one-button add-ins: each command counts its use, then starts its AG program (013 Scale
    // Calculator, 015 Struct STL Lookup, 016 Struct STL Metric Lookup; /AG_Tools/... under Mono) or
    // hands its page to the shell (003 Donate, 018 Video Manual).
    public class OneButtonTests
    {
        [Theory]
        [InlineData("CalvaZo.Command", "/AG_Tools/Scale_Calculator/AG_Scale_Calculator.exe")]
        [InlineData("JalleNor.Command", "/AG_Tools/StructSTL/AG_Struct_STL_Browser.exe")]
        [InlineData("MelsaTra.Command", "/AG_Tools/StructSTL_Metric/AG_Struct_STL_Metric_Browser.exe")]
        public void StartsItsProgram(string command, string program)
        {
            using (var run = new RevitRun())
            {
                Assert.Contains(command + ": Succeeded", run.Start(RevitRun.Session(""), command));
                Assert.Equal("Program started: " + program + " \n", RevitRun.Ran("ag-programs.log"));
            }
        }

        [Theory]
        [InlineData("MideNia.Command", "https:/letsbimtogether.com/donate.html")]
        [InlineData("AlreLix.Command", "https:/www.youtube.com/playlist?list=PLpqhYuF4CL_mmoG3RNOhcsyC0EGoX9uhm")]
        public void OpensItsPage(string command, string page)
        {
            using (var run = new RevitRun())
            {
                run.Script(page, "opened");
                Assert.Contains(command + ": Succeeded", run.Start(RevitRun.Session(""), command));
                Assert.NotNull(RevitRun.Ran("opened"));
            }
        }

        [Theory]
        [InlineData("MideNia.Command", "Donate")]
        [InlineData("CalvaZo.Command", "Scale Calculator")]
        [InlineData("JalleNor.Command", "Structural Steel Browser")]
        [InlineData("MelsaTra.Command", "Structural Steel Alternate Browser")]
        [InlineData("AlreLix.Command", "Video Manual")]
        public void TallyCountsItsTool(string command, string tool) =>
            TallyRules.Check(RevitRun.Session(""), command, tool);
    }
}
