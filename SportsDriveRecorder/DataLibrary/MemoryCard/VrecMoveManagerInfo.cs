/*
 * Reads the card's chapter list into a lookup keyed by upper-cased file name, one record per
 * usable line holding the start time and position. Load returns an empty dictionary when the file
 * is absent; a line whose date or numbers do not parse makes ParseExact or int.Parse throw, which
 * ends the load.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;

namespace DataLibrary.MemoryCard
{
    /// <summary>
    /// 録画ファイルの管理情報（チャプターの記録開始日時と開始位置）。
    /// カードフォルダの CommonConst.FILE_NAME_VREC は UTF-8 のテキストで、1行1チャプター（空行と # で始まる行は読み飛ばす）：
    /// <code>
    /// ファイル名,記録開始日時 yyyyMMddHHmmss,緯度,経度
    /// 202405010930N0001.MP4,20240501093000,35681236,139767125
    /// </code>
    /// 緯度・経度は度×10^6 の整数（0,0 は位置なし）。ファイル名は大文字小文字を区別しない。
    /// </summary>
    public class VrecMoveManagerInfo
    {
        /// <summary>動画のファイル名</summary>
        public string FileName { get; private set; }

        /// <summary>記録開始日時</summary>
        public DateTime DateTime { get; private set; }

        /// <summary>緯度（度×10^6）</summary>
        public int Latitude { get; private set; }

        /// <summary>経度（度×10^6）</summary>
        public int Longitude { get; private set; }

        /// <summary>
        /// 管理ファイルを読み込む（キー：大文字のファイル名）。ファイルが無ければ空。
        /// </summary>
        public static Dictionary<string, VrecMoveManagerInfo> Load(string path)
        {
            Dictionary<string, VrecMoveManagerInfo> ret = new Dictionary<string, VrecMoveManagerInfo>();
            if (!File.Exists(path))
            {
                return ret;
            }
            foreach (string line in File.ReadAllLines(path, Encoding.UTF8))
            {
                // A line is used only when it splits into at least four fields; fields after the
                // fourth are ignored.
                string[] v = line.Split(',');
                if (line.Trim().Length == 0 || line.StartsWith("#") || v.Length < 4)
                {
                    continue;
                }
                // Upper-casing with the invariant culture makes lookups case-insensitive for
                // callers that upper-case their key the same way: "a.mp4" is stored as "A.MP4".
                VrecMoveManagerInfo info = new VrecMoveManagerInfo
                {
                    FileName = v[0].Trim().ToUpperInvariant(),
                    DateTime = DateTime.ParseExact(v[1].Trim(), "yyyyMMddHHmmss", CultureInfo.InvariantCulture),
                    Latitude = int.Parse(v[2].Trim()),
                    Longitude = int.Parse(v[3].Trim()),
                };
                // Indexer assignment lets a later line for the same file replace an earlier one
                // instead of throwing on the duplicate key.
                ret[info.FileName] = info;
            }
            return ret;
        }
    }
}
