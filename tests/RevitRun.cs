using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading;
using System.Xml.Linq;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace AGTools.Tests
{
    // One run of the Revit stand-in in a fresh folder laid out as drive C: by the start script's
    // own copy step; the host loads the add-ins from the tests' folder, as Revit loads manifests.
    public sealed class RevitRun : IDisposable
    {
        public static readonly string Root = FindRoot();
        private readonly string previousFolder = Environment.CurrentDirectory;

        public RevitRun()
        {
            Folder = Path.Combine(Path.GetTempPath(), "agtools-" + Guid.NewGuid().ToString("N"));
            Bash("\"" + Path.Combine(Root, "stubs", "layout.sh") + "\" \"" + Folder + "\"");
            Environment.CurrentDirectory = Folder;
            Environment.SetEnvironmentVariable("XDG_DESKTOP_DIR", Desktop);
            if (!Environment.GetEnvironmentVariable("PATH").StartsWith(StandIns))
                Environment.SetEnvironmentVariable("PATH", StandIns + ":" + Environment.GetEnvironmentVariable("PATH"));
        }

        private static string StandIns => Path.Combine(Root, "stubs", "bin");

        public string Folder { get; }

        public string Desktop => Path.Combine(Folder, "home", "Desktop");

        public string Output { get; private set; }

        public XDocument Model { get; private set; }

        // Builds a session from the elements, the queued input and the root's attributes.
        public static string Session(string elements, string input = "", string attributes = "User=\"tester\" Units=\"IMPERIAL\"") =>
            "<Session " + attributes + "><Ribbon><Tab Id=\"AG Tools\"><Panel Name=\"Tools\"/></Tab></Ribbon><Elements>"
            + elements + "</Elements><Input>" + input + "</Input></Session>";

        public string Start(string session, params string[] commands)
        {
            File.WriteAllText("session.xml", session);
            var output = new StringWriter();
            var console = Console.Out;
            Console.SetOut(output);
            try
            {
                RevitHost.Host.Run("session.xml", commands, AppDomain.CurrentDomain.BaseDirectory, true);
            }
            finally
            {
                Console.SetOut(console);
            }
            Output = output.ToString();
            Model = XDocument.Load("session.model.xml");
            return Output;
        }

        public XElement Element(long id) => Model.Root.Element("Elements").Elements().SingleOrDefault(e => (long)e.Attribute("Id") == id);

        public string Parameter(long id, string name) =>
            (string)Element(id).Elements("Parameter").Single(p => (string)p.Attribute("Name") == name).Attribute("Value");

        // A settings file by its Windows name, e.g. C:\AG_Tools\0_Settings\MAIN.XML.
        public string SettingsFile(string windowsName) => Path.Combine(Folder, windowsName);

        public XDocument Tally(string user = "tester") => XDocument.Parse(File.ReadAllText(SettingsFile(@"C:\AG_Tools\0_Settings\TALLY_" + user + ".XML")));

        public int TallyCount(string tool, string user = "tester") =>
            Tally(user).Descendants("Tool").Where(t => (string)t.Element("Tool_Name") == tool).Sum(t => (int)t.Element("Count"));

        // Places an executable script at a path relative to the run folder (a URL's literal path
        // such as https:/host/page?query, or a bare program name: Mono runs either from the current
        // folder); when run, it writes its arguments, a line each, to the file marker.
        public void Script(string path, string marker)
        {
            File.Delete(marker);
            Directory.CreateDirectory(Path.GetDirectoryName(Path.Combine(Folder, path)));
            File.WriteAllText(path, "#!/bin/sh\nprintf '%s\\n' \"$@\" > " + marker + ".tmp && mv " + marker + ".tmp " + marker + "\n");
            Bash("chmod +x '" + Path.Combine(Folder, path) + "'");
        }

        // The file's text once a started program has written it, else null (Process.Start does not
        // wait for the program).
        public static string Ran(string file)
        {
            for (int i = 0; i < 100 && !File.Exists(file); i++)
                Thread.Sleep(50);
            return File.Exists(file) ? File.ReadAllText(file) : null;
        }

        public static void Bash(string command)
        {
            using (var p = Process.Start(new ProcessStartInfo("bash", "-c '" + command.Replace("'", "'\\''") + "'") { UseShellExecute = false }))
            {
                p.WaitForExit();
                if (p.ExitCode != 0)
                    throw new InvalidOperationException(command + " exited with " + p.ExitCode);
            }
        }

        public void Dispose()
        {
            Environment.CurrentDirectory = previousFolder;
            for (int i = 0; ; i++)
            {
                try
                {
                    Directory.Delete(Folder, true);
                    return;
                }
                catch (IOException) when (i < 20)
                {
                    Thread.Sleep(50); // a started program may still be writing there
                }
            }
        }

        private static string FindRoot()
        {
            var dir = new DirectoryInfo(AppDomain.CurrentDomain.BaseDirectory);
            while (!File.Exists(Path.Combine(dir.FullName, "revit.sh")))
                dir = dir.Parent;
            return dir.FullName;
        }
    }
}
