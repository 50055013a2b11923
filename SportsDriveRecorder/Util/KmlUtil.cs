/*
 * Turns stored integer positions into degrees and writes the car camera's route as a KMZ. The list
 * overload of getVideoFrames lays the chapters end to end on one timeline to pick the frames in a
 * time window. ExportKmz passes those frames to WriteKmz, which builds KML text with a route line,
 * start and end points and an optional event point, then packs it through a temporary folder.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Security;
using System.Text;
using DataLibrary.Pictures.Types;
using SportsDriveRecorder.Types;

namespace SportsDriveRecorder.Util
{
    /// <summary>
    /// 位置の変換と、走行経路の KMZ（doc.kml を zip にしたもの）の書き出し
    /// </summary>
    public static class KmlUtil
    {
        /// <summary>
        /// 整数の位置（度×10^digits）を度にする
        /// </summary>
        public static double ConvS2D(int value, int digits)
        {
            // ConvS2D(35681500, 6) gives 35.6815.
            return value / Math.Pow(10, digits);
        }

        /// <summary>
        /// チャプターの車カメラのフレーム（時刻順）
        /// </summary>
        public static VideoFrame[] getVideoFrames(PictureData pictureData)
        {
            // Null picture data gives null rather than an empty array.
            return pictureData == null ? null : pictureData.Video.GetCameraFrames(0).Values.ToArray();
        }

        /// <summary>
        /// 再生リストの時間軸で start～end[ms] にある、位置の有効な車カメラのフレーム（時刻順）
        /// </summary>
        public static VideoFrame[] getVideoFrames(List<ChapterData> chapterDataList, int start, int end)
        {
            List<VideoFrame> ret = new List<VideoFrame>();
            // offset is where the current chapter starts on the shared timeline. It grows by every
            // chapter's FrameTimeSpan, even for chapters without picture data, so later chapters
            // stay aligned. With 60000 ms chapters, a frame at 5000 in the second chapter sits at
            // 65000.
            int offset = 0;
            foreach (ChapterData chapter in chapterDataList)
            {
                PictureData pic = chapter.GetPictureData(true);
                if (pic != null)
                {
                    foreach (KeyValuePair<int, VideoFrame> p in pic.Video.GetCameraFrames(0))
                    {
                        // Both ends of the window are inclusive, and frames whose IsFrameEnable is
                        // false are dropped.
                        if (offset + p.Key >= start && offset + p.Key <= end && p.Value.Ex.IsFrameEnable)
                        {
                            ret.Add(p.Value);
                        }
                    }
                }
                offset += chapter.FrameTimeSpan;
            }
            return ret.ToArray();
        }

        /// <summary>
        /// イベントの範囲 start～end[ms]（再生リストの時間軸）の経路とイベントの地点を KMZ に書き出す
        /// </summary>
        public static void ExportKmz(List<ChapterData> chapterDataList, int start, int end, MoveProtectInfo protectInfo, string path)
        {
            WriteKmz(getVideoFrames(chapterDataList, start, end), protectInfo, path);
        }

        /// <summary>
        /// 再生リスト全体の経路を KMZ に書き出す
        /// </summary>
        public static void ExportKmz(List<ChapterData> chapterDataList, string path)
        {
            // The range 0 to int.MaxValue covers every frame in the list.
            WriteKmz(getVideoFrames(chapterDataList, 0, int.MaxValue), null, path);
        }

        private static void WriteKmz(VideoFrame[] frames, MoveProtectInfo protectInfo, string path)
        {
            // A position of exactly 0,0 is taken as no fix and is left off both the route and the
            // end points.
            List<VideoFrame> points = frames.Where(f => f.Latitude != 0 || f.Longitude != 0).ToList();
            StringBuilder sb = new StringBuilder();
            sb.Append("<?xml version=\"1.0\" encoding=\"UTF-8\"?>\n<kml xmlns=\"http://www.opengis.net/kml/2.2\">\n<Document>\n");
            sb.Append("<name>").Append(SecurityElement.Escape(Path.GetFileNameWithoutExtension(path))).Append("</name>\n");
            sb.Append("<Placemark>\n<name>Route</name>\n<LineString>\n<tessellate>1</tessellate>\n<coordinates>\n");
            foreach (VideoFrame f in points)
            {
                sb.Append(Coordinates(f.Latitude, f.Longitude)).Append('\n');
            }
            sb.Append("</coordinates>\n</LineString>\n</Placemark>\n");
            // The first and last route points become named placemarks. A single point is written
            // twice, and an empty route gives an empty line with no placemarks.
            foreach (VideoFrame f in new[] { points.FirstOrDefault(), points.LastOrDefault() }.Where(f => f != null))
            {
                AppendPoint(sb, f.Time.ToString("yyyy/MM/dd HH:mm:ss", CultureInfo.InvariantCulture), f.Latitude, f.Longitude);
            }
            // The event point is named by kind then time, and is skipped when the event has no
            // position.
            if (protectInfo != null && (protectInfo.Latitude != 0 || protectInfo.Longitude != 0))
            {
                AppendPoint(sb, protectInfo.Detect + " " + protectInfo.DateTime.ToString("yyyy/MM/dd HH:mm:ss", CultureInfo.InvariantCulture), protectInfo.Latitude, protectInfo.Longitude);
            }
            sb.Append("</Document>\n</kml>\n");

            string folder = FileUtil.CreateTempFolder();
            try
            {
                // UTF8Encoding(false) writes no byte-order mark ahead of the XML declaration.
                string kml = FileUtil.CreateFile(new UTF8Encoding(false), folder, sb.ToString(), "doc.kml");
                FileUtil.Move(FileUtil.CreateTempArchiveFile(kml, folder, "doc.kml"), path);
            }
            finally
            {
                // The temporary folder is removed whether or not packing and moving succeed.
                Directory.Delete(folder, true);
            }
        }

        private static void AppendPoint(StringBuilder sb, string name, int latitude, int longitude)
        {
            sb.Append("<Placemark>\n<name>").Append(SecurityElement.Escape(name)).Append("</name>\n<Point><coordinates>")
                .Append(Coordinates(latitude, longitude)).Append("</coordinates></Point>\n</Placemark>\n");
        }

        private static string Coordinates(int latitude, int longitude)
        {
            // KML wants longitude first. Six decimals match the 10^6 scale, so no digits are lost,
            // and the altitude is fixed at 0.
            return string.Format(CultureInfo.InvariantCulture, "{0:0.000000},{1:0.000000},0", ConvS2D(longitude, 6), ConvS2D(latitude, 6));
        }
    }
}
