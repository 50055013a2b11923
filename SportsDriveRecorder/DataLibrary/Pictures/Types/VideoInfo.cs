/*
 * Holds one video's header fields and per-camera frames and converts them to and from the
 * line-based text kept in the MP4 box. Frames sit in one sorted dictionary per camera keyed by
 * TimeStamp, so AddFrame replaces a duplicate and readers see each camera's frames in time order.
 * ToBytes writes the header lines and then every frame, cameras in ascending order; FromBytes
 * splits each line on spaces, picks the field by its first word and feeds frame lines through
 * AddFrame.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using DataLibrary.Db.Types;

namespace DataLibrary.Pictures.Types
{
    /// <summary>
    /// 動画1本分のフレームデータ。動画末尾の "udat" ボックス（CutVideoUtility 参照）の本文で、
    /// UTF-8 のテキスト行（空白区切り、1行1項目、不明な行は読み飛ばす）：
    /// <code>
    /// VERSION 1.0.0              ファイル形式のバージョン（ResTemplId.FILE_VERSION と比較される）
    /// TERMINAL 0                 TerminalType（0 = WithoutCyro, 1 = WithCyro）
    /// RECMODE 0                  0 = 通常録画, 1 = 駐車監視, 2 = アドベンチャー
    /// START 20240501093000000    記録開始日時 yyyyMMddHHmmssfff
    /// LENGTH 2000                動画の長さ[ms]
    /// CUT 1 1 0 0 1              切り出し動画なら 1 と、焼き込み済みの 日時 速度 加速度 位置（0/1）
    /// F 0 100 20240501093000100 35681236 139767125 40 25 0.120 2 1 1
    ///   フレーム：カメラ 動画上の時刻[ms] 記録日時 緯度 経度（度×10^6）km/h MPH G 方向(IconId) GPS(0/1) 位置有効(0/1)
    /// </code>
    /// </summary>
    public class VideoInfo
    {
        /// <summary>
        /// Millisecond-precision layout shared by the START line and every frame time, for both
        /// writing and parsing.
        /// </summary>
        private const string DATE_FORMAT = "yyyyMMddHHmmssfff";

        /// <summary>カメラ毎のフレーム（キー：動画上の時刻[ms]、時刻順）</summary>
        private readonly Dictionary<int, SortedDictionary<int, VideoFrame>> frames = new Dictionary<int, SortedDictionary<int, VideoFrame>>();

        /// <summary>ファイル形式のバージョン（ボックスの無い動画は null）</summary>
        public string FileVersion { get; set; }

        /// <summary>端末種別</summary>
        public TerminalType TerminalType { get; set; }

        /// <summary>録画モード（0 = 通常, 1 = 駐車監視, 2 = アドベンチャー）</summary>
        public int RecMode { get; set; }

        /// <summary>記録開始日時</summary>
        public DateTime StartTime { get; set; }

        /// <summary>動画の長さ[ms]</summary>
        public int Length { get; set; }

        /// <summary>切り出し動画かどうか</summary>
        public bool IsCutVideo { get; set; }

        /// <summary>日時の焼き込み</summary>
        public bool IsDatetime { get; set; }

        /// <summary>速度の焼き込み</summary>
        public bool IsSpeed { get; set; }

        /// <summary>加速度の焼き込み</summary>
        public bool IsAcceleration { get; set; }

        /// <summary>位置の焼き込み</summary>
        public bool IsPoint { get; set; }

        /// <summary>
        /// フレームを追加する（同じカメラ・同じ時刻は置き換え）
        /// </summary>
        public void AddFrame(VideoFrame frame)
        {
            // A camera gets its sorted map the first time one of its frames is added.
            if (!frames.ContainsKey(frame.Camera))
            {
                frames[frame.Camera] = new SortedDictionary<int, VideoFrame>();
            }
            // Indexer assignment replaces a frame with the same camera and TimeStamp instead of
            // throwing.
            frames[frame.Camera][frame.TimeStamp] = frame;
        }

        /// <summary>
        /// カメラのフレームを時刻順で返す（キー：動画上の時刻[ms]）
        /// </summary>
        public Dictionary<int, VideoFrame> GetCameraFrames(int camera)
        {
            // The frames are the same objects held here, not copies; an unknown camera gives an
            // empty dictionary.
            Dictionary<int, VideoFrame> ret = new Dictionary<int, VideoFrame>();
            if (frames.ContainsKey(camera))
            {
                foreach (KeyValuePair<int, VideoFrame> p in frames[camera])
                {
                    ret.Add(p.Key, p.Value);
                }
            }
            return ret;
        }

        /// <summary>
        /// 指定時刻[ms]のフレームを返す。isBefore が true ならその時刻以前で最後のフレーム、false ならその時刻以後で最初のフレーム。
        /// 該当が無ければ一番近い端のフレーム、フレームが無ければ空のフレーム（位置 0、GPS なし）。
        /// </summary>
        /// <param name="camera">カメラ番号</param>
        /// <param name="frameTimeSpan">動画上の時刻[ms]</param>
        /// <param name="isBefore">以前を探すかどうか</param>
        public VideoFrame GetCameraFrames(int camera, int frameTimeSpan, bool isBefore)
        {
            SortedDictionary<int, VideoFrame> list;
            // With no frames for the camera, a blank frame is returned whose Time is StartTime
            // plus the requested offset; position, speed and GPS stay at their defaults.
            if (!frames.TryGetValue(camera, out list) || list.Count == 0)
            {
                return new VideoFrame { Camera = camera, Time = StartTime.AddMilliseconds(frameTimeSpan) };
            }
            // Both scans walk the sorted values. With frames at 0, 100 and 200, asking for 150
            // gives 100 when isBefore and 200 otherwise; asking for 250 gives 200 either way,
            // because the missing side falls back to the other.
            VideoFrame before = list.Values.LastOrDefault(f => f.TimeStamp <= frameTimeSpan);
            VideoFrame after = list.Values.FirstOrDefault(f => f.TimeStamp >= frameTimeSpan);
            return isBefore ? before ?? after : after ?? before;
        }

        /// <summary>
        /// ボックス本文（テキスト）に書き出す
        /// </summary>
        public byte[] ToBytes()
        {
            StringBuilder sb = new StringBuilder();
            // A null FileVersion writes just the key; FromBytes skips that one-word line, so the
            // version reads back as null.
            sb.Append("VERSION ").Append(FileVersion).Append('\n');
            sb.Append("TERMINAL ").Append((int)TerminalType).Append('\n');
            sb.Append("RECMODE ").Append(RecMode).Append('\n');
            sb.Append("START ").Append(StartTime.ToString(DATE_FORMAT, CultureInfo.InvariantCulture)).Append('\n');
            sb.Append("LENGTH ").Append(Length).Append('\n');
            // The five flags are written in the order FromBytes reads them: cut, date/time, speed,
            // acceleration, position.
            sb.AppendFormat("CUT {0} {1} {2} {3} {4}\n", B(IsCutVideo), B(IsDatetime), B(IsSpeed), B(IsAcceleration), B(IsPoint));
            foreach (int camera in frames.Keys.OrderBy(k => k))
            {
                foreach (VideoFrame f in frames[camera].Values)
                {
                    // The invariant culture keeps a dot as the decimal point, and G is rounded to
                    // three places, so 0.1234 is stored as 0.123; direction, GPS and
                    // position-valid sit in fields 9, 10 and 11, where FromBytes expects them.
                    sb.AppendFormat(CultureInfo.InvariantCulture, "F {0} {1} {2} {3} {4} {5} {6} {7:0.000} {8} {9} {10}\n",
                        f.Camera, f.TimeStamp, f.Time.ToString(DATE_FORMAT, CultureInfo.InvariantCulture), f.Latitude, f.Longitude,
                        f.Speed, f.SpeedMPH, f.GValue, (int)f.Ex.Direction, B(f.GPS), B(f.Ex.IsFrameEnable));
                }
            }
            return Encoding.UTF8.GetBytes(sb.ToString());
        }

        /// <summary>
        /// ボックス本文（テキスト）から読み込む
        /// </summary>
        public static VideoInfo FromBytes(byte[] data, int offset, int count)
        {
            VideoInfo info = new VideoInfo();
            using (StringReader reader = new StringReader(Encoding.UTF8.GetString(data, offset, count)))
            {
                string line;
                while ((line = reader.ReadLine()) != null)
                {
                    // Removing empty entries tolerates repeated spaces; blank lines and one-word
                    // lines are skipped.
                    string[] v = line.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
                    if (v.Length < 2)
                    {
                        continue;
                    }
                    // Unknown keys fall through and are ignored; a header key that repeats is
                    // overwritten by its later line.
                    switch (v[0])
                    {
                        case "VERSION": info.FileVersion = v[1]; break;
                        case "TERMINAL": info.TerminalType = (TerminalType)int.Parse(v[1]); break;
                        case "RECMODE": info.RecMode = int.Parse(v[1]); break;
                        case "START": info.StartTime = ParseDate(v[1]); break;
                        case "LENGTH": info.Length = int.Parse(v[1]); break;
                        case "CUT":
                            // A CUT line with fewer than six words leaves all flags false.
                            if (v.Length >= 6)
                            {
                                info.IsCutVideo = v[1] == "1";
                                info.IsDatetime = v[2] == "1";
                                info.IsSpeed = v[3] == "1";
                                info.IsAcceleration = v[4] == "1";
                                info.IsPoint = v[5] == "1";
                            }
                            break;
                        case "F":
                            // A frame line needs all twelve words; shorter lines are dropped.
                            if (v.Length >= 12)
                            {
                                VideoFrame f = new VideoFrame
                                {
                                    Camera = int.Parse(v[1]),
                                    TimeStamp = int.Parse(v[2]),
                                    Time = ParseDate(v[3]),
                                    Latitude = int.Parse(v[4]),
                                    Longitude = int.Parse(v[5]),
                                    Speed = int.Parse(v[6]),
                                    SpeedMPH = int.Parse(v[7]),
                                    GValue = double.Parse(v[8], CultureInfo.InvariantCulture),
                                    GPS = v[10] == "1",
                                };
                                // Direction and IsFrameEnable go into the VideoFrameEx that the
                                // VideoFrame initializer already created.
                                f.Ex.Direction = (global::WebMapControl.IconId)int.Parse(v[9]);
                                f.Ex.IsFrameEnable = v[11] == "1";
                                // Going through AddFrame means a repeated camera and time keeps
                                // only the last line.
                                info.AddFrame(f);
                            }
                            break;
                    }
                }
            }
            return info;
        }

        private static string B(bool value)
        {
            // Readers compare with "1", so any other token reads back as false.
            return value ? "1" : "0";
        }

        private static DateTime ParseDate(string s)
        {
            // Any text not matching the format exactly makes ParseExact throw, which ends the
            // whole FromBytes call.
            return DateTime.ParseExact(s, DATE_FORMAT, CultureInfo.InvariantCulture);
        }
    }
}
