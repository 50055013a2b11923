using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using ICSharpCode.SharpZipLib.Zip;
using SportsDriveRecorder.Const;
using SportsDriveRecorder.Dialogs;
using SportsDriveRecorder.Tests.TestData;
using SportsDriveRecorder.Types;
using SportsDriveRecorder.Util;
using Xunit;

namespace SportsDriveRecorder.Tests
{
    [Collection("UI")]
    public class ExportTests : IClassFixture<SampleCardFixture>
    {
        private readonly SampleCardFixture card;

        public ExportTests(SampleCardFixture card)
        {
            this.card = card;
        }

        [Fact]
        public void TwoSnapshotsWithTheDialogsDefaultsAreTwoJpegsOfTheMovieSizeAndNotBlank()
        {
            // The default folder of a first start is not there yet; each snapshot then offers a new name in it.
            string folder = Path.Combine(card.Root, "SnapShot");
            var paths = new List<string>();
            bool moved = false;
            card.Run((main, panel) =>
            {
                if (!moved)
                {
                    panel.Value = 2500;
                    moved = true;
                }
                // chapter 2 at 500 ms: its new player decodes the paused frame on its own thread
                using (Bitmap frame = ProgramRunner.Field<PlayMovieFilter>(panel, "filter").GetCurrentImage())
                {
                    if (frame == null) { return false; }
                }
                // as btnSave_Click fills the dialog: the last snapshot's path; then OK
                for (int i = 0; i < 2; i++)
                {
                    System.Threading.Thread.Sleep(i * 1000);
                    var dialog = new ExportPictureDialog(CommonConst.DispMode.Separate, false) { PathExport = paths.LastOrDefault() ?? folder };
                    typeof(ExportPictureDialog).GetMethod("btnOk_Click", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(dialog, new object[] { null, null });
                    paths.Add(dialog.PathExport);
                    typeof(frmMain).GetMethod("SavePictureCapture", BindingFlags.Instance | BindingFlags.NonPublic)
                        .Invoke(main, new object[] { dialog.PathExport, true, true, false, false });
                }
                return true;
            });
            Assert.Equal(paths.OrderBy(p => p), Directory.GetFiles(folder).OrderBy(p => p));
            Assert.Equal(2, paths.Distinct().Count());
            using (var image = new Bitmap(paths[1]))
            {
                Assert.Equal(ImageFormat.Jpeg.Guid, image.RawFormat.Guid);
                Assert.Equal(new Size(320, 180), image.Size);
                var colours = new HashSet<int>();
                for (int x = 0; x < image.Width; x += 8)
                {
                    for (int y = 0; y < image.Height; y += 8)
                    {
                        Color c = image.GetPixel(x, y);
                        colours.Add((c.R / 32 << 6) | (c.G / 32 << 3) | c.B / 32);
                    }
                }
                // testsrc: colour bars, a gradient and a counter
                Assert.True(colours.Count > 10, colours.Count + " colours");
            }
        }

        [Fact]
        public void KmzOfATripAndOfAnEventHoldTheRouteInOrder()
        {
            string tripKmz = Path.Combine(card.Root, "trip.kmz"), eventKmz = Path.Combine(card.Root, "event.kmz");
            card.Run((main, panel) =>
            {
                // the calls btnGoogleEarth_Click makes for a trip and for an event
                KmlUtil.ExportKmz(panel.ChapterDataList, tripKmz);
                CardData cardData = ProgramRunner.Field<CardData>(main, "cardData");
                MoveProtectInfo g = cardData.MoveProtectList.First(m => m.DateTime == SampleCard.Trip1Start.AddSeconds(3));
                cardData.GetEventChapter(g, out List<ChapterData> chapters, out int id, out _, out _);
                // An event's own range (10 s each side) holds this 4 s trip whole: here it gets a part of it, from
                // 1.5 s before the event (frame 15 of chapter 1) to 0.5 s after (frame 15 of chapter 2).
                KmlUtil.ExportKmz(chapters, id - 1500, id + 500, g, eventKmz);
                return true;
            });
            List<string> Line(string kml) => Regex.Match(kml, "<LineString>.*?<coordinates>(.*?)</coordinates>", RegexOptions.Singleline)
                .Groups[1].Value.Split(new[] { '\n' }, StringSplitOptions.RemoveEmptyEntries).ToList();
            List<string> Points(string kml) => Regex.Matches(kml, "<Point><coordinates>(.*?)</coordinates>").Cast<Match>().Select(m => m.Groups[1].Value).ToList();

            // trip 1: chapter 1 from (LATITUDE, LONGITUDE), chapter 2 from +200, 20 frames 100 ms and 10 apart each
            var route = Enumerable.Range(0, 40).Select(i => Coordinate((i / 20) * 200 + (i % 20) * 10)).ToList();
            string trip = ReadKml(tripKmz);
            Assert.Equal(route, Line(trip));
            Assert.Equal(new List<string> { route.First(), route.Last() }, Points(trip));

            // the event: the frames before and after its range are left out, both ends are kept
            var part = route.GetRange(15, 21);
            string ev = ReadKml(eventKmz);
            Assert.Equal(part, Line(ev));
            Assert.Equal(new List<string> { part.First(), part.Last(), Coordinate(300) }, Points(ev));
        }

        private static string Coordinate(int offset)
        {
            return string.Format(System.Globalization.CultureInfo.InvariantCulture, "{0:0.000000},{1:0.000000},0",
                (SampleCard.LONGITUDE + offset) / 1e6, (SampleCard.LATITUDE + offset) / 1e6);
        }

        private static string ReadKml(string kmz)
        {
            using (var zip = new ZipFile(kmz))
            {
                ZipEntry entry = zip.Cast<ZipEntry>().Single(e => e.Name.EndsWith(".kml"));
                using (var reader = new StreamReader(zip.GetInputStream(entry)))
                {
                    return reader.ReadToEnd();
                }
            }
        }
    }
}
