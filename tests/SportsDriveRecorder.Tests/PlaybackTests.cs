/*
 * Tests playback in the running program and the time-axis arithmetic of PictureDataUtil. In the
 * first test the step lambda runs in phases keyed on toSecond. The first tick cycles the Max G
 * button, opens the card and plays the first Rec row. Later ticks wait until the player reaches
 * chapter index 1, then pause, seek to 2500 ms and read the gauges, charts, map point and clock
 * label. The second test plays by simulated mouse presses on grid rows. The third uses CardData
 * alone to map times on trip 1's two 2000 ms chapters to chapter and offset, and back.
 */
using System.Linq;
using System.Reflection;
using SportsDriveRecorder.Const;
using SportsDriveRecorder.Controls;
using SportsDriveRecorder.Properties;
using SportsDriveRecorder.Tests.TestData;
using SportsDriveRecorder.Types;
using SportsDriveRecorder.Util;
using Xunit;

namespace SportsDriveRecorder.Tests
{
    /// <summary>
    /// Shares the UI collection, so it never runs beside another test that starts the program.
    /// </summary>
    [Collection("UI")]
    public class PlaybackTests : IClassFixture<SampleCardFixture>
    {
        /// <summary>
        /// Reaches private and protected instance methods only; public ones need other flags.
        /// </summary>
        private const BindingFlags Private = BindingFlags.Instance | BindingFlags.NonPublic;
        private readonly SampleCardFixture card;

        public PlaybackTests(SampleCardFixture card)
        {
            this.card = card;
        }

        [Fact]
        public void TheFirstTripPlaysIntoItsSecondChapterASeekFeedsTheGaugesAndMaxGCycles()
        {
            Settings.Default.dispViewerSettings = false;
            // Speed meter 0 is expected to show the digital meter and hide the MPH analog one, as
            // asserted after the seek.
            Settings.Default.iniSpeedMeter = 0;
            // Deliberately out of range: the program must clamp 9 to 3.0 on reading it.
            Settings.Default.dispMaxG = 9;
            Settings.Default.Save();
            // Set to -1 until setup is done, then 0. Each IndexChanged adds CurrentIndex, so a
            // single change to index 1 gives exactly 1, while a jump past chapter 2 or a repeated
            // change would not.
            int toSecond = -1;
            ProgramRunner.Run(forms =>
            {
                frmMain main = forms.OfType<frmMain>().FirstOrDefault();
                if (main == null || !main.Visible) { return false; }
                var panel = ProgramRunner.Field<PlayMoviePanel>(main, "playMoviePanel");
                var circle = ProgramRunner.Field<CircleChart>(main, "circleChart");
                if (toSecond < 0)
                {
                    // Max G: read clamped to 3.0, then each click steps 0.5 and wraps to 0.5.
                    Assert.Equal(3.0, circle.MaxG);
                    // Starting from 3.0, each click steps by 0.5; after 3.0 the next click wraps
                    // to 0.5, and each value must also be saved to the setting.
                    foreach (double g in new[] { 0.5, 1.0, 1.5, 2.0, 2.5, 3.0, 0.5 })
                    {
                        // The handler is called directly, with null sender and event args.
                        typeof(frmMain).GetMethod("btnMaxG_Click", Private).Invoke(main, new object[] { null, null });
                        Assert.Equal(g, circle.MaxG);
                        Assert.Equal(g, Settings.Default.dispMaxG);
                    }

                    Assert.True(main.ReadFile(card.Card));
                    toSecond = 0;
                    // Subscribed after ReadFile but before play starts, so only the chapter
                    // changes made during this playback are counted.
                    panel.IndexChanged += (s, e) => toSecond += panel.CurrentIndex;
                    // As the Rec list does on a click of its first row.
                    Assert.True((bool)typeof(frmMain).GetMethod("ChangeRecSelectRow", Private).Invoke(main, new object[] { 0, 0 }));
                    // Play must begin at once, on chapter index 0.
                    Assert.Equal(CommonConst.PlayStatus.Play, panel.PlayStatus);
                    Assert.Equal(0, panel.CurrentIndex);
                    return false;
                }
                // Playback has not yet moved on by itself; wait.
                if (panel.CurrentIndex == 0) { return false; }
                Assert.Equal(1, toSecond);
                // The chapter grid must follow the player and select the second row.
                Assert.True(ProgramRunner.Field<System.Windows.Forms.DataGridView>(main, "dgvChapter").Rows[1].Selected);
                // The window title must end with the name of the playing chapter's movie.
                Assert.EndsWith(SampleCard.MovieName(SampleCard.TRIP1, 'N', 2), main.Text);

                // 2.5 s on the time axis is frame 5 of chapter 2.
                panel.Pause();
                // Pausing first means the seek is not moved on by playback before the reads below.
                panel.Value = 2500;
                Assert.Equal("36", ProgramRunner.Field<SMeterDigital>(main, "sMeterDigital").Text);
                // With speed meter 0, the MPH analog meter is hidden.
                Assert.False(ProgramRunner.Field<SMeterMPHAnalog>(main, "sMeterMPHAnalog").Visible);
                Assert.Equal(2500, ProgramRunner.Field<LineChart>(main, "lineChart").Value);
                var series = ProgramRunner.Field<ChartSeries>(circle, "series");
                // The circle chart's own value is mapped to a frame of its series, and that
                // frame's G value is compared to six decimals.
                Assert.Equal(0.105, series.Frames[series.IndexAt(ProgramRunner.Field<int>(circle, "value"))].GValue, 6);
                object car = ProgramRunner.Field<object>(ProgramRunner.Field<object>(main, "webMapControl"), "currentPoint");
                // The expected latitude goes through the same KmlUtil.ConvS2D call, so the test
                // does not repeat its arithmetic.
                Assert.Equal(KmlUtil.ConvS2D(SampleCard.LATITUDE + 250, 6), (double)car.GetType().GetProperty("Lat").GetValue(car));
                // The label shows whole seconds: 2.5 s after the trip's start at 09:30:00 reads
                // 09:30:02.
                Assert.Contains("09:30:02", ProgramRunner.Field<System.Windows.Forms.Label>(main, "lblDateTime").Text);
                main.CloseFile();
                main.Close();
                return true;
            });
        }

