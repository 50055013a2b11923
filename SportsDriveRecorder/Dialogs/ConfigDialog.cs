/*
 * Settings dialog that shows a settings record in controls and writes the edited values back to a
 * settings file. On Load it fills the lookup tables behind the combo boxes, resets every control
 * through Init, and then, if SettingInfo was set, copies each readable, in-range value into its
 * control. Paired track bars and numeric boxes mirror each other through their ValueChanged
 * handlers, and the sensitivity pairs use an inverted scale. The quality combo and the memory
 * track bar both drive the computed size and time labels. OK builds a fresh SettingInfo from the
 * controls, saves it under DefaultDirPath, reads it back, and closes with OK only if the read-back
 * copy is equal.
 */
using System;
using System.IO;
using System.Windows.Forms;
using DataLibrary.Util;
using SportsDriveRecorder.Const;
using SportsDriveRecorder.Controls;
using SportsDriveRecorder.Properties;
using SportsDriveRecorder.Types;
using SportsDriveRecorder.Util;

namespace SportsDriveRecorder.Dialogs
{
    /// <summary>
    /// 動作設定ダイアログ
    /// </summary>
    public partial class ConfigDialog : CustomDialog
    {
        /// <summary>
        /// Dashcam.exeがあるフォルダ
        /// </summary>
        private string defaultDirPath;

        /// <summary>
        /// 設定情報
        /// </summary>
        private SettingInfo settingInfo;

        /// <summary>
        /// 1ファイルあたりの記録時間(アドベンチャー・ハイクオリティ)
        /// </summary>
        private readonly int ADV_TIME_PER_FILE_HIGH = CommonConst.REC_SPAN_HIGH_QUALITY / 1000;

        /// <summary>
        /// 1ファイルあたりの記録時間(アドベンチャー・スタンダード)
        /// </summary>
        private readonly int ADV_TIME_PER_FILE_STANDARD = CommonConst.REC_SPAN_NOMAL / 1000;

        /// <summary>
        /// 1ファイルあたりの記録時間(アドベンチャー・ロングタイム)
        /// </summary>
        private readonly int ADV_TIME_PER_FILE_LONG = CommonConst.REC_SPAN_LONG / 1000;

        /// <summary>
        /// 「標準」選択時の反応度わり振り
        /// </summary>
        private readonly decimal SENSOR_NORMAL = 0.50M;

        /// <summary>
        /// 「高い」選択時の反応度わり振り
        /// </summary>
        private readonly decimal SENSOR_HIGH = 0.45M;

        /// <summary>
        /// 「標準」選択時の反応度わり振り(見守り)
        /// </summary>
        private readonly decimal SUR_SENSOR_NORMAL = 0.30M;

        /// <summary>
        /// 「高い」選択時の反応度わり振り(見守り)
        /// </summary>
        private readonly decimal SUR_SENSOR_HIGH = 0.20M;

        /// <summary>
        /// Dashcam.exeがあるフォルダを取得・設定します
        /// </summary>
        public string DefaultDirPath
        {
            // btnOK_Click joins this folder with CommonConst.FILE_NAME_SETTING_WRITE to get the
            // path it writes. It is read only when the user confirms OK, so it must be set before
            // then.
            get
            {
                return this.defaultDirPath;
            }

            set
            {
                this.defaultDirPath = value;
            }
        }

        /// <summary>
        /// 設定情報を取得・設定します
        /// </summary>
        public SettingInfo SettingInfo
        {
            // Load reads this record to fill the controls; if it is still null when Load runs, the
            // controls keep Init's defaults. OK writes a new SettingInfo and leaves this one
            // unchanged.
            get
            {
                return this.settingInfo;
            }

            set
            {
                this.settingInfo = value;
            }
        }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public ConfigDialog()
        {
            // This must run first: it creates the controls, the DataSet and the empty tables that
            // the loop below rebinds.
            this.InitializeComponent();
            // Mono's ListControl does not follow a "Table.Column" member into the DataSet: bind each combo to
            // its table by column name instead (the same rows and values on Windows).
            foreach (ComboBox cmb in new[] { this.cmbQuality, this.cmbBuzzerAction, this.cmbBuzzerOperation,
                this.cmbBuzzerNoCard, this.cmbBuzzerSurveillance, this.cmbPwrMode, this.cmbSurvStartDelay })
            {
                // Each designer member has the form "Table.Column". For example, "Quality.Name"
                // splits into table "Quality" and column "Name", and "Quality.Id" into "Quality"
                // and "Id".
                string[] display = cmb.DisplayMember.Split('.'), value = cmb.ValueMember.Split('.');
                // The source is cleared before the bare column names are assigned, so those names
                // are never applied while the whole DataSet is still the source.
                cmb.DataSource = null;
                cmb.DisplayMember = display[1];
                cmb.ValueMember = value[1];
                // The table comes from the ValueMember prefix and is bound last, after both member
                // names are in place.
                cmb.DataSource = this.dataSet.Tables[value[0]];
            }
        }

