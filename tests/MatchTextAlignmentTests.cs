using Xunit;

namespace AGTools.Tests
{
    // 007_Source: pick a source text note, then targets; the targets take its alignment and leader attachments.
    public class MatchTextAlignmentTests
    {
        private const string Model =
            "<Element Id=\"1\" Class=\"ViewPlan\" Name=\"Level 1\"/>"
            + "<Element Id=\"10\" Class=\"TextNote\" Category=\"-2000300\" HorizontalAlignment=\"Right\" LeaderLeftAttachment=\"Midpoint\" LeaderRightAttachment=\"BottomLine\"/>"
            + "<Element Id=\"11\" Class=\"TextNote\" Category=\"-2000300\" HorizontalAlignment=\"Left\" LeaderLeftAttachment=\"TopLine\" LeaderRightAttachment=\"TopLine\"/>"
            + "<Element Id=\"12\" Class=\"TextNote\" Category=\"-2000300\" HorizontalAlignment=\"Left\" LeaderLeftAttachment=\"TopLine\" LeaderRightAttachment=\"TopLine\"/>"
            + "<Element Id=\"20\" Class=\"Wall\" Category=\"-2000011\"/>";

        private static string Alignment(RevitRun run, long id) =>
            run.Element(id).Attribute("HorizontalAlignment").Value + " " + run.Element(id).Attribute("LeaderLeftAttachment").Value + " " + run.Element(id).Attribute("LeaderRightAttachment").Value;

        [Fact]
        public void TargetsTakeTheSourceAlignmentAndTheWallIsRefused()
        {
            using (var run = new RevitRun())
            {
                string output = run.Start(RevitRun.Session(Model, "<Pick Ids=\"10\"/><Pick Ids=\"11 12 20\"/>"), "AG_Match_Text_Alignment.Command");
                Assert.Contains("AG_Match_Text_Alignment.Command: Succeeded", output);
                Assert.Equal("Right Midpoint BottomLine", Alignment(run, 11));
                Assert.Equal("Right Midpoint BottomLine", Alignment(run, 12));
                Assert.Equal(1, run.TallyCount("Match Text Alignment"));
            }
        }

        [Fact]
        public void EscapeAtTheSourcePickCancelsAndChangesNothing()
        {
            using (var run = new RevitRun())
            {
                string output = run.Start(RevitRun.Session(Model, "<Escape/><Pick Ids=\"11 12\"/>"), "AG_Match_Text_Alignment.Command");
                Assert.Contains("AG_Match_Text_Alignment.Command: Cancelled", output);
                Assert.Equal("Left TopLine TopLine", Alignment(run, 11));
            }
        }

        [Fact]
        public void TallyCountsMatchTextAlignment() =>
            TallyRules.Check(RevitRun.Session(Model), "AG_Match_Text_Alignment.Command", "Match Text Alignment");
    }
}
