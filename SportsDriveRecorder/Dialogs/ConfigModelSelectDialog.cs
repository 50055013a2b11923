/*
 * Reads the settings file in DirPathSetting when the dialog loads and shows the recorder model
 * found in it, enabling OK only when the file exists and could be read.
 */
using System;
using System.IO;
using System.Windows.Forms;
using DataLibrary.Db.Types;
using SportsDriveRecorder.Const;
using SportsDriveRecorder.Types;
using SportsDriveRecorder.Util;

namespace SportsDriveRecorder.Dialogs
{
    /// <summary>
    /// 設定を編集する機種の確認。DirPathSetting の設定ファイル（FILE_NAME_SETTING_READ）から機種を読んで示し、
    /// OK で続ける。ファイルが無いか読めなければ OK できない。
    /// </summary>
    public partial class ConfigModelSelectDialog : Form
    {
        public ConfigModelSelectDialog()
        {
            InitializeComponent();
            btnOk.Text = Properties.Resources.ButtonOK;
            btnCancel.Text = Properties.Resources.ButtonCancel;
            Text = Properties.Resources.TitleRecorderModel;
        }

        /// <summary>設定ファイルのあるフォルダ</summary>
        public string DirPathSetting { get; set; }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            lblFolder.Text = string.Format(Properties.Resources.LabelFolder, DirPathSetting);
            // A null folder is replaced by an empty string before the file name is combined with
            // it.
            string path = FileUtil.CombinePath(DirPathSetting ?? string.Empty, CommonConst.FILE_NAME_SETTING_READ);
            string model = null;
            try
            {
                if (File.Exists(path))
                {
                    SettingInfo info = new SettingInfo();
                    info.Load_SETINF(path);
                    int? type = info.GetDeviceType();
                    // A type value with no matching TerminalType member prints as its number. A
                    // file without a type still counts as read and leaves OK enabled.
                    model = type.HasValue ? ((TerminalType)type.Value).ToString() : Properties.Resources.LabelModelNotRecorded;
                }
            }
            catch (IOException)
            {
            }
            catch (FormatException)
            {
            }
            // model stays null when the file is missing or reading throws IOException or
            // FormatException; other exceptions are not caught here.
            lblModel.Text = model == null ? Properties.Resources.LabelNoSettingsFile : string.Format(Properties.Resources.LabelModel, model);
            btnOk.Enabled = model != null;
        }
    }
}
