/*
 * Asks where to save a JPEG snapshot and which captions to draw on it. The constructor localizes
 * the controls, describes the source, and disables the caption group for an already-cut video.
 * PathExport and the check properties pass values in and out. On OK, btnOk_Click completes the
 * typed text into a full .JPG or .JPEG path, checks it and creates its folder. It then writes the
 * path back and closes with DialogResult.OK.
 */
using System;
using System.IO;
using System.Windows.Forms;
using SportsDriveRecorder.Const;
using SportsDriveRecorder.Util;

namespace SportsDriveRecorder.Dialogs
{
    /// <summary>
    /// スナップショットの保存。保存先の JPEG と画像に描く字幕（日時・速度・加速度・位置）を選ばせる。
    /// 切り取り済みの動画は字幕が映像に焼き込まれているので、字幕は描かない（選べない）。
    /// </summary>
    public partial class ExportPictureDialog : Form
    {
        /// <summary>
        /// Used for default names and as the suffix appended to names without a JPEG extension.
        /// .JPEG is also accepted as already being a JPEG.
        /// </summary>
        private const string EXTENSION_JPG = ".JPG";

        /// <summary>
        /// Set once. Every caption getter is forced to false while it is true, whatever the boxes
        /// hold.
        /// </summary>
        private readonly bool isCutVideo;

        public ExportPictureDialog(CommonConst.DispMode dispMode, bool isCutVideo)
        {
            InitializeComponent();
            lblPath.Text = Properties.Resources.LabelSaveTo;
            grpCaption.Text = Properties.Resources.GroupBoxCaption;
            chkDatetime.Text = Properties.Resources.CheckBoxDatetime;
            chkSpeed.Text = Properties.Resources.SubtitlesSpeed;
            chkAcceleration.Text = Properties.Resources.SubtitlesAcceleration;
            chkPoint.Text = Properties.Resources.CheckBoxPosition;
            btnOk.Text = Properties.Resources.ButtonOK;
            btnCancel.Text = Properties.Resources.ButtonCancel;
            Text = Properties.Resources.TitleSnapshot;
            this.isCutVideo = isCutVideo;
            // The second placeholder is filled only for a cut source; otherwise it gets an empty
            // string.
            lblSource.Text = string.Format(Properties.Resources.LabelSourcePicture,
                dispMode == CommonConst.DispMode.AllInOne ? Properties.Resources.LabelDispModeAllInOne : Properties.Resources.LabelDispModeSeparate,
                isCutVideo ? Properties.Resources.LabelSourceCutMovie : string.Empty);
            // Only blocks editing; the getters do the actual masking.
            grpCaption.Enabled = !isCutVideo;
        }

        /// <summary>保存先ファイル（渡されたパスはそのフォルダ（JPEG でなければフォルダそのもの）に既定のファイル名を付けて示す）</summary>
        public string PathExport
        {
            get { return txtPath.Text; }
            // A value ending in .JPG or .JPEG is reduced to its folder, and anything else is taken
            // as a folder. Either way a fresh timestamped .JPG name is appended.
            set { txtPath.Text = FileUtil.CombinePath(FileUtil.ExtensionEquals(value, EXTENSION_JPG) || FileUtil.ExtensionEquals(value, ".JPEG") ? Path.GetDirectoryName(value) : value, DefaultFileName()); }
        }

        /// <summary>日時を描く</summary>
        public bool ChkDatetime
        {
            // Stays false for a cut source, even when the box is checked.
            get { return chkDatetime.Checked && !isCutVideo; }
            set { chkDatetime.Checked = value; }
        }

        /// <summary>速度を描く</summary>
        public bool ChkSpeed
        {
            get { return chkSpeed.Checked && !isCutVideo; }
            set { chkSpeed.Checked = value; }
        }

        /// <summary>加速度を描く</summary>
        public bool ChkAcceleration
        {
            get { return chkAcceleration.Checked && !isCutVideo; }
            set { chkAcceleration.Checked = value; }
        }

        /// <summary>位置を描く</summary>
        public bool ChkPoint
        {
            get { return chkPoint.Checked && !isCutVideo; }
            set { chkPoint.Checked = value; }
        }

        private void btnBrowse_Click(object sender, EventArgs e)
        {
            string path = txtPath.Text.Trim();
            // Empty text or an existing folder opens the picker with the default name. A file path
            // opens in its folder with its current name.
            bool isDir = path.Length == 0 || Directory.Exists(path);
            saveFileDialog.InitialDirectory = isDir ? path : Path.GetDirectoryName(path);
            saveFileDialog.FileName = isDir ? DefaultFileName() : Path.GetFileName(path);
            if (saveFileDialog.ShowDialog(this) == DialogResult.OK)
            {
                txtPath.Text = saveFileDialog.FileName;
            }
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            string path = txtPath.Text.Trim();
            // An existing folder gets the default name appended. Otherwise a name without .JPG or
            // .JPEG gets .JPG appended, so shot.jpeg is kept and shot.png becomes shot.png.JPG.
            if (Directory.Exists(path))
            {
                path = FileUtil.CombinePath(path, DefaultFileName());
            }
            else if (!FileUtil.ExtensionEquals(path, EXTENSION_JPG) && !FileUtil.ExtensionEquals(path, ".JPEG"))
            {
                path += EXTENSION_JPG;
            }
            // A name with no folder part is refused, as are empty input (now .JPG) and a bare file
            // name. The dialog stays open.
            if (path.Length == 0 || !FileUtil.CheckInvalidPath(path) || !FileUtil.CheckInvalidFileName(Path.GetFileName(path))
                || string.IsNullOrEmpty(Path.GetDirectoryName(path)))
            {
                MessageBox.Show(this, Properties.Resources.MessageBoxInvalidSaveFileName, Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            try
            {
                // Failure to create the folder is shown with the exception text, and the dialog is
                // not closed.
                Directory.CreateDirectory(Path.GetDirectoryName(path));
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, ex.Message, Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            // Makes PathExport return the completed path before DialogResult closes the dialog.
            txtPath.Text = path;
            DialogResult = DialogResult.OK;
        }

        private static string DefaultFileName()
        {
            // Stamped to the second in local time; saves within one second share a name.
            return DateTime.Now.ToString("yyyyMMdd_HHmmss") + EXTENSION_JPG;
        }
    }
}
