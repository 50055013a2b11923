/*
 * Opens the sample card in two ways: through the running program, and by building CardData
 * directly. The first test starts the program with ProgramRunner, whose timer calls the step
 * lambda until it returns true. On its first call the lambda finds the visible main form, reads
 * the card, and checks the five list tables and their date strings. On later calls it waits for
 * the thumbnails, then closes the file, checks the file-version gate on a rewritten movie, and
 * opens a .DAT file. The second test checks trip grouping, event-to-chapter lookup, and the
 * folders that give no trip.
 */
using System;
using System.Data;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using DataLibrary.Pictures.Types;
using SportsDriveRecorder.Tests.TestData;
using SportsDriveRecorder.Types;
using SportsDriveRecorder.Util;
using Xunit;

namespace SportsDriveRecorder.Tests
{
    /// <summary>
    /// Tests in one xUnit collection never run in parallel, so only one program instance at a time
    /// touches the shared Settings.Default.
    /// </summary>
    [Collection("UI")]
    public class OpenRecordingTests : IClassFixture<SampleCardFixture>
    {
        /// <summary>
        /// Made once per class and shared by both tests. Extra files go under card.Root rather than
        /// card.Card, so the card's own file list stays as each assertion expects.
        /// </summary>
        private readonly SampleCardFixture card;

        public OpenRecordingTests(SampleCardFixture card)
        {
            this.card = card;
        }

        [Fact]
        public void OpeningTheCardFillsTheFiveListsThumbnailsArriveAndCloseEmptiesThem()
        {
            // Saved as off so that the start does not stop at the viewer-settings dialog that
            // StartTests expects when this is on.
            Properties.Settings.Default.dispViewerSettings = false;
            Properties.Settings.Default.Save();
            // Stays null until a timer tick finds the form; the lambdas below capture the
            // variable, so they see that later assignment.
            frmMain main = null;
            Func<string, DataTable> table = name => ProgramRunner.Field<DataTable>(main, name);
            // Looks up the row-0 value by the DataColumn object held in the named field, not by a
            // column name, so it throws if the table is empty.
            Func<string, string, object> cell = (tbl, col) => table(tbl).Rows[0][ProgramRunner.Field<DataColumn>(main, col)];
            ProgramRunner.Run(forms =>
            {
                // The first pass opens and checks; every later pass only polls. Returning false
                // keeps the timer calling back.
                if (main == null)
                {
                    // A form can exist before it is shown; until a visible one appears, the step
                    // returns false and retries on the next tick.
                    main = forms.OfType<frmMain>().FirstOrDefault(f => f.Visible);
                    if (main == null) { return false; }
                    Assert.True(main.ReadFile(card.Card));
                    // Trip 1 is the only Rec row (the second test shows trip 2 stays off
                    // TripList_Tab); its two chapters fill the chapter list.
                    Assert.Equal(new[] { 1, 2, 1, 1, 1 }, new[] { "tblRec", "tblChapter", "tblEvent", "tblSurveillance", "tblAdventure" }.Select(t => table(t).Rows.Count));
                    // Expected strings are built with the form's own format and culture, so the
                    // machine's culture cannot change the result.
                    string format = ProgramRunner.Field<string>(main, "tabDateFormat");
                    CultureInfo culture = ProgramRunner.Field<CultureInfo>(main, "dateTimeCultureInfo");
                    Assert.Equal(SampleCard.Trip1Start.ToString(format, culture), cell("tblRec", "colRecDateString"));
                    Assert.Equal(new DateTime(2024, 5, 1, 9, 30, 3).ToString(format, culture), cell("tblEvent", "colEventDateString"));
                    Assert.Equal(new DateTime(2024, 5, 1, 10, 0, 1).ToString(format, culture), cell("tblSurveillance", "colSurveillanceDateString"));
                    Assert.Equal(new DateTime(2024, 5, 1, 9, 30, 1).ToString(format, culture), cell("tblAdventure", "colAdventureDateString"));
                    return false;
                }
                // Thumbnails come from the card's thread as they are made.
                if (new[] { cell("tblRec", "colRecThumb"), cell("tblChapter", "colChapterThumb"), cell("tblEvent", "colEventThumb"),
                    cell("tblSurveillance", "colSurveillanceThumb"), cell("tblAdventure", "colAdventureThumb") }.Any(c => c is DBNull))
                {
                    // At least one thumbnail is still DBNull, so wait for a later tick.
                    return false;
                }
                // CloseFile must empty all five tables and drop cardData; the next two asserts
                // check both.
                main.CloseFile();
                Assert.All(new[] { "tblRec", "tblChapter", "tblEvent", "tblSurveillance", "tblAdventure" }, t => Assert.Empty(table(t).Rows));
                Assert.Null(ProgramRunner.Field<CardData>(main, "cardData"));

                // A movie of another file version is refused, one of ours is taken.
                string wrong = Path.Combine(card.Root, "OLD.MP4");
                // The first chapter of trip 1 is the source for both the good and the rewritten
                // movie.
                string good = Path.Combine(card.Card, SampleCard.MovieName(SampleCard.TRIP1, 'N', 1));
                VideoInfo video = CutVideoUtility.ReadVideoInfo(good);
                byte[] bytes = File.ReadAllBytes(good);
                // Writes the good movie without its last 8 + FileInfoData.Length +
                // ToBytes().Length bytes, so AppendBox can add a new trailing box with the edited
                // version string.
                File.WriteAllBytes(wrong, bytes.Take(bytes.Length - 8 - new SettingInfo().FileInfoData.Length - video.ToBytes().Length).ToArray());
                video.FileVersion = "0.9.0";
                SampleCard.AppendBox(wrong, video);
                // The private overload taking a ChapterData is chosen by its exact parameter
                // types; if that signature changes, GetMethod gives null and Invoke throws.
                MethodInfo check = typeof(frmMain).GetMethod("CheckFileVersion", BindingFlags.Instance | BindingFlags.NonPublic, null, new[] { typeof(ChapterData) }, null);
                using (CardData old = new CardData(wrong))
                using (CardData ours = new CardData(good))
                {
                    // First proves that the edited version is really read back, so the refusal
                    // below comes from the version and not from a failed parse.
                    Assert.Equal("0.9.0", old.TripList[0].ChapterDataList[0].GetPictureData(true).Video.FileVersion);
                    Assert.False((bool)check.Invoke(main, new object[] { old.TripList[0].ChapterDataList[0] }));
                    Assert.True((bool)check.Invoke(main, new object[] { ours.TripList[0].ChapterDataList[0] }));
                }

                // A .DAT recording shows the time of its records, not the file's.
                string dat = Path.Combine(card.Root, "REC.DAT");
                DateTime recorded = new DateTime(2022, 3, 3, 8, 0, 0);
                SampleCard.WriteDat(dat, recorded);
                // The file's time is set apart from the recorded time, so the assert can only pass
                // if the shown time comes from the records.
                File.SetLastWriteTime(dat, new DateTime(2021, 1, 1, 12, 0, 0));
                Assert.True(main.ReadFile(dat));
                Assert.Equal(recorded.ToString(ProgramRunner.Field<string>(main, "tabDateFormat"), ProgramRunner.Field<CultureInfo>(main, "dateTimeCultureInfo")),
                    cell("tblRec", "colRecDateString"));
                main.CloseFile();
                // Closing the last form lets ProgramRunner stop its timer and return; true ends
                // the stepping.
                main.Close();
                return true;
            });
        }

