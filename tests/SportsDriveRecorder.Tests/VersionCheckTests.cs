/*
 * Starts the program with a temporary version file given as a file URI in versionCheckUrl and uses
 * StopWatchTests.Answer to capture and confirm any message box shown while it runs. A version one
 * above the running file version must produce the new-version box, and the running version must
 * produce none. The last test sets LatestVersion by reflection: IsNewVersion is true when nothing
 * is read, or when the read version is equal, older or given with two parts, and false only when
 * it is newer.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using SportsDriveRecorder.Const;
using SportsDriveRecorder.Properties;
using SportsDriveRecorder.Util;
using Xunit;

namespace SportsDriveRecorder.Tests
{
    [Collection("UI")]
    public class VersionCheckTests
    {
        /// <summary>
        /// Starts the program with a version file on this machine whose first line is <paramref name="version"/>,
        /// closes it 2 s after the main form shows and returns the message box seen meanwhile (null if none).
        /// </summary>
        private static string StartWithVersionFile(Version version)
        {
            // A Guid in the name keeps runs from sharing a file.
            string path = Path.Combine(Path.GetTempPath(), "sdr-version-" + Guid.NewGuid().ToString("N") + ".txt");
            File.WriteAllText(path, version + "\r\nrelease notes\r\n");
            Settings.Default.versionCheckUrl = new Uri(path).AbsoluteUri;
            Settings.Default.dispViewerSettings = false;
            try
            {
                DateTime? shown = null;
                // Answer wraps the whole program run, so a box shown during start-up is answered
                // OK and its text returned.
                return StopWatchTests.Answer(DialogResult.OK, () => ProgramRunner.Run(forms =>
                {
                    frmMain main = forms.OfType<frmMain>().FirstOrDefault();
                    if (main == null || !main.Visible) { return false; }
                    shown = shown ?? DateTime.Now;
                    // Waits 2 s after the main form first shows, and for no modal form, giving the
                    // check time to show its box.
                    if (DateTime.Now < shown.Value.AddSeconds(2) || forms.Any(f => f.Modal)) { return false; }
                    main.Close();
                    return true;
                }));
            }
            finally
            {
                // Clears and saves the URL even on failure so later runs do not read the deleted
                // file.
                Settings.Default.versionCheckUrl = string.Empty;
                Settings.Default.Save();
                File.Delete(path);
            }
        }

        private static Version Running(int addToLastPart)
        {
            var running = AppUtil.FileVerInfo;
            return new Version(running.FileMajorPart, running.FileMinorPart, running.FileBuildPart, running.FilePrivatePart + addToLastPart);
        }

        [Fact]
        public void ANewerVersionOnTheVersionFileIsAnnouncedAtStart()
        {
            string box = StartWithVersionFile(Running(1));
            Assert.NotNull(box);
            Assert.Contains(string.Format(Resources.MessageBoxNewVersion, CommonConst.APP_TITLE), box);
        }

        [Fact]
        public void TheRunningVersionOnTheVersionFileIsNotAnnounced()
        {
            Assert.Null(StartWithVersionFile(Running(0)));
        }

        [Fact]
        public void IsNewVersionIsTrueUnlessTheReadVersionIsNewer()
        {
            var running = AppUtil.FileVerInfo;
            var check = new VersionCheck();
            Assert.True(check.IsNewVersion(running)); // nothing read yet
            var latest = typeof(VersionCheck).GetProperty("LatestVersion");

            latest.SetValue(check, Running(0)); // same
            Assert.True(check.IsNewVersion(running));
            // Version(major, minor) leaves build and revision undefined, yet the check still
            // returns true.
            latest.SetValue(check, new Version(running.FileMajorPart, running.FileMinorPart)); // "1.0" = 1.0.0.0
            Assert.True(check.IsNewVersion(running));
            latest.SetValue(check, new Version(0, 9, 9, 9)); // older
            Assert.True(check.IsNewVersion(running));
            latest.SetValue(check, Running(1)); // newer
            Assert.False(check.IsNewVersion(running));
        }
    }
}
