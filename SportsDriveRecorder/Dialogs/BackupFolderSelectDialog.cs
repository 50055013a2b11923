/*
 * Lists the subfolders of a backup folder by name in descending order and deletes the ones the
 * user checks. Setting PathBackup fills the list, and checking items turns the delete button on or
 * off. Deleting asks for confirmation first. If the recording open in MainForm lies inside a
 * folder being deleted, it closes that recording. It then removes each folder with its contents
 * and rebuilds the list.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;

namespace SportsDriveRecorder.Dialogs
{
    /// <summary>
    /// バックアップフォルダの一覧（PathBackup の下のフォルダ、新しい順）。
    /// Cleanup：チェックしたフォルダを確認の上で削除する。開いている録画（OpenSourcePath）が
    /// 削除するフォルダの中にあれば、先に MainForm.CloseFile() で閉じる。
    /// </summary>
    public partial class BackupFolderSelectDialog : Form
    {
        /// <summary>
        /// 動作
        /// </summary>
        public enum Mode
        {
            /// <summary>バックアップの整理（削除）</summary>
            Cleanup,
        }

        /// <summary>
        /// Backing field for PathBackup; btnDelete_Click joins the checked names to it to get full
        /// folder paths.
        /// </summary>
        private string pathBackup;

        public BackupFolderSelectDialog(Mode mode)
        {
            InitializeComponent();
            btnDelete.Text = Properties.Resources.ButtonDelete;
            btnClose.Text = Properties.Resources.ButtonClose;
            if (mode == Mode.Cleanup)
            {
                Text = Properties.Resources.TitleCleanUpBackups;
                lblComment.Text = Properties.Resources.LabelCleanUpBackups;
            }
        }

        /// <summary>バックアップの保存先</summary>
        public string PathBackup
        {
            get { return pathBackup; }
            // Assigning reloads the list at once, so nothing is listed until this property is set,
            // and setting it again rebuilds the list.
            set
            {
                pathBackup = value;
                LoadList();
            }
        }

        /// <summary>メイン画面</summary>
        public frmMain MainForm { get; set; }

        /// <summary>開いている録画のパス</summary>
        public string OpenSourcePath { get; set; }

        /// <summary>
        /// 一覧を作り直す
        /// </summary>
        private void LoadList()
        {
            lstFolder.Items.Clear();
            // A null, empty or nonexistent path leaves the list empty and the delete button
            // disabled.
            if (!string.IsNullOrEmpty(pathBackup) && Directory.Exists(pathBackup))
            {
                // Only folder names are shown, sorted by ordinal case-insensitive comparison from
                // highest to lowest, so "b" comes before "A".
                lstFolder.Items.AddRange(Directory.GetDirectories(pathBackup).Select(d => Path.GetFileName(d))
                    .OrderByDescending(n => n, StringComparer.OrdinalIgnoreCase).ToArray());
            }
            UpdateButtons();
        }

        private void UpdateButtons()
        {
            btnDelete.Enabled = lstFolder.CheckedItems.Count > 0;
        }

        private void lstFolder_ItemCheck(object sender, ItemCheckEventArgs e)
        {
            // ItemCheck は状態が変わる前に来るので、変わった後の数で判定する
            int count = lstFolder.CheckedItems.Count + (e.NewValue == CheckState.Checked ? 1 : -1);
            btnDelete.Enabled = count > 0;
        }

        private void btnDelete_Click(object sender, EventArgs e)
        {
            string[] folders = lstFolder.CheckedItems.Cast<string>().Select(n => Path.Combine(pathBackup, n)).ToArray();
            // Cancel is the default button of the confirmation, so pressing Enter does not delete;
            // with nothing checked the method returns without asking.
            if (folders.Length == 0
                || MessageBox.Show(this, string.Format(Properties.Resources.MessageBoxDeleteBackupFolders, folders.Length, string.Join("\n", folders.Select(Path.GetFileName))),
                    Text, MessageBoxButtons.OKCancel, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) != DialogResult.OK)
            {
                return;
            }

            // 開いている録画が消えるフォルダにあれば先に閉じる
            if (MainForm != null && !string.IsNullOrEmpty(OpenSourcePath) && folders.Any(f => IsInFolder(OpenSourcePath, f)))
            {
                // OpenSourcePath is cleared so a second delete in the same dialog does not close
                // the file again.
                MainForm.CloseFile();
                OpenSourcePath = null;
            }

            try
            {
                // An exception on any folder ends the loop, so the remaining folders stay; the
                // message is shown and the list is still rebuilt to show what is left.
                foreach (string folder in folders)
                {
                    if (Directory.Exists(folder))
                    {
                        Directory.Delete(folder, true);
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, ex.Message, Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            LoadList();
        }

        /// <summary>
        /// path が folder そのものかその中か
        /// </summary>
        private static bool IsInFolder(string path, string folder)
        {
            // Both paths are made absolute and stripped of trailing separators, so C:\B\x\ and
            // C:\B\x compare equal.
            string p = Path.GetFullPath(path).TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar);
            string f = Path.GetFullPath(folder).TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar);
            // The separator appended to the folder keeps a sibling with a longer name from
            // matching: for folder C:\Backup\A, C:\Backup\AB\f.mp4 is not inside but
            // C:\Backup\A\f.mp4 is.
            return string.Equals(p, f, StringComparison.OrdinalIgnoreCase)
                || p.StartsWith(f + Path.DirectorySeparatorChar, StringComparison.OrdinalIgnoreCase);
        }
    }
}
