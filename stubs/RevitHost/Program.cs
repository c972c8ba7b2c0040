// Stand-in for Revit the host program (Revit itself cannot run here). It opens a session file,
// loads the .addin manifests in its own folder, starts each application as Revit does, runs the
// named commands as their ribbon buttons would, carries out the session's queued actions on the
// forms that open, runs raised external events when idle, and writes the model back.
//   RevitHost.exe [--unattended] SESSION.xml [Command.FullName ...]
// --unattended: close the forms still open when no queued form action is next.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using System.Xml.Linq;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using RevitStandIn;

namespace RevitHost
{
    public static class Host
    {
        public static int Main(string[] args)
        {
            bool unattended = args.Contains("--unattended");
            args = args.Where(a => a != "--unattended").ToArray();
            if (args.Length == 0)
            {
                Console.WriteLine("usage: RevitHost.exe [--unattended] SESSION.xml [Command.FullName ...]");
                return 2;
            }
            return Run(args[0], args.Skip(1), AppDomain.CurrentDomain.BaseDirectory, unattended);
        }

        // Returns 0 when every named command succeeded.
        public static int Run(string sessionPath, IEnumerable<string> commands, string addInsFolder, bool unattended)
        {
            var session = Session.Load(sessionPath);
            var applications = new List<IExternalApplication>();
            var assemblies = new List<Assembly>();
            foreach (var manifest in Directory.GetFiles(addInsFolder, "*.addin").OrderBy(f => f, StringComparer.Ordinal))
            {
                foreach (var addIn in XDocument.Load(manifest).Root.Elements("AddIn"))
                {
                    var assembly = Assembly.LoadFrom(Path.Combine(Path.GetDirectoryName(manifest), (string)addIn.Element("Assembly")));
                    assemblies.Add(assembly);
                    string className = (string)addIn.Element("FullClassName");
                    if ((string)addIn.Attribute("Type") != "Application")
                        continue;
                    var application = (IExternalApplication)Activator.CreateInstance(assembly.GetType(className, true));
                    applications.Add(application);
                    Report(className + ".OnStartup", () => application.OnStartup(session.ControlledApplication));
                }
            }
            Report("ApplicationInitialized", () => { session.RaiseApplicationInitialized(); return Result.Succeeded; });

            using (var ui = new FormDriver(session, unattended))
                return RunCommands(session, applications, assemblies, commands, ui, sessionPath);
        }

        private static int RunCommands(Session session, List<IExternalApplication> applications, List<Assembly> assemblies, IEnumerable<string> commands, FormDriver ui, string sessionPath)
        {
            int failed = 0;
            foreach (string name in commands)
            {
                var type = assemblies.Select(a => a.GetType(name)).FirstOrDefault(t => t != null);
                if (type == null)
                {
                    Console.WriteLine("Command " + name + ": not found in the loaded add-ins");
                    failed++;
                    continue;
                }
                string message = string.Empty;
                var result = Report(name, () => ((IExternalCommand)Activator.CreateInstance(type)).Execute(session.CommandData(), ref message, new ElementSet()));
                if (!string.IsNullOrEmpty(message))
                    Console.WriteLine("Message: " + message);
                if (result != Result.Succeeded)
                    failed++;
                ui.RunUntilIdle();
            }

            foreach (var application in applications)
                Report(application.GetType().FullName + ".OnShutdown", () => application.OnShutdown(session.ControlledApplication));
            string model = Path.Combine(Path.GetDirectoryName(Path.GetFullPath(sessionPath)), Path.GetFileNameWithoutExtension(sessionPath) + ".model.xml");
            session.Save(model);
            Console.WriteLine("Model written to " + model);
            return failed == 0 ? 0 : 1;
        }

        private delegate Result Step();

        private static Result Report(string what, Step step)
        {
            try
            {
                var result = step();
                Console.WriteLine(what + ": " + result);
                return result;
            }
            catch (Exception ex)
            {
                Console.WriteLine(what + ": " + ex.GetType().Name + ": " + ex.Message);
                return Result.Failed;
            }
        }
    }

    // Plays the user at the forms: carries out the session's queued form actions (<Set Control=
    // Value=/>, <Click Control=/>, <Close/>), prints and answers message boxes, and says which
    // forms open. A WinForms timer, so it also runs inside modal dialogs.
    public class FormDriver : IDisposable
    {
        private readonly Session session;
        private readonly bool unattended;
        private readonly HashSet<Form> seen = new HashSet<Form>();
        private System.Windows.Forms.Timer timer;

        public FormDriver(Session session, bool unattended)
        {
            this.session = session;
            this.unattended = unattended;
            timer = NewTimer();
        }

        public void Dispose() => timer.Dispose();

        // Mono does not fire a timer again while its Tick runs, so each tick hands over to a fresh
        // timer before acting: a message box or modal dialog that an action opens is still driven.
        private System.Windows.Forms.Timer NewTimer()
        {
            var t = new System.Windows.Forms.Timer { Interval = 50 };
            t.Tick += (s, e) => { t.Stop(); timer = NewTimer(); Step(); t.Dispose(); };
            t.Start();
            return t;
        }

        // Pumps the message loop and runs raised external events until no form is open.
        public void RunUntilIdle()
        {
            while (true)
            {
                Application.DoEvents();
                Step();
                if (session.RunPendingEvents())
                    continue;
                if (OpenForms().Count == 0)
                    return;
                Thread.Sleep(20);
            }
        }

        private static List<Form> OpenForms() => Application.OpenForms.Cast<Form>().Where(f => f.Visible).ToList();

        private void Step()
        {
            try
            {
                TryStep();
            }
            catch (Exception ex)
            {
                Console.WriteLine("Form action failed: " + ex.Message);
            }
        }

        private void TryStep()
        {
            var forms = OpenForms();
            foreach (var form in forms.Where(seen.Add))
            {
                if (form.GetType().Name == "MessageBoxForm")
                {
                    string text = (string)form.GetType().GetField("msgbox_text", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(form);
                    Console.WriteLine("MessageBox [" + form.Text + "] " + text);
                    form.DialogResult = DialogResult.OK;
                    return;
                }
                Console.WriteLine("Form [" + form.Text + "] shown: " + form.GetType().FullName);
            }
            seen.IntersectWith(forms);
            if (forms.Count == 0)
                return;
            var input = session.Input;
            if (input.Count > 0 && input.Peek().What == UserInput.Kind.Form)
                Act(forms, input.Dequeue().Action);
            else if (unattended)
                foreach (var form in forms)
                {
                    Console.WriteLine("Form [" + form.Text + "] left open: closed");
                    form.Close();
                }
        }

        private static void Act(List<Form> forms, XElement action)
        {
            string name = (string)action.Attribute("Control");
            var control = name == null ? null : forms.AsEnumerable().Reverse().SelectMany(f => f.Controls.Find(name, true)).FirstOrDefault()
                ?? throw new InvalidOperationException("No control " + name + " on the open forms");
            string value = (string)action.Attribute("Value");
            Console.WriteLine("Form action: " + action);
            switch (action.Name.LocalName)
            {
                case "Set" when control is CheckBox box:
                    box.Checked = bool.Parse(value);
                    break;
                case "Set" when control is RadioButton radio:
                    radio.Checked = bool.Parse(value);
                    break;
                case "Set":
                    control.Text = value;
                    break;
                case "Click":
                    ((IButtonControl)control).PerformClick();
                    break;
                case "Close":
                    forms.Last().Close();
                    break;
                default:
                    throw new InvalidOperationException("Unknown form action " + action.Name);
            }
        }
    }
}
