using System;
using System.IO;
using System.Linq;
using SportsDriveRecorder.Const;
using SportsDriveRecorder.Controls;
using SportsDriveRecorder.Properties;
using SportsDriveRecorder.Tests.TestData;
using Xunit;

namespace SportsDriveRecorder.Tests
{
    /// <summary>The sample card in a temp folder, made once per test class.</summary>
    public sealed class SampleCardFixture : IDisposable
    {
        public readonly string Root = Path.Combine(Path.GetTempPath(), "sdr-" + Path.GetRandomFileName());
        public readonly string Card;

        public SampleCardFixture()
        {
            Card = SampleCard.Write(Root);
        }

        public void Dispose()
        {
            try { Directory.Delete(Root, true); } catch (IOException) { }
        }

        /// <summary>
        /// Starts the program, opens the card (or another folder; frmMain.ReadFile), pauses its first trip once it plays
        /// and then calls step with the main form and its player until step returns true.
        /// </summary>
        public void Run(Func<frmMain, PlayMoviePanel, bool> step, string folder = null)
        {
            Settings.Default.dispViewerSettings = false;
            Settings.Default.Save();
            bool opened = false, paused = false;
            ProgramRunner.Run(forms =>
            {
                frmMain main = forms.OfType<frmMain>().FirstOrDefault();
                if (main == null || !main.Visible) { return false; }
                var panel = ProgramRunner.Field<PlayMoviePanel>(main, "playMoviePanel");
                if (!opened)
                {
                    opened = true;
                    // Program.Main deletes the last run's temp folder, which in this process (many starts) is this run's
                    Directory.CreateDirectory(CommonConst.DIR_PATH_TMP);
                    Assert.True(main.ReadFile(folder ?? Card));
                    return false;
                }
                if (!paused)
                {
                    if (panel.PlayStatus != CommonConst.PlayStatus.Play) { return false; }
                    panel.Pause();
                    paused = true;
                }
                if (!step(main, panel)) { return false; }
                main.CloseFile();
                main.Close();
                return true;
            }, 120);
        }
    }
}
