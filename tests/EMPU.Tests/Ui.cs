using System;
using System.Collections.Concurrent;
using System.IO;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;

namespace EMPU.Tests
{
    /// <summary>
    /// Runs test code on one UI thread with a temporary HOME/APPDATA, and starts the main window
    /// the way Program.Main does.
    /// </summary>
    public static class Ui
    {
        public static readonly string Home = Path.Combine(Path.GetTempPath(), "empu-tests-" + Guid.NewGuid().ToString("N"));
        private static readonly BlockingCollection<Action> work = new BlockingCollection<Action>();
        private static Exception uiError;

        static Ui()
        {
            Directory.CreateDirectory(Home);
            Environment.SetEnvironmentVariable("HOME", Home);
            Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", Path.Combine(Home, ".config"));
            Environment.SetEnvironmentVariable("XDG_DATA_HOME", Path.Combine(Home, ".local", "share"));
            Environment.SetEnvironmentVariable("APPDATA", Path.Combine(Home, ".config"));
            Application.ThreadException += (s, e) => uiError = e.Exception;
            Thread t = new Thread(() => { foreach (Action a in work.GetConsumingEnumerable()) a(); });
            t.IsBackground = true;
            t.SetApartmentState(ApartmentState.STA);
            t.Start();
        }

        /// <summary>The roaming folder the program uses (%APPDATA%\EMPU).</summary>
        public static string Roam => Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "EMPU");

        /// <summary>Runs the action on the UI thread and rethrows its exception here.</summary>
        public static void Run(Action action)
        {
            Exception error = null;
            using (ManualResetEventSlim done = new ManualResetEventSlim())
            {
                work.Add(() => { try { uiError = null; action(); if (uiError != null) error = uiError; } catch (Exception e) { error = e; } finally { done.Set(); } });
                if (!done.Wait(TimeSpan.FromMinutes(2)))
                {
                    string open = "";
                    foreach (Form f in Application.OpenForms) open += " [" + f.Text + ": " + Describe(f) + "]";
                    throw new TimeoutException("UI action did not finish; open forms:" + open);
                }
            }
            if (error != null) throw new Exception("UI action failed: " + error.Message, error);
        }

        private static string Describe(Control c)
        {
            string text = c is TextBoxBase || c is Label ? c.Text + " " : "";
            foreach (Control child in c.Controls) text += Describe(child);
            return text;
        }

        /// <summary>Creates and shows the main window as Program.Main does, and lets its Load finish.</summary>
        public static frmMain Start()
        {
            frmMain form = new frmMain();
            // The program pins the working folder to its exe's folder; under the test host that
            // is the host's folder, so point it at EMPU.exe's, where config/ lies.
            Environment.CurrentDirectory = Path.GetDirectoryName(typeof(frmMain).Assembly.Location);
            form.Show();
            Pump(1500);
            return form;
        }

        /// <summary>Processes window messages for about the given time.</summary>
        public static void Pump(int ms = 200)
        {
            DateTime end = DateTime.Now.AddMilliseconds(ms);
            do { Application.DoEvents(); Thread.Sleep(10); } while (DateTime.Now < end);
        }

        /// <summary>Pumps messages until the condition holds or the time is up; returns the condition.</summary>
        public static bool PumpUntil(Func<bool> done, int ms = 8000)
        {
            DateTime end = DateTime.Now.AddMilliseconds(ms);
            while (!done() && DateTime.Now < end) Pump(50);
            return done();
        }

        /// <summary>Starts the main window, runs the body on the UI thread and disposes the window.</summary>
        public static void WithForm(Action<frmMain> body)
        {
            Run(() =>
            {
                frmMain form = Start();
                try { body(form); }
                finally { form.Dispose(); }
            });
        }

        /// <summary>The main window's current document.</summary>
        public static Record Current(frmMain form) => Field<Record>(form, "currentRecord");

        /// <summary>
        /// Acts on the next form (dialog or message box) that opens while <paramref name="open"/>
        /// runs; the handler runs once, on a timer, while the dialog is modal.
        /// </summary>
        public static void OnDialog(Func<Form, bool> handler, Action open)
        {
            System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer { Interval = 100 };
            int before = Application.OpenForms.Count;
            timer.Tick += (s, e) =>
            {
                for (int i = Application.OpenForms.Count - 1; i >= 0; i--)
                {
                    Form f = Application.OpenForms[i];
                    if (f.Visible && f.Modal && handler(f)) { timer.Stop(); return; }
                }
            };
            timer.Start();
            try { open(); } finally { timer.Stop(); timer.Dispose(); }
        }

        /// <summary>Reads a private field of an object (the form's records, tabs and such).</summary>
        public static T Field<T>(object owner, string name)
        {
            FieldInfo f = owner.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public);
            return (T)f.GetValue(owner);
        }

        /// <summary>Calls a private method of an object.</summary>
        public static object Call(object owner, string name, params object[] args)
        {
            return owner.GetType().GetMethod(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).Invoke(owner, args);
        }
    }
}