        [Fact]
        public void ClicksOnARecRowThenAnEventRowThenAChapterRowEachPlayWhatTheyName()
        {
            // Set without Save; only the in-memory setting is changed for this run.
            Settings.Default.dispViewerSettings = false;
            ProgramRunner.Run(forms =>
            {
                frmMain main = forms.OfType<frmMain>().FirstOrDefault();
                if (main == null || !main.Visible) { return false; }
                var panel = ProgramRunner.Field<PlayMoviePanel>(main, "playMoviePanel");
                Assert.True(main.ReadFile(card.Card));
                // As a user does: the tab, then a press of the mouse on the row's first shown cell; the Rec and Event
                // lists have one row, which is current already; the chapter list stays on the playing chapter.
                foreach (string list in new[] { "Rec", "Event", "Chapter" })
                {
                    // The Rec and Event lists have a single row; in the chapter list, row 1 is the
                    // second chapter.
                    int row = list == "Chapter" ? 1 : 0;
                    ProgramRunner.Field<System.Windows.Forms.TabControl>(main, "tabControl").SelectedTab = ProgramRunner.Field<System.Windows.Forms.TabPage>(main, "tab" + list);
                    var dgv = ProgramRunner.Field<System.Windows.Forms.DataGridView>(main, "dgv" + list);
                    // Clearing the current cell lets the press make the one row current again,
                    // instead of pressing a row that is already current.
                    if (row == 0) { dgv.CurrentCell = null; }
                    // The press point is the centre of the row's first visible cell; the display
                    // rectangle is empty when that cell is scrolled out of view.
                    var cell = dgv.GetCellDisplayRectangle(dgv.Rows[row].Cells.Cast<System.Windows.Forms.DataGridViewCell>().First(c => c.Visible).ColumnIndex, row, false);
                    // OnMouseDown is protected, hence the non-public reflection; it runs the
                    // grid's own press handling as a real click would.
                    typeof(System.Windows.Forms.DataGridView).GetMethod("OnMouseDown", Private).Invoke(dgv, new object[] {
                        new System.Windows.Forms.MouseEventArgs(System.Windows.Forms.MouseButtons.Left, 1, cell.X + cell.Width / 2, cell.Y + cell.Height / 2, 0) });
                    // An Event row switches the player to the Event type; Rec and Chapter rows
                    // play a Movie.
                    Assert.Equal(list == "Event" ? CommonConst.PlayType.Event : CommonConst.PlayType.Movie, panel.PlayType);
                }
                // The chapter row was pressed last, so the player is on its second chapter.
                Assert.Equal(1, panel.CurrentIndex);
                main.CloseFile();
                main.Close();
                return true;
            });
        }