        [Fact]
        public void TripsGroupByNameInBranchOrderParkingStaysOffTheRecListAndEventsFindTheirChapters()
        {
            // No UI here: CardData parses the folder on its own, and it is disposed at the end of
            // the block.
            using (CardData data = new CardData(card.Card))
            {
                Assert.Equal(new[] { SampleCard.TRIP1, SampleCard.TRIP2 }, data.TripList.Select(t => t.TripName));
                // Chapters of a trip are ordered by their branch number.
                Assert.Equal(new[] { "202405010930N0001.MP4", "202405010930N0002.MP4" }, data.TripList[0].ChapterDataList.Select(c => c.FileName));
                // The parking trip is left out of the tab list, which is why tblRec had one row.
                Assert.Equal(new[] { SampleCard.TRIP1 }, data.TripList_Tab.Select(t => t.TripName));

                // Single throws unless exactly one entry has that status, so it also checks the
                // count.
                MoveProtectInfo g = data.MoveProtectList.Single(m => m.Detect == MoveProtectInfo.DetectStatus.G);
                MoveProtectInfo surv = data.MoveProtectList.Single(m => m.Detect == MoveProtectInfo.DetectStatus.SURV);
                // Same checks reference identity: the lookup must return the very ChapterData held
                // in TripList.
                Assert.Same(data.TripList[0].ChapterDataList[1], data.GetEventChapterData(g));
                Assert.Same(data.TripList[1].ChapterDataList[0], data.GetEventChapterData(surv));
                System.Collections.Generic.List<ChapterData> list;
                int at, start, end;
                data.GetEventChapter(g, out list, out at, out start, out end);
                // Trip 1's two chapters of 2000 ms each span 0 to 4000 ms on the time axis; the G
                // event sits at 3000, inside chapter 2.
                Assert.Equal(new[] { 2, 3000, 0, 4000 }, new[] { list.Count, at, start, end });
                data.GetAdventureChapter(data.AdvMoveProtectList[0], out list, out at, out start, out end);
                // The adventure range also covers both chapters but starts at 1000 ms; it is at
                // 1000 as well.
                Assert.Equal(new[] { 2, 1000, 1000, 4000 }, new[] { list.Count, at, start, end });
            }

            // A folder without a recorder movie (no branch number, or branch 0) gives no trip.
            string empty = Path.Combine(card.Root, "EMPTY");
            Directory.CreateDirectory(empty);
            // A copy with branch 0 must not count as a recorder movie.
            File.Copy(Path.Combine(card.Card, SampleCard.MovieName(SampleCard.TRIP1, 'N', 1)), Path.Combine(empty, SampleCard.MovieName(SampleCard.TRIP1, 'N', 0)));
            // A name without a branch number must not count either.
            File.Copy(Path.Combine(card.Card, SampleCard.MovieName(SampleCard.TRIP1, 'N', 1)), Path.Combine(empty, "CLIP.MP4"));
            // With both copies rejected, GetMoveFiles finds nothing, and CardData below builds no
            // trip.
            Assert.Empty(FileUtil.GetMoveFiles(empty));
            using (CardData data = new CardData(empty))
            {
                Assert.Empty(data.TripList);
            }
        }
    }
}
