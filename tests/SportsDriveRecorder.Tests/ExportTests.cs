using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using ICSharpCode.SharpZipLib.Zip;
using SportsDriveRecorder.Tests.TestData;
using SportsDriveRecorder.Types;
using SportsDriveRecorder.Util;
using Xunit;

namespace SportsDriveRecorder.Tests
{
    [Collection("UI")]
    public class ExportTests : IClassFixture<SampleCardFolder>
    {
        private readonly SampleCardFolder card;

        public ExportTests(SampleCardFolder card)
        {
            this.card = card;
        }

        [Fact]
        public void SnapshotIsAJpegOfTheMovieSizeAndNotBlank()
        {
            string path = Path.Combine(card.Root, "snap.jpg");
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
                typeof(frmMain).GetMethod("SavePictureCapture", BindingFlags.Instance | BindingFlags.NonPublic)
                    .Invoke(main, new object[] { path, true, true, false, false });
                return true;
            });
            using (var image = new Bitmap(path))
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
                cardData.GetEventChapter(g, out List<ChapterData> chapters, out int id, out int start, out int end);
                KmlUtil.ExportKmz(chapters, start, end, g, eventKmz);
                return true;
            });
            // trip 1: chapter 1 from (LATITUDE, LONGITUDE), chapter 2 from +200, 20 frames 10 apart each
            var route = Enumerable.Range(0, 40).Select(i => Coordinate((i / 20) * 200 + (i % 20) * 10)).ToList();
            foreach (string kmz in new[] { tripKmz, eventKmz })
            {
                string kml = ReadKml(kmz);
                var line = Regex.Match(kml, "<LineString>.*?<coordinates>(.*?)</coordinates>", RegexOptions.Singleline).Groups[1].Value;
                Assert.Equal(route, line.Split(new[] { '\n' }, StringSplitOptions.RemoveEmptyEntries).ToList());
                var points = Regex.Matches(kml, "<Point><coordinates>(.*?)</coordinates>").Cast<Match>().Select(m => m.Groups[1].Value).ToList();
                var expected = new List<string> { route.First(), route.Last() };
                if (kmz == eventKmz)
                {
                    expected.Add(Coordinate(300));
                }
                Assert.Equal(expected, points);
            }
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