        /// <summary>
        /// 画面ロード
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="e">e</param>
        private void ConfigDialog_Load(object sender, EventArgs e)
        {
            // VendorConstと同一か要注意!!
            if (this.tblBuzzerAction.Rows.Count == 0)
            {
                // Rows are added only while the table is empty, so running Load again cannot
                // duplicate options. SelectedValue reads and writes the Id column, so 0, 1 and 2
                // are the values saved for this buzzer setting.
                this.tblBuzzerAction.Rows.Add(new object[] { 0, Resources.SETINFO_BUZZER_LOW });
                this.tblBuzzerAction.Rows.Add(new object[] { 1, Resources.SETINFO_BUZZER_HIGH });
                this.tblBuzzerAction.Rows.Add(new object[] { 2, Resources.SETINFO_BUZZER_OFF });
            }

            // VendorConstと同一か要注意!!
            if (this.tblBuzzerOperation.Rows.Count == 0)
            {
                // Same three Ids as the action buzzer table; Init and every failing read fall back
                // to Id 1.
                this.tblBuzzerOperation.Rows.Add(new object[] { 0, Resources.SETINFO_BUZZER_LOW });
                this.tblBuzzerOperation.Rows.Add(new object[] { 1, Resources.SETINFO_BUZZER_HIGH });
                this.tblBuzzerOperation.Rows.Add(new object[] { 2, Resources.SETINFO_BUZZER_OFF });
            }

            // VendorConstと同一か要注意!!
            if (this.tblBuzzerNoCard.Rows.Count == 0)
            {
                this.tblBuzzerNoCard.Rows.Add(new object[] { 0, Resources.SETINFO_BUZZER_LOW });
                this.tblBuzzerNoCard.Rows.Add(new object[] { 1, Resources.SETINFO_BUZZER_HIGH });
                this.tblBuzzerNoCard.Rows.Add(new object[] { 2, Resources.SETINFO_BUZZER_OFF });
            }

            // VendorConstと同一か要注意!!
            if (this.tblBuzzerSurveillance.Rows.Count == 0)
            {
                this.tblBuzzerSurveillance.Rows.Add(new object[] { 0, Resources.SETINFO_BUZZER_LOW });
                this.tblBuzzerSurveillance.Rows.Add(new object[] { 1, Resources.SETINFO_BUZZER_HIGH });
                this.tblBuzzerSurveillance.Rows.Add(new object[] { 2, Resources.SETINFO_BUZZER_OFF });
            }

            // VendorConstと同一か要注意!!
            if (this.tblQuality.Rows.Count == 0)
            {
                // Quality Ids 0, 1 and 2 are also the cases that ChangeMemoryAllocation maps to
                // the high, standard and long per-file times.
                this.tblQuality.Rows.Add(new object[] { 0, Resources.SETINFO_PIC_Q_HIGH });
                this.tblQuality.Rows.Add(new object[] { 1, Resources.SETINFO_PIC_Q_STANDARD });
                this.tblQuality.Rows.Add(new object[] { 2, Resources.SETINFO_PIC_Q_LONG });
            }

            if (this.tblSurvStartDelay.Rows.Count == 0)
            {
                // Delay Ids start at 1, matching the 1-to-2 range checked when loading and the 1
                // selected by Init and by cmbPwrMode_SelectedIndexChanged.
                this.tblSurvStartDelay.Rows.Add(new object[] { 1, Resources.SETINFO_SURV_TIME_1 });
                this.tblSurvStartDelay.Rows.Add(new object[] { 2, Resources.SETINFO_SURV_TIME_2 });
            }

            // VendorConstと同一か要注意!!
            if (this.tblPower.Rows.Count == 0)
            {
                // Power Id 0 disables the quick wake-up box and Id 1 enables it. Only Id 1 makes
                // OK write the wake-up time.
                this.tblPower.Rows.Add(new object[] { 0, Resources.SETINFO_PWR_SAVING });
                this.tblPower.Rows.Add(new object[] { 1, Resources.SETINFO_PWR_QUICK });
            }

            // Init runs after the tables are filled because it selects combo items by Id. It sets
            // every default, so any value below that is missing or out of range leaves that
            // default in place.
            this.Init();

            // With no record, the dialog shows only defaults. Each field below has its own try, so
            // a failing getter resets just that control; the outer catch handles anything else,
            // such as an error from GetDeviceType.
            if (this.settingInfo is null == false)
            {
                try
                {
                    // トリガ判定の感度レベル
                    try
                    {
                        int? gTrgLevel = this.settingInfo.GetGTrgLevel();
                        if (gTrgLevel is null == false)
                        {
                            // The value is stored as a whole percentage and shown as a fraction:
                            // 45 becomes 0.45. It is applied only if it lies within the box's 0.30
                            // to 0.70; otherwise the 0.50 from Init stays.
                            decimal dataValue = (decimal)gTrgLevel / 100.0M;
                            if (SettingInfo.checkRange(
                                dataValue,
                                this.nmrDtlSns.Minimum,
                                this.nmrDtlSns.Maximum))
                            {
                                this.nmrDtlSns.Value = dataValue;
                            }
                        }
                    }
                    catch
                    {
                        // A failing read restores the same 0.50 that Init set, and
                        // nmrDtlSns_ValueChanged then moves the track bar to 50.
                        this.nmrDtlSns.Value = 0.50M;
                    }

                    // トリガ判定の回数
                    try
                    {
                        // The allowed range is the box's own 1 to 5 Minimum and Maximum, so this
                        // check follows any change to those limits.
                        int? gTrgCross = this.settingInfo.GetGTrgCross();
                        if (gTrgCross is null == false && SettingInfo.checkRange(
                            (decimal)gTrgCross,
                            this.nmrDtlCrs.Minimum,
                            this.nmrDtlCrs.Maximum))
                        {
                            this.nmrDtlCrs.Value = (decimal)gTrgCross;
                        }
                    }
                    catch
                    {
                        this.nmrDtlCrs.Value = 1;
                    }

                    // 予備機能：取付角度補正
                    try
                    {
                        bool? modAngleOn;
                        int? modAngle;
                        this.settingInfo.GetModAngle(out modAngleOn, out modAngle);
                        // Only the angle is applied. The on flag must be non-null for the angle to
                        // be used, but it is not shown anywhere, and OK writes it as false.
                        if (modAngleOn is null == false && modAngle is null == false &&
                            SettingInfo.checkRange(
                            (decimal)modAngle,
                            this.nmrDtlAngle.Minimum,
                            this.nmrDtlAngle.Maximum))
                        {
                            this.nmrDtlAngle.Value = (decimal)modAngle;
                        }
                    }
                    catch
                    {
                        this.nmrDtlAngle.Value = 0M;
                    }

                    // 画質モード
                    try
                    {
                        // Quality 0 to 2 matches the Quality table Ids. Selecting one fires
                        // cmbQuality_SelectedValueChanged, which recomputes the memory and time
                        // labels.
                        int? qualityMode = this.settingInfo.GetQualityMode();
                        if (qualityMode is null == false && SettingInfo.checkRange(
                            (int)qualityMode,
                            0,
                            2))
                        {
                            this.cmbQuality.SelectedValue = (int)qualityMode;
                        }
                    }
                    catch
                    {
                        this.cmbQuality.SelectedValue = 1;
                    }

                    // ブザー機能：ブザーを鳴らす
                    try
                    {
                        // All four buzzer fields follow one pattern: a value from 0 to 2 selects
                        // the row with that Id, and anything else keeps Init's Id 1.
                        int? buzzAction = this.settingInfo.GetBuzzAction();
                        if (buzzAction is null == false && SettingInfo.checkRange(
                            (int)buzzAction,
                            0,
                            2))
                        {
                            this.cmbBuzzerAction.SelectedValue = (int)buzzAction;
                        }
                    }
                    catch
                    {
                        this.cmbBuzzerAction.SelectedValue = 1;
                    }

                    // ブザー機能：操作音を鳴らす
                    try
                    {
                        int? buzzOperation = this.settingInfo.GetBuzzOperation();
                        if (buzzOperation is null == false && SettingInfo.checkRange(
                            (int)buzzOperation,
                            0,
                            2))
                        {
                            this.cmbBuzzerOperation.SelectedValue = (int)buzzOperation;
                        }
                    }
                    catch
                    {
                        this.cmbBuzzerOperation.SelectedValue = 1;
                    }

                    // ブザー機能：メモリーカードエラー音を鳴らす
                    try
                    {
                        int? buzzNoCard = this.settingInfo.GetBuzzNoCard();
                        if (buzzNoCard is null == false && SettingInfo.checkRange(
                            (int)buzzNoCard,
                            0,
                            2))
                        {
                            this.cmbBuzzerNoCard.SelectedValue = (int)buzzNoCard;
                        }
                    }
                    catch
                    {
                        this.cmbBuzzerNoCard.SelectedValue = 1;
                    }

                    // ブザー機能：ブザーを鳴らす(見守り)
                    try
                    {
                        int? buzzSurv = this.settingInfo.GetBuzzSurv();
                        if (buzzSurv is null == false && SettingInfo.checkRange(
                            (int)buzzSurv,
                            0,
                            2))
                        {
                            this.cmbBuzzerSurveillance.SelectedValue = (int)buzzSurv;
                        }
                    }
                    catch
                    {
                        this.cmbBuzzerSurveillance.SelectedValue = 1;
                    }

                    // 見守り機能　見守りモード(ON/OFF)
                    try
                    {
                        bool? survRecOn;
                        bool? survRecOff;
                        int? survAccOffTime;
                        // The third value from GetSurvRec feeds the power-mode combo (0 or 1). The
                        // start-delay combo is read later from GetSurvAccOffTime.
                        this.settingInfo.GetSurvRec(out survRecOn, out survRecOff, out survAccOffTime);
                        if (survRecOn is null == false &&
                            survRecOff is null == false &&
                            survAccOffTime is null == false)
                        {
                            // Both flags are applied as read. The two radio buttons share
                            // grpSurvEnable, so checking one clears the other, and their
                            // CheckedChanged handlers enable or disable the surveillance groups.
                            this.rbSurvModeOn.Checked = (bool)survRecOn;
                            this.rbSurvModeOff.Checked = (bool)survRecOff;
                            if (SettingInfo.checkRange(
                                (int)survAccOffTime,
                                0,
                                1))
                            {
                                // Changing the power mode fires cmbPwrMode_SelectedIndexChanged,
                                // which refills the delay table and selects delay 1. The delay
                                // block runs after this one, so the loaded delay is not
                                // overwritten.
                                this.cmbPwrMode.SelectedValue = (int)survAccOffTime;
                            }

                            // This disables the three dependent groups directly, as
                            // rbSurvModeOff_CheckedChanged does, so they match the loaded Off
                            // state even when the radio button did not change.
                            if (this.rbSurvModeOff.Checked == true)
                            {
                                this.grpSurvSns.Enabled = false;
                                this.grpPwrMode.Enabled = false;
                                this.grpSurvStartDelay.Enabled = false;
                            }
                        }
                    }
                    catch
                    {
                        // The fallback mirrors Init: surveillance on and power mode 0.
                        this.rbSurvModeOn.Checked = true;
                        this.rbSurvModeOff.Checked = false;
                        this.cmbPwrMode.SelectedValue = 0;
                    }

                    // 見守り機能　見守りトリガ判定の感度
                    try
                    {
                        int? survGSensorX = this.settingInfo.GetSurvGSensorX();
                        if (survGSensorX is null == false)
                        {
                            // Same percent scale as the driving sensitivity: 30 becomes 0.30, and
                            // the value is accepted within 0.20 to 0.80.
                            decimal dataValue = (decimal)survGSensorX / 100.0M;
                            if (SettingInfo.checkRange(
                                dataValue,
                                this.nmrSurvSns.Minimum,
                                this.nmrSurvSns.Maximum))
                            {
                                this.nmrSurvSns.Value = dataValue;
                            }
                        }
                    }
                    catch
                    {
                        this.nmrSurvSns.Value = 0.30M;
                    }

                    // 見守り機能：見守り開始の遅延時間
                    try
                    {
                        int? survAccOffTime = this.settingInfo.GetSurvAccOffTime();
                        if (survAccOffTime is null == false && SettingInfo.checkRange(
                            (int)survAccOffTime,
                            1,
                            2))
                        {
                            // The nullable value is assigned without a cast. A non-null int? boxes
                            // as a plain int, so it still matches the int Id column.
                            this.cmbSurvStartDelay.SelectedValue = survAccOffTime;
                        }
                    }
                    catch
                    {
                        this.cmbSurvStartDelay.SelectedValue = 1;
                    }

                    // クイック起動モード延長(30-180秒、規定値30秒)
                    try
                    {
                        // The value is accepted within the box's 30 to 180 seconds. The box is
                        // editable only while power mode 1 is selected.
                        int? gOpeTime = this.settingInfo.GetOpeTime();
                        if (gOpeTime is null == false && SettingInfo.checkRange(
                            (decimal)gOpeTime,
                            this.nmrQuikWakeUpTime.Minimum,
                            this.nmrQuikWakeUpTime.Maximum))
                        {
                            this.nmrQuikWakeUpTime.Value = (decimal)gOpeTime;
                        }
                    }
                    catch
                    {
                        this.nmrQuikWakeUpTime.Value = 30M;
                    }

                    // アドベンチャー機能：アドベンチャーモード(ON/OFF)
                    try
                    {
                        bool? advModeOn;
                        bool? advModeOff;
                        this.settingInfo.GetAdvMode(out advModeOn, out advModeOff);
                        // Both flags must be present, and they are then applied as read, the same
                        // way as the surveillance pair.
                        if (advModeOn is null == false && advModeOff is null == false)
                        {
                            this.rbAdvModeOn.Checked = (bool)advModeOn;
                            this.rbAdvModeOff.Checked = (bool)advModeOff;
                        }
                    }
                    catch
                    {
                        this.rbAdvModeOn.Checked = true;
                        this.rbAdvModeOff.Checked = false;
                    }

                    // アドベンチャー機能：記録時間・動画キープ容量
                    try
                    {
                        // Unlike the other fields, an out-of-range count is not ignored: it sets
                        // the track bar to its maximum of 100, which is also the default. Any
                        // change fires trcMA_ValueChanged and recomputes the labels.
                        var count = this.settingInfo.GetRecFileCnt();
                        if (count is null == false)
                        {
                            if (SettingInfo.checkRange(
                                (int)count,
                                this.trcMA.Minimum,
                                this.trcMA.Maximum) == true)
                            {
                                this.trcMA.Value = (int)count;
                            }
                            else
                            {
                                this.trcMA.Value = this.trcMA.Maximum;
                            }
                        }
                    }
                    catch
                    {
                        this.trcMA.Value = this.trcMA.Maximum;
                    }

                    // 機種コード
                    this.settingInfo.GetDeviceType();
                }
                catch (Exception ex)
                {
                    // The message and the full exception are logged, then the user is warned once.
                    // Controls set before the failure keep their loaded values; the rest keep
                    // Init's defaults.
                    Loggers logger = new Loggers();
                    logger.Warn(string.Format("{0} {1}:{2}", Loggers.GetMethodName(), Resources.WARNING, ex.Message));
                    logger.Debug(ex);

                    _ = MessageBox.Show(
                            this,
                            Resources.MessageBoxUnableReadSetup,
                            Resources.MessageBoxWarning,
                            MessageBoxButtons.OK,
                            MessageBoxIcon.Exclamation,
                            MessageBoxDefaultButton.Button1);
                }
            }
        }

