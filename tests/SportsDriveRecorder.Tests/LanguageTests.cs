/*
 * Starts the program twice through ProgramRunner with settings saved beforehand. Each start first
 * checks the viewer-settings dialog's summer-time combo, then the main form's list headers and
 * folder prompt, against expected texts. The first start changes summer time and language through
 * the dialog. Settings.Default is then reloaded to show the choice was saved, and the second start
 * expects that choice. The language is reset in finally.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using SportsDriveRecorder.Dialogs;
using SportsDriveRecorder.Properties;
using Xunit;

namespace SportsDriveRecorder.Tests
{
    [Collection("UI")]
    public class LanguageTests
    {
        /// <summary>
        /// Each name is placed between "colDgv" and "DateString" or "Thumb" to find one list's
        /// column fields.
        /// </summary>
        private static readonly string[] Lists = { "Rec", "Adventure", "Chapter", "Event", "Surveillance" };

        /// <summary>
        /// Starts in French with the viewer settings shown, picks summer time On and Spanish for the next
        /// start, then starts again: each start shows the list headers, the backup-folder prompt and the
        /// summer-time choices in its language, and the second shows the saved choice.
        /// </summary>
        [Fact]
        public void EachLanguageShowsListHeadersBackupPromptAndSummerTimeChoicesAndKeepsTheChoice()
        {
            try
            {
                Settings.Default.iniLanguage = 1;
                Settings.Default.iniSummerTime = 0;
                Settings.Default.dispViewerSettings = true;
                // Saved so the started program reads these values.
                Settings.Default.Save();
                StartAndCheck("Date", "Miniature", "Sélectionnez le dossier de sauvegarde", new[] { "Désactivée", "Activée" }, 0, dialog =>
                {
                    dialog.SummerTime = 1;
                    dialog.Language = 2;
                });

                // Reload picks up what the first start saved, though that dialog was left with its
                // Ignore button.
                Settings.Default.Reload();
                Assert.Equal(1, Settings.Default.iniSummerTime);
                // Set again so the dialog shows on the second start too.
                Settings.Default.dispViewerSettings = true;
                Settings.Default.Save();
                StartAndCheck("Fecha", "Miniatura", "Seleccione la carpeta de copia de seguridad", new[] { "Desactivado", "Activado" }, 1, dialog => { });
            }
            finally
            {
                // Resets the language even when an assertion fails, so later tests do not start in
                // this test's language.
                Settings.Default.iniLanguage = 0;
                Settings.Default.Save();
            }
        }

        private static void StartAndCheck(string date, string thumb, string prompt, string[] summerTimes, int summerTime, Action<ViewerSettingDialog> choose)
        {
            // The main form is checked only after the dialog has been handled.
            bool sawDialog = false;
            ProgramRunner.Run(forms =>
            {
                var dialog = forms.OfType<ViewerSettingDialog>().FirstOrDefault();
                if (dialog != null)
                {
                    var combo = ProgramRunner.Field<ComboBox>(dialog, "cmbSummerTime");
                    Assert.Equal(summerTimes, combo.Items.Cast<string>().ToArray());
                    // The combo shows the choice at the index that was saved.
                    Assert.Equal(summerTimes[summerTime], combo.Text);
                    choose(dialog);
                    sawDialog = true;
                    // Ignore closes the dialog; false keeps the runner calling until the main form
                    // shows.
                    ProgramRunner.Field<Button>(dialog, "btnIgnore").PerformClick();
                    return false;
                }
                var main = forms.OfType<frmMain>().FirstOrDefault();
                if (!sawDialog || main == null || !main.Visible) { return false; }
                foreach (string list in Lists)
                {
                    Assert.Equal(date, ProgramRunner.Field<DataGridViewColumn>(main, "colDgv" + list + "DateString").HeaderText);
                    Assert.Equal(thumb, ProgramRunner.Field<DataGridViewColumn>(main, "colDgv" + list + "Thumb").HeaderText);
                }
                Assert.Equal(prompt, ProgramRunner.Field<FolderBrowserDialog>(main, "folderBrowserDialog").Description);
                // Returns true only after closing the main form, which ends the start.
                main.Close();
                return true;
            });
            // Fails if the viewer-settings dialog never appeared.
            Assert.True(sawDialog);
        }
    }
}
