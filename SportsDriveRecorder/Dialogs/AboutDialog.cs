/*
 * Shows the application title and the program's file version. The constructor replaces the
 * designer's fixed texts with resource strings, and it can only do so after InitializeComponent
 * has created the controls.
 */
using System.Windows.Forms;
using SportsDriveRecorder.Const;
using SportsDriveRecorder.Util;

namespace SportsDriveRecorder.Dialogs
{
    /// <summary>
    /// バージョン情報（アプリケーション名とファイルバージョン）
    /// </summary>
    public partial class AboutDialog : Form
    {
        public AboutDialog()
        {
            InitializeComponent();
            this.btnOK.Text = Properties.Resources.ButtonOK;
            this.Text = string.Format(Properties.Resources.TitleAbout, CommonConst.APP_TITLE);
            this.lblTitle.Text = CommonConst.APP_TITLE;
            this.lblVersion.Text = string.Format(Properties.Resources.LabelVersion, AppUtil.FileVerInfo.FileVersion);
        }
    }
}
