using System.IO;
using System.Threading;
using Xunit;

namespace AGTools.Tests
{
    // 018_AlreLix: the command counts its use and opens the video manual playlist on YouTube.
    public class VideoManualTests
    {
        [Fact]
        public void OpensThePlaylist()
        {
            using (var run = new RevitRun())
            {
                string url = "https:/www.youtube.com/playlist?list=PLpqhYuF4CL_mmoG3RNOhcsyC0EGoX9uhm";
                Directory.CreateDirectory(Path.GetDirectoryName(url));
                File.WriteAllText(url, "#!/bin/sh\ntouch opened\n");
                RevitRun.Bash("chmod +x '" + Path.Combine(run.Folder, url) + "'");
                Assert.Contains("AlreLix.Command: Succeeded", run.Start(RevitRun.Session(""), "AlreLix.Command"));
                for (int i = 0; i < 50 && !File.Exists("opened"); i++)
                    Thread.Sleep(100);
                Assert.True(File.Exists("opened"));
            }
        }

        [Fact]
        public void TallyCountsVideoManual() =>
            TallyRules.Check(RevitRun.Session(""), "AlreLix.Command", "Video Manual");
    }
}
