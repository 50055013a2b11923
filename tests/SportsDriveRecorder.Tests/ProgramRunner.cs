using System;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;

namespace SportsDriveRecorder.Tests
{
    /// <summary>
    /// Starts the program as the exe does (Program.Main) and drives its open windows from a timer on
    /// the UI thread: <c>step</c> sees the open forms every 200 ms and returns true once done.
    /// </summary>
    internal static class ProgramRunner
    {
        public static void Run(Func<Form[], bool> step, int timeoutSeconds = 90)
        {
            DateTime deadline = DateTime.Now.AddSeconds(timeoutSeconds);
            bool done = false;
            bool wasModal = false;
            Exception failure = null;
            var timer = new Timer { Interval = 200 };
            timer.Tick += (s, e) =>
            {
                bool modal = Application.OpenForms.Cast<Form>().Any(o => o.Modal);
                try
                {
                    if (!done && step(Application.OpenForms.Cast<Form>().ToArray()))
                    {
                        done = true;
                    }
                }
                catch (Exception ex)
                {
                    failure = ex;
                    done = true;
                }
                if (!done && DateTime.Now > deadline)
                {
                    failure = new TimeoutException("the program did not reach the expected state");
                    done = true;
                }
                if (done)
                {
                    // Ends the run whatever state a failure left: dialogs and message boxes are
                    // cancelled, the recording is closed so the exit question is not asked. The main
                    // form waits until this tick and the one before saw no modal form: a dialog just
                    // closed may still be leaving its loop, and closed inside one, Mono's Run never ends.
                    foreach (Form f in Application.OpenForms.Cast<Form>().Reverse().ToArray())
                    {
                        if (f is frmMain)
                        {
                            if (modal || wasModal) { continue; }
                            typeof(frmMain).GetMethod("CloseFile", BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public, null, Type.EmptyTypes, null)?.Invoke(f, null);
                        }
                        else
                        {
                            f.DialogResult = DialogResult.Cancel;
                        }
                        f.Close();
                    }
                    if (Application.OpenForms.Count == 0) { timer.Stop(); }
                }
                wasModal = modal;
            };
            timer.Start();
            // On a machine with no saved settings Main's first-start Upgrade() reloads them and would
            // drop what the test set: the test starts as an installation that has upgraded already.
            Properties.Settings.Default.IsUpgrade = true;
            // The shipped version address is on the web: a run here reads a version file on this machine or none.
            if (Properties.Settings.Default.versionCheckUrl.StartsWith("http")) { Properties.Settings.Default.versionCheckUrl = string.Empty; }
            typeof(frmMain).Assembly.GetType("SportsDriveRecorder.Program")
                .GetMethod("Main", BindingFlags.Static | BindingFlags.NonPublic | BindingFlags.Public)
                .Invoke(null, null);
            timer.Dispose();
            if (failure != null) { throw new Exception("UI step failed", failure); }
        }

        /// <summary>A private field of a form (its controls are private, as the designer makes them).</summary>
        public static T Field<T>(object owner, string name)
        {
            return (T)owner.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).GetValue(owner);
        }
    }
}
