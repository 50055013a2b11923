/*
 * Holds the constants shared across the application: window title formats built from APP_TITLE,
 * default folders, card file names and name patterns, per-file recording spans and size, and the
 * enums for playback state, list type and display mode. The static readonly folder paths are
 * computed once per process from the user's documents folder and the system temp folder.
 * DIR_PATH_TMP ends in Path.GetRandomFileName(), so each run gets a different temp folder, and
 * DIR_PATH_FONT, built from it, changes with it. The FMT_ strings take the movie path as argument
 * {0} of string.Format. Both movie name layouts are 17 characters before ".MP4", letter first
 * (N2024050109300001) or digits first (202405010930N0001), so both also match
 * PATTERN_MOVE_REGEX_DIR. That pattern allows an optional leading separator and any number of
 * folder segments, with either slash or backslash.
 */
using System;
using System.IO;

namespace SportsDriveRecorder.Const
{
    /// <summary>
    /// アプリケーション共通の定数
    /// </summary>
    public static class CommonConst
    {
        #region アプリケーション

        /// <summary>アプリケーション名（メッセージの {0} とタイトルに使う）</summary>
        public const string APP_TITLE = "Sports Drive Recorder Viewer";

        /// <summary>ダウンロードサイト（ヘルプ）</summary>
        public const string URL_DOWNLOAD_SITE = "https://www.example.com/sportsdriverecorder/";

        /// <summary>画面タイトル（未再生）</summary>
        public const string FMT_FORM_TITLE_DEFAULT = APP_TITLE;

        /// <summary>画面タイトル（録画再生中、{0}：動画のパス）</summary>
        public const string FMT_FORM_TITLE_MOVIE = APP_TITLE + " - {0}";

        /// <summary>画面タイトル（イベント・駐車監視・アドベンチャー再生中、{0}：動画のパス）</summary>
        public const string FMT_FORM_TITLE_EVENT = APP_TITLE + " - [Event] {0}";

        #endregion

        #region フォルダ

        /// <summary>共通アプリケーションデータの下の会社名フォルダ</summary>
        public static readonly string DIR_PATH_COMPANY_NAME = "SportsDriveRecorder";

        /// <summary>PC のファイルを開くときの既定フォルダ</summary>
        public static readonly string DIR_PATH_FILEPC = Environment.GetFolderPath(Environment.SpecialFolder.MyDocuments);

        /// <summary>スナップショットの既定の保存先</summary>
        public static readonly string DIR_PATH_SNAPSHOT = Path.Combine(DIR_PATH_FILEPC, DIR_PATH_COMPANY_NAME, "SnapShot");

        /// <summary>切り出した動画の既定の保存先</summary>
        public static readonly string DIR_PATH_CUT = Path.Combine(DIR_PATH_FILEPC, DIR_PATH_COMPANY_NAME, "Cut");

        /// <summary>Google Earth 用 KMZ の既定の保存先</summary>
        public static readonly string DIR_PATH_GOOGLEEARTH = Path.Combine(DIR_PATH_FILEPC, DIR_PATH_COMPANY_NAME, "GoogleEarth");

        /// <summary>バックアップの既定の保存先</summary>
        public static readonly string DIR_PATH_BACKUP = Path.Combine(DIR_PATH_FILEPC, DIR_PATH_COMPANY_NAME, "Backup");

        /// <summary>一時フォルダ（起動ごとに別。終了時に Settings.pathPrevTmp へ保存し、次の起動で削除する）</summary>
        public static readonly string DIR_PATH_TMP = Path.Combine(Path.GetTempPath(), DIR_PATH_COMPANY_NAME, Path.GetRandomFileName());

        /// <summary>埋め込みフォントを書き出すフォルダ（一時フォルダの下）</summary>
        public static readonly string DIR_PATH_FONT = Path.Combine(DIR_PATH_TMP, "Font");

        /// <summary>カードのルートから動画と管理ファイルのあるフォルダまで</summary>
        public static readonly string DIR_PATH_CARD_SUBDIR = "DRIVEREC";