        [Fact]
        public void TheTimeAxisSplitsIntoChapterAndOffsetAndBack()
        {
            using (CardData data = new CardData(card.Card))
            {
                // Trip 1 has two chapters of 2000 ms each, so the time axis runs from 0 to 4000
                // ms.
                var list = data.TripList[0].ChapterDataList;
                // (time axis ms, chapter, offset): start, inside, border, last ms, end, past the end, before the start.
                int[,] cases = { { 0, 0, 0 }, { 1999, 0, 1999 }, { 2000, 1, 0 }, { 3999, 1, 1999 }, { 4000, 1, 2000 }, { 9000, 1, 2000 }, { -5, 0, 0 } };
                for (int i = 0; i < cases.GetLength(0); i++)
                {
                    int chapter, offset;
                    // Times past the end clamp to the end of the last chapter (9000 gives chapter
                    // 1, offset 2000); a negative time clamps to the start.
                    PictureDataUtil.GetPictureIndex(list, cases[i, 0], out chapter, out offset);
                    Assert.Equal(new[] { cases[i, 1], cases[i, 2] }, new[] { chapter, offset });
                    // GetMovieTimeStamp returns only the offset within the chapter that
                    // GetPictureIndex finds.
                    Assert.Equal(offset, PictureDataUtil.GetMovieTimeStamp(list, cases[i, 0]));
                    // Only the first five cases map back, because the clamped ones (9000, -5) lose
                    // their original time.
                    if (i < 5)
                    {
                        Assert.Equal(cases[i, 0], PictureDataUtil.GetSumFrameTimeSpan(list, chapter, offset));
                    }
                }
                // A null list gives chapter 0 and offset 0 rather than throwing.
                PictureDataUtil.GetPictureIndex(null, 500, out int c0, out int o0);
                Assert.Equal(new[] { 0, 0 }, new[] { c0, o0 });
                // A chapter index one past the last sums to the whole length, 4000 ms.
                Assert.Equal(4000, PictureDataUtil.GetSumFrameTimeSpan(list, 2, 0));

                // The frame at or before a time: 2.55 s is chapter 2's frame at 500 ms; the border is chapter 2's first.
                Assert.Equal(500, PictureDataUtil.GetCameraFrame(list, 2550).TimeStamp);
                // At the border, the frame at or before 2000 ms is chapter 2's first frame, two
                // seconds after the trip starts.
                Assert.Equal(SampleCard.Trip1Start.AddSeconds(2), PictureDataUtil.GetCameraFrame(list, 2000).Time);
                // One millisecond earlier, the nearest frame at or before is chapter 1's last, at
                // 1900 ms.
                Assert.Equal(SampleCard.Trip1Start.AddMilliseconds(1900), PictureDataUtil.GetCameraFrame(list, 1999).Time);
                Assert.Null(PictureDataUtil.GetCameraFrame(null, 0));
                // For a single chapter, 5000 ms is clamped to that chapter's 2000 ms length.
                Assert.Equal(2000, PictureDataUtil.GetMovieTimeStamp(list[0].GetPictureData(true), 5000));
            }
        }
    }
}
