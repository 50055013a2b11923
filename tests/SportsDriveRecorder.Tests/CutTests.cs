using System;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using SportsDriveRecorder.Const;
using SportsDriveRecorder.Controls;
using SportsDriveRecorder.Dialogs;
using SportsDriveRecorder.Properties;
using SportsDriveRecorder.Tests.TestData;
using SportsDriveRecorder.Types;
using SportsDriveRecorder.Util;
using Xunit;

namespace SportsDriveRecorder.Tests
{
    /// <summary>The sample card in a temp folder, made once per test class.</summary>
    public sealed class SampleCardFolder : IDisposable
    {
        public readonly string Root = Path.Combine(Path.GetTempPath(), "sdr-" + Path.GetRandomFileName());
        public readonly string Card;

        public SampleCardFolder()
        {
            Card = SampleCard.Write(Root);
        }

        public void Dispose()
        {
            Directory.Delete(Root, true);
        }

        /// <summary>
        /// Starts the program, opens the card (frmMain.ReadFile), pauses trip 1 once it plays and then calls step with
        /// the main form and its player until step returns true.
        /// </summary>
        public void Run(Func<frmMain, PlayMoviePanel, bool> step)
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
                    Assert.True(main.ReadFile(Card));
                    return false;
                }
                if (!paused)
                {
                    if (panel.PlayStatus != CommonConst.PlayStatus.Play) { return false; }
                    panel.Pause();
                    paused = true;
                    Assert.Equal(2, panel.ChapterDataList.Count);
                }
                if (!step(main, panel)) { return false; }
                main.CloseFile();
                main.Close();
                return true;
            }, 120);
        }
    }

    [Collection("UI")]
    public class CutTests : IClassFixture<SampleCardFolder>
    {
        private readonly SampleCardFolder card;

        public CutTests(SampleCardFolder card)
        {
            this.card = card;
        }

        /// <summary>Selects 800..3400 ms (both chapters of trip 1) and starts btnCut_DoWork as TaskProgressDialog does.</summary>
        private static BackgroundWorker StartCut(frmMain main, PlayMoviePanel panel, string path, Action<RunWorkerCompletedEventArgs> done)
        {
            panel.Value = 800;
            panel.SelectFrame = true;
            panel.Value = 3400;
            var dialog = new ExportMovieDialog(panel.SelectStartSumFrameTS, panel.SelectEndSumFrameTS, CommonConst.DispMode.Separate, false, 0)
            {
                PathExport = path, ChkDatetime = true, ChkSpeed = true, ChkAcceleration = false, ChkPoint = false,
            };
            var worker = new BackgroundWorker { WorkerReportsProgress = true, WorkerSupportsCancellation = true };
            worker.DoWork += (DoWorkEventHandler)Delegate.CreateDelegate(typeof(DoWorkEventHandler), main, "btnCut_DoWork");
            worker.RunWorkerCompleted += (s, e) => done(e);
            worker.RunWorkerAsync(dialog);
            return worker;
        }

        [Fact]
        public void CutOfTwoChaptersWithTwoOverlaysIsAnMp4ThatReopensAsACutVideo()
        {
            string path = Path.Combine(card.Root, "out", "cut.mp4");
            Directory.CreateDirectory(Path.GetDirectoryName(path));
            RunWorkerCompletedEventArgs result = null;
            BackgroundWorker worker = null;
            card.Run((main, panel) =>
            {
                worker = worker ?? StartCut(main, panel, path, e => result = e);
                return result != null;
            });
            Assert.Null(result.Error);
            Assert.Equal(DialogResult.OK, result.Result);
            // 1200 ms of chapter 1 and 1400 ms of chapter 2
            Assert.InRange(new FfmpegUtil().GetDuration(path), 2500, 2700);

            using (var cut = new CardData(path))
            {
                var video = cut.TripList.Single().ChapterDataList.Single().GetPictureData(true).Video;
                Assert.True(video.IsCutVideo);
                Assert.True(video.IsDatetime && video.IsSpeed);
                Assert.False(video.IsAcceleration || video.IsPoint);
                Assert.Equal(2600, video.Length);
                // frames on the cut's own time axis: 800 ms of trip 1 is the cut's 0, 2000 ms its 1200
                var frames = video.GetCameraFrames(0);
                Assert.Equal(SampleCard.Trip1Start.AddMilliseconds(800), frames[0].Time);
                Assert.Equal(SampleCard.Trip1Start.AddMilliseconds(2000), frames[1200].Time);
                Assert.Equal(SampleCard.Trip1Start.AddMilliseconds(3400), frames[2600].Time);
            }
        }

        [Fact]
        public void CancelKillsFfmpegAndLeavesNoOutput()
        {
            string path = Path.Combine(card.Root, "cancelled.mp4");
            RunWorkerCompletedEventArgs result = null;
            int ffmpegId = 0;
            card.Run((main, panel) =>
            {
                if (ffmpegId == 0)
                {
                    BackgroundWorker worker = StartCut(main, panel, path, e => result = e);
                    FfmpegUtil ffmpeg = ProgramRunner.Field<FfmpegUtil>(main, "ffmpegMovieCut");
                    ffmpegId = -1;
                    // off the UI thread, which the cut needs: once ffmpeg runs, do what frmMain does on cancel
                    new Thread(() =>
                    {
                        System.Diagnostics.Process process = null;
                        WaitFor(() => (process = ProgramRunner.Field<System.Diagnostics.Process>(ffmpeg, "process")) != null);
                        try { ffmpegId = process.Id; } catch (Exception) { }
                        worker.CancelAsync();
                        ffmpeg.KillProcess();
                    }).Start();
                }
                return result != null;
            });
            Assert.True(result.Cancelled);
            Assert.True(ffmpegId > 0);
            Assert.False(Directory.Exists("/proc/" + ffmpegId));
            Assert.False(File.Exists(path));
        }

        private static bool WaitFor(Func<bool> condition)
        {
            for (int i = 0; i < 10000 && !condition(); i++)
            {
                Thread.Sleep(5);
            }
            return condition();
        }
    }
}
