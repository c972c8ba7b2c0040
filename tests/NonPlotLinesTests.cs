using System.IO;
using Xunit;

namespace AGTools.Tests
{
    // 008_part: the curves whose line style is NON_PLOT.XML's LineStyle (NP Lines) are hidden,
    // unhidden or erased in every non-template view (Function No) or the active view only (Yes).
    public class NonPlotLinesTests
    {
        internal const string Model =
            "<Element Id=\"1\" Class=\"ViewPlan\" Name=\"Level 1\"/><Element Id=\"2\" Class=\"ViewPlan\" Name=\"Level 2\"/>"
            + "<Element Id=\"3\" Class=\"ViewPlan\" Name=\"Template\" IsTemplate=\"true\"/><Element Id=\"4\" Class=\"ViewSheet\" Name=\"Plans\"/>"
            + "<Element Id=\"50\" Class=\"GraphicsStyle\" Name=\"NP Lines\"/><Element Id=\"51\" Class=\"GraphicsStyle\" Name=\"Thin Lines\"/>"
            + "<Element Id=\"100\" Class=\"ModelLine\" Category=\"-2000051\" LineStyle=\"50\"/>"
            + "<Element Id=\"101\" Class=\"DetailLine\" Category=\"-2000051\" OwnerViewId=\"1\" LineStyle=\"50\"/>"
            + "<Element Id=\"102\" Class=\"DetailLine\" Category=\"-2000051\" OwnerViewId=\"2\" LineStyle=\"50\"/>"
            + "<Element Id=\"103\" Class=\"DetailLine\" Category=\"-2000051\" OwnerViewId=\"1\" LineStyle=\"51\"/>"
            + "<Element Id=\"104\" Class=\"ModelLine\" Category=\"-2000078\" LineStyle=\"50\"/>";

        // The model with views 1 and 2 already hiding what Enable hides, and view 1 also line 103.
        private static readonly string Hidden = Model.Replace("Name=\"Level 1\"", "Name=\"Level 1\" Hidden=\"100 101 103\"").Replace("Name=\"Level 2\"", "Name=\"Level 2\" Hidden=\"100 102\"");

        internal static string Session(string model, string input = "", string activeView = "1") =>
            RevitRun.Session(model, input, "User=\"tester\" Units=\"IMPERIAL\" ActiveView=\"" + activeView + "\"");

        private static string HiddenIn(RevitRun run, long view) => (string)run.Element(view).Attribute("Hidden");

        private static void CurrentViewOnly(RevitRun run) =>
            File.WriteAllText(run.SettingsFile(@"C:\AG_Tools\0_Settings\NON_PLOT.XML"),
                "<Settings><TextStyle>NP Text</TextStyle><LineStyle>NP Lines</LineStyle><Function>Yes</Function></Settings>");

        [Fact]
        public void EnableHidesTheStyleInEveryNonTemplateView()
        {
            using (var run = new RevitRun())
            {
                Assert.Contains("GaldeNia.Command_Enable: Succeeded", run.Start(Session(Model), "GaldeNia.Command_Enable"));
                Assert.Equal("100 101", HiddenIn(run, 1));
                Assert.Equal("100 102", HiddenIn(run, 2));
                Assert.Null(HiddenIn(run, 3));
                Assert.Equal("100", HiddenIn(run, 4));
            }
        }

        [Fact]
        public void DisableUnhidesTheStyleOnly()
        {
            using (var run = new RevitRun())
            {
                Assert.Contains("GaldeNia.Command_Disable: Succeeded", run.Start(Session(Hidden), "GaldeNia.Command_Disable"));
                Assert.Equal("103", HiddenIn(run, 1));
                Assert.Null(HiddenIn(run, 2));
                Assert.Equal(1, run.TallyCount("Non Plot Lines Disable"));
            }
        }

        [Fact]
        public void EraseDeletesTheStyleAndReportsHowMany()
        {
            using (var run = new RevitRun())
            {
                Assert.Contains("TaskDialog [Message] 3 Non Plot lines erased", run.Start(Session(Model), "GaldeNia.Command_Erase"));
                Assert.All(new long[] { 100, 101, 102 }, id => Assert.Null(run.Element(id)));
                Assert.All(new long[] { 103, 104 }, id => Assert.NotNull(run.Element(id)));
                Assert.Equal(1, run.TallyCount("Non Plot Lines Erase"));
            }
        }

        // Function Yes: each command acts in the active view only; Erase deletes the curves of the
        // style that the view shows (not line 103 of another style, nor a line it hides).
        [Fact]
        public void FunctionYesTouchesOnlyTheActiveView()
        {
            using (var run = new RevitRun())
            {
                CurrentViewOnly(run);
                run.Start(Session(Model), "GaldeNia.Command_Enable");
                Assert.Equal("100 101", HiddenIn(run, 1));
                Assert.Null(HiddenIn(run, 2));
                Assert.Null(HiddenIn(run, 4));

                run.Start(Session(Hidden), "GaldeNia.Command_Disable");
                Assert.Equal("103", HiddenIn(run, 1));
                Assert.Equal("100 102", HiddenIn(run, 2));

                Assert.Contains("TaskDialog [Message] 3 Non Plot lines erased", run.Start(Session(Model), "GaldeNia.Command_Erase"));
                Assert.All(new long[] { 100, 101, 104 }, id => Assert.Null(run.Element(id)));
                Assert.All(new long[] { 102, 103 }, id => Assert.NotNull(run.Element(id)));

                Assert.Contains("TaskDialog [Message] 1 Non Plot lines erased", run.Start(Session(Hidden), "GaldeNia.Command_Erase"));
                Assert.Null(run.Element(104));
            }
        }

        [Fact]
        public void TallyCountsNonPlotLinesEnable() =>
            TallyRules.Check(Session(Model), "GaldeNia.Command_Enable", "Non Plot Lines Enable");
    }
}
