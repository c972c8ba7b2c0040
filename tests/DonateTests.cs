using System.IO;
using System.Threading;
using Xunit;

namespace AGTools.Tests
{
    // 003_MideNia: the command counts its use and opens the donation page.
    public class DonateTests
    {
        [Fact]
        public void OpensTheDonationPage()
        {
            using (var run = new RevitRun())
            {
                string url = "https:/letsbimtogether.com/donate.html";
                Directory.CreateDirectory(Path.GetDirectoryName(url));
                File.WriteAllText(url, "#!/bin/sh\ntouch opened\n");
                RevitRun.Bash("chmod +x '" + Path.Combine(run.Folder, url) + "'");
                Assert.Contains("MideNia.Command: Succeeded", run.Start(RevitRun.Session(""), "MideNia.Command"));
                for (int i = 0; i < 50 && !File.Exists("opened"); i++)
                    Thread.Sleep(100);
                Assert.True(File.Exists("opened"));
            }
        }

        [Fact]
        public void TallyCountsDonate() =>
            TallyRules.Check(RevitRun.Session(""), "MideNia.Command", "Donate");
    }
}
