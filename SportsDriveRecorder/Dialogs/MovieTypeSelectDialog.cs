/*
 * Lets the user pick one of three sources for a recording to open: a file path, a card root
 * folder, or a subfolder of the backup folder. The choice is returned through SelectMovieType and
 * the matching path property. The caller sets DirPathPC, DirPathCard and DirPathBackup before
 * showing the dialog; setting DirPathBackup fills the list and enables the backup option only when
 * subfolders exist. Browsing, entering a text box or picking a list entry checks the matching
 * radio button, so the checked type follows the field the user last worked with. OK closes the
 * dialog only when the path for the checked type is non-blank.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;

namespace SportsDriveRecorder.Dialogs
{
    /// <summary>
    /// 開く録画の選択：PC のファイル（.MP4/.DAT）、メモリーカード（ルートフォルダ）、
    /// バックアップフォルダ（DirPathBackup の下のフォルダ、新しい順）の三つから一つ。
    /// </summary>
    public partial class MovieTypeSelectDialog : Form
    {
        /// <summary>
        /// 録画の種類
        /// </summary>
        public enum MovieType
        {
            /// <summary>PC のファイル</summary>
            PC,
            /// <summary>メモリーカード</summary>
            Card,
            /// <summary>バックアップフォルダ</summary>
            Backup,
        }

        /// <summary>
        /// Holds the backup root separately from the list, which shows only folder names;
        /// SelectBackupPath joins the two back into a full path.
        /// </summary>
        private string dirPathBackup;

        public MovieTypeSelectDialog()
        {
            InitializeComponent();
            rdoPC.Text = Properties.Resources.RadioButtonMovieTypePC;
            rdoCard.Text = Properties.Resources.RadioButtonMovieTypeCard;
            rdoBackup.Text = Properties.Resources.RadioButtonMovieTypeBackup;
            btnOk.Text = Properties.Resources.ButtonOK;
            btnCancel.Text = Properties.Resources.ButtonCancel;
            Text = Properties.Resources.TitleOpen;
        }

        /// <summary>メイン画面</summary>
        public frmMain MainForm { get; set; }

        /// <summary>カードのルートフォルダ</summary>
        public string DirPathCard
        {
            get { return txtCard.Text; }
            set { txtCard.Text = value; }
        }

        /// <summary>PC のファイル</summary>
        public string DirPathPC
        {
            get { return txtPC.Text; }
            set { txtPC.Text = value; }
        }

        /// <summary>バックアップの保存先（この下のフォルダを一覧にする）</summary>
        public string DirPathBackup
        {
            get { return dirPathBackup; }
            set
            {
                dirPathBackup = value;
                lstBackup.Items.Clear();
                if (!string.IsNullOrEmpty(value) && Directory.Exists(value))
                {
                    // Lists only the last path segment of each subfolder, sorted descending
                    // without regard to case, so folders named 002 and 010 list as 010, 002.
                    lstBackup.Items.AddRange(Directory.GetDirectories(value).Select(d => Path.GetFileName(d))
                        .OrderByDescending(n => n, StringComparer.OrdinalIgnoreCase).ToArray());
                }
                // With no subfolders, or with a null, empty or missing path, the backup option is
                // disabled so it cannot be chosen with nothing to select.
                rdoBackup.Enabled = lstBackup.Items.Count > 0;
            }
        }

        /// <summary>選ばれた種類</summary>
        public MovieType SelectMovieType
        {
            // PC is the fallback when neither card nor backup is checked, including when no radio
            // button is checked at all.
            get { return rdoCard.Checked ? MovieType.Card : rdoBackup.Checked ? MovieType.Backup : MovieType.PC; }
        }

        /// <summary>選ばれたバックアップフォルダ</summary>
        public string SelectBackupPath
        {
            get
            {
                // Returns an empty string rather than null when nothing is selected, so the blank
                // check in btnOk_Click rejects it.
                return lstBackup.SelectedItem == null ? string.Empty : Path.Combine(dirPathBackup, (string)lstBackup.SelectedItem);
            }
        }

        private void btnPC_Click(object sender, EventArgs e)
        {
            rdoPC.Checked = true;
            string path = txtPC.Text.Trim();
            // Opens in the folder itself, or in the folder holding an existing file with that file
            // preselected; any other text starts from the dialog's default.
            openFileDialog.InitialDirectory = Directory.Exists(path) ? path
                : File.Exists(path) ? Path.GetDirectoryName(path) : string.Empty;
            openFileDialog.FileName = File.Exists(path) ? Path.GetFileName(path) : string.Empty;
            if (openFileDialog.ShowDialog(this) == DialogResult.OK)
            {
                txtPC.Text = openFileDialog.FileName;
            }
        }

        private void btnCard_Click(object sender, EventArgs e)
        {
            rdoCard.Checked = true;
            // Only an existing folder is passed on as the starting point.
            folderBrowserDialog.SelectedPath = Directory.Exists(txtCard.Text) ? txtCard.Text : string.Empty;
            if (folderBrowserDialog.ShowDialog(this) == DialogResult.OK)
            {
                txtCard.Text = folderBrowserDialog.SelectedPath;
            }
        }

        private void txtPC_Enter(object sender, EventArgs e)
        {
            rdoPC.Checked = true;
        }

        private void txtCard_Enter(object sender, EventArgs e)
        {
            rdoCard.Checked = true;
        }

        private void lstBackup_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (lstBackup.SelectedIndex >= 0)
            {
                rdoBackup.Checked = true;
            }
        }

        private void rdoBackup_CheckedChanged(object sender, EventArgs e)
        {
            // Switching to backup selects the first, topmost entry when none is selected, so OK
            // has a path; that selection raises SelectedIndexChanged, which only rechecks the same
            // button.
            if (rdoBackup.Checked && lstBackup.SelectedIndex < 0 && lstBackup.Items.Count > 0)
            {
                lstBackup.SelectedIndex = 0;
            }
        }

        private void lstBackup_DoubleClick(object sender, EventArgs e)
        {
            if (lstBackup.SelectedIndex >= 0)
            {
                // A double-click on an entry acts as OK and goes through the same blank-path
                // check.
                btnOk_Click(sender, e);
            }
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            string path = SelectMovieType == MovieType.PC ? DirPathPC
                : SelectMovieType == MovieType.Card ? DirPathCard : SelectBackupPath;
            // Paths are not checked for existence here; only null, empty or whitespace-only values
            // are refused, and the dialog stays open.
            if (string.IsNullOrEmpty(path) || path.Trim().Length == 0)
            {
                MessageBox.Show(this, Properties.Resources.MessageBoxChooseFileOrFolder, Text, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return;
            }
            // Setting DialogResult closes the modal dialog with OK.
            DialogResult = DialogResult.OK;
        }
    }
}
