using System.IO;
using Xunit;

namespace AGTools.Tests
{
    // 011_QuickImageRevitPluginmaster: the active view exported to QUICK_IMAGE.XML's Location, then opened.
    public class QuickImageTests
    {
        private static readonly string Session = RevitRun.Session("<Element Id=\"1\" Class=\"ViewPlan\" Name=\"Level 1\"/>", "", "User=\"tester\" Units=\"IMPERIAL\" ActiveView=\"1\"");

        private static void Location(RevitRun run, string location) =>
            File.WriteAllText(run.SettingsFile(@"C:\AG_Tools\0_Settings\QUICK_IMAGE.XML"), "<Settings><Location>" + location + "</Location></Settings>");

        [Fact]
        public void DesktopLocationWritesTheViewToTheDesktop()
        {
            using (var run = new RevitRun())
            {
                string output = run.Start(Session, "AG_Quick_Image.Command");
                string[] images = Directory.GetFiles(run.Desktop, "Level 1*.png");
                Assert.Single(images);
                // Mono cannot hand the picture to a viewer: the job ends after the file exists.
                Assert.Contains("TaskDialog [Error] An error occurred: ", output);
                Assert.Equal(1, run.TallyCount("Quick Image"));
            }
        }

        [Fact]
        public void FolderLocationWritesThereOrReportsAMissingFolder()
        {
            using (var run = new RevitRun())
            {
                string folder = Path.Combine(run.Folder, "images");
                Directory.CreateDirectory(folder);
                Location(run, folder);
                run.Start(Session, "AG_Quick_Image.Command");
                Assert.Single(Directory.GetFiles(folder, "Level 1*.png"));
                Assert.Empty(Directory.GetFiles(run.Desktop));

                Location(run, Path.Combine(run.Folder, "missing"));
                string output = run.Start(Session, "AG_Quick_Image.Command");
                Assert.Contains("TaskDialog [Error] Image save location not found!", output);
                Assert.Contains("AG_Quick_Image.Command: Failed", output);
            }
        }

        [Fact]
        public void TallyCountsQuickImage() => TallyRules.Check(Session, "AG_Quick_Image.Command", "Quick Image");
    }
}
