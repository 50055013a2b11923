/*
 * Drives the running program through the callback that ProgramRunner.Run calls again and again
 * with the open forms, moving a step counter from clean-up with no backups, through backing up the
 * sample card, to deleting that backup while it is open. The callback works one stage per call. A
 * stage that opens a dialog queues its click with BeginInvoke and returns, and a later call acts
 * on the dialog once it shows among the forms. The step and busy variables keep their values
 * across calls, and the callback returns true only after the main form is closed.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using SportsDriveRecorder.Dialogs;
using SportsDriveRecorder.Properties;
using SportsDriveRecorder.Types;
using Xunit;

namespace SportsDriveRecorder.Tests
{
    /// <summary>
    /// Sits in the same "UI" collection as the other program-driving classes, so xUnit runs these
    /// tests one after another rather than in parallel.
    /// </summary>
    [Collection("UI")]
    public class BackupTests : IClassFixture<SampleCardFixture>
    {
        /// <summary>
        /// One instance is shared by every test in the class (IClassFixture); its Root folder holds
        /// the backups and its Card is the recording that is opened.
        /// </summary>
        private readonly SampleCardFixture card;

        public BackupTests(SampleCardFixture card)
        {
            this.card = card;
        }

        [Fact]
        public void BackupOfTheOpenCardReadsBackAndCleanupClosesItFirst()
        {
            string backups = Path.Combine(card.Root, "backups");
            // Turns off the viewer-settings dialog so the main form comes up directly.
            Settings.Default.dispViewerSettings = false;
            // Backups go under the fixture's folder so the test can count exactly what was
            // written.
            Settings.Default.pathBackup = backups;
            int step = 0;
            bool busy = false;
            ProgramRunner.Run(forms =>
            {
                // The runner's timer also ticks inside message boxes and ReadFile: skip those nested calls.
                frmMain main = forms.OfType<frmMain>().FirstOrDefault();
                // Waits for the main form to show before taking any step.
                if (busy || main == null || !main.Visible) { return false; }
                busy = true;
                try
                {
                    BackupDialog backup = forms.OfType<BackupDialog>().FirstOrDefault();
                    BackupFolderSelectDialog cleanup = forms.OfType<BackupFolderSelectDialog>().FirstOrDefault();
                    if (step == 0)
                    {
                        // No backup yet: clean-up only says so.
                        Assert.Contains(Resources.MessageBoxNoBackupFolder,
                            StopWatchTests.Answer(DialogResult.OK, () => ProgramRunner.Field<ToolStripMenuItem>(main, "tsmiBackupCleanup").PerformClick()));
                        // The card must be open before the backup, because the backup dialog is
                        // checked below to hold the open card's path.
                        Assert.True(main.ReadFile(card.Card));
                        step = 1;
                        // The click is queued, so it and the dialog it opens run after this
                        // callback returns and busy is cleared; clicking here would leave busy set
                        // and later calls would skip.
                        main.BeginInvoke((Action)(() => ProgramRunner.Field<ToolStripMenuItem>(main, "tsmiBackupBackup").PerformClick()));
                    }
                    else if (step == 1 && backup != null)
                    {
                        Assert.Equal(card.Card, backup.CardData.OpenSourcePath);
                        step = 2;
                        // Starts the backup; step 2 then answers the completion message while the
                        // dialog is still open.
                        ProgramRunner.Field<Button>(backup, "btnStart").PerformClick();
                    }
                    else if (step == 2 && backup != null)
                    {
                        // "The backup is complete."
                        forms.Where(f => f.GetType().Name.Contains("MessageBox")).ToList().ForEach(f => f.DialogResult = DialogResult.OK);
                    }
                    else if (step == 2 && backup == null)
                    {
                        // Single throws unless exactly one backup folder was written.
                        string folder = Directory.GetDirectories(backups).Single();
                        // The backup folder's name must be exactly fourteen digits.
                        Assert.Matches(@"^\d{14}$", Path.GetFileName(folder));
                        using (CardData copy = new CardData(folder))
                        using (CardData orig = new CardData(card.Card))
                        {
                            // Trip names joined with their chapter counts are compared in order,
                            // so a reordered or short trip list fails.
                            Assert.Equal(orig.TripList.Select(t => t.TripName + t.ChapterDataList.Count), copy.TripList.Select(t => t.TripName + t.ChapterDataList.Count));
                            Assert.Equal(orig.MoveProtectList.Select(p => p.Detect + " " + p.DateTime), copy.MoveProtectList.Select(p => p.Detect + " " + p.DateTime));
                            // For adventures only the counts are compared.
                            Assert.Equal(orig.AdvMoveProtectList.Count, copy.AdvMoveProtectList.Count);
                        }
                        // The backup is now the open recording; cleaning it up closes it first.
                        main.CloseFile();
                        // Reopens the copy so that the clean-up below deletes the recording that
                        // is open.
                        Assert.True(main.ReadFile(folder));
                        step = 3;
                        main.BeginInvoke((Action)(() => ProgramRunner.Field<ToolStripMenuItem>(main, "tsmiBackupCleanup").PerformClick()));
                    }
                    else if (step == 3 && cleanup != null)
                    {
                        try
                        {
                            // The clean-up dialog is given the backup folder as the open
                            // recording's source.
                            Assert.Equal(Directory.GetDirectories(backups).Single(), cleanup.OpenSourcePath);
                            ProgramRunner.Field<CheckedListBox>(cleanup, "lstFolder").SetItemChecked(0, true);
                            StopWatchTests.Answer(DialogResult.OK, () => ProgramRunner.Field<Button>(cleanup, "btnDelete").PerformClick());
                            // After the delete, the folder is gone, the main form holds no card
                            // data, all four grids are empty and the dialog's list is empty.
                            Assert.Empty(Directory.GetDirectories(backups));
                            Assert.Null(ProgramRunner.Field<CardData>(main, "cardData"));
                            Assert.All(new[] { "dgvRec", "dgvChapter", "dgvEvent", "dgvAdventure" }, n => Assert.Equal(0, ProgramRunner.Field<DataGridView>(main, n).Rows.Count));
                            Assert.Equal(0, ProgramRunner.Field<CheckedListBox>(cleanup, "lstFolder").Items.Count);
                        }
                        finally
                        {
                            // These run even when an assertion fails, so the dialog closes and
                            // step 4 can end the run instead of it waiting on an open dialog.
                            main.CloseFile();
                            cleanup.Close();
                            step = 4;
                        }
                    }
                    else if (step == 4 && cleanup == null)
                    {
                        // Closed inside the dialog's loop, the main form would leave Mono's Run running.
                        main.Close();
                        return true;
                    }
                    // False keeps the runner calling this callback.
                    return false;
                }
                finally
                {
                    // Cleared in finally so a later call can still run after this one throws.
                    busy = false;
                }
            });
        }
    }
}
