/*
 * Describes one adventure record and parses the adventure file into a list of records ordered by
 * start time. Load splits each line on commas, drops unusable lines and normalizes the fields so
 * that CardData can match FileName against chapter names and take ChapterCount chapters from that
 * point.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;

namespace SportsDriveRecorder.Types
{
    /// <summary>
    /// アドベンチャー記録の1件。
    /// カードフォルダの CommonConst.FILE_NAME_ADVP は UTF-8 のテキストで、1行1件（空行と # で始まる行は読み飛ばす）：
    /// <code>
    /// 最初の動画のファイル名,開始日時 yyyyMMddHHmmss,チャプター数
    /// 202405011000N0001.MP4,20240501100001,2
    /// </code>
    /// 最初の動画から同じトリップのチャプターを順にチャプター数だけ取ったものが、アドベンチャーの再生リストになる。
    /// </summary>
    public class AdvMoveProtectInfo
    {
        /// <summary>最初の動画のファイル名（大文字）</summary>
        public string FileName { get; set; }

        /// <summary>開始日時</summary>
        public DateTime DateTime { get; set; }

        /// <summary>チャプター数</summary>
        public int ChapterCount { get; set; }

        /// <summary>サムネイルのパス（未作成なら null）</summary>
        public string PathThumbnail { get; internal set; }

        /// <summary>
        /// アドベンチャーファイルを読み込む（開始日時順）。ファイルが無ければ空。
        /// </summary>
        public static List<AdvMoveProtectInfo> Load(string path)
        {
            List<AdvMoveProtectInfo> ret = new List<AdvMoveProtectInfo>();
            // A missing file gives an empty list rather than an error, so a folder without
            // adventure records simply has none.
            if (!File.Exists(path))
            {
                return ret;
            }
            foreach (string line in File.ReadAllLines(path, Encoding.UTF8))
            {
                string[] v = line.Split(',');
                // Fields after the third are ignored, and a line with fewer than three fields is
                // skipped. A three-field line with a bad date or count makes ParseExact or
                // int.Parse throw, which ends the whole load.
                if (line.Trim().Length == 0 || line.StartsWith("#") || v.Length < 3)
                {
                    continue;
                }
                // The name is upper-cased to match ChapterData.FileName. The count is raised to at
                // least 1, so 0 or -3 becomes 1.
                ret.Add(new AdvMoveProtectInfo
                {
                    FileName = v[0].Trim().ToUpperInvariant(),
                    DateTime = DateTime.ParseExact(v[1].Trim(), "yyyyMMddHHmmss", CultureInfo.InvariantCulture),
                    ChapterCount = Math.Max(1, int.Parse(v[2].Trim())),
                });
            }
            // List.Sort is not stable, so records with the same start time may change order.
            ret.Sort((a, b) => a.DateTime.CompareTo(b.DateTime));
            return ret;
        }
    }
}
