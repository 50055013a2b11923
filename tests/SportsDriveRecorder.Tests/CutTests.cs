/*
 * Checks movie cutting by running the main form's private btnCut_DoWork on a BackgroundWorker from
 * inside the fixture's Run callback. StartCut selects a range on the play panel and fills an
 * ExportMovieDialog. It presses the dialog's OK handler through reflection and starts the worker
 * with the dialog as its argument. The worker's completion hands the dialog and its result to a
 * callback. One test cuts two chapters, reopens that cut and cuts it again. The other cancels a
 * cut while ffmpeg is still running. The checks on files, durations and the CardData of the
 * outputs run after Run returns.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using SportsDriveRecorder.Const;
using SportsDriveRecorder.Controls;
using SportsDriveRecorder.Dialogs;
using SportsDriveRecorder.Tests.TestData;
using SportsDriveRecorder.Types;
using SportsDriveRecorder.Util;
using Xunit;

namespace SportsDriveRecorder.Tests
{
    [Collection("UI")]
    public class CutTests : IClassFixture<SampleCardFixture>
    {
        private readonly SampleCardFixture card;

        public CutTests(SampleCardFixture card)
        {
            this.card = card;
        }

        /// <summary>
        /// Selects from..to ms, fills the cut dialog as frmMain does (the last export path; date and speed overlays, all
        /// four for a cut source) and presses OK, then starts btnCut_DoWork with it as TaskProgressDialog does.
        /// </summary>
        private static BackgroundWorker StartCut(frmMain main, PlayMoviePanel panel, int from, int to, bool isCutVideo, string lastPath,
            Action<ExportMovieDialog, RunWorkerCompletedEventArgs> done)
        {
            // The value set before SelectFrame becomes the selection start and the one after it
            // the end; from 800 and to 3400 select 800 to 3400 ms.
            panel.Value = from;
            panel.SelectFrame = true;
            panel.Value = to;
            var dialog = new ExportMovieDialog(panel.SelectStartSumFrameTS, panel.SelectEndSumFrameTS, CommonConst.DispMode.Separate, isCutVideo, 0)
            {
                PathExport = lastPath, ChkDatetime = true, ChkSpeed = true, ChkAcceleration = isCutVideo, ChkPoint = isCutVideo,
            };
            // Calls the private OK handler with null sender and arguments; afterwards PathExport
            // holds the file the cut writes, which the done callback records.
            typeof(ExportMovieDialog).GetMethod("btnOk_Click", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(dialog, new object[] { null, null });
            Assert.Equal(DialogResult.OK, dialog.DialogResult);
            // Cancellation support is needed by the cancel test, which calls CancelAsync on the
            // returned worker.
            var worker = new BackgroundWorker { WorkerReportsProgress = true, WorkerSupportsCancellation = true };
            // Binds the main form's private handler by name; Delegate.CreateDelegate throws
            // ArgumentException if no such method matches DoWorkEventHandler.
            worker.DoWork += (DoWorkEventHandler)Delegate.CreateDelegate(typeof(DoWorkEventHandler), main, "btnCut_DoWork");
            worker.RunWorkerCompleted += (s, e) => done(dialog, e);
            worker.RunWorkerAsync(dialog);
            return worker;
        }

        [Fact]
        public void CutOfTwoChaptersReopensAsACutVideoAndItsOwnCutKeepsItsOverlaysWithoutBurningThemAgain()
        {
            // The default folder of a first start is not there yet; each cut then offers a new name in it.
            string folder = Path.Combine(card.Root, "Cut");
            var cuts = new List<string>();
            var results = new List<RunWorkerCompletedEventArgs>();
            int subtitles = -1;
            // Counts subtitle files in the temporary folder; the count taken before the second cut
            // must not grow, as that cut does not draw its overlays again.
            Func<int> countSubtitles = () => Directory.GetFiles(CommonConst.DIR_PATH_TMP, "*.ass").Length;
            Action<ExportMovieDialog, RunWorkerCompletedEventArgs> done = (d, e) => { cuts.Add(d.PathExport); results.Add(e); };
            // step, cuts and results are captured by the callback and keep their values across its
            // calls.
            int step = 0;
            card.Run((main, panel) =>
            {
                if (step == 0)
                {
                    step = 1;
                    // The first cut takes 800 to 3400 ms, which spans the end of chapter 1 and the
                    // start of chapter 2, from a recording that is not a cut.
                    StartCut(main, panel, 800, 3400, false, folder, done);
                }
                else if (step == 1 && results.Count == 1)
                {
                    // The cut, opened as a file on this PC.
                    step = 2;
                    main.CloseFile();
                    // The cut's file path is opened in place of the card.
                    Assert.True(main.ReadFile(cuts[0]));
                }
                else if (step == 2 && panel.PlayStatus == CommonConst.PlayStatus.Play)
                {
                    // Waits until the reopened cut is playing before pausing it.
                    step = 3;
                    panel.Pause();
                    subtitles = countSubtitles();
                    System.Threading.Thread.Sleep(1000);
                    // Cuts 200 to 2400 ms of the first cut as a cut source, with the first cut's
                    // path as the last export path.
                    StartCut(main, panel, 200, 2400, true, cuts[0], done);
                }
                // The run ends once both workers have completed.
                return results.Count == 2;
            });
            Assert.All(results, r => Assert.Null(r.Error));
            Assert.All(results, r => Assert.Equal(DialogResult.OK, r.Result));
            // The folder holds exactly the two cut files and nothing else.
            Assert.Equal(cuts.OrderBy(p => p), Directory.GetFiles(folder).OrderBy(p => p));
            Assert.Equal(2, cuts.Distinct().Count());
            // 1200 ms of chapter 1 and 1400 ms of chapter 2
            Assert.InRange(new FfmpegUtil().GetDuration(cuts[0]), 2500, 2700);
            // Equal counts show the second cut wrote no new subtitle file.
            Assert.Equal(subtitles, countSubtitles());

            using (var cut = new CardData(cuts[0]))
            using (var second = new CardData(cuts[1]))
            {
                var video = cut.TripList.Single().ChapterDataList.Single().GetPictureData(true).Video;
                Assert.True(video.IsCutVideo);
                Assert.True(video.IsDatetime && video.IsSpeed);
                Assert.False(video.IsAcceleration || video.IsPoint);
                // 2600 is the selected 3400 minus 800 ms.
                Assert.Equal(2600, video.Length);
                // frames on the cut's own time axis: 800 ms of trip 1 is the cut's 0, 2000 ms its 1200
                var frames = video.GetCameraFrames(0);
                // Frames are indexed by milliseconds on the cut's own axis: index 0 is trip time
                // 800, index 1200 is 2000 and index 2600 is 3400.
                Assert.Equal(SampleCard.Trip1Start.AddMilliseconds(800), frames[0].Time);
                Assert.Equal(SampleCard.Trip1Start.AddMilliseconds(2000), frames[1200].Time);
                Assert.Equal(SampleCard.Trip1Start.AddMilliseconds(3400), frames[2600].Time);
                // The cut's own overlays, though all four were asked for.
                var again = second.TripList.Single().ChapterDataList.Single().GetPictureData(true).Video;
                // Only date and speed stay set, though StartCut asked for all four overlays for a
                // cut source.
                Assert.True(again.IsCutVideo && again.IsDatetime && again.IsSpeed);
                Assert.False(again.IsAcceleration || again.IsPoint);
            }
        }

        [Fact]
        public void CancelKillsFfmpegAndLeavesNoOutput()
        {
            // A 30 s chapter at 1280x720: the cut's ffmpeg is surely still running when it is cancelled.
            string folder = Path.Combine(card.Root, "LONG");
            Directory.CreateDirectory(folder);
            // Writes a single long chapter into a new folder, which the Run call below receives as
            // its second argument.
            SampleCard.WriteMovie(Path.Combine(folder, SampleCard.MovieName("202405011100", 'N', 1)), SampleCard.Trip1Start.AddHours(1), 0, true,
                SampleCard.LATITUDE, SampleCard.LONGITUDE, 30, "1280x720");
            string path = null;
            RunWorkerCompletedEventArgs result = null;
            // 0 means not started, -1 that the cut is running and the process id is awaited, and
            // above 0 the ffmpeg process id.
            int ffmpegId = 0;
            card.Run((main, panel) =>
            {
                if (ffmpegId == 0)
                {
                    BackgroundWorker worker = StartCut(main, panel, 1000, 29000, false, Path.Combine(card.Root, "Cancelled"), (d, e) => { path = d.PathExport; result = e; });
                    // The FfmpegUtil instance the main form uses for cutting, read from its
                    // private field.
                    FfmpegUtil ffmpeg = ProgramRunner.Field<FfmpegUtil>(main, "ffmpegMovieCut");
                    // Set before the thread starts, so later calls do not start a second cut.
                    ffmpegId = -1;
                    // off the UI thread, which the cut needs: once ffmpeg runs, do what frmMain does on cancel
                    new Thread(() =>
                    {
                        System.Diagnostics.Process process = null;
                        // Polls the private process field until ffmpeg has been started.
                        WaitFor(() => (process = ProgramRunner.Field<System.Diagnostics.Process>(ffmpeg, "process")) != null);
                        // Process.Id throws if the process is not available, and the id then stays
                        // -1, so the assertion on it fails.
                        try { ffmpegId = process.Id; } catch (Exception) { }
                        worker.CancelAsync();
                        ffmpeg.KillProcess();
                    }).Start();
                }
                // result is set by the worker's completion, after the cancel.
                return result != null;
            }, folder);
            Assert.True(result.Cancelled);
            Assert.True(ffmpegId > 0);
            // No /proc entry for the id means the ffmpeg process no longer exists.
            Assert.False(Directory.Exists("/proc/" + ffmpegId));
            // The cancelled cut leaves no output file.
            Assert.False(File.Exists(path));
        }

        /// <summary>
        /// Polls up to 10000 times at 5 ms, about 50 s, then returns the condition's value after
        /// that last check.
        /// </summary>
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