        #endregion

        #region ファイル

        /// <summary>レコーダーの設定ファイル（読込）</summary>
        public const string FILE_NAME_SETTING_READ = "SETTING.DAT";

        /// <summary>レコーダーの設定ファイル（書込）</summary>
        public const string FILE_NAME_SETTING_WRITE = "SETTING.DAT";

        /// <summary>チャプターの管理ファイル（大文字）</summary>
        public const string FILE_NAME_VREC = "VREC.TXT";

        /// <summary>保護イベントの管理ファイル（大文字）</summary>
        public const string FILE_NAME_PRCT = "PRCT.TXT";

        /// <summary>アドベンチャーの管理ファイル（大文字）</summary>
        public const string FILE_NAME_ADVP = "ADVP.TXT";

        /// <summary>動画の検索パターン</summary>
        public const string PATTERN_MOVE = "*.MP4";

        /// <summary>
        /// 検索したフォルダからの相対パス：フォルダ自身か下位フォルダにある動画
        /// （ファイル名は英大文字・数字の17文字＋.MP4）
        /// </summary>
        public const string PATTERN_MOVE_REGEX_DIR = @"^[\\/]?(?:[^\\/]+[\\/])*[0-9A-Z]{17}\.MP4$";

        /// <summary>動画名：先頭1文字＋トリップ名（数字12桁）＋枝番4桁（例 N2024050109300001.MP4）</summary>
        public const string PATTERN_MOVE_REGEX_FILE = @"^[A-Z][0-9]{12}[0-9]{4}\.MP4$";

        /// <summary>動画名：トリップ名（数字12桁）＋種別1文字＋枝番4桁（例 202405010930N0001.MP4）</summary>
        public const string PATTERN_MOVE_REGEX_FILE2 = @"^[0-9]{12}[A-Z][0-9]{4}\.MP4$";

        /// <summary>記録ファイル名：トリップ名（数字12桁）＋種別1文字＋枝番4桁の .DAT</summary>
        public const string PATTERN_MOVE_REGEX_INFO = @"^[0-9]{12}[A-Z][0-9]{4}\.DAT$";

        #endregion

        #region 記録

        /// <summary>1ファイルの記録時間[ms]（ハイクオリティ）</summary>
        public const int REC_SPAN_HIGH_QUALITY = 30000;

        /// <summary>1ファイルの記録時間[ms]（スタンダード）</summary>
        public const int REC_SPAN_NOMAL = 60000;

        /// <summary>1ファイルの記録時間[ms]（ロングタイム）</summary>
        public const int REC_SPAN_LONG = 120000;

        /// <summary>1ファイルの大きさ[MB]</summary>
        public const int MOVE_FILE_SIZE = 64;

        #endregion

        #region 列挙

        /// <summary>
        /// 再生状態
        /// </summary>
        public enum PlayStatus
        {
            /// <summary>何も開いていない</summary>
            None = 0,
            /// <summary>開いた直後</summary>
            Init,
            /// <summary>再生中</summary>
            Play,
            /// <summary>一時停止中</summary>
            Pause,
            /// <summary>停止</summary>
            Stop,
            /// <summary>エラー</summary>
            Error,
        }

        /// <summary>
        /// 再生している一覧の種類
        /// </summary>
        public enum PlayType
        {
            /// <summary>
            /// The values are implicit, so Movie is 0, Event 1, Surveillance 2 and Adventure 3.
            /// Inserting or reordering members changes these integers for any code that casts or
            /// compares them numerically.
            /// </summary>
            Movie,
            Event,
            Surveillance,
            Adventure,
        }

        /// <summary>
        /// 表示モード（TerminalType.WithoutCyro は Separate）
        /// </summary>
        public enum DispMode
        {
            /// <summary>
            /// Implicit values: Separate is 0 and AllInOne is 1, so Separate is also the
            /// default(DispMode).
            /// </summary>
            Separate,
            AllInOne,
        }

        #endregion
    }
}
