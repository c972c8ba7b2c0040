using System.IO;
using System.Linq;
using System.Xml.Linq;
using Xunit;

namespace AGTools.Tests
{
    // 014_ZenbeNex: in a plan, two picked points and Window1's extents (saved to 3D_SECTION.XML)
    // give a new isometric 3D view whose section box spans the level's elevation plus the extents.
    public class SectionBoxTests
    {
        private const string Model =
            "<Element Id=\"1\" Class=\"ViewPlan\" ViewType=\"FloorPlan\" GenLevel=\"2\"/><Element Id=\"2\" Class=\"Level\" Elevation=\"10\"/>"
            + "<Element Id=\"3\" Class=\"ViewFamilyType\" ViewFamily=\"ThreeDimensional\"/>"
            + "<Element Id=\"5\" Class=\"View3D\"/><Element Id=\"6\" Class=\"ViewSheet\"/>";

        private const string Points = "<Point X=\"0\" Y=\"0\" Z=\"0\"/><Point X=\"20\" Y=\"30\" Z=\"0\"/>";

        private static string Extents(string lower, string upper) =>
            "<Set Control=\"textBox1_lowerExtent\" Value=\"" + lower + "\"/><Set Control=\"textBox1_upperExtent\" Value=\"" + upper + "\"/><Click Control=\"button1_createView\"/>";

        private static string Session(string input, string units = "IMPERIAL", string activeView = "1") =>
            RevitRun.Session(Model, input, "User=\"tester\" Units=\"" + units + "\" ActiveView=\"" + activeView + "\"");

        private static string Saved(RevitRun run) =>
            string.Join(" ", XDocument.Parse(File.ReadAllText(run.SettingsFile(@"C:\AG_Tools\0_Settings\3D_SECTION.XML"))).Root.Elements().Select(e => e.Name + "=" + e.Value));

        // The new 3D view, made active: "active min max".
        private static string NewView(RevitRun run)
        {
            var view = run.Element((long)run.Model.Root.Attribute("ActiveView"));
            return view.Attribute("Class").Value + " " + view.Attribute("IsSectionBoxActive")?.Value + " " + view.Attribute("SectionBoxMin")?.Value + " / " + view.Attribute("SectionBoxMax")?.Value;
        }

        [Fact]
        public void ImperialExtentsInFeetMakeTheActiveSectionBoxViewAndBecomeTheDefaults()
        {
            using (var run = new RevitRun())
            {
                string output = run.Start(Session(Points + Extents("-1", "9")), "ZenbeNex.Command");
                Assert.Contains("Form [Section Box] shown", output);
                Assert.Contains("ZenbeNex.Command: Succeeded", output);
                Assert.Equal("View3D true 0 0 9 / 20 30 19", NewView(run));
                Assert.Equal("LowerExtent=-1 UpperExtent=9", Saved(run));

                run.Start(Session(Points + "<Click Control=\"button1_createView\"/>"), "ZenbeNex.Command");
                Assert.Equal("View3D true 0 0 9 / 20 30 19", NewView(run));
            }
        }

        [Fact]
        public void MetricExtentsAreMillimetres()
        {
            using (var run = new RevitRun())
            {
                Assert.Contains("ZenbeNex.Command: Succeeded", run.Start(Session(Points + Extents("-304.8", "2438.4"), "METRIC"), "ZenbeNex.Command"));
                Assert.Equal("View3D true 0 0 9 / 20 30 18", NewView(run));
                Assert.Equal("LowerExtent=-304.8 UpperExtent=2438.4", Saved(run));
            }
        }

        [Fact]
        public void BadExtentsShowTheirMessagesAndKeepTheWindowOpen()
        {
            using (var run = new RevitRun())
            {
                string output = run.Start(Session(Points + Extents("abc", "9") + Extents("0", "-2") + Extents("8.5", "9") + "<Close/>"), "ZenbeNex.Command");
                Assert.Equal(new[]
                {
                    "MessageBox [Error] Please enter valid decimal values for both extents.",
                    "MessageBox [Error] Upper extent needs to be greater than 0",
                    "MessageBox [Error] The lower extent needs to be at least 12\" (305 MM) below the upper extent.",
                    "MessageBox [Error] The lower extent needs to be at least 12\" (305 MM) below the upper extent.",
                }, output.Split('\n').Select(l => l.TrimEnd('\r')).Where(l => l.StartsWith("MessageBox")));
                Assert.Contains("Form action: <Close />", output);
                Assert.Contains("ZenbeNex.Command: Cancelled", output);
                Assert.Equal("1", run.Model.Root.Attribute("ActiveView").Value);
                Assert.Equal("LowerExtent=0 UpperExtent=10", Saved(run));
            }
        }

        [Fact]
        public void ThreeDOrSheetViewIsRefused()
        {
            using (var run = new RevitRun())
                foreach (string view in new[] { "5", "6" })
                {
                    string output = run.Start(Session(Points, activeView: view), "ZenbeNex.Command");
                    Assert.Contains("TaskDialog [Error] This command can only be used in a floor plan, area plan, or ceiling plan view!", output);
                    Assert.Contains("ZenbeNex.Command: Failed", output);
                    Assert.DoesNotContain("Prompt:", output);
                }
        }
    }
}
