/*
 * Reads the protected-event list from the card folder into MoveProtectInfo objects. Load reads the
 * whole file as UTF-8, turns each line that has at least four comma fields into one object, and
 * sorts the result by event time so callers can walk events in time order. The thumbnail path
 * stays null until it is set from inside the assembly.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;

namespace SportsDriveRecorder.Types
{
    /// <summary>
    /// 保護されたイベント（G 検知、SW 手動、SURV 駐車監視）。
    /// カードフォルダの CommonConst.FILE_NAME_PRCT は UTF-8 のテキストで、1行1イベント（空行と # で始まる行は読み飛ばす）：
    /// <code>
    /// 種別(G|SW|SURV),発生日時 yyyyMMddHHmmss,緯度,経度
    /// G,20240501093003,35681500,139767400
    /// </code>
    /// イベントは発生日時を含むチャプターに結び付く（CardData.GetEventChapterData）。緯度・経度は度×10^6 の整数。
    /// </summary>
    public class MoveProtectInfo
    {
        /// <summary>
        /// イベントの種別
        /// </summary>
        public enum DetectStatus
        {
            /// <summary>G センサー検知</summary>
            G,
            /// <summary>スイッチ（手動）</summary>
            SW,
            /// <summary>駐車監視</summary>
            SURV,
        }

        /// <summary>種別</summary>
        public DetectStatus Detect { get; set; }

        /// <summary>発生日時</summary>
        public DateTime DateTime { get; set; }

        /// <summary>緯度（度×10^6）</summary>
        public int Latitude { get; set; }

        /// <summary>経度（度×10^6）</summary>
        public int Longitude { get; set; }

        /// <summary>サムネイルのパス（未作成なら null）</summary>
        public string PathThumbnail { get; internal set; }

        /// <summary>
        /// イベントファイルを読み込む（発生日時順）。ファイルが無ければ空。
        /// </summary>
        public static List<MoveProtectInfo> Load(string path)
        {
            List<MoveProtectInfo> ret = new List<MoveProtectInfo>();
            // A missing file is not an error and gives an empty list, the same as a file with no
            // event lines.
            if (!File.Exists(path))
            {
                return ret;
            }
            foreach (string line in File.ReadAllLines(path, Encoding.UTF8))
            {
                // The line is split before the skip test because a line with fewer than four
                // fields is ignored too; fields past the fourth are ignored.
                string[] v = line.Split(',');
                if (line.Trim().Length == 0 || line.StartsWith("#") || v.Length < 4)
                {
                    continue;
                }
                // Each field is trimmed. The kind is matched ignoring case, so "g" gives G, and
                // the time must be exactly 14 digits. A field that fails to parse throws, which
                // ends the whole load with no partial list.
                ret.Add(new MoveProtectInfo
                {
                    Detect = (DetectStatus)Enum.Parse(typeof(DetectStatus), v[0].Trim(), true),
                    DateTime = DateTime.ParseExact(v[1].Trim(), "yyyyMMddHHmmss", CultureInfo.InvariantCulture),
                    Latitude = int.Parse(v[2].Trim()),
                    Longitude = int.Parse(v[3].Trim()),
                });
            }
            // List.Sort is not stable, so two events in the same second may swap relative to their
            // order in the file.
            ret.Sort((a, b) => a.DateTime.CompareTo(b.DateTime));
            return ret;
        }
    }
}
