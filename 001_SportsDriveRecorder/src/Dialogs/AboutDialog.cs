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
            this.Text = "About " + CommonConst.APP_TITLE;
            this.lblTitle.Text = CommonConst.APP_TITLE;
            this.lblVersion.Text = "Version " + AppUtil.FileVerInfo.FileVersion;
        }
    }
}