        /// <summary>
        /// 「標準」ボタンクリック
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="e">e</param>
        private void btnDtlSnsNormal_Click(object sender, EventArgs e)
        {
            // The preset 0.50 lies inside 0.30 to 0.70, and nmrDtlSns_ValueChanged moves the track
            // bar to 50.
            this.nmrDtlSns.Value = this.SENSOR_NORMAL;
        }

        /// <summary>
        /// 「高い」ボタンクリック
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="e">e</param>
        private void btnDtlSnsHigh_Click(object sender, EventArgs e)
        {
            // 0.45 maps to track bar 55 through nmrDtlSns_ValueChanged, one step further right
            // than the standard preset.
            this.nmrDtlSns.Value = this.SENSOR_HIGH;
        }

        /// <summary>
        /// 見守り機能　「標準」ボタンクリック
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="e">e</param>
        private void btnSurvSnsNormal_Click(object sender, EventArgs e)
        {
            // On the 20-to-80 scale, 0.30 maps to track bar 70.
            this.nmrSurvSns.Value = this.SUR_SENSOR_NORMAL;
        }

        /// <summary>
        /// 見守り機能　「高い」ボタンクリック
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="e">e</param>
        private void btnSurvSnsHigh_Click(object sender, EventArgs e)
        {
            // 0.20 is the box's minimum, so the track bar goes to its maximum of 80.
            this.nmrSurvSns.Value = this.SUR_SENSOR_HIGH;
        }

