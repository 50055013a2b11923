/*
 * Downloads the published latest version in the background and compares it with the running
 * program's file version. Start hands the configured URL to a WebClient. Its completion handler
 * disposes the client, parses the first line into LatestVersion and only then raises
 * DownloadFileCompleted, so subscribers can call IsNewVersion at that point. Until a download
 * succeeds, IsNewVersion answers true, so a failed check never reports an update.
 */
using System;
using System.Diagnostics;
using System.Net;
using DataLibrary.Util;

namespace SportsDriveRecorder.Util
{
    /// <summary>
    /// 最新バージョンの確認。
    /// Settings.versionCheckUrl（http(s)://、file:// など WebClient が読めるもの）のテキストの最初の行を
    /// 最新のファイルバージョン（例 "1.2.0.0"）として裏で読み込み、読めたときだけ DownloadFileCompleted を
    /// Start を呼んだスレッド（UI スレッド）で通知する。URL が空、読めない、形式が違うときは何も通知しない。
    /// </summary>
    public class VersionCheck
    {
        /// <summary>
        /// バージョン情報の読み込み完了
        /// </summary>
        public delegate void DownloadFileCompletedHandler(VersionCheck sender);

        /// <summary>バージョン情報を読み込んだ（失敗時は通知しない）</summary>
        public event DownloadFileCompletedHandler DownloadFileCompleted;

        /// <summary>
        /// 設定の URL で確認する
        /// </summary>
        public VersionCheck()
        {
            this.Url = Properties.Settings.Default.versionCheckUrl;
        }

        /// <summary>バージョン情報の URL</summary>
        public string Url { get; private set; }

        /// <summary>読み込んだ最新バージョン（未読込は null）</summary>
        public Version LatestVersion { get; private set; }

        /// <summary>
        /// 裏で読み込みを始める。完了は Start を呼んだスレッドの同期コンテキストで通知される
        /// </summary>
        public void Start()
        {
            // A blank URL skips the check entirely, and LatestVersion stays null.
            if (string.IsNullOrWhiteSpace(this.Url))
            {
                return;
            }

            WebClient client = new WebClient();
            client.DownloadStringCompleted += this.client_DownloadStringCompleted;
            try
            {
                client.DownloadStringAsync(new Uri(this.Url));
            }
            catch (Exception ex)
            {
                // If the download never starts (for example, new Uri rejects a malformed URL), the
                // completion handler that would dispose the client never runs, so it is disposed
                // here.
                client.Dispose();
                new Loggers().Warn(string.Format("{0} {1}", Loggers.GetMethodName(), ex.Message));
            }
        }

        /// <summary>
        /// 指定のバージョンが最新か（読み込んだバージョン以上なら true）。
        /// false のとき、より新しいバージョンが公開されている。未読込なら true
        /// </summary>
        public bool IsNewVersion(FileVersionInfo fileVersionInfo)
        {
            if (this.LatestVersion == null || fileVersionInfo == null)
            {
                return true;
            }

            Version current = new Version(fileVersionInfo.FileMajorPart, fileVersionInfo.FileMinorPart,
                fileVersionInfo.FileBuildPart, fileVersionInfo.FilePrivatePart);
            return Normalize(current).CompareTo(Normalize(this.LatestVersion)) >= 0;
        }

        /// <summary>
        /// Undefined parts (-1 in Version) become 0, so a latest of "1.2" compares equal to
        /// 1.2.0.0.
        /// </summary>
        private static Version Normalize(Version v)
        {
            return new Version(v.Major, v.Minor, Math.Max(v.Build, 0), Math.Max(v.Revision, 0));
        }

        private void client_DownloadStringCompleted(object sender, DownloadStringCompletedEventArgs e)
        {
            ((WebClient)sender).Dispose();
            if (e.Cancelled || e.Error != null)
            {
                if (e.Error != null)
                {
                    new Loggers().Warn(string.Format("{0} {1}", Loggers.GetMethodName(), e.Error.Message));
                }
                return;
            }

            string text = (e.Result ?? string.Empty).Trim();
            int end = text.IndexOfAny(new[] { '\r', '\n' });
            Version version;
            // Text that TryParse rejects, such as "1" or "v1.3", returns silently and keeps any
            // earlier LatestVersion.
            if (!Version.TryParse(end < 0 ? text : text.Substring(0, end).Trim(), out version))
            {
                return;
            }

            this.LatestVersion = version;
            this.DownloadFileCompleted?.Invoke(this);
        }
    }
}
