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
            Exception failure = null;
            var timer = new Timer { Interval = 200 };
            timer.Tick += (s, e) =>
            {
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
                if (DateTime.Now > deadline || (done && Application.OpenForms.Count == 0))
                {
                    timer.Stop();
                    if (Application.OpenForms.Count > 0)
                    {
                        foreach (Form f in Application.OpenForms.Cast<Form>().ToArray()) { f.Dispose(); }
                    }
                }
            };
            timer.Start();
            typeof(frmMain).Assembly.GetType("SportsDriveRecorder.Program")
                .GetMethod("Main", BindingFlags.Static | BindingFlags.NonPublic | BindingFlags.Public)
                .Invoke(null, null);
            timer.Dispose();
            if (failure != null) { throw new Exception("UI step failed", failure); }
            if (!done) { throw new TimeoutException("the program did not reach the expected state"); }
        }

        /// <summary>A private field of a form (its controls are private, as the designer makes them).</summary>
        public static T Field<T>(object owner, string name)
        {
            return (T)owner.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).GetValue(owner);
        }
    }
}