        /// <summary>
        /// 画質選択変更
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="e">e</param>
        private void cmbQuality_SelectedValueChanged(object sender, EventArgs e)
        {
            // This also fires when Init or Load selects a quality, so the labels stay in step with
            // trcMA.
            this.ChangeMemoryAllocation();
        }

        /// <summary>
        /// 「加速度　トリガ判定の感度(%)」トラックバー変更
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="e">e</param>
        private void trcDtlSns_ValueChanged(object sender, EventArgs e)
        {
            // The slider runs opposite to the number. With limits 30 and 70 the sum is 100, so
            // slider 55 gives (100 - 55) / 100 = 0.45; a larger slider value means a smaller
            // threshold.
            decimal minPlusMax = this.trcDtlSns.Minimum + this.trcDtlSns.Maximum;
            this.nmrDtlSns.Value = (minPlusMax - this.trcDtlSns.Value) / 100.0M;
        }

        /// <summary>
        /// 「加速度　トリガ判定の感度(%)」ヌメリックコントロール変更
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="e">e</param>
        private void nmrDtlSns_ValueChanged(object sender, EventArgs e)
        {
            decimal minPlusMax = this.nmrDtlSns.Minimum + this.nmrDtlSns.Maximum;
            // This is the inverse of trcDtlSns_ValueChanged: 0.45 gives (1.00 - 0.45) * 100 = 55.
            // The round trip returns the same value, so the second assignment raises no further
            // ValueChanged and the pair settles. Both scales mirror each other, so every value
            // lands inside the other control's limits.
            this.trcDtlSns.Value = decimal.ToInt32((minPlusMax - this.nmrDtlSns.Value) * 100.0M);
        }

