namespace SportsDriveRecorder.Dialogs
{
    partial class ViewerSettingDialog
    {
        /// <summary>
        /// 必要なデザイナー変数です。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 使用中のリソースをすべてクリーンアップします。
        /// </summary>
        /// <param name="disposing">マネージド リソースを破棄する場合は true を指定し、その他の場合は false を指定します。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows フォーム デザイナーで生成されたコード

        /// <summary>
        /// デザイナー サポートに必要なメソッドです。
        /// </summary>
        private void InitializeComponent()
        {
            this.lblLanguage = new System.Windows.Forms.Label();
            this.cmbLanguage = new System.Windows.Forms.ComboBox();
            this.lblDateFormat = new System.Windows.Forms.Label();
            this.cmbDateFormat = new System.Windows.Forms.ComboBox();
            this.lblTimeZone = new System.Windows.Forms.Label();
            this.cmbTimeZone = new System.Windows.Forms.ComboBox();
            this.lblSummerTime = new System.Windows.Forms.Label();
            this.cmbSummerTime = new System.Windows.Forms.ComboBox();
            this.lblSpeedMeter = new System.Windows.Forms.Label();
            this.cmbSpeedMeter = new System.Windows.Forms.ComboBox();
            this.lblNote = new System.Windows.Forms.Label();
            this.btnOK = new System.Windows.Forms.Button();
            this.btnIgnore = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // lblLanguage
            // 
            this.lblLanguage.Location = new System.Drawing.Point(12, 18);
            this.lblLanguage.Name = "lblLanguage";
            this.lblLanguage.Size = new System.Drawing.Size(110, 18);
            this.lblLanguage.TabIndex = 0;
            this.lblLanguage.Text = "Language";
            // 
            // cmbLanguage
            // 
            this.cmbLanguage.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbLanguage.Items.AddRange(new object[] {
            "English",
            "Français",
            "Español"});
            this.cmbLanguage.Location = new System.Drawing.Point(128, 15);
            this.cmbLanguage.Name = "cmbLanguage";
            this.cmbLanguage.Size = new System.Drawing.Size(200, 21);
            this.cmbLanguage.TabIndex = 1;
            // 
            // lblDateFormat
            // 
            this.lblDateFormat.Location = new System.Drawing.Point(12, 50);
            this.lblDateFormat.Name = "lblDateFormat";
            this.lblDateFormat.Size = new System.Drawing.Size(110, 18);
            this.lblDateFormat.TabIndex = 2;
            this.lblDateFormat.Text = "Date format";
            // 
            // cmbDateFormat
            // 
            this.cmbDateFormat.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbDateFormat.Items.AddRange(new object[] {
            "YYYY.MM.DD",
            "MM.DD.YYYY",
            "DD.MM.YYYY"});
            this.cmbDateFormat.Location = new System.Drawing.Point(128, 47);
            this.cmbDateFormat.Name = "cmbDateFormat";
            this.cmbDateFormat.Size = new System.Drawing.Size(200, 21);
            this.cmbDateFormat.TabIndex = 3;
            // 
            // lblTimeZone
            // 
            this.lblTimeZone.Location = new System.Drawing.Point(12, 82);
            this.lblTimeZone.Name = "lblTimeZone";
            this.lblTimeZone.Size = new System.Drawing.Size(110, 18);
            this.lblTimeZone.TabIndex = 4;
            this.lblTimeZone.Text = "Time zone";
            // 
            // cmbTimeZone
            // 
            this.cmbTimeZone.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbTimeZone.Items.AddRange(new object[] {
            "UTC-10:00 Hawaii",
            "UTC-09:00 Alaska",
            "UTC-08:00 Pacific",
            "UTC-07:00 Mountain",
            "UTC-06:00 Central",
            "UTC-05:00 Eastern",
            "UTC-04:00 Atlantic",
            "UTC-03:30 Newfoundland",
            "UTC+00:00 Western Europe",
            "UTC+01:00 Central Europe",
            "UTC+02:00 Eastern Europe"});
            this.cmbTimeZone.Location = new System.Drawing.Point(128, 79);
            this.cmbTimeZone.Name = "cmbTimeZone";
            this.cmbTimeZone.Size = new System.Drawing.Size(200, 21);
            this.cmbTimeZone.TabIndex = 5;
            // 
            // lblSummerTime
            // 
            this.lblSummerTime.Location = new System.Drawing.Point(12, 114);
            this.lblSummerTime.Name = "lblSummerTime";
            this.lblSummerTime.Size = new System.Drawing.Size(110, 18);
            this.lblSummerTime.TabIndex = 6;
            this.lblSummerTime.Text = "Summer time";
            // 
            // cmbSummerTime
            // 
            this.cmbSummerTime.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbSummerTime.Items.AddRange(new object[] {
            "Off",
            "On"});
            this.cmbSummerTime.Location = new System.Drawing.Point(128, 111);
            this.cmbSummerTime.Name = "cmbSummerTime";
            this.cmbSummerTime.Size = new System.Drawing.Size(200, 21);
            this.cmbSummerTime.TabIndex = 7;
            // 
            // lblSpeedMeter
            // 
            this.lblSpeedMeter.Location = new System.Drawing.Point(12, 146);
            this.lblSpeedMeter.Name = "lblSpeedMeter";
            this.lblSpeedMeter.Size = new System.Drawing.Size(110, 18);
            this.lblSpeedMeter.TabIndex = 8;
            this.lblSpeedMeter.Text = "Speed unit";
            // 
            // cmbSpeedMeter
            // 
            this.cmbSpeedMeter.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbSpeedMeter.Items.AddRange(new object[] {
            "km/h",
            "MPH"});
            this.cmbSpeedMeter.Location = new System.Drawing.Point(128, 143);
            this.cmbSpeedMeter.Name = "cmbSpeedMeter";
            this.cmbSpeedMeter.Size = new System.Drawing.Size(200, 21);
            this.cmbSpeedMeter.TabIndex = 9;
            // 
            // lblNote
            // 
            this.lblNote.Location = new System.Drawing.Point(12, 176);
            this.lblNote.Name = "lblNote";
            this.lblNote.Size = new System.Drawing.Size(316, 18);
            this.lblNote.TabIndex = 13;
            this.lblNote.Text = "The settings take full effect after the viewer restarts.";
            // 
            // btnOK
            // 
            this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnOK.Location = new System.Drawing.Point(92, 205);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(75, 25);
            this.btnOK.TabIndex = 10;
            this.btnOK.Text = "Restart now";
            this.btnOK.UseVisualStyleBackColor = true;
            // 
            // btnIgnore
            // 
            this.btnIgnore.DialogResult = System.Windows.Forms.DialogResult.Ignore;
            this.btnIgnore.Location = new System.Drawing.Point(173, 205);
            this.btnIgnore.Name = "btnIgnore";
            this.btnIgnore.Size = new System.Drawing.Size(75, 25);
            this.btnIgnore.TabIndex = 11;
            this.btnIgnore.Text = "Apply later";
            this.btnIgnore.UseVisualStyleBackColor = true;
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(254, 205);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 25);
            this.btnCancel.TabIndex = 12;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            // 
            // ViewerSettingDialog
            // 
            this.AcceptButton = this.btnOK;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(340, 242);
            this.Controls.Add(this.lblLanguage);
            this.Controls.Add(this.cmbLanguage);
            this.Controls.Add(this.lblDateFormat);
            this.Controls.Add(this.cmbDateFormat);
            this.Controls.Add(this.lblTimeZone);
            this.Controls.Add(this.cmbTimeZone);
            this.Controls.Add(this.lblSummerTime);
            this.Controls.Add(this.cmbSummerTime);
            this.Controls.Add(this.lblSpeedMeter);
            this.Controls.Add(this.cmbSpeedMeter);
            this.Controls.Add(this.lblNote);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnIgnore);
            this.Controls.Add(this.btnCancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ViewerSettingDialog";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "Viewer settings";
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Label lblLanguage;
        private System.Windows.Forms.ComboBox cmbLanguage;
        private System.Windows.Forms.Label lblDateFormat;
        private System.Windows.Forms.ComboBox cmbDateFormat;
        private System.Windows.Forms.Label lblTimeZone;
        private System.Windows.Forms.ComboBox cmbTimeZone;
        private System.Windows.Forms.Label lblSummerTime;
        private System.Windows.Forms.ComboBox cmbSummerTime;
        private System.Windows.Forms.Label lblSpeedMeter;
        private System.Windows.Forms.ComboBox cmbSpeedMeter;
        private System.Windows.Forms.Label lblNote;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.Button btnIgnore;
        private System.Windows.Forms.Button btnCancel;
    }
}
