using System;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using SportsDriveRecorder.Util;
using Xunit;

namespace SportsDriveRecorder.Tests
{
    [Collection("UI")]
    public class VersionCheckTests
    {
        [Fact]
        public void IsNewVersionIsTrueUnlessTheDownloadedVersionIsNewer()
        {
            var running = AppUtil.FileVerInfo;
            var check = new VersionCheck("");
            Assert.True(check.IsNewVersion(running)); // nothing downloaded yet
            var latest = typeof(VersionCheck).GetProperty("LatestVersion");

            latest.SetValue(check, new Version(running.FileMajorPart, running.FileMinorPart)); // same ("1.0" = 1.0.0.0)
            Assert.True(check.IsNewVersion(running));
            latest.SetValue(check, new Version(0, 9, 9, 9)); // older
            Assert.True(check.IsNewVersion(running));
            latest.SetValue(check, new Version(running.FileMajorPart, running.FileMinorPart, running.FileBuildPart, running.FilePrivatePart + 1)); // newer
            Assert.False(check.IsNewVersion(running));
        }

        [Fact]
        public void CheckAgainstALocalFileRaisesItsEventOnTheStartingThreadWithTheDownloadedVersion()
        {
            string path = Path.Combine(Path.GetTempPath(), "sdr-version-" + Guid.NewGuid().ToString("N") + ".txt");
            File.WriteAllText(path, "2.3.4.5\r\nrelease notes\r\n");
            var previous = SynchronizationContext.Current;
            SynchronizationContext.SetSynchronizationContext(new WindowsFormsSynchronizationContext());
            try
            {
                var check = new VersionCheck(new Uri(path).AbsoluteUri);
                int raisedOn = -1;
                check.DownloadFileCompleted += sender => raisedOn = Thread.CurrentThread.ManagedThreadId;
                check.Start();
                DateTime deadline = DateTime.Now.AddSeconds(20);
                while (raisedOn == -1 && DateTime.Now < deadline)
                {
                    Application.DoEvents();
                    Thread.Sleep(20);
                }
                Assert.Equal(Thread.CurrentThread.ManagedThreadId, raisedOn);
                Assert.Equal(new Version(2, 3, 4, 5), check.LatestVersion);
            }
            finally
            {
                SynchronizationContext.SetSynchronizationContext(previous);
                File.Delete(path);
            }
        }
    }
}