        /// <summary>
        /// 「加速度　トリガ判定の回数」トラックバー変更
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="e">e</param>
        private void trcDtlCross_ValueChanged(object sender, EventArgs e)
        {
            // Both controls use the same 1-to-5 range, so the value copies directly.
            // nmrDtlCrs_ValueChanged sets the same value back, which raises no further event.
            this.nmrDtlCrs.Value = this.trcDtlCrs.Value;
        }

        /// <summary>
        /// 「加速度　トリガ判定の回数」ヌメリックコントロール変更
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="e">e</param>
        private void nmrDtlCrs_ValueChanged(object sender, EventArgs e)
        {
            // The cast takes the whole number the box holds within 1 to 5.
            this.trcDtlCrs.Value = (int)this.nmrDtlCrs.Value;
        }

        /// <summary>
        /// 取付角度補正トラックバー変更
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="e">e</param>
        private void trcDtlAngle_ValueChanged(object sender, EventArgs e)
        {
            // The angle runs from -45 to 45 on both controls, with no inversion.
            this.nmrDtlAngle.Value = (decimal)this.trcDtlAngle.Value;
        }

        /// <summary>
        /// 取付角度補正ヌメリックコントロール変更
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="e">e</param>
        private void nmrDtlAngle_ValueChanged(object sender, EventArgs e)
        {
            // decimal.ToInt32 drops any fraction toward zero, so the track bar shows whole
            // degrees.
            this.trcDtlAngle.Value = decimal.ToInt32(this.nmrDtlAngle.Value);
        }

