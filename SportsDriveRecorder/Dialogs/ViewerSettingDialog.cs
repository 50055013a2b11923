/*
 * Builds a settings form whose labels, summer-time choices, buttons and title come from localized
 * resources, and exposes each setting as the selected position of a combo box. The caller sets the
 * properties before showing the form and reads them back after it closes. Every setter goes
 * through Select, so a stored value outside a combo's range selects the first entry instead of
 * throwing.
 */
using System;
using System.Windows.Forms;

namespace SportsDriveRecorder.Dialogs
{
    /// <summary>
    /// ビューワーの設定（言語、日付の形式、タイムゾーン、サマータイム、速度の単位）。
    /// 各値はコンボの選択位置（Settings.iniLanguage などと同じ番号）。
    /// 終了時の DialogResult：OK ＝ 適用して再起動、Ignore ＝ 再起動せずに適用（次の起動から反映）、
    /// Cancel ＝ 何も変えない。
    /// </summary>
    public partial class ViewerSettingDialog : Form
    {
        public ViewerSettingDialog()
        {
            InitializeComponent();
            this.lblLanguage.Text = Properties.Resources.LabelLanguage;
            this.lblDateFormat.Text = Properties.Resources.LabelDateFormat;
            this.lblTimeZone.Text = Properties.Resources.LabelTimeZone;
            this.lblSummerTime.Text = Properties.Resources.LabelSummerTime;
            // These entries are replaced in place, so the designer must already have put at least
            // two items into cmbSummerTime, or these assignments throw.
            this.cmbSummerTime.Items[0] = Properties.Resources.LabelSummerTimeOff;
            this.cmbSummerTime.Items[1] = Properties.Resources.LabelSummerTimeOn;
            this.lblSpeedMeter.Text = Properties.Resources.LabelSpeedUnit;
            this.lblNote.Text = Properties.Resources.LabelViewerSettingNote;
            this.btnOK.Text = Properties.Resources.ButtonRestartNow;
            this.btnIgnore.Text = Properties.Resources.ButtonApplyLater;
            this.btnCancel.Text = Properties.Resources.ButtonCancel;
            this.Text = Properties.Resources.TitleViewerSettings;
        }

        /// <summary>言語（LanguageType）</summary>
        public int Language
        {
            // Each getter returns SelectedIndex as it is, so it gives -1 only if nothing has been
            // selected since the designer filled the combo.
            get { return this.cmbLanguage.SelectedIndex; }
            set { Select(this.cmbLanguage, value); }
        }

        /// <summary>日付の形式（DateFormatType）</summary>
        public int DateFormat
        {
            get { return this.cmbDateFormat.SelectedIndex; }
            set { Select(this.cmbDateFormat, value); }
        }

        /// <summary>タイムゾーン（一覧の番号）</summary>
        public int TimeZone
        {
            get { return this.cmbTimeZone.SelectedIndex; }
            set { Select(this.cmbTimeZone, value); }
        }

        /// <summary>サマータイム（0：なし、1：あり）</summary>
        public int SummerTime
        {
            get { return this.cmbSummerTime.SelectedIndex; }
            set { Select(this.cmbSummerTime, value); }
        }

        /// <summary>速度の単位（SpeedMeterType）</summary>
        public int SpeedMeter
        {
            get { return this.cmbSpeedMeter.SelectedIndex; }
            set { Select(this.cmbSpeedMeter, value); }
        }

        /// <summary>呼び出し元の画面</summary>
        public frmMain MainForm { get; set; }

        /// <summary>
        /// 範囲外の値は先頭を選ぶ
        /// </summary>
        private static void Select(ComboBox combo, int index)
        {
            // With three items, 5 or -1 becomes 0 and 2 stays 2. A combo with no items still
            // receives 0, and ComboBox then throws ArgumentOutOfRangeException.
            combo.SelectedIndex = (index >= 0 && index < combo.Items.Count) ? index : 0;
        }
    }
}
