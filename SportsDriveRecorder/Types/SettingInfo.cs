/*
 * Holds recorder settings as upper-case name-to-integer pairs and moves them between the card's
 * text setting file and the typed getters and setters. Load replaces the pairs and keeps the
 * file's first line as the header. The Get methods return null for names the file lacked, and the
 * Set methods add or overwrite pairs that Save writes back behind the fixed header. Equals
 * compares header and pairs, so a loaded copy can be checked against an edited one.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;

namespace SportsDriveRecorder.Types
{
    /// <summary>
    /// レコーダーの設定（カードの FILE_NAME_SETTING_READ を読み、FILE_NAME_SETTING_WRITE に書く）。
    /// ファイルは ASCII のテキストで、1行目がヘッダー（FileInfoData、16文字）、以降は「名前=整数」の行：
    /// <code>
    /// SDR-SETTING-0100
    /// GTRGLEVEL=45        G 検知の感度（1/100 G）
    /// GTRGCROSS=3         G 検知の回数
    /// MODANGLEON=0        取付角度補正 ON(1)/OFF(0)
    /// MODANGLE=0          取付角度
    /// QUALITY=1           画質モード
    /// BUZZACTION=1  BUZZOPERATION=1  BUZZNOCARD=1  BUZZSURV=1   ブザー（各1行）
    /// SURVON=1  SURVOFF=0  PWRMODE=0                           見守りモード ON/OFF、電源モード（各1行）
    /// SURVGSENSOR=30      見守りの感度（1/100 G）
    /// SURVACCOFF=1  SURVACCON=1                                見守り開始の遅延、反応開始時間（各1行）
    /// OPETIME=30          クイック起動の延長[秒]
    /// ADVON=0  ADVOFF=1   アドベンチャーモード ON/OFF（各1行）
    /// RECFILECNT=10       アドベンチャーの録画ファイル数
    /// DEVICETYPE=0        機種
    /// WIFIPASSINIT=1      WiFi パスワードの初期化要求（要求時のみ）
    /// </code>
    /// 無い項目は null（ダイアログは既定値のまま）。ConfigDialog が checkRange で確かめる範囲（外れた値は括弧内の既定値）：
    /// GTRGLEVEL 30～70（既定 50）、GTRGCROSS 1～5（1）、MODANGLE -45～45（0、MODANGLEON があるとき）、
    /// QUALITY 0～2（1）、BUZZ* 0～2（1）、PWRMODE 0～1（0、SURVON/SURVOFF と揃っているとき）、SURVGSENSOR 20～80（30）、
    /// SURVACCOFF 1～2（1）、OPETIME 30～180（30）、RECFILECNT 1～100（100）。
    /// </summary>
    public class SettingInfo
    {
        /// <summary>ヘッダー（この形式のファイルであることを示す）</summary>
        private const string HEADER = "SDR-SETTING-0100";

        /// <summary>
        /// Keys are stored upper-case: Load upper-cases what it reads and every Get and Set uses
        /// upper-case literals, so a lower-case key added in code would never match a loaded value.
        /// The sorted order is the order Save writes lines in.
        /// </summary>
        private readonly SortedDictionary<string, int> values = new SortedDictionary<string, int>();

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public SettingInfo()
        {
            // Set here so that an instance that is never loaded still has a non-null header and
            // can take part in Equals.
            FileInfoData = Encoding.ASCII.GetBytes(HEADER);
        }

        /// <summary>
        /// ヘッダー：新しいインスタンスは書き出すヘッダー（切り出し動画のボックスにも入る）、Load の後は読んだファイルの
        /// 1行目（空のファイルは null）。EditSetting は新しいインスタンスのものと比べて違うファイルを断る。
        /// </summary>
        public byte[] FileInfoData { get; private set; }

        #region 読み書き

        /// <summary>レコーダーの設定ファイルを読む</summary>
        public void Load_SETINF(string path)
        {
            // Only delegates to Load; both names read the same format.
            Load(path);
        }

        /// <summary>設定ファイルを読む</summary>
        public void Load(string path)
        {
            // Cleared first so that names missing from this file do not survive from an earlier
            // load.
            values.Clear();
            string[] lines = File.ReadAllLines(path, Encoding.ASCII);
            // Only trailing whitespace is trimmed from the header. A file with no lines leaves the
            // header null, and Equals is then false against anything.
            FileInfoData = lines.Length > 0 ? Encoding.ASCII.GetBytes(lines[0].TrimEnd()) : null;
            foreach (string line in lines.Skip(1))
            {
                int index = line.IndexOf('=');
                int value;
                // Lines without '=', lines with '=' first (an empty name) and lines with a
                // non-integer value are skipped silently. "OPETIME = 60" gives OPETIME 60, and a
                // later line with the same name overwrites an earlier one.
                if (index > 0 && int.TryParse(line.Substring(index + 1).Trim(), out value))
                {
                    values[line.Substring(0, index).Trim().ToUpperInvariant()] = value;
                }
            }
        }

        /// <summary>設定ファイルを書く</summary>
        public void Save(string path)
        {
            // Always writes the fixed header rather than FileInfoData, so saving a file that was
            // loaded with another header produces a file in this format.
            StringBuilder sb = new StringBuilder(HEADER).Append("\r\n");
            foreach (KeyValuePair<string, int> p in values)
            {
                sb.Append(p.Key).Append('=').Append(p.Value).Append("\r\n");
            }
            File.WriteAllText(path, sb.ToString(), Encoding.ASCII);
        }

        /// <summary>ヘッダーと全項目が等しいかどうか</summary>
        public override bool Equals(object obj)
        {
            SettingInfo other = obj as SettingInfo;
            // Both headers must be present and byte-equal, and both pair sets must be the same
            // size with every key holding the same value. Equal counts plus one-way containment
            // are enough to prove that the sets match.
            return other != null && FileInfoData != null && other.FileInfoData != null && FileInfoData.SequenceEqual(other.FileInfoData)
                && values.Count == other.values.Count && values.All(p => other.values.ContainsKey(p.Key) && other.values[p.Key] == p.Value);
        }

        /// <summary>ハッシュ値</summary>
        public override int GetHashCode()
        {
            // Only the pairs feed the hash. This stays consistent with Equals because equal
            // objects have equal pairs. Because + binds tighter than ^, each step is (h * 31 +
            // keyHash) ^ value, and the sum wraps on overflow.
            return values.Aggregate(17, (h, p) => h * 31 + p.Key.GetHashCode() ^ p.Value);
        }

        /// <summary>min 以上 max 以下かどうか</summary>
        public static bool checkRange(decimal value, decimal min, decimal max)
        {
            // Both ends are inclusive: checkRange(30, 30, 70) and checkRange(70, 30, 70) are true,
            // and 71 is false.
            return min <= value && value <= max;
        }

        /// <summary>min 以上 max 以下かどうか</summary>
        public static bool checkRange(int value, int min, int max)
        {
            return min <= value && value <= max;
        }

        private int? Get(string key)
        {
            int value;
            return values.TryGetValue(key, out value) ? value : (int?)null;
        }

        private bool? GetBool(string key)
        {
            int? value = Get(key);
            // Any non-zero stored value counts as on, so SURVON=2 reads as true. A missing key
            // gives null rather than false, so callers can keep their defaults.
            return value.HasValue ? value.Value != 0 : (bool?)null;
        }

        private void Set(string key, int value)
        {
            values[key] = value;
        }

        #endregion

        #region 項目

        public int? GetGTrgLevel() { return Get("GTRGLEVEL"); }
        public int? GetGTrgCross() { return Get("GTRGCROSS"); }
        public int? GetQualityMode() { return Get("QUALITY"); }
        public int? GetBuzzAction() { return Get("BUZZACTION"); }
        public int? GetBuzzOperation() { return Get("BUZZOPERATION"); }
        public int? GetBuzzNoCard() { return Get("BUZZNOCARD"); }
        public int? GetBuzzSurv() { return Get("BUZZSURV"); }
        public int? GetSurvGSensorX() { return Get("SURVGSENSOR"); }
        public int? GetSurvAccOffTime() { return Get("SURVACCOFF"); }
        public int? GetOpeTime() { return Get("OPETIME"); }
        public int? GetRecFileCnt() { return Get("RECFILECNT"); }
        public int? GetDeviceType() { return Get("DEVICETYPE"); }

        /// <summary>
        /// The flag and the angle are read separately, so either one can be null when the file has
        /// only the other.
        /// </summary>
        public void GetModAngle(out bool? modAngleOn, out int? modAngle)
        {
            modAngleOn = GetBool("MODANGLEON");
            modAngle = Get("MODANGLE");
        }

        public void GetSurvRec(out bool? survRecOn, out bool? survRecOff, out int? pwrMode)
        {
            survRecOn = GetBool("SURVON");
            survRecOff = GetBool("SURVOFF");
            pwrMode = Get("PWRMODE");
        }

        public void GetAdvMode(out bool? advModeOn, out bool? advModeOff)
        {
            advModeOn = GetBool("ADVON");
            advModeOff = GetBool("ADVOFF");
        }

        public void SetGTrgLevel(int value) { Set("GTRGLEVEL", value); }
        public void SetGTrgCross(int value) { Set("GTRGCROSS", value); }
        public void SetQualityMode(int value) { Set("QUALITY", value); }
        public void SetBuzzAction(int value) { Set("BUZZACTION", value); }
        public void SetBuzzOperation(int value) { Set("BUZZOPERATION", value); }
        public void SetBuzzNoCard(int value) { Set("BUZZNOCARD", value); }
        public void SetBuzzSurv(int value) { Set("BUZZSURV", value); }
        public void SetSurvGSensorX(int value) { Set("SURVGSENSOR", value); }
        public void SetSurvAccOffTime(int value) { Set("SURVACCOFF", value); }
        public void SetSurvAccOnTime(int value) { Set("SURVACCON", value); }
        public void SetOpeTime(int value) { Set("OPETIME", value); }
        public void SetRecFileCnt(int value) { Set("RECFILECNT", value); }
        public void SetWifiPass() { Set("WIFIPASSINIT", 1); }

        /// <summary>
        /// Writes both pairs together, so a saved file always has MODANGLEON and MODANGLE side by
        /// side.
        /// </summary>
        public void SetModAngle(bool on, int angle)
        {
            Set("MODANGLEON", on ? 1 : 0);
            Set("MODANGLE", angle);
        }

        public void SetSurvRec(bool on, bool off, int pwrMode)
        {
            Set("SURVON", on ? 1 : 0);
            Set("SURVOFF", off ? 1 : 0);
            Set("PWRMODE", pwrMode);
        }

        public void SetAdvMode(bool on, bool off)
        {
            Set("ADVON", on ? 1 : 0);
            Set("ADVOFF", off ? 1 : 0);
        }

        #endregion
    }
}