        /// <summary>
        /// 見守り機能　加速度トリガ判定の感度
        /// トラックバー変更
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="e">e</param>
        private void trcSurvSns_ValueChanged(object sender, EventArgs e)
        {
            // On the surveillance scale of 20 to 80 (sum 100), slider 70 gives 0.30, the standard
            // preset.
            decimal minPlusMax = this.trcSurvSns.Minimum + this.trcSurvSns.Maximum;
            this.nmrSurvSns.Value = (minPlusMax - this.trcSurvSns.Value) / 100.0M;
        }

        /// <summary>
        /// 見守り機能　加速度トリガ判定の感度
        /// ヌメリックコントロール変更
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="e">e</param>
        private void nmrSurvSns_ValueChanged(object sender, EventArgs e)
        {
            decimal minPlusMax = this.nmrSurvSns.Minimum + this.nmrSurvSns.Maximum;
            // This is the inverse mapping: 0.20 gives 80 and 0.80 gives 20, so the result stays
            // within the track bar's limits.
            this.trcSurvSns.Value = decimal.ToInt32((minPlusMax - this.nmrSurvSns.Value) * 100.0M);
        }

        /// <summary>
        /// Numeric検証
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="e">e</param>
        private void nmr_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // All four numeric boxes share this handler. When the user leaves a box with its text
            // erased, the text is refilled from the current Value so the box is not left blank.
            if (sender is NumericUpDown)
            {
                NumericUpDown nmr = (NumericUpDown)sender;
                if (string.IsNullOrEmpty(nmr.Text))
                {
                    // The text is written with two decimals whatever the box's DecimalPlaces; for
                    // example, Value 0.45 gives "0.45".
                    nmr.Text = nmr.Value.ToString("0.00");
                }
            }
        }

        /// <summary>
        /// 見守り機能　省電力モード選択変更時処理
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="e">e</param>
        private void cmbPwrMode_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Power mode 0 disables the quick wake-up box. OK writes that box's value only in mode
            // 1.
            if ((int)this.cmbPwrMode.SelectedValue == 0)
            {
                this.nmrQuikWakeUpTime.Enabled = false;
            }
            else
            {
                this.nmrQuikWakeUpTime.Enabled = true;
            }

