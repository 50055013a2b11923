/*
 * The caller sets CardData, PathBackup, FolderName and PlayChapter before showing the dialog, and
 * OnLoad turns them into pathDest. Start checks the card folder, the folder name, that the target
 * is absent and the free space. It then builds copyList on the UI thread and passes the total byte
 * count to the BackgroundWorker. DoWork copies each file in 1 MiB chunks and reports a percentage
 * and a file name. RunWorkerCompleted closes the dialog with OK on success; on an error it deletes
 * the partial folder and lets the user retry; on a cancel it deletes the folder and closes with
 * Cancel.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using SportsDriveRecorder.Const;
using SportsDriveRecorder.Types;
using SportsDriveRecorder.Util;

namespace SportsDriveRecorder.Dialogs
{
    /// <summary>
    /// 開いているカードのバックアップ。カードフォルダ（CardData.OpenSourcePath）の録画（FileUtil.GetMoveFiles）と
    /// 管理ファイル（FILE_NAME_VREC, FILE_NAME_PRCT, FILE_NAME_ADVP）を、同じ相対パスで PathBackup/FolderName に
    /// 写す（そのフォルダはバックアップとして開ける）。全部か、再生中のトリップ（PlayChapter）だけかを選べる。
    /// 取り消しや失敗のときは作りかけのフォルダを消す。
    /// </summary>
    public partial class BackupDialog : Form
    {
        /// <summary>
        /// Cancellation is checked once per chunk, so it takes effect within 1 MiB of copying.
        /// </summary>
        private const int BUFFER_SIZE = 1024 * 1024;

        /// <summary>写すファイル（元、先）</summary>
        private List<KeyValuePair<string, string>> copyList;

        /// <summary>写し先のフォルダ</summary>
        private string pathDest;

        public BackupDialog()
        {
            InitializeComponent();
            grpScope.Text = Properties.Resources.GroupBoxBackupRecordings;
            rdoAll.Text = Properties.Resources.RadioButtonBackupAll;
            rdoTrip.Text = Properties.Resources.RadioButtonBackupPlayingTrip;
            btnStart.Text = Properties.Resources.ButtonBackUp;
            btnCancel.Text = Properties.Resources.ButtonCancel;
            Text = Properties.Resources.TitleBackup;
        }

        /// <summary>開いているカード</summary>
        public CardData CardData { get; set; }

        /// <summary>バックアップの保存先</summary>
        public string PathBackup { get; set; }

        /// <summary>バックアップのフォルダ名</summary>
        public string FolderName { get; set; }

        /// <summary>再生中のチャプター（無ければ null）</summary>
        public ChapterData PlayChapter { get; set; }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            // pathDest is computed only once, here. Null properties become empty strings, and
            // btnStart_Click checks them again for emptiness.
            pathDest = FileUtil.CombinePath(PathBackup ?? string.Empty, FolderName ?? string.Empty);
            lblDest.Text = string.Format(Properties.Resources.LabelBackupTo, pathDest);
            // The trip option needs a playing chapter that belongs to a trip. GetCopyList relies
            // on this, because it dereferences PlayChapter.Parent whenever rdoTrip is checked.
            rdoTrip.Enabled = PlayChapter != null && PlayChapter.Parent != null;
            if (rdoTrip.Enabled)
            {
                rdoTrip.Text = string.Format(Properties.Resources.RadioButtonBackupPlayingTripName, PlayChapter.Parent.TripName);
            }
        }

        private void btnStart_Click(object sender, EventArgs e)
        {
            string source = CardData == null ? null : CardData.OpenSourcePath;
            if (string.IsNullOrEmpty(source) || !Directory.Exists(source))
            {
                MessageBox.Show(this, Properties.Resources.MessageBoxCardFolderNotFound, Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            if (string.IsNullOrEmpty(PathBackup) || string.IsNullOrEmpty(FolderName) || !FileUtil.CheckInvalidFileName(FolderName)
                || !FileUtil.CheckInvalidPath(pathDest))
            {
                MessageBox.Show(this, Properties.Resources.MessageBoxBackupFolderNameInvalid, Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            // An existing folder is refused, so a backup never merges into another one. This is
            // also why DoWork opens each target with CreateNew.
            if (Directory.Exists(pathDest))
            {
                MessageBox.Show(this, string.Format(Properties.Resources.MessageBoxBackupFolderExists, pathDest), Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            // The list is built here on the UI thread because it reads rdoTrip.Checked. The worker
            // only reads copyList afterwards.
            copyList = GetCopyList(source);
            // The same total serves both the free-space check and the progress percentage.
            long total = copyList.Sum(p => new FileInfo(p.Key).Length);
            try
            {
                // Relative paths resolve against the current directory. A root that DriveInfo
                // cannot take, such as a network share, throws ArgumentException, which is caught
                // below so the copy is still tried.
                long free = new DriveInfo(Path.GetPathRoot(Path.GetFullPath(PathBackup))).AvailableFreeSpace;
                if (free < total)
                {
                    MessageBox.Show(this, Properties.Resources.MessageBoxBackupNoFreeSpace, Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
            }
            catch (ArgumentException)
            {
                // 空き容量が分からないドライブには写してみる
            }
            catch (IOException)
            {
            }

            // Start and the scope choice are locked so that a second run cannot begin. Cancel
            // stays enabled so the user can stop the copy.
            btnStart.Enabled = false;
            grpScope.Enabled = false;
            backgroundWorker.RunWorkerAsync(total);
        }

        /// <summary>
        /// 写すファイルの一覧（録画と管理ファイル）
        /// </summary>
        private List<KeyValuePair<string, string>> GetCopyList(string source)
        {
            IEnumerable<string> movies = FileUtil.GetMoveFiles(source);
            if (rdoTrip.Checked)
            {
                // Paths are compared by full path and without regard to case, so a chapter path
                // and a listed movie path that spell the same file differently still match. Only
                // movies that GetMoveFiles returned can be kept.
                HashSet<string> trip = new HashSet<string>(PlayChapter.Parent.ChapterDataList.Select(c => Path.GetFullPath(c.PathMp4)), StringComparer.OrdinalIgnoreCase);
                movies = movies.Where(m => trip.Contains(Path.GetFullPath(m)));
            }
            List<string> files = movies.ToList();
            // The management files are copied in both modes, but only those that exist in the card
            // folder's root.
            foreach (string name in new[] { CommonConst.FILE_NAME_VREC, CommonConst.FILE_NAME_PRCT, CommonConst.FILE_NAME_ADVP })
            {
                string path = FileUtil.CombinePath(source, name);
                if (File.Exists(path))
                {
                    files.Add(path);
                }
            }
            // Trailing separators are trimmed so that "D:\CARD\" and "D:\CARD" give the same
            // length. For D:\CARD\MOVIE\A.MP4 the remainder "\MOVIE\A.MP4" loses its leading
            // separator, because Path.Combine would treat it as rooted and drop pathDest. The
            // result is pathDest\MOVIE\A.MP4.
            string root = Path.GetFullPath(source).TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar);
            return files.Select(f => new KeyValuePair<string, string>(f,
                Path.Combine(pathDest, Path.GetFullPath(f).Substring(root.Length).TrimStart(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar))))
                .ToList();
        }

        private void backgroundWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            BackgroundWorker worker = (BackgroundWorker)sender;
            // At least 1 prevents a division by zero when every file is empty or the list is
            // empty.
            long total = Math.Max(1, (long)e.Argument);
            long done = 0;
            byte[] buffer = new byte[BUFFER_SIZE];
            foreach (KeyValuePair<string, string> pair in copyList)
            {
                // This creates pathDest itself and any subfolder the first time it is needed. With
                // an empty copyList, no folder is created.
                Directory.CreateDirectory(Path.GetDirectoryName(pair.Value));
                // Progress is reported before the file is opened, so the label names even a file
                // that has zero bytes.
                worker.ReportProgress((int)(done * 100 / total), Path.GetFileName(pair.Key));
                // FileShare.ReadWrite allows reading a source that another process holds open for
                // writing. CreateNew throws IOException if the target exists, and that exception
                // reaches RunWorkerCompleted as e.Error.
                using (FileStream src = new FileStream(pair.Key, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
                using (FileStream dst = new FileStream(pair.Value, FileMode.CreateNew, FileAccess.Write))
                {
                    int read;
                    while ((read = src.Read(buffer, 0, buffer.Length)) > 0)
                    {
                        // Returning here lets the using blocks close both streams, so
                        // RunWorkerCompleted can delete the partial file together with its folder.
                        if (worker.CancellationPending)
                        {
                            e.Cancel = true;
                            return;
                        }
                        dst.Write(buffer, 0, read);
                        done += read;
                        // The percentage is computed in long arithmetic: 50 MiB done of 200 MiB
                        // gives 25.
                        worker.ReportProgress((int)(done * 100 / total), Path.GetFileName(pair.Key));
                    }
                }
                // The timestamp is copied after the using blocks have closed dst, so no write that
                // is still pending can change the stamp afterwards.
                File.SetLastWriteTime(pair.Value, File.GetLastWriteTime(pair.Key));
            }
        }

        private void backgroundWorker_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            // ProgressBar.Value throws outside its 0 to 100 range, so the value is clamped first.
            progressBar.Value = Math.Max(0, Math.Min(100, e.ProgressPercentage));
            lblStatus.Text = (string)e.UserState;
        }

        private void backgroundWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            if (e.Error == null && !e.Cancelled)
            {
                progressBar.Value = 100;
                MessageBox.Show(this, Properties.Resources.MessageBoxBackupComplete, Text, MessageBoxButtons.OK, MessageBoxIcon.Information);
                // Setting DialogResult closes the modal dialog.
                DialogResult = DialogResult.OK;
                return;
            }

            // 作りかけのバックアップは残さない
            try
            {
                // This runs after both errors and cancels. pathDest was checked to be absent
                // before the copy started. A failed delete is ignored so the message and the close
                // still happen.
                if (Directory.Exists(pathDest))
                {
                    Directory.Delete(pathDest, true);
                }
            }
            catch (IOException)
            {
            }
            catch (UnauthorizedAccessException)
            {
            }
            // After an error the dialog stays open and is reset for another try. After a cancel it
            // closes.
            if (e.Error != null)
            {
                MessageBox.Show(this, e.Error.Message, Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                btnStart.Enabled = true;
                grpScope.Enabled = true;
                lblStatus.Text = string.Empty;
                progressBar.Value = 0;
            }
            else
            {
                DialogResult = DialogResult.Cancel;
            }
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            // While a copy is running, Cancel only asks the worker to stop. RunWorkerCompleted
            // closes the dialog afterwards.
            if (backgroundWorker.IsBusy)
            {
                backgroundWorker.CancelAsync();
                btnCancel.Enabled = false;
            }
            else
            {
                // btnCancel has no DialogResult of its own, so the dialog is closed here.
                DialogResult = DialogResult.Cancel;
            }
        }

        /// <summary>
        /// BackgroundWorker clears IsBusy before it raises RunWorkerCompleted, so the DialogResult
        /// set there is not blocked by this check.
        /// </summary>
        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            // 写している間は閉じずに取り消す（終わったら閉じる）
            if (backgroundWorker.IsBusy)
            {
                e.Cancel = true;
                backgroundWorker.CancelAsync();
            }
            base.OnFormClosing(e);
        }
    }
}
