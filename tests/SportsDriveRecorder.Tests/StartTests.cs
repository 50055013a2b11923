/*
 * Tests the first-start flow and its persistence. With dispViewerSettings on, the program shows
 * ViewerSettingDialog; the step picks speed meter 1 and presses Ignore, then checks that the
 * player and map are visible and closes the main form. After the settings are reloaded, the
 * first-start flag is off and the choice of 1 is kept. A second start must then show no dialog and
 * use the MPH analog meter.
 */
using System.Linq;
using System.Windows.Forms;
using SportsDriveRecorder.Dialogs;
using SportsDriveRecorder.Properties;
using Xunit;

namespace SportsDriveRecorder.Tests
{
    [Collection("UI")]
    public class StartTests
    {
        [Fact]
        public void FirstStartShowsViewerSettingsAndTheSettingIsReadBackAfterANewStart()
        {
            Settings.Default.dispViewerSettings = true;
            Settings.Default.iniSpeedMeter = 0;
            // Saved, so the program starts as on a first run, showing the dialog, with speed meter
            // 0.
            Settings.Default.Save();

            bool sawDialog = false;
            frmMain main = null;
            ProgramRunner.Run(forms =>
            {
                var dialog = forms.OfType<ViewerSettingDialog>().FirstOrDefault();
                if (dialog != null)
                {
                    sawDialog = true;
                    main = forms.OfType<frmMain>().Single();
                    // Set before the button press, so that closing takes this choice.
                    dialog.SpeedMeter = 1;
                    ProgramRunner.Field<Button>(dialog, "btnIgnore").PerformClick();
                    return false;
                }
                // Only after the dialog has been handled and the main form is visible.
                if (sawDialog && main != null && main.Visible)
                {
                    Assert.True(ProgramRunner.Field<Control>(main, "playMoviePanel").Visible);
                    Assert.True(ProgramRunner.Field<Control>(main, "webMapControl").Visible);
                    main.Close();
                    return true;
                }
                return false;
            });
            Assert.True(sawDialog);

            // A new start reads what the close saved: no dialog, MPH meters.
            Settings.Default.Reload();
            Assert.Equal(1, Settings.Default.iniSpeedMeter);
            Assert.False(Settings.Default.dispViewerSettings);
            ProgramRunner.Run(forms =>
            {
                // Checked on every tick, from before the main form shows until the end: the dialog
                // must never appear.
                Assert.Empty(forms.OfType<ViewerSettingDialog>());
                var second = forms.OfType<frmMain>().FirstOrDefault();
                if (second == null || !second.Visible) { return false; }
                Assert.True(ProgramRunner.Field<Control>(second, "sMeterMPHAnalog").Visible);
                // MPH analog replaces the other analog meter.
                Assert.False(ProgramRunner.Field<Control>(second, "sMeterAnalog").Visible);
                second.Close();
                return true;
            });
        }
    }
}
