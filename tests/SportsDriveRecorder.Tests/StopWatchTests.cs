/*
 * Opens the program through ProgramRunner, loads the class's shared sample card, drives the
 * stopwatch dialog's buttons against the movie panel's position, and reads the panel's and
 * dialog's private fields to check what was recorded. Answer is also used by VersionCheckTests: it
 * starts a WinForms timer, then runs an action that shows a modal message box, and the timer,
 * ticking inside that box's message loop, reads the box and closes it. The step passed to
 * ProgramRunner.Run returns false until the main form is visible and the work has run.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using SportsDriveRecorder.Controls;
using SportsDriveRecorder.Dialogs;
using SportsDriveRecorder.Properties;
using SportsDriveRecorder.Types;
using Xunit;

namespace SportsDriveRecorder.Tests
{
    [Collection("UI")]
    public class StopWatchTests : IClassFixture<SampleCardFixture>
    {
        /// <summary>
        /// xUnit builds one SampleCardFixture for all tests of this class and passes it to each
        /// instance.
        /// </summary>
        private readonly SampleCardFixture card;

        public StopWatchTests(SampleCardFixture card)
        {
            this.card = card;
        }

        /// <summary>Answers the next message box (OK or Cancel) from a UI timer and returns its caption and texts.</summary>
        internal static string Answer(DialogResult answer, Action open)
        {
            string text = null;
            // A WinForms timer ticks only while a message loop runs, so it still fires while the
            // modal box blocks inside open().
            var timer = new Timer { Interval = 200 };
            timer.Tick += (s, e) =>
            {
                Form box = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.GetType().Name.Contains("MessageBox"));
                if (box != null)
                {
                    // Stopped before reading, so a later tick cannot answer a second box.
                    timer.Stop();
                    // The result is the caption followed by every private string field of the box,
                    // joined by "|", so callers can search it with Contains; it stays null if no
                    // box appeared.
                    text = box.Text + "|" + string.Join("|", box.GetType().GetFields(BindingFlags.Instance | BindingFlags.NonPublic)
                        .Where(f => f.FieldType == typeof(string)).Select(f => f.GetValue(box)));
                    // Setting DialogResult closes the modal box and makes its show call return
                    // this answer.
                    box.DialogResult = answer;
                }
            };
            timer.Start();
            open();
            timer.Dispose();
            return text;
        }

        [Fact]
        public void StartTwoLapsAndStopReachThePlayerAndAChangeOfRowResetsOnlyAfterOk()
        {
            Settings.Default.dispViewerSettings = false;
            bool ran = false;
            ProgramRunner.Run(forms =>
            {
                // The runner's timer also ticks inside the message boxes' loops: run the step once.
                frmMain main = forms.OfType<frmMain>().FirstOrDefault();
                // Returns false until the form is shown, and false again after the single run, so
                // the runner keeps waiting or stops.
                if (ran || main == null || !main.Visible) { return false; }
                ran = true;
                // ChangeRecSelectRow is private; its bool result tells whether the change of row
                // went through.
                MethodInfo select = typeof(frmMain).GetMethod("ChangeRecSelectRow", BindingFlags.Instance | BindingFlags.NonPublic);
                var panel = ProgramRunner.Field<PlayMoviePanel>(main, "playMoviePanel");
                var dialog = ProgramRunner.Field<StopWatchDialog>(main, "stopWatchDialog");
                try
                {
                    Assert.True(main.ReadFile(card.Card));
                    panel.Pause();
                    ProgramRunner.Field<PictureToggleButton>(main, "btnStopWatch").Checked = true;
                    Assert.True(dialog.Visible);
                    Button start = ProgramRunner.Field<Button>(dialog, "btnStart"), lap = ProgramRunner.Field<Button>(dialog, "btnLap");
                    // Start, two laps, a lap before the last one (not taken), stop.
                    foreach (int ms in new[] { 500, 1200, 2500, 2000, 3000 })
                    {
                        // Each click records the panel's position at that moment: 500 starts, 1200
                        // and 2500 are laps, 2000 comes before the last lap and is not kept, 3000
                        // stops.
                        panel.Value = ms;
                        (ms == 500 || ms == 3000 ? start : lap).PerformClick();
                    }
                    Assert.Equal(StopWatchStatus.Stop, ProgramRunner.Field<StopWatchStatus>(panel, "swStatus"));
                    Assert.Equal(500, ProgramRunner.Field<int>(panel, "swStart"));
                    Assert.Equal(new List<int> { 1200, 2500 }, ProgramRunner.Field<List<int>>(panel, "swLaps"));
                    Assert.Equal(3000, ProgramRunner.Field<int>(panel, "swStop"));
                    // Four rows for two laps, start and stop.
                    Assert.Equal(4, ProgramRunner.Field<ListView>(dialog, "lvLap").Items.Count);
                    // Trip 1 starts at 09:30:00, so 500 ms in shows as 09:30:00.50.
                    Assert.Equal("09:30:00.50", ProgramRunner.Field<ListView>(dialog, "lvLap").Items[0].SubItems[3].Text);

                    // Running: moving to another chapter asks; Cancel keeps the measure, OK resets it.
                    start.PerformClick();
                    // The same arguments serve both calls so only the answer differs.
                    object[] args = { 0, 1 };
                    // Cancel makes the change fail and leaves the measure running.
                    Assert.Contains(Resources.MessageBoxQuestionStopWatch, Answer(DialogResult.Cancel, () => Assert.False((bool)select.Invoke(main, args))));
                    Assert.Equal(StopWatchStatus.Start, dialog.Status);
                    // OK lets the change through; the lines below check that laps, stop time and
                    // rows are cleared.
                    Answer(DialogResult.OK, () => Assert.True((bool)select.Invoke(main, args)));
                    Assert.Equal(StopWatchStatus.Stop, dialog.Status);
                    Assert.Empty(ProgramRunner.Field<List<int>>(panel, "swLaps"));
                    Assert.Equal(0, ProgramRunner.Field<int>(panel, "swStop"));
                    Assert.Equal(0, ProgramRunner.Field<ListView>(dialog, "lvLap").Items.Count);
                }
                finally
                {
                    // Runs even when an assertion throws, so the card file and form do not stay
                    // open for later UI tests.
                    main.CloseFile();
                    main.Close();
                }
                return true;
            });
        }
    }
}
