using System;
using Xunit;

namespace AGTools.Tests
{
    // 012_DorviTia: on a sheet, the input box's starting number goes to each picked viewport in
    // turn (the viewport already holding it gets a temporary number), until Esc.
    public class RenumberViewportsTests
    {
        private const string Sheet =
            "<Element Id=\"1\" Class=\"ViewSheet\" Name=\"A101\"/><Element Id=\"2\" Class=\"ViewPlan\" Name=\"Level 1\"/>"
            + "<Element Id=\"11\" Class=\"Viewport\" SheetId=\"1\" ViewId=\"2\"><Parameter Name=\"Detail Number\" BuiltIn=\"VIEWPORT_DETAIL_NUMBER\" Value=\"1\"/></Element>"
            + "<Element Id=\"12\" Class=\"Viewport\" SheetId=\"1\" ViewId=\"2\"><Parameter Name=\"Detail Number\" BuiltIn=\"VIEWPORT_DETAIL_NUMBER\" Value=\"2\"/></Element>"
            + "<Element Id=\"13\" Class=\"Viewport\" SheetId=\"1\" ViewId=\"2\"><Parameter Name=\"Detail Number\" BuiltIn=\"VIEWPORT_DETAIL_NUMBER\" Value=\"3\"/></Element>";

        private static string Session(string start, string input, string activeView = "1") =>
            RevitRun.Session(Sheet, "<Set Control=\"Response\" Value=\"" + start + "\"/><Click Control=\"OK\"/>" + input,
                "User=\"tester\" Units=\"IMPERIAL\" ActiveView=\"" + activeView + "\"");

        private static string Number(RevitRun run, long id) => run.Parameter(id, "Detail Number");

        [Fact]
        public void PicksCABNumberThemOneTwoThree()
        {
            using (var run = new RevitRun())
            {
                string output = run.Start(Session("1", "<Pick Ids=\"13\"/><Pick Ids=\"11\"/><Pick Ids=\"12\"/>"), "DorviTia.Command");
                Assert.Contains("Form [Renumber Detail Numbers] shown", output);
                Assert.Contains("DorviTia.Command: Succeeded", output);
                Assert.Equal(new[] { "1", "2", "3" }, new[] { Number(run, 13), Number(run, 11), Number(run, 12) });
                Assert.Equal(1, run.TallyCount("Renumber Viewports"));
            }
        }

        [Fact]
        public void EscAfterOnePickKeepsItAndTheOldOneHoldsATemporaryNumber()
        {
            using (var run = new RevitRun())
            {
                Assert.Contains("DorviTia.Command: Succeeded", run.Start(Session("1", "<Pick Ids=\"13\"/><Escape/>"), "DorviTia.Command"));
                Assert.Equal("1", Number(run, 13));
                Assert.Equal("2", Number(run, 12));
                Assert.True(long.Parse(Number(run, 11)) > DateTime.Now.AddDays(-1).Ticks / 10000);
            }
        }

        [Fact]
        public void EmptyInputIsInvalidAndNothingChanges()
        {
            using (var run = new RevitRun())
            {
                string output = run.Start(Session("", "<Pick Ids=\"13\"/>"), "DorviTia.Command");
                Assert.Contains("TaskDialog [Error] Invalid Input", output);
                Assert.Contains("DorviTia.Command: Cancelled", output);
                Assert.Equal("3", Number(run, 13));
            }
        }

        [Fact]
        public void NotASheetFails()
        {
            using (var run = new RevitRun())
            {
                string output = run.Start(Session("1", "", "2"), "DorviTia.Command");
                Assert.Contains("DorviTia.Command: Failed", output);
                Assert.Contains("Message: The active view must be a Sheet.", output);
                Assert.DoesNotContain("Form [", output);
            }
        }

        // Helpers.LabelIncrementer.NextLabel: a trailing 9 carries into the number before it,
        // anything else steps its last character within 0-9, A-Z or a-z, carrying leftwards.
        [Fact]
        public void NextLabelRules()
        {
            var next = typeof(DorviTia.Command).Assembly.GetType("Helpers.LabelIncrementer").GetMethod("NextLabel");
            foreach (var (label, expected) in new[] { ("1", "2"), ("9", "10"), ("A9", "A10"), ("19", "20"), ("99", "100"),
                ("A", "B"), ("b", "c"), ("AZ", "BA"), ("A1", "A2"), ("1.2", "1.3") })
                Assert.Equal(expected, (string)next.Invoke(null, new object[] { label }));
        }

        [Fact]
        public void TallyCountsRenumberViewports() =>
            TallyRules.Check(Session("1", "", "2"), "DorviTia.Command", "Renumber Viewports");
    }
}
