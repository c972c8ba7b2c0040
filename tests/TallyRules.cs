using System;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using Xunit;

namespace AGTools.Tests
{
    // The usage tally every command keeps in C:\AG_Tools\0_Settings\TALLY_<user>.XML: per month
    // since 2021-12, a count per tool. Each part has its own logger; this checks one of them
    // through the part's command: a new file, the same tool again, a new tool, a new month, and
    // nothing counted when MAIN.XML's Analytics is not On.
    public static class TallyRules
    {
        public static int ThisMonth => Math.Abs(12 * (2021 - DateTime.Now.Year) + 12 - DateTime.Now.Month);

        public static void Check(string session, string command, string tool)
        {
            using (var run = new RevitRun())
            {
                run.Start(session, command, command);
                var month = run.Tally().Root.Elements("Month").Single();
                Assert.Equal(ThisMonth.ToString(), (string)month.Element("Month_Number"));
                Assert.Equal(2, run.TallyCount(tool));

                File.WriteAllText(run.SettingsFile(@"C:\AG_Tools\0_Settings\TALLY_tester.XML"),
                    "<Data><Month><Month_Number>" + ThisMonth + "</Month_Number><Tool><Tool_Name>Other</Tool_Name><Count>5</Count></Tool></Month>"
                    + "<Month><Month_Number>1</Month_Number><Tool><Tool_Name>" + tool + "</Tool_Name><Count>7</Count></Tool></Month></Data>");
                run.Start(session, command);
                var months = run.Tally().Root.Elements("Month").ToList();
                Assert.Equal(2, months.Count);
                Assert.Equal(new[] { "Other:5", tool + ":1" }, months[0].Elements("Tool").Select(t => t.Element("Tool_Name").Value + ":" + t.Element("Count").Value));
                Assert.Equal(tool + ":7", months[1].Element("Tool").Element("Tool_Name").Value + ":" + months[1].Element("Tool").Element("Count").Value);

                File.WriteAllText(run.SettingsFile(@"C:\AG_Tools\0_Settings\TALLY_tester.XML"),
                    "<Data><Month><Month_Number>1</Month_Number><Tool><Tool_Name>" + tool + "</Tool_Name><Count>7</Count></Tool></Month></Data>");
                run.Start(session, command);
                Assert.Equal(new[] { "1", ThisMonth.ToString() }, run.Tally().Root.Elements("Month").Select(m => m.Element("Month_Number").Value));
                Assert.Equal(8, run.TallyCount(tool));

                var main = XDocument.Parse(File.ReadAllText(run.SettingsFile(@"C:\AG_Tools\0_Settings\MAIN.XML")));
                main.Root.Element("Analytics").Value = "Off";
                main.Save(run.SettingsFile(@"C:\AG_Tools\0_Settings\MAIN.XML"));
                run.Start(session, command);
                Assert.Equal(8, run.TallyCount(tool));
            }
        }
    }
}
