/*
 * Confirms a cut-movie export. The constructor localizes the controls, shows the selected time
 * range and a description of the source, and locks the overlay choices when the source is already
 * cut. PathExport and the four check properties carry values in and out of the dialog. On OK,
 * btnOk_Click turns the typed text into a full .mp4 path, checks it, creates its folder, and
 * writes it back into the text box. Only then does it close with DialogResult.OK, so PathExport
 * returns that final path.
 */
using System;
using System.IO;
using System.Windows.Forms;
using SportsDriveRecorder.Const;
using SportsDriveRecorder.Util;

namespace SportsDriveRecorder.Dialogs
{
    /// <summary>
    /// 動画切り取りの確認。選択範囲（時間軸[ms]）と元動画の種類を表示し、保存先の MP4 と
    /// 焼き込む字幕（日時・速度・加速度・位置）を選ばせる。切り取り済みの動画は字幕を変えられない。
    /// OK：保存、Cancel：やめる、Abort（選択解除）：範囲の選択をやめる。
    /// </summary>
    public partial class ExportMovieDialog : Form
    {
        /// <summary>
        /// Fixed at construction. Each check getter ANDs its box with the negation of this flag, so
        /// a cut source always reports false even if a caller set a box to true.
        /// </summary>
        private readonly bool isCutVideo;

        public ExportMovieDialog(int selectStartSumFrameTS, int selectEndSumFrameTS, CommonConst.DispMode dispMode, bool isCutVideo, int recMode)
        {
            InitializeComponent();
            lblPath.Text = Properties.Resources.LabelSaveTo;
            grpOverlay.Text = Properties.Resources.GroupBoxOverlay;
            chkDatetime.Text = Properties.Resources.CheckBoxDatetime;
            chkSpeed.Text = Properties.Resources.SubtitlesSpeed;
            chkAcceleration.Text = Properties.Resources.SubtitlesAcceleration;
            chkPoint.Text = Properties.Resources.CheckBoxPosition;
            btnOk.Text = Properties.Resources.ButtonOK;
            btnCancel.Text = Properties.Resources.ButtonCancel;
            btnClear.Text = Properties.Resources.ButtonUnselect;
            Text = Properties.Resources.TitleCutMovie;
            this.isCutVideo = isCutVideo;
            // The two endpoints may arrive in either order, so min/max keeps the length
            // non-negative. For example, 5000 and 2000 give start 2000, end 5000 and length 3000,
            // shown as 0:00:03.000.
            int start = Math.Min(selectStartSumFrameTS, selectEndSumFrameTS);
            int end = Math.Max(selectStartSumFrameTS, selectEndSumFrameTS);
            lblRange.Text = string.Format(Properties.Resources.LabelRange, FormatSpan(start), FormatSpan(end), FormatSpan(end - start));
            // 1 selects parking and 2 selects adventure; any other value, including 0, falls
            // through to drive.
            string rec = recMode == 1 ? Properties.Resources.LabelRecModeParking : recMode == 2 ? Properties.Resources.LabelRecModeAdventure : Properties.Resources.LabelRecModeDrive;
            lblSource.Text = string.Format(Properties.Resources.LabelSourceMovie, rec,
                dispMode == CommonConst.DispMode.AllInOne ? Properties.Resources.LabelDispModeAllInOne : Properties.Resources.LabelDispModeSeparate,
                isCutVideo ? Properties.Resources.LabelSourceAlreadyCut : string.Empty);
            // Disabling the group only stops editing. The getters mask the values separately.
            grpOverlay.Enabled = !isCutVideo;
        }

        /// <summary>保存先ファイル（渡されたパスはそのフォルダ（MP4 でなければフォルダそのもの）に既定のファイル名を付けて示す）</summary>
        public string PathExport
        {
            get { return txtPath.Text; }
            // A value ending in .mp4 is reduced to its folder, and any other value is treated as a
            // folder. A new timestamped name is appended in both cases, so D:\out\a.mp4 becomes
            // D:\out plus a yyyyMMdd_HHmmss.mp4 name.
            set { txtPath.Text = FileUtil.CombinePath(FileUtil.ExtensionEquals(value, FileUtil.EXTENSION_MP4) ? Path.GetDirectoryName(value) : value, DefaultFileName()); }
        }

