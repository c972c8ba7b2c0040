using Xunit;

namespace AGTools.Tests
{
    // 013_CalvaZo: the command counts its use and starts C:\AG_Tools\Scale_Calculator\AG_Scale_Calculator.exe (/AG_Tools/... under Mono).
    public class ScaleCalculatorTests
    {
        [Fact]
        public void StartsTheScaleCalculator()
        {
            using (var run = new RevitRun())
                Assert.Contains("CalvaZo.Command: Succeeded", run.Start(RevitRun.Session(""), "CalvaZo.Command"));
        }

        [Fact]
        public void TallyCountsScaleCalculator() =>
            TallyRules.Check(RevitRun.Session(""), "CalvaZo.Command", "Scale Calculator");
    }
}
