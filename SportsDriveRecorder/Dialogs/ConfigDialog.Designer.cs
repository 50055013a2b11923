namespace SportsDriveRecorder.Dialogs
{
    partial class ConfigDialog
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
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }

            base.Dispose(disposing);
        }

        #region Windows フォーム デザイナーで生成されたコード

        /// <summary>
        /// デザイナー サポートに必要なメソッドです。
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ConfigDialog));
            this.tabControl = new System.Windows.Forms.TabControl();
            this.tabBasic = new System.Windows.Forms.TabPage();
            this.grpWifiPassword = new System.Windows.Forms.GroupBox();
            this.lblWifiPasswordCaption = new System.Windows.Forms.Label();
            this.chkPassInit = new System.Windows.Forms.CheckBox();
            this.grpQuality = new System.Windows.Forms.GroupBox();
            this.cmbQuality = new System.Windows.Forms.ComboBox();
            this.dataSet = new System.Data.DataSet();
            this.tblBuzzerAction = new System.Data.DataTable();
            this.colBzrActId = new System.Data.DataColumn();
            this.colBzrActName = new System.Data.DataColumn();
            this.tblRec = new System.Data.DataTable();
            this.colRecId = new System.Data.DataColumn();
            this.colRecName = new System.Data.DataColumn();
            this.tblBuzzerOperation = new System.Data.DataTable();
            this.colBzrOpeId = new System.Data.DataColumn();
            this.colBzrOpeName = new System.Data.DataColumn();
            this.tblBuzzerNoCard = new System.Data.DataTable();
            this.colBzrCrdId = new System.Data.DataColumn();
            this.colBzrCrdName = new System.Data.DataColumn();
            this.tblQuality = new System.Data.DataTable();
            this.colQualityId = new System.Data.DataColumn();
            this.colQualityName = new System.Data.DataColumn();
            this.tblPower = new System.Data.DataTable();
            this.colPowerId = new System.Data.DataColumn();
            this.colPowerName = new System.Data.DataColumn();
            this.tblBuzzerSurveillance = new System.Data.DataTable();
            this.colBzrSurvId = new System.Data.DataColumn();
            this.colBzrSurvName = new System.Data.DataColumn();
            this.tblSurvStartDelay = new System.Data.DataTable();
            this.colSurvStartDelayId = new System.Data.DataColumn();
            this.colSurvStartDelayName = new System.Data.DataColumn();
            this.lblQltCaption = new System.Windows.Forms.Label();
            this.lblQuality = new System.Windows.Forms.Label();
            this.grpBuzzer = new System.Windows.Forms.GroupBox();
            this.lblBuzzerSurveillance = new SportsDriveRecorder.Controls.CustomLabel();
            this.cmbBuzzerSurveillance = new System.Windows.Forms.ComboBox();
            this.cmbBuzzerNoCard = new System.Windows.Forms.ComboBox();
            this.lblBuzzerNoCard = new SportsDriveRecorder.Controls.CustomLabel();
            this.cmbBuzzerOperation = new System.Windows.Forms.ComboBox();
            this.lblBuzzerOperation = new SportsDriveRecorder.Controls.CustomLabel();
            this.cmbBuzzerAction = new System.Windows.Forms.ComboBox();
            this.lblBuzzerAction = new SportsDriveRecorder.Controls.CustomLabel();
            this.tabSensor = new System.Windows.Forms.TabPage();
            this.grpDtlAngle = new System.Windows.Forms.GroupBox();
            this.lblDtlAngleMinus = new SportsDriveRecorder.Controls.CustomLabel();
            this.lblDtlAngle2 = new SportsDriveRecorder.Controls.CustomLabel();
            this.lblDtlAnglePlus = new SportsDriveRecorder.Controls.CustomLabel();
            this.lblDtlAngCaption = new SportsDriveRecorder.Controls.CustomLabel();
            this.nmrDtlAngle = new System.Windows.Forms.NumericUpDown();
            this.trcDtlAngle = new System.Windows.Forms.TrackBar();
            this.grpDtlSns = new System.Windows.Forms.GroupBox();
            this.lblDtlSensor4 = new SportsDriveRecorder.Controls.CustomLabel();
            this.lblDtlSnsCaption = new SportsDriveRecorder.Controls.CustomLabel();
            this.nmrDtlSns = new System.Windows.Forms.NumericUpDown();
            this.btnDtlSnsHigh = new System.Windows.Forms.Button();
            this.btnDtlSnsNormal = new System.Windows.Forms.Button();
            this.lblDtlSnsLow = new SportsDriveRecorder.Controls.CustomLabel();
            this.lblDtlSnsHigh = new SportsDriveRecorder.Controls.CustomLabel();
            this.trcDtlSns = new System.Windows.Forms.TrackBar();
            this.grpDtlCross = new System.Windows.Forms.GroupBox();
            this.lblDtlCrossCaption = new SportsDriveRecorder.Controls.CustomLabel();
            this.lblDtlCrsHigh = new SportsDriveRecorder.Controls.CustomLabel();
            this.lblDtlCrsLow = new SportsDriveRecorder.Controls.CustomLabel();
            this.nmrDtlCrs = new System.Windows.Forms.NumericUpDown();
            this.trcDtlCrs = new System.Windows.Forms.TrackBar();
            this.tabSurveillance = new System.Windows.Forms.TabPage();
            this.grpPwrMode = new System.Windows.Forms.GroupBox();
            this.lblPwrMode3 = new SportsDriveRecorder.Controls.CustomLabel();
            this.cmbPwrMode = new System.Windows.Forms.ComboBox();
            this.lblPwrModeCaption = new System.Windows.Forms.Label();
            this.lblQuickModeWarning = new System.Windows.Forms.Label();
            this.lblPwrMode = new System.Windows.Forms.Label();
            this.nmrQuikWakeUpTime = new System.Windows.Forms.NumericUpDown();
            this.grpSurvStartDelay = new System.Windows.Forms.GroupBox();
            this.lblSurvStartDelay1 = new SportsDriveRecorder.Controls.CustomLabel();
            this.cmbSurvStartDelay = new System.Windows.Forms.ComboBox();
            this.lblSurvStartDelayCaption = new SportsDriveRecorder.Controls.CustomLabel();
            this.grpSurvSns = new System.Windows.Forms.GroupBox();
            this.lblSurvSensor4 = new SportsDriveRecorder.Controls.CustomLabel();
            this.lblSurvSnsCaption = new SportsDriveRecorder.Controls.CustomLabel();
            this.nmrSurvSns = new System.Windows.Forms.NumericUpDown();
            this.btnSurvSnsHigh = new System.Windows.Forms.Button();
            this.btnSurvSnsNormal = new System.Windows.Forms.Button();
            this.lblSurvSnsLow = new SportsDriveRecorder.Controls.CustomLabel();
            this.lblSurvSnsHigh = new SportsDriveRecorder.Controls.CustomLabel();
            this.trcSurvSns = new System.Windows.Forms.TrackBar();
            this.grpSurvEnable = new System.Windows.Forms.GroupBox();
            this.rbSurvModeOff = new System.Windows.Forms.RadioButton();
            this.rbSurvModeOn = new System.Windows.Forms.RadioButton();
            this.tabAdventureMode = new System.Windows.Forms.TabPage();
            this.grpMemoryAllocation = new System.Windows.Forms.GroupBox();
            this.lblMAGb = new SportsDriveRecorder.Controls.CustomLabel();
            this.lblMAMin = new SportsDriveRecorder.Controls.CustomLabel();
            this.lblMAMemory = new SportsDriveRecorder.Controls.CustomLabel();
            this.lblMATime = new SportsDriveRecorder.Controls.CustomLabel();
            this.lblMALow = new SportsDriveRecorder.Controls.CustomLabel();
            this.lblMAMax = new SportsDriveRecorder.Controls.CustomLabel();
            this.trcMA = new System.Windows.Forms.TrackBar();
            this.lblMemoryAllocationCaption = new SportsDriveRecorder.Controls.CustomLabel();
            this.grpAdvModeEnable = new System.Windows.Forms.GroupBox();
            this.rbAdvModeOff = new System.Windows.Forms.RadioButton();
            this.rbAdvModeOn = new System.Windows.Forms.RadioButton();
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnOk = new System.Windows.Forms.Button();
            this.btnInitialize = new System.Windows.Forms.Button();
            this.pnlMain.SuspendLayout();
            this.tabControl.SuspendLayout();
            this.tabBasic.SuspendLayout();
            this.grpWifiPassword.SuspendLayout();
            this.grpQuality.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataSet)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tblBuzzerAction)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tblRec)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tblBuzzerOperation)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tblBuzzerNoCard)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tblQuality)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tblPower)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tblBuzzerSurveillance)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tblSurvStartDelay)).BeginInit();
            this.grpBuzzer.SuspendLayout();
            this.tabSensor.SuspendLayout();
            this.grpDtlAngle.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nmrDtlAngle)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.trcDtlAngle)).BeginInit();
            this.grpDtlSns.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nmrDtlSns)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.trcDtlSns)).BeginInit();
            this.grpDtlCross.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nmrDtlCrs)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.trcDtlCrs)).BeginInit();
            this.tabSurveillance.SuspendLayout();
            this.grpPwrMode.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nmrQuikWakeUpTime)).BeginInit();
            this.grpSurvStartDelay.SuspendLayout();
            this.grpSurvSns.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nmrSurvSns)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.trcSurvSns)).BeginInit();
            this.grpSurvEnable.SuspendLayout();
            this.tabAdventureMode.SuspendLayout();
            this.grpMemoryAllocation.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.trcMA)).BeginInit();
            this.grpAdvModeEnable.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlMain
            // 
            resources.ApplyResources(this.pnlMain, "pnlMain");
            this.pnlMain.Controls.Add(this.btnInitialize);
            this.pnlMain.Controls.Add(this.btnCancel);
            this.pnlMain.Controls.Add(this.btnOk);
            this.pnlMain.Controls.Add(this.tabControl);
            // 
            // tabControl
            // 
            resources.ApplyResources(this.tabControl, "tabControl");
            this.tabControl.Controls.Add(this.tabBasic);
            this.tabControl.Controls.Add(this.tabSensor);
            this.tabControl.Controls.Add(this.tabSurveillance);
            this.tabControl.Controls.Add(this.tabAdventureMode);
            this.tabControl.Name = "tabControl";
            this.tabControl.SelectedIndex = 0;
            // 
            // tabBasic
            // 
            resources.ApplyResources(this.tabBasic, "tabBasic");
            this.tabBasic.BackColor = System.Drawing.SystemColors.Control;
            this.tabBasic.Controls.Add(this.grpWifiPassword);
            this.tabBasic.Controls.Add(this.grpQuality);
            this.tabBasic.Controls.Add(this.grpBuzzer);
            this.tabBasic.Name = "tabBasic";
            // 
            // grpWifiPassword
            // 
            resources.ApplyResources(this.grpWifiPassword, "grpWifiPassword");
            this.grpWifiPassword.Controls.Add(this.lblWifiPasswordCaption);
            this.grpWifiPassword.Controls.Add(this.chkPassInit);
            this.grpWifiPassword.Name = "grpWifiPassword";
            this.grpWifiPassword.TabStop = false;
            // 
            // lblWifiPasswordCaption
            // 
            resources.ApplyResources(this.lblWifiPasswordCaption, "lblWifiPasswordCaption");
            this.lblWifiPasswordCaption.Name = "lblWifiPasswordCaption";
            // 
            // chkPassInit
            // 
            resources.ApplyResources(this.chkPassInit, "chkPassInit");
            this.chkPassInit.Name = "chkPassInit";
            this.chkPassInit.UseVisualStyleBackColor = true;
            // 
            // grpQuality
            // 
            resources.ApplyResources(this.grpQuality, "grpQuality");
            this.grpQuality.Controls.Add(this.cmbQuality);
            this.grpQuality.Controls.Add(this.lblQltCaption);
            this.grpQuality.Controls.Add(this.lblQuality);
            this.grpQuality.Name = "grpQuality";
            this.grpQuality.TabStop = false;
            // 
            // cmbQuality
            // 
            resources.ApplyResources(this.cmbQuality, "cmbQuality");
            this.cmbQuality.DataSource = this.dataSet;
            this.cmbQuality.DisplayMember = "Quality.Name";
            this.cmbQuality.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbQuality.FormattingEnabled = true;
            this.cmbQuality.Name = "cmbQuality";
            this.cmbQuality.ValueMember = "Quality.Id";
            this.cmbQuality.SelectedValueChanged += new System.EventHandler(this.cmbQuality_SelectedValueChanged);
            // 
            // dataSet
            // 
            this.dataSet.DataSetName = "NewDataSet";
            this.dataSet.Tables.AddRange(new System.Data.DataTable[] {
            this.tblBuzzerAction,
            this.tblRec,
            this.tblBuzzerOperation,
            this.tblBuzzerNoCard,
            this.tblQuality,
            this.tblPower,
            this.tblBuzzerSurveillance,
            this.tblSurvStartDelay});
            // 
            // tblBuzzerAction
            // 
            this.tblBuzzerAction.Columns.AddRange(new System.Data.DataColumn[] {
            this.colBzrActId,
            this.colBzrActName});
            this.tblBuzzerAction.TableName = "BuzzerAction";
            // 
            // colBzrActId
            // 
            this.colBzrActId.ColumnName = "Id";
            this.colBzrActId.DataType = typeof(int);
            // 
            // colBzrActName
            // 
            this.colBzrActName.ColumnName = "Name";
            // 
            // tblRec
            // 
            this.tblRec.Columns.AddRange(new System.Data.DataColumn[] {
            this.colRecId,
            this.colRecName});
            this.tblRec.TableName = "Rec";
            // 
            // colRecId
            // 
            this.colRecId.ColumnName = "Id";
            this.colRecId.DataType = typeof(int);
            // 
            // colRecName
            // 
            this.colRecName.ColumnName = "Name";
            // 
            // tblBuzzerOperation
            // 
            this.tblBuzzerOperation.Columns.AddRange(new System.Data.DataColumn[] {
            this.colBzrOpeId,
            this.colBzrOpeName});
            this.tblBuzzerOperation.TableName = "BuzzerOperation";
            // 
            // colBzrOpeId
            // 
            this.colBzrOpeId.ColumnName = "Id";
            this.colBzrOpeId.DataType = typeof(int);
            // 
            // colBzrOpeName
            // 
            this.colBzrOpeName.Caption = "Name";
            this.colBzrOpeName.ColumnName = "Name";
            // 
            // tblBuzzerNoCard
            // 
            this.tblBuzzerNoCard.Columns.AddRange(new System.Data.DataColumn[] {
            this.colBzrCrdId,
            this.colBzrCrdName});
            this.tblBuzzerNoCard.TableName = "BuzzerNoCard";
            // 
            // colBzrCrdId
            // 
            this.colBzrCrdId.ColumnName = "Id";
            this.colBzrCrdId.DataType = typeof(int);
            // 
            // colBzrCrdName
            // 
            this.colBzrCrdName.ColumnName = "Name";
            // 
            // tblQuality
            // 
            this.tblQuality.Columns.AddRange(new System.Data.DataColumn[] {
            this.colQualityId,
            this.colQualityName});
            this.tblQuality.TableName = "Quality";
            // 
            // colQualityId
            // 
            this.colQualityId.ColumnName = "Id";
            this.colQualityId.DataType = typeof(int);
            // 
            // colQualityName
            // 
            this.colQualityName.ColumnName = "Name";
            // 
            // tblPower
            // 
            this.tblPower.Columns.AddRange(new System.Data.DataColumn[] {
            this.colPowerId,
            this.colPowerName});
            this.tblPower.TableName = "Power";
            // 
            // colPowerId
            // 
            this.colPowerId.ColumnName = "Id";
            this.colPowerId.DataType = typeof(int);
            // 
            // colPowerName
            // 
            this.colPowerName.ColumnName = "Name";
            // 
            // tblBuzzerSurveillance
            // 
            this.tblBuzzerSurveillance.Columns.AddRange(new System.Data.DataColumn[] {
            this.colBzrSurvId,
            this.colBzrSurvName});
            this.tblBuzzerSurveillance.TableName = "BuzzerSurveillance";
            // 
            // colBzrSurvId
            // 
            this.colBzrSurvId.ColumnName = "Id";
            this.colBzrSurvId.DataType = typeof(int);
            // 
            // colBzrSurvName
            // 
            this.colBzrSurvName.ColumnName = "Name";
            // 
            // tblSurvStartDelay
            // 
            this.tblSurvStartDelay.Columns.AddRange(new System.Data.DataColumn[] {
            this.colSurvStartDelayId,
            this.colSurvStartDelayName});
            this.tblSurvStartDelay.TableName = "SurvStartDelay";
            // 
            // colSurvStartDelayId
            // 
            this.colSurvStartDelayId.ColumnName = "Id";
            this.colSurvStartDelayId.DataType = typeof(int);
            // 
            // colSurvStartDelayName
            // 
            this.colSurvStartDelayName.ColumnName = "Name";
            // 
            // lblQltCaption
            // 
            resources.ApplyResources(this.lblQltCaption, "lblQltCaption");
            this.lblQltCaption.Name = "lblQltCaption";
            // 
            // lblQuality
            // 
            resources.ApplyResources(this.lblQuality, "lblQuality");
            this.lblQuality.Name = "lblQuality";
            // 
            // grpBuzzer
            // 
            resources.ApplyResources(this.grpBuzzer, "grpBuzzer");
            this.grpBuzzer.Controls.Add(this.lblBuzzerSurveillance);
            this.grpBuzzer.Controls.Add(this.cmbBuzzerSurveillance);
            this.grpBuzzer.Controls.Add(this.cmbBuzzerNoCard);
            this.grpBuzzer.Controls.Add(this.lblBuzzerNoCard);
            this.grpBuzzer.Controls.Add(this.cmbBuzzerOperation);
            this.grpBuzzer.Controls.Add(this.lblBuzzerOperation);
            this.grpBuzzer.Controls.Add(this.cmbBuzzerAction);
            this.grpBuzzer.Controls.Add(this.lblBuzzerAction);
            this.grpBuzzer.Name = "grpBuzzer";
            this.grpBuzzer.TabStop = false;
            // 
            // lblBuzzerSurveillance
            // 
            resources.ApplyResources(this.lblBuzzerSurveillance, "lblBuzzerSurveillance");
            this.lblBuzzerSurveillance.Name = "lblBuzzerSurveillance";
            // 
            // cmbBuzzerSurveillance
            // 
            resources.ApplyResources(this.cmbBuzzerSurveillance, "cmbBuzzerSurveillance");
            this.cmbBuzzerSurveillance.DataSource = this.dataSet;
            this.cmbBuzzerSurveillance.DisplayMember = "BuzzerSurveillance.Name";
            this.cmbBuzzerSurveillance.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbBuzzerSurveillance.FormattingEnabled = true;
            this.cmbBuzzerSurveillance.Name = "cmbBuzzerSurveillance";
            this.cmbBuzzerSurveillance.ValueMember = "BuzzerSurveillance.Id";
            // 
            // cmbBuzzerNoCard
            // 
            resources.ApplyResources(this.cmbBuzzerNoCard, "cmbBuzzerNoCard");
            this.cmbBuzzerNoCard.DataSource = this.dataSet;
            this.cmbBuzzerNoCard.DisplayMember = "BuzzerNoCard.Name";
            this.cmbBuzzerNoCard.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbBuzzerNoCard.FormattingEnabled = true;
            this.cmbBuzzerNoCard.Name = "cmbBuzzerNoCard";
            this.cmbBuzzerNoCard.ValueMember = "BuzzerNoCard.Id";
            // 
            // lblBuzzerNoCard
            // 
            resources.ApplyResources(this.lblBuzzerNoCard, "lblBuzzerNoCard");
            this.lblBuzzerNoCard.Name = "lblBuzzerNoCard";
            // 
            // cmbBuzzerOperation
            // 
            resources.ApplyResources(this.cmbBuzzerOperation, "cmbBuzzerOperation");
            this.cmbBuzzerOperation.DataSource = this.dataSet;
            this.cmbBuzzerOperation.DisplayMember = "BuzzerOperation.Name";
            this.cmbBuzzerOperation.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbBuzzerOperation.FormattingEnabled = true;
            this.cmbBuzzerOperation.Name = "cmbBuzzerOperation";
            this.cmbBuzzerOperation.ValueMember = "BuzzerOperation.Id";
            // 
            // lblBuzzerOperation
            // 
            resources.ApplyResources(this.lblBuzzerOperation, "lblBuzzerOperation");
            this.lblBuzzerOperation.Name = "lblBuzzerOperation";
            // 
            // cmbBuzzerAction
            // 
            resources.ApplyResources(this.cmbBuzzerAction, "cmbBuzzerAction");
            this.cmbBuzzerAction.DataSource = this.dataSet;
            this.cmbBuzzerAction.DisplayMember = "BuzzerAction.Name";
            this.cmbBuzzerAction.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbBuzzerAction.Name = "cmbBuzzerAction";
            this.cmbBuzzerAction.ValueMember = "BuzzerAction.Id";
            // 
            // lblBuzzerAction
            // 
            resources.ApplyResources(this.lblBuzzerAction, "lblBuzzerAction");
            this.lblBuzzerAction.Name = "lblBuzzerAction";
            // 
            // tabSensor
            // 
            resources.ApplyResources(this.tabSensor, "tabSensor");
            this.tabSensor.BackColor = System.Drawing.SystemColors.Control;
            this.tabSensor.Controls.Add(this.grpDtlAngle);
            this.tabSensor.Controls.Add(this.grpDtlSns);
            this.tabSensor.Controls.Add(this.grpDtlCross);
            this.tabSensor.Name = "tabSensor";
            // 
            // grpDtlAngle
            // 
            resources.ApplyResources(this.grpDtlAngle, "grpDtlAngle");
            this.grpDtlAngle.Controls.Add(this.lblDtlAngleMinus);
            this.grpDtlAngle.Controls.Add(this.lblDtlAngle2);
            this.grpDtlAngle.Controls.Add(this.lblDtlAnglePlus);
            this.grpDtlAngle.Controls.Add(this.lblDtlAngCaption);
            this.grpDtlAngle.Controls.Add(this.nmrDtlAngle);
            this.grpDtlAngle.Controls.Add(this.trcDtlAngle);
            this.grpDtlAngle.Name = "grpDtlAngle";
            this.grpDtlAngle.TabStop = false;
            // 
            // lblDtlAngleMinus
            // 
            resources.ApplyResources(this.lblDtlAngleMinus, "lblDtlAngleMinus");
            this.lblDtlAngleMinus.Name = "lblDtlAngleMinus";
            // 
            // lblDtlAngle2
            // 
            resources.ApplyResources(this.lblDtlAngle2, "lblDtlAngle2");
            this.lblDtlAngle2.Name = "lblDtlAngle2";
            // 
            // lblDtlAnglePlus
            // 
            resources.ApplyResources(this.lblDtlAnglePlus, "lblDtlAnglePlus");
            this.lblDtlAnglePlus.Name = "lblDtlAnglePlus";
            // 
            // lblDtlAngCaption
            // 
            resources.ApplyResources(this.lblDtlAngCaption, "lblDtlAngCaption");
            this.lblDtlAngCaption.Name = "lblDtlAngCaption";
            // 
            // nmrDtlAngle
            // 
            resources.ApplyResources(this.nmrDtlAngle, "nmrDtlAngle");
            this.nmrDtlAngle.Maximum = new decimal(new int[] {
            45,
            0,
            0,
            0});
            this.nmrDtlAngle.Minimum = new decimal(new int[] {
            45,
            0,
            0,
            -2147483648});
            this.nmrDtlAngle.Name = "nmrDtlAngle";
            this.nmrDtlAngle.ValueChanged += new System.EventHandler(this.nmrDtlAngle_ValueChanged);
            this.nmrDtlAngle.Validating += new System.ComponentModel.CancelEventHandler(this.nmr_Validating);
            // 
            // trcDtlAngle
            // 
            resources.ApplyResources(this.trcDtlAngle, "trcDtlAngle");
            this.trcDtlAngle.Maximum = 45;
            this.trcDtlAngle.Minimum = -45;
            this.trcDtlAngle.Name = "trcDtlAngle";
            this.trcDtlAngle.TickStyle = System.Windows.Forms.TickStyle.None;
            this.trcDtlAngle.Value = 1;
            this.trcDtlAngle.ValueChanged += new System.EventHandler(this.trcDtlAngle_ValueChanged);
            // 
            // grpDtlSns
            // 
            resources.ApplyResources(this.grpDtlSns, "grpDtlSns");
            this.grpDtlSns.Controls.Add(this.lblDtlSensor4);
            this.grpDtlSns.Controls.Add(this.lblDtlSnsCaption);
            this.grpDtlSns.Controls.Add(this.nmrDtlSns);
            this.grpDtlSns.Controls.Add(this.btnDtlSnsHigh);
            this.grpDtlSns.Controls.Add(this.btnDtlSnsNormal);
            this.grpDtlSns.Controls.Add(this.lblDtlSnsLow);
            this.grpDtlSns.Controls.Add(this.lblDtlSnsHigh);
            this.grpDtlSns.Controls.Add(this.trcDtlSns);
            this.grpDtlSns.Name = "grpDtlSns";
            this.grpDtlSns.TabStop = false;
            // 
            // lblDtlSensor4
            // 
            resources.ApplyResources(this.lblDtlSensor4, "lblDtlSensor4");
            this.lblDtlSensor4.Name = "lblDtlSensor4";
            // 
            // lblDtlSnsCaption
            // 
            resources.ApplyResources(this.lblDtlSnsCaption, "lblDtlSnsCaption");
            this.lblDtlSnsCaption.Name = "lblDtlSnsCaption";
            // 
            // nmrDtlSns
            // 
            resources.ApplyResources(this.nmrDtlSns, "nmrDtlSns");
            this.nmrDtlSns.DecimalPlaces = 2;
            this.nmrDtlSns.Increment = new decimal(new int[] {
            1,
            0,
            0,
            131072});
            this.nmrDtlSns.Maximum = new decimal(new int[] {
            70,
            0,
            0,
            131072});
            this.nmrDtlSns.Minimum = new decimal(new int[] {
            30,
            0,
            0,
            131072});
            this.nmrDtlSns.Name = "nmrDtlSns";
            this.nmrDtlSns.Value = new decimal(new int[] {
            50,
            0,
            0,
            131072});
            this.nmrDtlSns.ValueChanged += new System.EventHandler(this.nmrDtlSns_ValueChanged);
            this.nmrDtlSns.Validating += new System.ComponentModel.CancelEventHandler(this.nmr_Validating);
            // 
            // btnDtlSnsHigh
            // 
            resources.ApplyResources(this.btnDtlSnsHigh, "btnDtlSnsHigh");
            this.btnDtlSnsHigh.Name = "btnDtlSnsHigh";
            this.btnDtlSnsHigh.UseVisualStyleBackColor = true;
            this.btnDtlSnsHigh.Click += new System.EventHandler(this.btnDtlSnsHigh_Click);
            // 
            // btnDtlSnsNormal
            // 
            resources.ApplyResources(this.btnDtlSnsNormal, "btnDtlSnsNormal");
            this.btnDtlSnsNormal.Name = "btnDtlSnsNormal";
            this.btnDtlSnsNormal.UseVisualStyleBackColor = true;
            this.btnDtlSnsNormal.Click += new System.EventHandler(this.btnDtlSnsNormal_Click);
            // 
            // lblDtlSnsLow
            // 
            resources.ApplyResources(this.lblDtlSnsLow, "lblDtlSnsLow");
            this.lblDtlSnsLow.Name = "lblDtlSnsLow";
            // 
            // lblDtlSnsHigh
            // 
            resources.ApplyResources(this.lblDtlSnsHigh, "lblDtlSnsHigh");
            this.lblDtlSnsHigh.Name = "lblDtlSnsHigh";
            // 
            // trcDtlSns
            // 
            resources.ApplyResources(this.trcDtlSns, "trcDtlSns");
            this.trcDtlSns.Maximum = 70;
            this.trcDtlSns.Minimum = 30;
            this.trcDtlSns.Name = "trcDtlSns";
            this.trcDtlSns.TickStyle = System.Windows.Forms.TickStyle.None;
            this.trcDtlSns.Value = 50;
            this.trcDtlSns.ValueChanged += new System.EventHandler(this.trcDtlSns_ValueChanged);
            // 
            // grpDtlCross
            // 
            resources.ApplyResources(this.grpDtlCross, "grpDtlCross");
            this.grpDtlCross.Controls.Add(this.lblDtlCrossCaption);
            this.grpDtlCross.Controls.Add(this.lblDtlCrsHigh);
            this.grpDtlCross.Controls.Add(this.lblDtlCrsLow);
            this.grpDtlCross.Controls.Add(this.nmrDtlCrs);
            this.grpDtlCross.Controls.Add(this.trcDtlCrs);
            this.grpDtlCross.Name = "grpDtlCross";
            this.grpDtlCross.TabStop = false;
            // 
            // lblDtlCrossCaption
            // 
            resources.ApplyResources(this.lblDtlCrossCaption, "lblDtlCrossCaption");
            this.lblDtlCrossCaption.Name = "lblDtlCrossCaption";
            // 
            // lblDtlCrsHigh
            // 
            resources.ApplyResources(this.lblDtlCrsHigh, "lblDtlCrsHigh");
            this.lblDtlCrsHigh.Name = "lblDtlCrsHigh";
            // 
            // lblDtlCrsLow
            // 
            resources.ApplyResources(this.lblDtlCrsLow, "lblDtlCrsLow");
            this.lblDtlCrsLow.Name = "lblDtlCrsLow";
            // 
            // nmrDtlCrs
            // 
            resources.ApplyResources(this.nmrDtlCrs, "nmrDtlCrs");
            this.nmrDtlCrs.Maximum = new decimal(new int[] {
            5,
            0,
            0,
            0});
            this.nmrDtlCrs.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.nmrDtlCrs.Name = "nmrDtlCrs";
            this.nmrDtlCrs.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.nmrDtlCrs.ValueChanged += new System.EventHandler(this.nmrDtlCrs_ValueChanged);
            this.nmrDtlCrs.Validating += new System.ComponentModel.CancelEventHandler(this.nmr_Validating);
            // 
            // trcDtlCrs
            // 
            resources.ApplyResources(this.trcDtlCrs, "trcDtlCrs");
            this.trcDtlCrs.LargeChange = 1;
            this.trcDtlCrs.Maximum = 5;
            this.trcDtlCrs.Minimum = 1;
            this.trcDtlCrs.Name = "trcDtlCrs";
            this.trcDtlCrs.TickStyle = System.Windows.Forms.TickStyle.None;
            this.trcDtlCrs.Value = 1;
            this.trcDtlCrs.ValueChanged += new System.EventHandler(this.trcDtlCross_ValueChanged);
            // 
            // tabSurveillance
            // 
            resources.ApplyResources(this.tabSurveillance, "tabSurveillance");
            this.tabSurveillance.BackColor = System.Drawing.SystemColors.Control;
            this.tabSurveillance.Controls.Add(this.grpPwrMode);
            this.tabSurveillance.Controls.Add(this.grpSurvStartDelay);
            this.tabSurveillance.Controls.Add(this.grpSurvSns);
            this.tabSurveillance.Controls.Add(this.grpSurvEnable);
            this.tabSurveillance.Name = "tabSurveillance";
            // 
            // grpPwrMode
            // 
            resources.ApplyResources(this.grpPwrMode, "grpPwrMode");
            this.grpPwrMode.Controls.Add(this.lblPwrMode3);
            this.grpPwrMode.Controls.Add(this.cmbPwrMode);
            this.grpPwrMode.Controls.Add(this.lblPwrModeCaption);
            this.grpPwrMode.Controls.Add(this.lblQuickModeWarning);
            this.grpPwrMode.Controls.Add(this.lblPwrMode);
            this.grpPwrMode.Controls.Add(this.nmrQuikWakeUpTime);
            this.grpPwrMode.Name = "grpPwrMode";
            this.grpPwrMode.TabStop = false;
            // 
            // lblPwrMode3
            // 
            resources.ApplyResources(this.lblPwrMode3, "lblPwrMode3");
            this.lblPwrMode3.Name = "lblPwrMode3";
            // 
            // cmbPwrMode
            // 
            resources.ApplyResources(this.cmbPwrMode, "cmbPwrMode");
            this.cmbPwrMode.DataSource = this.dataSet;
            this.cmbPwrMode.DisplayMember = "Power.Name";
            this.cmbPwrMode.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbPwrMode.FormattingEnabled = true;
            this.cmbPwrMode.Name = "cmbPwrMode";
            this.cmbPwrMode.ValueMember = "Power.Id";
            this.cmbPwrMode.SelectedIndexChanged += new System.EventHandler(this.cmbPwrMode_SelectedIndexChanged);
            // 
            // lblPwrModeCaption
            // 
            resources.ApplyResources(this.lblPwrModeCaption, "lblPwrModeCaption");
            this.lblPwrModeCaption.Name = "lblPwrModeCaption";
            // 
            // lblQuickModeWarning
            // 
            resources.ApplyResources(this.lblQuickModeWarning, "lblQuickModeWarning");
            this.lblQuickModeWarning.Name = "lblQuickModeWarning";
            // 
            // lblPwrMode
            // 
            resources.ApplyResources(this.lblPwrMode, "lblPwrMode");
            this.lblPwrMode.Name = "lblPwrMode";
            // 
            // nmrQuikWakeUpTime
            // 
            resources.ApplyResources(this.nmrQuikWakeUpTime, "nmrQuikWakeUpTime");
            this.nmrQuikWakeUpTime.Maximum = new decimal(new int[] {
            180,
            0,
            0,
            0});
            this.nmrQuikWakeUpTime.Minimum = new decimal(new int[] {
            30,
            0,
            0,
            0});
            this.nmrQuikWakeUpTime.Name = "nmrQuikWakeUpTime";
            this.nmrQuikWakeUpTime.Value = new decimal(new int[] {
            30,
            0,
            0,
            0});
            this.nmrQuikWakeUpTime.Validating += new System.ComponentModel.CancelEventHandler(this.nmr_Validating);
            // 
            // grpSurvStartDelay
            // 
            resources.ApplyResources(this.grpSurvStartDelay, "grpSurvStartDelay");
            this.grpSurvStartDelay.Controls.Add(this.lblSurvStartDelay1);
            this.grpSurvStartDelay.Controls.Add(this.cmbSurvStartDelay);
            this.grpSurvStartDelay.Controls.Add(this.lblSurvStartDelayCaption);
            this.grpSurvStartDelay.Name = "grpSurvStartDelay";
            this.grpSurvStartDelay.TabStop = false;
            // 
            // lblSurvStartDelay1
            // 
            resources.ApplyResources(this.lblSurvStartDelay1, "lblSurvStartDelay1");
            this.lblSurvStartDelay1.Name = "lblSurvStartDelay1";
            // 
            // cmbSurvStartDelay
            // 
            resources.ApplyResources(this.cmbSurvStartDelay, "cmbSurvStartDelay");
            this.cmbSurvStartDelay.DataSource = this.dataSet;
            this.cmbSurvStartDelay.DisplayMember = "SurvStartDelay.Name";
            this.cmbSurvStartDelay.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbSurvStartDelay.FormattingEnabled = true;
            this.cmbSurvStartDelay.Name = "cmbSurvStartDelay";
            this.cmbSurvStartDelay.ValueMember = "SurvStartDelay.Id";
            // 
            // lblSurvStartDelayCaption
            // 
            resources.ApplyResources(this.lblSurvStartDelayCaption, "lblSurvStartDelayCaption");
            this.lblSurvStartDelayCaption.Name = "lblSurvStartDelayCaption";
            // 
            // grpSurvSns
            // 
            resources.ApplyResources(this.grpSurvSns, "grpSurvSns");
            this.grpSurvSns.Controls.Add(this.lblSurvSensor4);
            this.grpSurvSns.Controls.Add(this.lblSurvSnsCaption);
            this.grpSurvSns.Controls.Add(this.nmrSurvSns);
            this.grpSurvSns.Controls.Add(this.btnSurvSnsHigh);
            this.grpSurvSns.Controls.Add(this.btnSurvSnsNormal);
            this.grpSurvSns.Controls.Add(this.lblSurvSnsLow);
            this.grpSurvSns.Controls.Add(this.lblSurvSnsHigh);
            this.grpSurvSns.Controls.Add(this.trcSurvSns);
            this.grpSurvSns.Name = "grpSurvSns";
            this.grpSurvSns.TabStop = false;
            // 
            // lblSurvSensor4
            // 
            resources.ApplyResources(this.lblSurvSensor4, "lblSurvSensor4");
            this.lblSurvSensor4.Name = "lblSurvSensor4";
            // 
            // lblSurvSnsCaption
            // 
            resources.ApplyResources(this.lblSurvSnsCaption, "lblSurvSnsCaption");
            this.lblSurvSnsCaption.Name = "lblSurvSnsCaption";
            // 
            // nmrSurvSns
            // 
            resources.ApplyResources(this.nmrSurvSns, "nmrSurvSns");
            this.nmrSurvSns.DecimalPlaces = 2;
            this.nmrSurvSns.Increment = new decimal(new int[] {
            1,
            0,
            0,
            131072});
            this.nmrSurvSns.Maximum = new decimal(new int[] {
            80,
            0,
            0,
            131072});
            this.nmrSurvSns.Minimum = new decimal(new int[] {
            20,
            0,
            0,
            131072});
            this.nmrSurvSns.Name = "nmrSurvSns";
            this.nmrSurvSns.Value = new decimal(new int[] {
            40,
            0,
            0,
            131072});
            this.nmrSurvSns.ValueChanged += new System.EventHandler(this.nmrSurvSns_ValueChanged);
            this.nmrSurvSns.Validating += new System.ComponentModel.CancelEventHandler(this.nmr_Validating);
            // 
            // btnSurvSnsHigh
            // 
            resources.ApplyResources(this.btnSurvSnsHigh, "btnSurvSnsHigh");
            this.btnSurvSnsHigh.Name = "btnSurvSnsHigh";
            this.btnSurvSnsHigh.UseVisualStyleBackColor = true;
            this.btnSurvSnsHigh.Click += new System.EventHandler(this.btnSurvSnsHigh_Click);
            // 
            // btnSurvSnsNormal
            // 
            resources.ApplyResources(this.btnSurvSnsNormal, "btnSurvSnsNormal");
            this.btnSurvSnsNormal.Name = "btnSurvSnsNormal";
            this.btnSurvSnsNormal.UseVisualStyleBackColor = true;
            this.btnSurvSnsNormal.Click += new System.EventHandler(this.btnSurvSnsNormal_Click);
            // 
            // lblSurvSnsLow
            // 
            resources.ApplyResources(this.lblSurvSnsLow, "lblSurvSnsLow");
            this.lblSurvSnsLow.Name = "lblSurvSnsLow";
            // 
            // lblSurvSnsHigh
            // 
            resources.ApplyResources(this.lblSurvSnsHigh, "lblSurvSnsHigh");
            this.lblSurvSnsHigh.Name = "lblSurvSnsHigh";
            // 
            // trcSurvSns
            // 
            resources.ApplyResources(this.trcSurvSns, "trcSurvSns");
            this.trcSurvSns.LargeChange = 1;
            this.trcSurvSns.Maximum = 80;
            this.trcSurvSns.Minimum = 20;
            this.trcSurvSns.Name = "trcSurvSns";
            this.trcSurvSns.TickStyle = System.Windows.Forms.TickStyle.None;
            this.trcSurvSns.Value = 30;
            this.trcSurvSns.ValueChanged += new System.EventHandler(this.trcSurvSns_ValueChanged);
            // 
            // grpSurvEnable
            // 
            resources.ApplyResources(this.grpSurvEnable, "grpSurvEnable");
            this.grpSurvEnable.Controls.Add(this.rbSurvModeOff);
            this.grpSurvEnable.Controls.Add(this.rbSurvModeOn);
            this.grpSurvEnable.Name = "grpSurvEnable";
            this.grpSurvEnable.TabStop = false;
            // 
            // rbSurvModeOff
            // 
            resources.ApplyResources(this.rbSurvModeOff, "rbSurvModeOff");
            this.rbSurvModeOff.Name = "rbSurvModeOff";
            this.rbSurvModeOff.UseVisualStyleBackColor = true;
            this.rbSurvModeOff.CheckedChanged += new System.EventHandler(this.rbSurvModeOff_CheckedChanged);
            // 
            // rbSurvModeOn
            // 
            resources.ApplyResources(this.rbSurvModeOn, "rbSurvModeOn");
            this.rbSurvModeOn.Name = "rbSurvModeOn";
            this.rbSurvModeOn.UseVisualStyleBackColor = true;
            this.rbSurvModeOn.CheckedChanged += new System.EventHandler(this.rbSurvModeOn_CheckedChanged);
            // 
            // tabAdventureMode
            // 
            resources.ApplyResources(this.tabAdventureMode, "tabAdventureMode");
            this.tabAdventureMode.BackColor = System.Drawing.SystemColors.Control;
            this.tabAdventureMode.Controls.Add(this.grpMemoryAllocation);
            this.tabAdventureMode.Controls.Add(this.grpAdvModeEnable);
            this.tabAdventureMode.Name = "tabAdventureMode";
            // 
            // grpMemoryAllocation
            // 
            resources.ApplyResources(this.grpMemoryAllocation, "grpMemoryAllocation");
            this.grpMemoryAllocation.Controls.Add(this.lblMAGb);
            this.grpMemoryAllocation.Controls.Add(this.lblMAMin);
            this.grpMemoryAllocation.Controls.Add(this.lblMAMemory);
            this.grpMemoryAllocation.Controls.Add(this.lblMATime);
            this.grpMemoryAllocation.Controls.Add(this.lblMALow);
            this.grpMemoryAllocation.Controls.Add(this.lblMAMax);
            this.grpMemoryAllocation.Controls.Add(this.trcMA);
            this.grpMemoryAllocation.Controls.Add(this.lblMemoryAllocationCaption);
            this.grpMemoryAllocation.Name = "grpMemoryAllocation";
            this.grpMemoryAllocation.TabStop = false;
            // 
            // lblMAGb
            // 
            resources.ApplyResources(this.lblMAGb, "lblMAGb");
            this.lblMAGb.Name = "lblMAGb";
            // 
            // lblMAMin
            // 
            resources.ApplyResources(this.lblMAMin, "lblMAMin");
            this.lblMAMin.Name = "lblMAMin";
            // 
            // lblMAMemory
            // 
            resources.ApplyResources(this.lblMAMemory, "lblMAMemory");
            this.lblMAMemory.Name = "lblMAMemory";
            // 
            // lblMATime
            // 
            resources.ApplyResources(this.lblMATime, "lblMATime");
            this.lblMATime.Name = "lblMATime";
            // 
            // lblMALow
            // 
            resources.ApplyResources(this.lblMALow, "lblMALow");
            this.lblMALow.Name = "lblMALow";
            // 
            // lblMAMax
            // 
            resources.ApplyResources(this.lblMAMax, "lblMAMax");
            this.lblMAMax.Name = "lblMAMax";
            // 
            // trcMA
            // 
            resources.ApplyResources(this.trcMA, "trcMA");
            this.trcMA.Maximum = 100;
            this.trcMA.Minimum = 1;
            this.trcMA.Name = "trcMA";
            this.trcMA.TickStyle = System.Windows.Forms.TickStyle.None;
            this.trcMA.Value = 100;
            this.trcMA.ValueChanged += new System.EventHandler(this.trcMA_ValueChanged);
            // 
            // lblMemoryAllocationCaption
            // 
            resources.ApplyResources(this.lblMemoryAllocationCaption, "lblMemoryAllocationCaption");
            this.lblMemoryAllocationCaption.Name = "lblMemoryAllocationCaption";
            // 
            // grpAdvModeEnable
            // 
            resources.ApplyResources(this.grpAdvModeEnable, "grpAdvModeEnable");
            this.grpAdvModeEnable.Controls.Add(this.rbAdvModeOff);
            this.grpAdvModeEnable.Controls.Add(this.rbAdvModeOn);
            this.grpAdvModeEnable.Name = "grpAdvModeEnable";
            this.grpAdvModeEnable.TabStop = false;
            // 
            // rbAdvModeOff
            // 
            resources.ApplyResources(this.rbAdvModeOff, "rbAdvModeOff");
            this.rbAdvModeOff.Name = "rbAdvModeOff";
            this.rbAdvModeOff.UseVisualStyleBackColor = true;
            // 
            // rbAdvModeOn
            // 
            resources.ApplyResources(this.rbAdvModeOn, "rbAdvModeOn");
            this.rbAdvModeOn.Name = "rbAdvModeOn";
            this.rbAdvModeOn.UseVisualStyleBackColor = true;
            // 
            // btnCancel
            // 
            resources.ApplyResources(this.btnCancel, "btnCancel");
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnOk
            // 
            resources.ApplyResources(this.btnOk, "btnOk");
            this.btnOk.Name = "btnOk";
            this.btnOk.UseVisualStyleBackColor = true;
            this.btnOk.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnInitialize
            // 
            resources.ApplyResources(this.btnInitialize, "btnInitialize");
            this.btnInitialize.Name = "btnInitialize";
            this.btnInitialize.UseVisualStyleBackColor = true;
            this.btnInitialize.Click += new System.EventHandler(this.btnInitialize_Click);
            // 
            // ConfigDialog
            // 
            this.AcceptButton = this.btnOk;
            resources.ApplyResources(this, "$this");
            this.BtnPopupVisible = false;
            this.CancelButton = this.btnCancel;
            this.Name = "ConfigDialog";
            this.Load += new System.EventHandler(this.ConfigDialog_Load);
            this.pnlMain.ResumeLayout(false);
            this.tabControl.ResumeLayout(false);
            this.tabBasic.ResumeLayout(false);
            this.grpWifiPassword.ResumeLayout(false);
            this.grpWifiPassword.PerformLayout();
            this.grpQuality.ResumeLayout(false);
            this.grpQuality.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataSet)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tblBuzzerAction)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tblRec)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tblBuzzerOperation)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tblBuzzerNoCard)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tblQuality)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tblPower)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tblBuzzerSurveillance)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tblSurvStartDelay)).EndInit();
            this.grpBuzzer.ResumeLayout(false);
            this.grpBuzzer.PerformLayout();
            this.tabSensor.ResumeLayout(false);
            this.grpDtlAngle.ResumeLayout(false);
            this.grpDtlAngle.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nmrDtlAngle)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.trcDtlAngle)).EndInit();
            this.grpDtlSns.ResumeLayout(false);
            this.grpDtlSns.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nmrDtlSns)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.trcDtlSns)).EndInit();
            this.grpDtlCross.ResumeLayout(false);
            this.grpDtlCross.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nmrDtlCrs)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.trcDtlCrs)).EndInit();
            this.tabSurveillance.ResumeLayout(false);
            this.grpPwrMode.ResumeLayout(false);
            this.grpPwrMode.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nmrQuikWakeUpTime)).EndInit();
            this.grpSurvStartDelay.ResumeLayout(false);
            this.grpSurvStartDelay.PerformLayout();
            this.grpSurvSns.ResumeLayout(false);
            this.grpSurvSns.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nmrSurvSns)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.trcSurvSns)).EndInit();
            this.grpSurvEnable.ResumeLayout(false);
            this.grpSurvEnable.PerformLayout();
            this.tabAdventureMode.ResumeLayout(false);
            this.grpMemoryAllocation.ResumeLayout(false);
            this.grpMemoryAllocation.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.trcMA)).EndInit();
            this.grpAdvModeEnable.ResumeLayout(false);
            this.grpAdvModeEnable.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.TabControl tabControl;
        private System.Windows.Forms.TabPage tabBasic;
        private System.Windows.Forms.TabPage tabSensor;
        private System.Windows.Forms.TabPage tabSurveillance;
        private System.Windows.Forms.TabPage tabAdventureMode;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Button btnOk;
        private System.Windows.Forms.GroupBox grpQuality;
        private System.Windows.Forms.ComboBox cmbQuality;
        private System.Windows.Forms.Label lblQltCaption;
        private System.Windows.Forms.Label lblQuality;
        private System.Windows.Forms.GroupBox grpBuzzer;
        private System.Windows.Forms.ComboBox cmbBuzzerNoCard;
        private SportsDriveRecorder.Controls.CustomLabel lblBuzzerNoCard;
        private System.Windows.Forms.ComboBox cmbBuzzerOperation;
        private SportsDriveRecorder.Controls.CustomLabel lblBuzzerOperation;
        private System.Windows.Forms.ComboBox cmbBuzzerAction;
        private SportsDriveRecorder.Controls.CustomLabel lblBuzzerAction;
        private System.Windows.Forms.Button btnInitialize;
        private System.Windows.Forms.CheckBox chkPassInit;
        private System.Windows.Forms.GroupBox grpDtlAngle;
        private SportsDriveRecorder.Controls.CustomLabel lblDtlAngle2;
        private System.Windows.Forms.NumericUpDown nmrDtlAngle;
        private System.Windows.Forms.GroupBox grpDtlCross;
        private SportsDriveRecorder.Controls.CustomLabel lblDtlCrsHigh;
        private SportsDriveRecorder.Controls.CustomLabel lblDtlCrsLow;
        private System.Windows.Forms.NumericUpDown nmrDtlCrs;
        private System.Windows.Forms.TrackBar trcDtlCrs;
        private SportsDriveRecorder.Controls.CustomLabel lblDtlAngCaption;
        private System.Windows.Forms.GroupBox grpDtlSns;
        private SportsDriveRecorder.Controls.CustomLabel lblDtlSensor4;
        private SportsDriveRecorder.Controls.CustomLabel lblDtlSnsCaption;
        private System.Windows.Forms.NumericUpDown nmrDtlSns;
        private System.Windows.Forms.Button btnDtlSnsHigh;
        private System.Windows.Forms.Button btnDtlSnsNormal;
        private SportsDriveRecorder.Controls.CustomLabel lblDtlSnsLow;
        private SportsDriveRecorder.Controls.CustomLabel lblDtlSnsHigh;
        private System.Windows.Forms.TrackBar trcDtlSns;
        private SportsDriveRecorder.Controls.CustomLabel lblDtlAngleMinus;
        private SportsDriveRecorder.Controls.CustomLabel lblDtlAnglePlus;
        private System.Windows.Forms.TrackBar trcDtlAngle;
        private System.Windows.Forms.GroupBox grpSurvSns;
        private SportsDriveRecorder.Controls.CustomLabel lblSurvSensor4;
        private SportsDriveRecorder.Controls.CustomLabel lblSurvSnsCaption;
        private System.Windows.Forms.NumericUpDown nmrSurvSns;
        private System.Windows.Forms.Button btnSurvSnsHigh;
        private System.Windows.Forms.Button btnSurvSnsNormal;
        private SportsDriveRecorder.Controls.CustomLabel lblSurvSnsLow;
        private SportsDriveRecorder.Controls.CustomLabel lblSurvSnsHigh;
        private System.Windows.Forms.TrackBar trcSurvSns;
        private System.Windows.Forms.GroupBox grpSurvEnable;
        private System.Windows.Forms.RadioButton rbSurvModeOff;
        private System.Windows.Forms.RadioButton rbSurvModeOn;
        private System.Windows.Forms.GroupBox grpSurvStartDelay;
        private SportsDriveRecorder.Controls.CustomLabel lblSurvStartDelay1;
        private SportsDriveRecorder.Controls.CustomLabel lblSurvStartDelayCaption;
        private System.Windows.Forms.GroupBox grpPwrMode;
        private System.Windows.Forms.ComboBox cmbPwrMode;
        private System.Windows.Forms.Label lblPwrModeCaption;
        private System.Windows.Forms.Label lblPwrMode;
        private SportsDriveRecorder.Controls.CustomLabel lblPwrMode3;
        private System.Windows.Forms.NumericUpDown nmrQuikWakeUpTime;
        private System.Windows.Forms.GroupBox grpAdvModeEnable;
        private System.Windows.Forms.RadioButton rbAdvModeOff;
        private System.Windows.Forms.RadioButton rbAdvModeOn;
        private System.Windows.Forms.GroupBox grpMemoryAllocation;
        private SportsDriveRecorder.Controls.CustomLabel lblMemoryAllocationCaption;
        private System.Data.DataSet dataSet;
        private System.Data.DataTable tblBuzzerAction;
        private System.Data.DataColumn colBzrActId;
        private System.Data.DataColumn colBzrActName;
        private System.Data.DataTable tblRec;
        private System.Data.DataColumn colRecId;
        private System.Data.DataColumn colRecName;
        private System.Data.DataTable tblBuzzerOperation;
        private System.Data.DataColumn colBzrOpeId;
        private System.Data.DataColumn colBzrOpeName;
        private System.Data.DataTable tblBuzzerNoCard;
        private System.Data.DataColumn colBzrCrdId;
        private System.Data.DataColumn colBzrCrdName;
        private System.Data.DataTable tblQuality;
        private System.Data.DataColumn colQualityId;
        private System.Data.DataColumn colQualityName;
        private System.Data.DataTable tblPower;
        private System.Data.DataColumn colPowerId;
        private System.Data.DataColumn colPowerName;
        private System.Data.DataTable tblBuzzerSurveillance;
        private System.Data.DataColumn colBzrSurvId;
        private System.Data.DataColumn colBzrSurvName;
        private SportsDriveRecorder.Controls.CustomLabel lblBuzzerSurveillance;
        private System.Windows.Forms.ComboBox cmbBuzzerSurveillance;
        private System.Windows.Forms.ComboBox cmbSurvStartDelay;
        private SportsDriveRecorder.Controls.CustomLabel lblMAMemory;
        private SportsDriveRecorder.Controls.CustomLabel lblMATime;
        private SportsDriveRecorder.Controls.CustomLabel lblMALow;
        private SportsDriveRecorder.Controls.CustomLabel lblMAMax;
        private System.Windows.Forms.TrackBar trcMA;
        private SportsDriveRecorder.Controls.CustomLabel lblMAGb;
        private SportsDriveRecorder.Controls.CustomLabel lblMAMin;
        private System.Windows.Forms.Label lblQuickModeWarning;
        private SportsDriveRecorder.Controls.CustomLabel lblDtlCrossCaption;
        private System.Windows.Forms.GroupBox grpWifiPassword;
        private System.Windows.Forms.Label lblWifiPasswordCaption;
        private System.Data.DataTable tblSurvStartDelay;
        private System.Data.DataColumn colSurvStartDelayId;
        private System.Data.DataColumn colSurvStartDelayName;
    }
}