        /// <summary>日時を焼き込む</summary>
        public bool ChkDatetime
        {
            get { return chkDatetime.Checked && !isCutVideo; }
            set { chkDatetime.Checked = value; }
        }

        /// <summary>速度を焼き込む</summary>
        public bool ChkSpeed
        {
            get { return chkSpeed.Checked && !isCutVideo; }
            set { chkSpeed.Checked = value; }
        }

        /// <summary>加速度を焼き込む</summary>
        public bool ChkAcceleration
        {
            get { return chkAcceleration.Checked && !isCutVideo; }
            set { chkAcceleration.Checked = value; }
        }

        /// <summary>位置を焼き込む</summary>
        public bool ChkPoint
        {
            get { return chkPoint.Checked && !isCutVideo; }
            set { chkPoint.Checked = value; }
        }

        private void btnBrowse_Click(object sender, EventArgs e)
        {
            string path = txtPath.Text.Trim();
            // Empty text counts as a folder, so the picker opens with the default name. An
            // existing file path opens in that file's folder with its name.
            bool isDir = path.Length == 0 || Directory.Exists(path);
            saveFileDialog.InitialDirectory = isDir ? path : Path.GetDirectoryName(path);
            saveFileDialog.FileName = isDir ? DefaultFileName() : Path.GetFileName(path);
            if (saveFileDialog.ShowDialog(this) == DialogResult.OK)
            {
                // Only an OK result replaces the text; cancelling the picker leaves it as it was.
                txtPath.Text = saveFileDialog.FileName;
            }
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            string path = txtPath.Text.Trim();
            // An existing folder gets the default name appended. Otherwise a non-.mp4 name gets
            // .mp4 appended, so clip becomes clip.mp4 and clip.avi becomes clip.avi.mp4.
            if (Directory.Exists(path))
            {
                path = FileUtil.CombinePath(path, DefaultFileName());
            }
            else if (!FileUtil.ExtensionEquals(path, FileUtil.EXTENSION_MP4))
            {
                path += FileUtil.EXTENSION_MP4;
            }
            // The path is rejected if it has no folder part. Empty text has already become .mp4
            // here, and a bare name such as clip.mp4 has an empty directory, so both fail this
            // test. The dialog stays open.
            if (path.Length == 0 || !FileUtil.CheckInvalidPath(path) || !FileUtil.CheckInvalidFileName(Path.GetFileName(path))
                || string.IsNullOrEmpty(Path.GetDirectoryName(path)))
            {
                MessageBox.Show(this, Properties.Resources.MessageBoxInvalidSaveFileName, Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            try
            {
                // Creates any missing folders. Any exception is shown as a warning and keeps the
                // dialog open, with no OK result set.
                Directory.CreateDirectory(Path.GetDirectoryName(path));
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, ex.Message, Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            // Stores the normalized path back so the PathExport getter returns it. Setting
            // DialogResult then closes the modal dialog.
            txtPath.Text = path;
            DialogResult = DialogResult.OK;
        }

        private static string DefaultFileName()
        {
            // Local time to the second, so two exports within the same second get the same name.
            return DateTime.Now.ToString("yyyyMMdd_HHmmss") + FileUtil.EXTENSION_MP4;
        }

        private static string FormatSpan(int milliseconds)
        {
            // Negative values are clamped to 0. Hours come from TotalHours, so they are not
            // wrapped at 24; 3723004 ms gives 1:02:03.004.
            TimeSpan ts = TimeSpan.FromMilliseconds(Math.Max(0, milliseconds));
            return string.Format("{0}:{1:00}:{2:00}.{3:000}", (int)ts.TotalHours, ts.Minutes, ts.Seconds, ts.Milliseconds);
        }
    }
}