            // 見守り開始の遅延時間の選択肢を再設定
            this.tblSurvStartDelay.Clear();
            // The delay table is cleared and refilled with the same two rows, and delay 1 is
            // selected, so every power-mode change resets the start delay to 1.
            this.tblSurvStartDelay.Rows.Add(new object[] { 1, Resources.SETINFO_SURV_TIME_1 });
            this.tblSurvStartDelay.Rows.Add(new object[] { 2, Resources.SETINFO_SURV_TIME_2 });
            this.cmbSurvStartDelay.SelectedValue = 1;
        }

        /// <summary>
        /// アドベンチャー機能　記録時間
        /// トラックバー変更
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="e">e</param>
        private void trcMA_ValueChanged(object sender, EventArgs e)
        {
            // The size and time are recomputed from the new file count and the selected quality.
            this.ChangeMemoryAllocation();
        }

        /// <summary>
        /// 初期化ボタンクリック
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="e">e</param>
        private void btnInitialize_Click(object sender, EventArgs e)
        {
            // Every control returns to its default, but the settings file is untouched; nothing is
            // written until OK.
            this.Init();
        }

        /// <summary>
        /// OKボタンクリック
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="e">e</param>
        private void btnOK_Click(object sender, EventArgs e)
        {
            // Nothing is built or saved unless the user confirms. Declining leaves the dialog open
            // with the edits intact.
            DialogResult result = MessageBox.Show(
                this,
                Resources.MessageBoxWriteInfoFile,
                Resources.MessageBoxConfirmation,
                MessageBoxButtons.OKCancel,
                MessageBoxIcon.Question,
                MessageBoxDefaultButton.Button1);

            if (result == DialogResult.OK)
            {
                // 配列インデックスと、機能値とが一致することが前提
                // コントロールの初期値を変更したら更新すること！
                string filePath = FileUtil.CombinePath(
                    this.defaultDirPath, CommonConst.FILE_NAME_SETTING_WRITE);
                // The new record is filled only from the controls below; nothing is copied from
                // the loaded SettingInfo.
                SettingInfo writeInfo = new SettingInfo();

                // トリガ判定の感度レベル
                writeInfo.SetGTrgLevel(decimal.ToInt32(this.nmrDtlSns.Value * 100.0M));
                // トリガ判定の回数
                writeInfo.SetGTrgCross(decimal.ToInt32(this.nmrDtlCrs.Value));
                // 予備機能：取付角度補正
                writeInfo.SetModAngle(false, decimal.ToInt32(this.nmrDtlAngle.Value));
                // ブザー機能：ブザーを鳴らす
                writeInfo.SetBuzzAction((int)this.cmbBuzzerAction.SelectedValue);
                // ブザー機能：操作音を鳴らす
                writeInfo.SetBuzzOperation((int)this.cmbBuzzerOperation.SelectedValue);
                // ブザー機能：メモリーカードエラー音を鳴らす
                writeInfo.SetBuzzNoCard((int)this.cmbBuzzerNoCard.SelectedValue);
                // ブザー機能：ブザーを鳴らす(見守り)
                writeInfo.SetBuzzSurv((int)this.cmbBuzzerSurveillance.SelectedValue);
                // 画質モード
                writeInfo.SetQualityMode((int)this.cmbQuality.SelectedValue);
                // 見守り機能　見守りモード(ON/OFF)
                writeInfo.SetSurvRec(this.rbSurvModeOn.Checked, this.rbSurvModeOff.Checked, (int)this.cmbPwrMode.SelectedValue);
                // 見守り機能　見守りトリガ判定の感度
                writeInfo.SetSurvGSensorX(decimal.ToInt32(this.nmrSurvSns.Value * 100.0M));
                // クイック起動モード延長(30-180秒、規定値30秒)
                if ((int)this.cmbPwrMode.SelectedValue == 1)
                {
                    // The quick-wake time is only set on writeInfo for power mode 1. In mode 0
                    // the box is disabled and its value is not set.
                    writeInfo.SetOpeTime(decimal.ToInt32(this.nmrQuikWakeUpTime.Value));
                }

                // 見守り機能：見守り開始の遅延時間
                writeInfo.SetSurvAccOffTime((int)this.cmbSurvStartDelay.SelectedValue);
                // 見守り機能：反応開始時間
                writeInfo.SetSurvAccOnTime((int)this.cmbSurvStartDelay.SelectedValue);
                // アドベンチャー機能：アドベンチャーモード(ON/OFF)
                writeInfo.SetAdvMode(this.rbAdvModeOn.Checked, this.rbAdvModeOff.Checked);
                // アドベンチャー機能：記録時間(録画ファイル上限数)
                writeInfo.SetRecFileCnt(this.trcMA.Value);
                // WiFiパスワード初期化
                if (this.chkPassInit.Checked == true)
                {
                    // The Wi-Fi password reset is requested only when the box is checked;
                    // otherwise no call is made for it.
                    writeInfo.SetWifiPass();
                }

                try
                {
                    // Saving and then loading the same path lets Equals compare what was written
                    // with what reads back.
                    writeInfo.Save(filePath);

                    SettingInfo checkInfo = new SettingInfo();
                    checkInfo.Load(filePath);
                    // On a mismatch, the written file is deleted and any delete failure is
                    // ignored. The user is warned, and DialogResult stays unset, so the dialog
                    // stays open.
                    if (writeInfo.Equals(checkInfo) == false)
                    {
                        try
                        {
                            new FileInfo(filePath).Delete();
                        }
                        catch
                        {
                            // nop.
                        }

                        _ = MessageBox.Show(
                            this,
                            Resources.MessageBoxUnableOverwriteSetup,
                            Resources.MessageBoxWarning,
                            MessageBoxButtons.OK,
                            MessageBoxIcon.Exclamation,
                            MessageBoxDefaultButton.Button1);
                    }
                    else
                    {
                        _ = MessageBox.Show(
                            this,
                            Resources.MessageBoxSetupSaved,
                            Resources.MessageBoxInformation,
                            MessageBoxButtons.OK,
                            MessageBoxIcon.Asterisk,
                            MessageBoxDefaultButton.Button1);

                        // The OK button has no DialogResult of its own, so only this path closes a
                        // modally shown dialog with OK after a verified save.
                        this.DialogResult = DialogResult.OK;
                    }
                }
                catch (Exception ex)
                {
                    // Failures from Save or the read-back are logged and reported, and the dialog
                    // stays open. Any file already written is not removed here.
                    Loggers logger = new Loggers();
                    logger.Warn(string.Format("{0} {1}:{2}", Loggers.GetMethodName(), Resources.WARNING, ex.Message));
                    logger.Debug(ex);

                    _ = MessageBox.Show(
                            this,
                            Resources.MessageBoxUnableOverwriteSetup,
                            Resources.MessageBoxWarning,
                            MessageBoxButtons.OK,
                            MessageBoxIcon.Exclamation,
                            MessageBoxDefaultButton.Button1);
                }
            }
        }

        /// <summary>
        /// キャンセルボタンクリック
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="e">e</param>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            // A modally shown dialog closes as Cancel, and nothing is written.
            this.DialogResult = DialogResult.Cancel;
        }

        /// <summary>
        /// 初期化
        /// </summary>
        private void Init()
        {
            // VendorConstと同一か要注意!!
            // 全体的な初期化処理
            this.cmbQuality.SelectedValue = 1;
            // All buzzer defaults select Id 1, the row labelled with SETINFO_BUZZER_HIGH.
            this.cmbBuzzerAction.SelectedValue = 1;
            this.cmbBuzzerOperation.SelectedValue = 1;
            this.cmbBuzzerNoCard.SelectedValue = 1;
            this.cmbBuzzerSurveillance.SelectedValue = 1;

            // The Wi-Fi password reset is never preselected, so it must be ticked again each time
            // it is wanted.
            this.chkPassInit.Checked = false;

            // 加速度
            this.nmrDtlSns.Value = 0.50M;
            // These assignments run the ValueChanged handlers, so the matching track bars follow;
            // for example, 0.50 moves the sensitivity bar to 50.
            this.nmrDtlCrs.Value = 1;
            this.nmrDtlAngle.Value = 0;

            // 見守り
            this.rbSurvModeOn.Checked = true;
            // Checking On runs rbSurvModeOn_CheckedChanged, which re-enables any groups that an
            // Off state had disabled.
            this.rbSurvModeOff.Checked = false;
            this.nmrSurvSns.Value = 0.30M;
            this.cmbSurvStartDelay.SelectedValue = 1;

            // 省電力モード(見守り)
            this.cmbPwrMode.SelectedValue = 0;
            // The box is disabled here to match power mode 0, because
            // cmbPwrMode_SelectedIndexChanged runs only when the index actually changes.
            this.nmrQuikWakeUpTime.Enabled = false;
            this.nmrQuikWakeUpTime.Value = 30M;

            // アドベンチャー・メモリ割り当て
            this.rbAdvModeOn.Checked = true;
            this.rbAdvModeOff.Checked = false;
            // The maximum is 100 files; trcMA_ValueChanged fires if the value changes.
            this.trcMA.Value = this.trcMA.Maximum;
        }

        /// <summary>
        /// 必要メモリ量、保存できる動画時間の変更
        /// </summary>
        private void ChangeMemoryAllocation()
        {
            // Both results are derived from trcMA.Value, the file count, and are written to the
            // labels only at the end.
            decimal memory = default(decimal);
            int time = 0;

            // This reads the selected quality Id. Ids outside 0 to 2 fall back to the standard
            // time per file.
            int quality = (int)this.cmbQuality.SelectedValue;
            int timePerFile = this.ADV_TIME_PER_FILE_STANDARD;

            if (quality == 0)
            {
                timePerFile = this.ADV_TIME_PER_FILE_HIGH;
            }
            else if (quality == 1)
            {
                timePerFile = this.ADV_TIME_PER_FILE_STANDARD;
            }
            else if (quality == 2)
            {
                timePerFile = this.ADV_TIME_PER_FILE_LONG;
            }
            else
            {
                timePerFile = this.ADV_TIME_PER_FILE_STANDARD;  // 値が不正の場合の初期値
            }

            // アドベンチャー機能(記録時間、保存したい動画の長さ)'秒→分
            time = decimal.ToInt32(Math.Round(
                (decimal)(this.trcMA.Value * timePerFile) / 60.0M, MidpointRounding.AwayFromZero));

            // メモリ容量(GB) = 記録単位(MB) * 設定ファイル数 / 1024 (1,024MB == 1GB)
            memory = Math.Round(
                (decimal)(CommonConst.MOVE_FILE_SIZE * this.trcMA.Value) / 1024.0M * 100M,
                MidpointRounding.AwayFromZero) /
                100M;

            // コントロールに反映
            this.lblMAMemory.Text = string.Format("{0:F2}", memory);
            // The memory figure is MOVE_FILE_SIZE times the count over 1024, rounded half away
            // from zero to two places: a 100 MB size with 50 files gives 5000 / 1024 = 4.8828,
            // shown as 4.88. The time is the count times the seconds per file over 60, rounded to
            // whole minutes: 100 files at 60 seconds gives 100.
            this.lblMATime.Text = string.Format("{0}", time);
        }

        /// <summary>
        /// OFFチェック変更処理
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="e">e</param>
        private void rbSurvModeOff_CheckedChanged(object sender, EventArgs e)
        {
            // Only the checked transition acts here. Unchecking Off does nothing in this handler;
            // rbSurvModeOn_CheckedChanged re-enables the groups.
            if (this.rbSurvModeOff.Checked == true)
            {
                this.grpSurvSns.Enabled = false;
                this.grpPwrMode.Enabled = false;
                this.grpSurvStartDelay.Enabled = false;
            }
        }

        /// <summary>
        /// ONチェック変更処理
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="e">e</param>
        private void rbSurvModeOn_CheckedChanged(object sender, EventArgs e)
        {
            if (this.rbSurvModeOn.Checked == true)
            {
                // This turns the sensitivity, power-mode and start-delay groups back on. The quick
                // wake-up box inside the power group still keeps its own Enabled state, which the
                // power mode sets.
                this.grpSurvSns.Enabled = true;
                this.grpPwrMode.Enabled = true;
                this.grpSurvStartDelay.Enabled = true;
            }
        }
    }
}
