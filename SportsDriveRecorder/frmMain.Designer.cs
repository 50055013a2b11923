using System;
using System.Collections.Generic;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using SportsDriveRecorder.Dialogs;
using SportsDriveRecorder.Properties;
using WebMapControl;

namespace SportsDriveRecorder
{
    /// <summary>
    /// 表示层 主页面
    /// </summary>
    public partial class frmMain : Form
    {

        /// <summary>
        /// 初始化组件
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmMain));
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle5 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle6 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle7 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle8 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle9 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle10 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle11 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle12 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle13 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle14 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle15 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle16 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle17 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle18 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle19 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle20 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle21 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle22 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle23 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle24 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle25 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle26 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle27 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle28 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle29 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle30 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle31 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle32 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle33 = new System.Windows.Forms.DataGridViewCellStyle();
            this.pnlTop = new System.Windows.Forms.Panel();
            this.btnStopWatch = new SportsDriveRecorder.Controls.PictureToggleButton();
            this.btnZoom = new SportsDriveRecorder.Controls.PictureToggleButton();
            this.cmbZoom = new System.Windows.Forms.ComboBox();
            this.btnCut = new SportsDriveRecorder.Controls.PictureToggleButton();
            this.btnGoogleEarth = new SportsDriveRecorder.Controls.PictureButton();
            this.btnSave = new SportsDriveRecorder.Controls.PictureButton();
            this.btnOpenFile = new SportsDriveRecorder.Controls.PictureButton();
            this.btnSetting = new SportsDriveRecorder.Controls.PictureButton();
            this.btnSnapShot = new SportsDriveRecorder.Controls.PictureButton();
            this.menuStrip = new System.Windows.Forms.MenuStrip();
            this.tsmiFile = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiFileOpen = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiSaveAs = new System.Windows.Forms.ToolStripMenuItem();
            this.tssFile1 = new System.Windows.Forms.ToolStripSeparator();
            this.tsmiFileExit = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiSetting = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiSettingGthreshold = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiSettingBackupDirectory = new System.Windows.Forms.ToolStripMenuItem();
            this.viewerSettingsVToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiBackup = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiBackupBackup = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiBackupCleanup = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiHelp = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiHelpHelp = new System.Windows.Forms.ToolStripMenuItem();
            this.tssHelp1 = new System.Windows.Forms.ToolStripSeparator();
            this.tsmiHelpAbout = new System.Windows.Forms.ToolStripMenuItem();
            this.pnlRight = new System.Windows.Forms.Panel();
            this.tabControl = new SportsDriveRecorder.Controls.TabControl();
            this.tabRec = new SportsDriveRecorder.Controls.CustomTabPage();
            this.dgvRec = new SportsDriveRecorder.Controls.DataGridView();
            this.dataSet = new System.Data.DataSet();
            this.tblRec = new System.Data.DataTable();
            this.colRecDateString = new System.Data.DataColumn();
            this.colRecThumb = new System.Data.DataColumn();
            this.tblChapter = new System.Data.DataTable();
            this.colChapterDateString = new System.Data.DataColumn();
            this.colChapterThumb = new System.Data.DataColumn();
            this.colChapterChapterData = new System.Data.DataColumn();
            this.tblEvent = new System.Data.DataTable();
            this.colEventDateString = new System.Data.DataColumn();
            this.colEventThumb = new System.Data.DataColumn();
            this.colEventMoveProtectInfo = new System.Data.DataColumn();
            this.tblSurveillance = new System.Data.DataTable();
            this.colSurveillanceDateString = new System.Data.DataColumn();
            this.colSurveillanceThumb = new System.Data.DataColumn();
            this.colSurveillanceMoveProtectInfo = new System.Data.DataColumn();
            this.tblAdventure = new System.Data.DataTable();
            this.colAdventureDateString = new System.Data.DataColumn();
            this.colAdventureThumb = new System.Data.DataColumn();
            this.colAdventureMoveProtectInfo = new System.Data.DataColumn();
            this.tabAdventure = new SportsDriveRecorder.Controls.CustomTabPage();
            this.dgvAdventure = new SportsDriveRecorder.Controls.DataGridView();
            this.colDgvAdventureDateString = new SportsDriveRecorder.Controls.CustomDataGridViewTextBoxColumn();
            this.colDgvAdventureThumb = new SportsDriveRecorder.Controls.CustomDataGridViewImageColumn();
            this.tabChapter = new SportsDriveRecorder.Controls.CustomTabPage();
            this.dgvChapter = new SportsDriveRecorder.Controls.DataGridView();
            this.colDgvChapterDateString = new SportsDriveRecorder.Controls.CustomDataGridViewTextBoxColumn();
            this.colDgvChapterThumb = new SportsDriveRecorder.Controls.CustomDataGridViewImageColumn();
            this.tabEvent = new SportsDriveRecorder.Controls.CustomTabPage();
            this.dgvEvent = new SportsDriveRecorder.Controls.DataGridView();
            this.colDgvEventDateString = new SportsDriveRecorder.Controls.CustomDataGridViewTextBoxColumn();
            this.colDgvEventThumb = new SportsDriveRecorder.Controls.CustomDataGridViewImageColumn();
            this.tabSurveillance = new SportsDriveRecorder.Controls.CustomTabPage();
            this.dgvSurveillance = new SportsDriveRecorder.Controls.DataGridView();
            this.colDgvSurveillanceDateString = new SportsDriveRecorder.Controls.CustomDataGridViewTextBoxColumn();
            this.colDgvSurveillanceThumb = new SportsDriveRecorder.Controls.CustomDataGridViewImageColumn();
            this.pnlMap = new System.Windows.Forms.Panel();
            this.pnlMapMain = new System.Windows.Forms.Panel();
            this.webMapControl = new WebMapControl.WebMapControl();
            this.pnlMapBar = new SportsDriveRecorder.Controls.CustomPanel();
            this.btnMapHide = new SportsDriveRecorder.Controls.PictureButton();
            this.btnPopup = new SportsDriveRecorder.Controls.PictureButton();
            this.lblMapTitle = new System.Windows.Forms.Label();
            this.pnlMapButton = new System.Windows.Forms.Panel();
            this.btnMap = new SportsDriveRecorder.Controls.PictureButton();
            this.pnlCenter = new System.Windows.Forms.Panel();
            this.pnlPlayMoviePanel = new System.Windows.Forms.Panel();
            this.playMoviePanel = new SportsDriveRecorder.Controls.PlayMoviePanel();
            this.pnlDateTime = new SportsDriveRecorder.Controls.CustomPanel();
            this.btnFullScreen = new SportsDriveRecorder.Controls.PictureToggleButton();
            this.lblDateTime = new SportsDriveRecorder.Controls.CustomLabel();
            this.pnlBottom = new SportsDriveRecorder.Controls.CustomPanel();
            this.pnlLineChart = new SportsDriveRecorder.Controls.CustomPanel();
            this.lineChart = new SportsDriveRecorder.Controls.LineChart();
            this.pnlSpeed = new SportsDriveRecorder.Controls.CustomPanel();
            this.sMeterAnalog = new SportsDriveRecorder.Controls.SMeterAnalog();
            this.sMeterDigital = new SportsDriveRecorder.Controls.SMeterDigital();
            this.pctKmh = new System.Windows.Forms.PictureBox();
            this.sMeterMPHAnalog = new SportsDriveRecorder.Controls.SMeterMPHAnalog();
            this.pctMPH = new System.Windows.Forms.PictureBox();
            this.sMeterMPHDigital = new SportsDriveRecorder.Controls.SMeterMPHDigital();
            this.pnlCircleChart = new SportsDriveRecorder.Controls.CustomPanel();
            this.btnMaxG = new SportsDriveRecorder.Controls.PictureButton();
            this.circleChart = new SportsDriveRecorder.Controls.CircleChart();
            this.pnlGraphBottom = new System.Windows.Forms.Panel();
            this.pnlGps = new System.Windows.Forms.Panel();
            this.pctGps = new System.Windows.Forms.PictureBox();
            this.pnlGraphButton = new System.Windows.Forms.Panel();
            this.btnSpeed = new SportsDriveRecorder.Controls.PictureToggleButton();
            this.btnCircleChart = new SportsDriveRecorder.Controls.PictureToggleButton();
            this.saveFileDialog = new System.Windows.Forms.SaveFileDialog();
            this.toolTip = new System.Windows.Forms.ToolTip(this.components);
            this.stopWatchDialog = new SportsDriveRecorder.Dialogs.StopWatchDialog();
            this.folderBrowserDialog = new System.Windows.Forms.FolderBrowserDialog();
            this.customDataGridViewImageColumn1 = new SportsDriveRecorder.Controls.CustomDataGridViewImageColumn();
            this.customDataGridViewImageColumn2 = new SportsDriveRecorder.Controls.CustomDataGridViewImageColumn();
            this.customDataGridViewImageColumn3 = new SportsDriveRecorder.Controls.CustomDataGridViewImageColumn();
            this.customDataGridViewImageColumn4 = new SportsDriveRecorder.Controls.CustomDataGridViewImageColumn();
            this.customDataGridViewImageColumn5 = new SportsDriveRecorder.Controls.CustomDataGridViewImageColumn();
            this.customDataGridViewImageColumn6 = new SportsDriveRecorder.Controls.CustomDataGridViewImageColumn();
            this.customDataGridViewImageColumn7 = new SportsDriveRecorder.Controls.CustomDataGridViewImageColumn();
            this.customDataGridViewImageColumn8 = new SportsDriveRecorder.Controls.CustomDataGridViewImageColumn();
            this.customDataGridViewImageColumn9 = new SportsDriveRecorder.Controls.CustomDataGridViewImageColumn();
            this.customDataGridViewImageColumn10 = new SportsDriveRecorder.Controls.CustomDataGridViewImageColumn();
            this.customDataGridViewImageColumn11 = new SportsDriveRecorder.Controls.CustomDataGridViewImageColumn();
            this.customDataGridViewImageColumn12 = new SportsDriveRecorder.Controls.CustomDataGridViewImageColumn();
            this.customDataGridViewImageColumn13 = new SportsDriveRecorder.Controls.CustomDataGridViewImageColumn();
            this.customDataGridViewImageColumn14 = new SportsDriveRecorder.Controls.CustomDataGridViewImageColumn();
            this.customDataGridViewImageColumn15 = new SportsDriveRecorder.Controls.CustomDataGridViewImageColumn();
            this.colDgvRecDateString = new SportsDriveRecorder.Controls.CustomDataGridViewTextBoxColumn();
            this.colDgvRecThumb = new SportsDriveRecorder.Controls.CustomDataGridViewImageColumn();
            this.pnlTop.SuspendLayout();
            this.menuStrip.SuspendLayout();
            this.pnlRight.SuspendLayout();
            this.tabControl.SuspendLayout();
            this.tabRec.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvRec)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataSet)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tblRec)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tblChapter)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tblEvent)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tblSurveillance)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tblAdventure)).BeginInit();
            this.tabAdventure.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvAdventure)).BeginInit();
            this.tabChapter.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvChapter)).BeginInit();
            this.tabEvent.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvEvent)).BeginInit();
            this.tabSurveillance.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvSurveillance)).BeginInit();
            this.pnlMap.SuspendLayout();
            this.pnlMapMain.SuspendLayout();
            this.pnlMapBar.SuspendLayout();
            this.pnlMapButton.SuspendLayout();
            this.pnlCenter.SuspendLayout();
            this.pnlPlayMoviePanel.SuspendLayout();
            this.pnlDateTime.SuspendLayout();
            this.pnlBottom.SuspendLayout();
            this.pnlLineChart.SuspendLayout();
            this.pnlSpeed.SuspendLayout();
            this.sMeterAnalog.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pctKmh)).BeginInit();
            this.sMeterMPHAnalog.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pctMPH)).BeginInit();
            this.pnlCircleChart.SuspendLayout();
            this.pnlGraphBottom.SuspendLayout();
            this.pnlGps.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pctGps)).BeginInit();
            this.pnlGraphButton.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlTop
            // 
            resources.ApplyResources(this.pnlTop, "pnlTop");
            this.pnlTop.Controls.Add(this.btnStopWatch);
            this.pnlTop.Controls.Add(this.btnZoom);
            this.pnlTop.Controls.Add(this.cmbZoom);
            this.pnlTop.Controls.Add(this.btnCut);
            this.pnlTop.Controls.Add(this.btnGoogleEarth);
            this.pnlTop.Controls.Add(this.btnSave);
            this.pnlTop.Controls.Add(this.btnOpenFile);
            this.pnlTop.Controls.Add(this.btnSetting);
            this.pnlTop.Controls.Add(this.btnSnapShot);
            this.pnlTop.Name = "pnlTop";
            this.toolTip.SetToolTip(this.pnlTop, resources.GetString("pnlTop.ToolTip"));
            // 
            // btnStopWatch
            // 
            resources.ApplyResources(this.btnStopWatch, "btnStopWatch");
            this.btnStopWatch.Checked = false;
            this.btnStopWatch.ImageInactive = global::SportsDriveRecorder.Properties.Resources.button_stop_watch_off;
            this.btnStopWatch.ImageOff = global::SportsDriveRecorder.Properties.Resources.button_stop_watch;
            this.btnStopWatch.ImageOn = global::SportsDriveRecorder.Properties.Resources.button_stop_watch_on;
            this.btnStopWatch.Name = "btnStopWatch";
            this.toolTip.SetToolTip(this.btnStopWatch, resources.GetString("btnStopWatch.ToolTip"));
            this.btnStopWatch.CheckedChanged += new System.EventHandler(this.btnStopWatch_CheckedChanged);
            // 
            // btnZoom
            // 
            resources.ApplyResources(this.btnZoom, "btnZoom");
            this.btnZoom.Checked = false;
            this.btnZoom.ImageInactive = global::SportsDriveRecorder.Properties.Resources.button_zoom_off;
            this.btnZoom.ImageOff = global::SportsDriveRecorder.Properties.Resources.button_zoom;
            this.btnZoom.ImageOn = global::SportsDriveRecorder.Properties.Resources.button_zoom_on;
            this.btnZoom.Name = "btnZoom";
            this.toolTip.SetToolTip(this.btnZoom, resources.GetString("btnZoom.ToolTip"));
            this.btnZoom.CheckedChanged += new System.EventHandler(this.btnZoom_CheckedChanged);
            this.btnZoom.Click += new System.EventHandler(this.btnZoom_Click);
            // 
            // cmbZoom
            // 
            resources.ApplyResources(this.cmbZoom, "cmbZoom");
            this.cmbZoom.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbZoom.FormattingEnabled = true;
            this.cmbZoom.Name = "cmbZoom";
            this.cmbZoom.TabStop = false;
            this.toolTip.SetToolTip(this.cmbZoom, resources.GetString("cmbZoom.ToolTip"));
            this.cmbZoom.DrawItem += new System.Windows.Forms.DrawItemEventHandler(this.cmbZoom_DrawItem);
            this.cmbZoom.SelectedIndexChanged += new System.EventHandler(this.cmbZoom_SelectedIndexChanged);
            this.cmbZoom.DropDownClosed += new System.EventHandler(this.cmbZoom_DropDownClosed);
            this.cmbZoom.Leave += new System.EventHandler(this.cmbZoom_Leave);
            // 
            // btnCut
            // 
            resources.ApplyResources(this.btnCut, "btnCut");
            this.btnCut.Checked = false;
            this.btnCut.ImageInactive = global::SportsDriveRecorder.Properties.Resources.button_cut_off;
            this.btnCut.ImageOff = global::SportsDriveRecorder.Properties.Resources.button_cut;
            this.btnCut.ImageOn = global::SportsDriveRecorder.Properties.Resources.button_cut_on;
            this.btnCut.Name = "btnCut";
            this.toolTip.SetToolTip(this.btnCut, resources.GetString("btnCut.ToolTip"));
            this.btnCut.CheckedChanged += new System.EventHandler(this.btnCut_CheckedChanged);
            this.btnCut.Click += new System.EventHandler(this.btnCut_Click);
            // 
            // btnGoogleEarth
            // 
            resources.ApplyResources(this.btnGoogleEarth, "btnGoogleEarth");
            this.btnGoogleEarth.Image = global::SportsDriveRecorder.Properties.Resources.button_google_eath;
            this.btnGoogleEarth.ImageInactive = global::SportsDriveRecorder.Properties.Resources.button_google_eath_off;
            this.btnGoogleEarth.ImagePushed = global::SportsDriveRecorder.Properties.Resources.button_google_eath_on;
            this.btnGoogleEarth.Name = "btnGoogleEarth";
            this.toolTip.SetToolTip(this.btnGoogleEarth, resources.GetString("btnGoogleEarth.ToolTip"));
            this.btnGoogleEarth.Click += new System.EventHandler(this.btnGoogleEarth_Click);
            // 
            // btnSave
            // 
            resources.ApplyResources(this.btnSave, "btnSave");
            this.btnSave.Image = global::SportsDriveRecorder.Properties.Resources.button_save;
            this.btnSave.ImageInactive = global::SportsDriveRecorder.Properties.Resources.button_save_off;
            this.btnSave.ImagePushed = global::SportsDriveRecorder.Properties.Resources.button_save_on;
            this.btnSave.Name = "btnSave";
            this.toolTip.SetToolTip(this.btnSave, resources.GetString("btnSave.ToolTip"));
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            // 
            // btnOpenFile
            // 
            resources.ApplyResources(this.btnOpenFile, "btnOpenFile");
            this.btnOpenFile.Image = global::SportsDriveRecorder.Properties.Resources.button_open;
            this.btnOpenFile.ImageInactive = global::SportsDriveRecorder.Properties.Resources.button_open_off;
            this.btnOpenFile.ImagePushed = global::SportsDriveRecorder.Properties.Resources.button_open_on;
            this.btnOpenFile.Name = "btnOpenFile";
            this.toolTip.SetToolTip(this.btnOpenFile, resources.GetString("btnOpenFile.ToolTip"));
            this.btnOpenFile.Click += new System.EventHandler(this.btnFileOpen_Click);
            // 
            // btnSetting
            // 
            resources.ApplyResources(this.btnSetting, "btnSetting");
            this.btnSetting.Cursor = System.Windows.Forms.Cursors.Default;
            this.btnSetting.Image = global::SportsDriveRecorder.Properties.Resources.button_setting;
            this.btnSetting.ImageInactive = global::SportsDriveRecorder.Properties.Resources.button_setting_off;
            this.btnSetting.ImagePushed = global::SportsDriveRecorder.Properties.Resources.button_setting_on;
            this.btnSetting.Name = "btnSetting";
            this.toolTip.SetToolTip(this.btnSetting, resources.GetString("btnSetting.ToolTip"));
            this.btnSetting.Click += new System.EventHandler(this.btnSetting_Click);
            // 
            // btnSnapShot
            // 
            resources.ApplyResources(this.btnSnapShot, "btnSnapShot");
            this.btnSnapShot.Image = global::SportsDriveRecorder.Properties.Resources.button_snap_shot;
            this.btnSnapShot.ImageInactive = global::SportsDriveRecorder.Properties.Resources.button_snap_shot_off;
            this.btnSnapShot.ImagePushed = global::SportsDriveRecorder.Properties.Resources.button_snap_shot_on;
            this.btnSnapShot.Name = "btnSnapShot";
            this.toolTip.SetToolTip(this.btnSnapShot, resources.GetString("btnSnapShot.ToolTip"));
            this.btnSnapShot.Click += new System.EventHandler(this.btnSnapShot_Click);
            // 
            // menuStrip
            // 
            resources.ApplyResources(this.menuStrip, "menuStrip");
            this.menuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmiFile,
            this.tsmiSetting,
            this.tsmiBackup,
            this.tsmiHelp});
            this.menuStrip.Name = "menuStrip";
            this.menuStrip.RenderMode = System.Windows.Forms.ToolStripRenderMode.System;
            this.toolTip.SetToolTip(this.menuStrip, resources.GetString("menuStrip.ToolTip"));
            // 
            // tsmiFile
            // 
            resources.ApplyResources(this.tsmiFile, "tsmiFile");
            this.tsmiFile.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmiFileOpen,
            this.tsmiSaveAs,
            this.tssFile1,
            this.tsmiFileExit});
            this.tsmiFile.Name = "tsmiFile";
            // 
            // tsmiFileOpen
            // 
            resources.ApplyResources(this.tsmiFileOpen, "tsmiFileOpen");
            this.tsmiFileOpen.Name = "tsmiFileOpen";
            this.tsmiFileOpen.Click += new System.EventHandler(this.tsmiOpenFile_Click);
            // 
            // tsmiSaveAs
            // 
            resources.ApplyResources(this.tsmiSaveAs, "tsmiSaveAs");
            this.tsmiSaveAs.Name = "tsmiSaveAs";
            this.tsmiSaveAs.Click += new System.EventHandler(this.tsmiSaveAs_Click);
            // 
            // tssFile1
            // 
            resources.ApplyResources(this.tssFile1, "tssFile1");
            this.tssFile1.Name = "tssFile1";
            // 
            // tsmiFileExit
            // 
            resources.ApplyResources(this.tsmiFileExit, "tsmiFileExit");
            this.tsmiFileExit.Name = "tsmiFileExit";
            this.tsmiFileExit.Click += new System.EventHandler(this.tsmiFileExit_Click);
            // 
            // tsmiSetting
            // 
            resources.ApplyResources(this.tsmiSetting, "tsmiSetting");
            this.tsmiSetting.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.viewerSettingsVToolStripMenuItem,
            this.tsmiSettingGthreshold,
            this.tsmiSettingBackupDirectory});
            this.tsmiSetting.Name = "tsmiSetting";
            // 
            // tsmiSettingGthreshold
            // 
            resources.ApplyResources(this.tsmiSettingGthreshold, "tsmiSettingGthreshold");
            this.tsmiSettingGthreshold.Name = "tsmiSettingGthreshold";
            this.tsmiSettingGthreshold.Click += new System.EventHandler(this.tsmiSetting_Click);
            // 
            // tsmiSettingBackupDirectory
            // 
            resources.ApplyResources(this.tsmiSettingBackupDirectory, "tsmiSettingBackupDirectory");
            this.tsmiSettingBackupDirectory.Name = "tsmiSettingBackupDirectory";
            this.tsmiSettingBackupDirectory.Click += new System.EventHandler(this.tsmiSettingBackupDirectory_Click);
            // 
            // viewerSettingsVToolStripMenuItem
            // 
            resources.ApplyResources(this.viewerSettingsVToolStripMenuItem, "viewerSettingsVToolStripMenuItem");
            this.viewerSettingsVToolStripMenuItem.Name = "viewerSettingsVToolStripMenuItem";
            this.viewerSettingsVToolStripMenuItem.Click += new System.EventHandler(this.viewerSettingsVToolStripMenuItem_Click);
            // 
            // tsmiBackup
            // 
            resources.ApplyResources(this.tsmiBackup, "tsmiBackup");
            this.tsmiBackup.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmiBackupBackup,
            this.tsmiBackupCleanup});
            this.tsmiBackup.Name = "tsmiBackup";
            // 
            // tsmiBackupBackup
            // 
            resources.ApplyResources(this.tsmiBackupBackup, "tsmiBackupBackup");
            this.tsmiBackupBackup.Name = "tsmiBackupBackup";
            this.tsmiBackupBackup.Click += new System.EventHandler(this.tsmiBackupBackup_Click);
            // 
            // tsmiBackupCleanup
            // 
            resources.ApplyResources(this.tsmiBackupCleanup, "tsmiBackupCleanup");
            this.tsmiBackupCleanup.Name = "tsmiBackupCleanup";
            this.tsmiBackupCleanup.Click += new System.EventHandler(this.tsmiBackupCleanup_Click);
            // 
            // tsmiHelp
            // 
            resources.ApplyResources(this.tsmiHelp, "tsmiHelp");
            this.tsmiHelp.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmiHelpHelp,
            this.tssHelp1,
            this.tsmiHelpAbout});
            this.tsmiHelp.Name = "tsmiHelp";
            // 
            // tsmiHelpHelp
            // 
            resources.ApplyResources(this.tsmiHelpHelp, "tsmiHelpHelp");
            this.tsmiHelpHelp.Name = "tsmiHelpHelp";
            this.tsmiHelpHelp.Click += new System.EventHandler(this.tsmiHelpHelp_Click);
            // 
            // tssHelp1
            // 
            resources.ApplyResources(this.tssHelp1, "tssHelp1");
            this.tssHelp1.Name = "tssHelp1";
            // 
            // tsmiHelpAbout
            // 
            resources.ApplyResources(this.tsmiHelpAbout, "tsmiHelpAbout");
            this.tsmiHelpAbout.Name = "tsmiHelpAbout";
            this.tsmiHelpAbout.Click += new System.EventHandler(this.tsmiHelpAbout_Click);
            // 
            // pnlRight
            // 
            resources.ApplyResources(this.pnlRight, "pnlRight");
            this.pnlRight.Controls.Add(this.tabControl);
            this.pnlRight.Controls.Add(this.pnlMap);
            this.pnlRight.Controls.Add(this.pnlMapButton);
            this.pnlRight.Name = "pnlRight";
            this.toolTip.SetToolTip(this.pnlRight, resources.GetString("pnlRight.ToolTip"));
            // 
            // tabControl
            // 
            resources.ApplyResources(this.tabControl, "tabControl");
            this.tabControl.BorderColor = System.Drawing.SystemColors.ControlDarkDark;
            this.tabControl.Controls.Add(this.tabRec);
            this.tabControl.Controls.Add(this.tabAdventure);
            this.tabControl.Controls.Add(this.tabChapter);
            this.tabControl.Controls.Add(this.tabEvent);
            this.tabControl.Controls.Add(this.tabSurveillance);
            this.tabControl.Multiline = true;
            this.tabControl.Name = "tabControl";
            this.tabControl.OutBorderColor = System.Drawing.Color.Black;
            this.tabControl.SelectedIndex = 0;
            this.tabControl.SizeMode = System.Windows.Forms.TabSizeMode.FillToRight;
            this.tabControl.TabFromGradation = System.Drawing.Color.FromArgb(((int)(((byte)(93)))), ((int)(((byte)(93)))), ((int)(((byte)(93)))));
            this.tabControl.TabHighlightFromGradation = System.Drawing.Color.FromArgb(((int)(((byte)(44)))), ((int)(((byte)(94)))), ((int)(((byte)(143)))));
            this.tabControl.TabHighlightTextColor = System.Drawing.Color.White;
            this.tabControl.TabHighlightToGradation = System.Drawing.Color.FromArgb(((int)(((byte)(74)))), ((int)(((byte)(120)))), ((int)(((byte)(171)))));
            this.tabControl.TabTextColor = System.Drawing.Color.White;
            this.tabControl.TabToGradation = System.Drawing.Color.FromArgb(((int)(((byte)(17)))), ((int)(((byte)(17)))), ((int)(((byte)(19)))));
            this.toolTip.SetToolTip(this.tabControl, resources.GetString("tabControl.ToolTip"));
            this.tabControl.SelectedIndexChanged += new System.EventHandler(this.tabControl_SelectedIndexChanged);
            this.tabControl.Selecting += new System.Windows.Forms.TabControlCancelEventHandler(this.tabControl_Selecting);
            // 
            // tabRec
            // 
            resources.ApplyResources(this.tabRec, "tabRec");
            this.tabRec.Controls.Add(this.dgvRec);
            this.tabRec.Image = global::SportsDriveRecorder.Properties.Resources.tab;
            this.tabRec.ImageSelected = global::SportsDriveRecorder.Properties.Resources.tab_click;
            this.tabRec.Name = "tabRec";
            this.toolTip.SetToolTip(this.tabRec, resources.GetString("tabRec.ToolTip"));
            this.tabRec.UseVisualStyleBackColor = true;
            // 
            // dgvRec
            // 
            resources.ApplyResources(this.dgvRec, "dgvRec");
            this.dgvRec.AllowUserToAddRows = false;
            this.dgvRec.AllowUserToDeleteRows = false;
            this.dgvRec.AllowUserToResizeColumns = false;
            this.dgvRec.AllowUserToResizeRows = false;
            this.dgvRec.AutoGenerateColumns = false;
            this.dgvRec.BackgroundColor = System.Drawing.Color.FromArgb(((int)(((byte)(47)))), ((int)(((byte)(47)))), ((int)(((byte)(47)))));
            this.dgvRec.BackgroundGradation = System.Drawing.Color.Empty;
            this.dgvRec.CellGradation = System.Drawing.Color.FromArgb(((int)(((byte)(15)))), ((int)(((byte)(100)))), ((int)(((byte)(227)))));
            this.dgvRec.ChannelColor = System.Drawing.Color.Black;
            this.dgvRec.ColumnHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.Single;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(47)))), ((int)(((byte)(47)))), ((int)(((byte)(47)))));
            dataGridViewCellStyle1.Font = new System.Drawing.Font("ＭＳ ゴシック", 14.25F);
            dataGridViewCellStyle1.ForeColor = System.Drawing.Color.White;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.Color.Navy;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dgvRec.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            this.dgvRec.ColumnHeadersGradation = System.Drawing.Color.Empty;
            this.dgvRec.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.dgvRec.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.colDgvRecDateString,
            this.colDgvRecThumb});
            this.dgvRec.DataMember = "tblRec";
            this.dgvRec.DataSource = this.dataSet;
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(47)))), ((int)(((byte)(47)))), ((int)(((byte)(47)))));
            dataGridViewCellStyle2.Font = new System.Drawing.Font("ＭＳ ゴシック", 14.25F);
            dataGridViewCellStyle2.ForeColor = System.Drawing.Color.White;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(47)))), ((int)(((byte)(47)))), ((int)(((byte)(47)))));
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.Color.White;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dgvRec.DefaultCellStyle = dataGridViewCellStyle2;
            this.dgvRec.DownArrowImage = global::SportsDriveRecorder.Properties.Resources.downarrow;
            this.dgvRec.EnableHeadersVisualStyles = false;
            this.dgvRec.GridColor = System.Drawing.SystemColors.ControlDarkDark;
            this.dgvRec.MultiSelect = false;
            this.dgvRec.Name = "dgvRec";
            this.dgvRec.ReadOnly = true;
            this.dgvRec.RowHeadersVisible = false;
            this.dgvRec.RowTemplate.Height = 69;
            this.dgvRec.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvRec.StandardTab = true;
            this.dgvRec.TabStop = false;
            this.dgvRec.ThumbBottomImage = global::SportsDriveRecorder.Properties.Resources.ThumbBottom;
            this.dgvRec.ThumbBottomSpanImage = global::SportsDriveRecorder.Properties.Resources.ThumbSpanBottom;
            this.dgvRec.ThumbMiddleImage = global::SportsDriveRecorder.Properties.Resources.ThumbMiddle;
            this.dgvRec.ThumbTopImage = global::SportsDriveRecorder.Properties.Resources.ThumbTop;
            this.dgvRec.ThumbTopSpanImage = global::SportsDriveRecorder.Properties.Resources.ThumbSpanTop;
            this.toolTip.SetToolTip(this.dgvRec, resources.GetString("dgvRec.ToolTip"));
            this.dgvRec.UpArrowImage = global::SportsDriveRecorder.Properties.Resources.uparrow;
            this.dgvRec.SelectionChanged += new System.EventHandler(this.dgvRec_SelectionChanged);
            // 
            // dataSet
            // 
            this.dataSet.DataSetName = "NewDataSet";
            this.dataSet.Tables.AddRange(new System.Data.DataTable[] {
            this.tblRec,
            this.tblChapter,
            this.tblEvent,
            this.tblSurveillance,
            this.tblAdventure});
            // 
            // tblRec
            // 
            this.tblRec.Columns.AddRange(new System.Data.DataColumn[] {
            this.colRecDateString,
            this.colRecThumb});
            this.tblRec.TableName = "tblRec";
            // 
            // colRecDateString
            // 
            this.colRecDateString.ColumnName = "colRecDateString";
            // 
            // colRecThumb
            // 
            this.colRecThumb.Caption = "colRecThumb";
            this.colRecThumb.ColumnName = "colRecThumb";
            this.colRecThumb.DataType = typeof(object);
            // 
            // tblChapter
            // 
            this.tblChapter.Columns.AddRange(new System.Data.DataColumn[] {
            this.colChapterDateString,
            this.colChapterThumb,
            this.colChapterChapterData});
            this.tblChapter.TableName = "tblChapter";
            // 
            // colChapterDateString
            // 
            this.colChapterDateString.ColumnName = "colChapterDateString";
            // 
            // colChapterThumb
            // 
            this.colChapterThumb.ColumnName = "colChapterThumb";
            this.colChapterThumb.DataType = typeof(object);
            // 
            // colChapterChapterData
            // 
            this.colChapterChapterData.ColumnName = "colChapterChapterData";
            this.colChapterChapterData.DataType = typeof(object);
            // 
            // tblEvent
            // 
            this.tblEvent.Columns.AddRange(new System.Data.DataColumn[] {
            this.colEventDateString,
            this.colEventThumb,
            this.colEventMoveProtectInfo});
            this.tblEvent.TableName = "tblEvent";
            // 
            // colEventDateString
            // 
            this.colEventDateString.Caption = "colEventDateString";
            this.colEventDateString.ColumnName = "colEventDateString";
            // 
            // colEventThumb
            // 
            this.colEventThumb.Caption = "colEventThumb";
            this.colEventThumb.ColumnName = "colEventThumb";
            this.colEventThumb.DataType = typeof(object);
            // 
            // colEventMoveProtectInfo
            // 
            this.colEventMoveProtectInfo.ColumnName = "colEventMoveProtectInfo";
            this.colEventMoveProtectInfo.DataType = typeof(object);
            // 
            // tblSurveillance
            // 
            this.tblSurveillance.Columns.AddRange(new System.Data.DataColumn[] {
            this.colSurveillanceDateString,
            this.colSurveillanceThumb,
            this.colSurveillanceMoveProtectInfo});
            this.tblSurveillance.TableName = "tblSurveillance";
            // 
            // colSurveillanceDateString
            // 
            this.colSurveillanceDateString.Caption = "colSurveillanceDateString";
            this.colSurveillanceDateString.ColumnName = "colSurveillanceDateString";
            // 
            // colSurveillanceThumb
            // 
            this.colSurveillanceThumb.Caption = "colSurveillanceThumb";
            this.colSurveillanceThumb.ColumnName = "colSurveillanceThumb";
            this.colSurveillanceThumb.DataType = typeof(object);
            // 
            // colSurveillanceMoveProtectInfo
            // 
            this.colSurveillanceMoveProtectInfo.ColumnName = "colSurveillanceMoveProtectInfo";
            this.colSurveillanceMoveProtectInfo.DataType = typeof(object);
            // 
            // tblAdventure
            // 
            this.tblAdventure.Columns.AddRange(new System.Data.DataColumn[] {
            this.colAdventureDateString,
            this.colAdventureThumb,
            this.colAdventureMoveProtectInfo});
            this.tblAdventure.TableName = "tblAdventure";
            // 
            // colAdventureDateString
            // 
            this.colAdventureDateString.Caption = "colAdventureDateString";
            this.colAdventureDateString.ColumnName = "colAdventureDateString";
            // 
            // colAdventureThumb
            // 
            this.colAdventureThumb.Caption = "colAdventureThumb";
            this.colAdventureThumb.ColumnName = "colAdventureThumb";
            this.colAdventureThumb.DataType = typeof(object);
            // 
            // colAdventureMoveProtectInfo
            // 
            this.colAdventureMoveProtectInfo.ColumnName = "colAdventureMoveProtectInfo";
            this.colAdventureMoveProtectInfo.DataType = typeof(object);
            // 
            // tabAdventure
            // 
            resources.ApplyResources(this.tabAdventure, "tabAdventure");
            this.tabAdventure.Controls.Add(this.dgvAdventure);
            this.tabAdventure.Image = global::SportsDriveRecorder.Properties.Resources.tab2;
            this.tabAdventure.ImageSelected = global::SportsDriveRecorder.Properties.Resources.tab2_click;
            this.tabAdventure.Name = "tabAdventure";
            this.toolTip.SetToolTip(this.tabAdventure, resources.GetString("tabAdventure.ToolTip"));
            this.tabAdventure.UseVisualStyleBackColor = true;
            // 
            // dgvAdventure
            // 
            resources.ApplyResources(this.dgvAdventure, "dgvAdventure");
            this.dgvAdventure.AllowUserToAddRows = false;
            this.dgvAdventure.AllowUserToDeleteRows = false;
            this.dgvAdventure.AllowUserToResizeColumns = false;
            this.dgvAdventure.AllowUserToResizeRows = false;
            this.dgvAdventure.AutoGenerateColumns = false;
            this.dgvAdventure.BackgroundColor = System.Drawing.Color.FromArgb(((int)(((byte)(47)))), ((int)(((byte)(47)))), ((int)(((byte)(47)))));
            this.dgvAdventure.BackgroundGradation = System.Drawing.Color.Empty;
            this.dgvAdventure.CellGradation = System.Drawing.Color.FromArgb(((int)(((byte)(15)))), ((int)(((byte)(100)))), ((int)(((byte)(227)))));
            this.dgvAdventure.ChannelColor = System.Drawing.Color.Black;
            this.dgvAdventure.ColumnHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.Single;
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle3.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(47)))), ((int)(((byte)(47)))), ((int)(((byte)(47)))));
            dataGridViewCellStyle3.Font = new System.Drawing.Font("ＭＳ ゴシック", 14.25F);
            dataGridViewCellStyle3.ForeColor = System.Drawing.Color.White;
            dataGridViewCellStyle3.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle3.SelectionForeColor = System.Drawing.Color.Navy;
            dataGridViewCellStyle3.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dgvAdventure.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle3;
            this.dgvAdventure.ColumnHeadersGradation = System.Drawing.Color.Empty;
            this.dgvAdventure.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.dgvAdventure.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.colDgvAdventureDateString,
            this.colDgvAdventureThumb});
            this.dgvAdventure.DataMember = "tblAdventure";
            this.dgvAdventure.DataSource = this.dataSet;
            dataGridViewCellStyle4.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle4.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(47)))), ((int)(((byte)(47)))), ((int)(((byte)(47)))));
            dataGridViewCellStyle4.Font = new System.Drawing.Font("ＭＳ ゴシック", 14.25F);
            dataGridViewCellStyle4.ForeColor = System.Drawing.Color.White;
            dataGridViewCellStyle4.SelectionBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(47)))), ((int)(((byte)(47)))), ((int)(((byte)(47)))));
            dataGridViewCellStyle4.SelectionForeColor = System.Drawing.Color.White;
            dataGridViewCellStyle4.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dgvAdventure.DefaultCellStyle = dataGridViewCellStyle4;
            this.dgvAdventure.DownArrowImage = global::SportsDriveRecorder.Properties.Resources.downarrow;
            this.dgvAdventure.EnableHeadersVisualStyles = false;
            this.dgvAdventure.GridColor = System.Drawing.SystemColors.ControlDarkDark;
            this.dgvAdventure.MultiSelect = false;
            this.dgvAdventure.Name = "dgvAdventure";
            this.dgvAdventure.ReadOnly = true;
            this.dgvAdventure.RowHeadersVisible = false;
            this.dgvAdventure.RowTemplate.Height = 69;
            this.dgvAdventure.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvAdventure.StandardTab = true;
            this.dgvAdventure.TabStop = false;
            this.dgvAdventure.ThumbBottomImage = global::SportsDriveRecorder.Properties.Resources.ThumbBottom;
            this.dgvAdventure.ThumbBottomSpanImage = global::SportsDriveRecorder.Properties.Resources.ThumbSpanBottom;
            this.dgvAdventure.ThumbMiddleImage = global::SportsDriveRecorder.Properties.Resources.ThumbMiddle;
            this.dgvAdventure.ThumbTopImage = global::SportsDriveRecorder.Properties.Resources.ThumbTop;
            this.dgvAdventure.ThumbTopSpanImage = global::SportsDriveRecorder.Properties.Resources.ThumbSpanTop;
            this.toolTip.SetToolTip(this.dgvAdventure, resources.GetString("dgvAdventure.ToolTip"));
            this.dgvAdventure.UpArrowImage = global::SportsDriveRecorder.Properties.Resources.uparrow;
            this.dgvAdventure.CellPainting += new System.Windows.Forms.DataGridViewCellPaintingEventHandler(this.dgvAdventure_CellPainting);
            this.dgvAdventure.SelectionChanged += new System.EventHandler(this.dgvAdventure_SelectionChanged);
            // 
            // colDgvAdventureDateString
            // 
            this.colDgvAdventureDateString.DataPropertyName = "colAdventureDateString";
            dataGridViewCellStyle5.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            this.colDgvAdventureDateString.DefaultCellStyle = dataGridViewCellStyle5;
            resources.ApplyResources(this.colDgvAdventureDateString, "colDgvAdventureDateString");
            this.colDgvAdventureDateString.Name = "colDgvAdventureDateString";
            this.colDgvAdventureDateString.ReadOnly = true;
            this.colDgvAdventureDateString.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.colDgvAdventureDateString.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // colDgvAdventureThumb
            // 
            this.colDgvAdventureThumb.DataPropertyName = "colAdventureThumb";
            dataGridViewCellStyle6.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle6.NullValue = null;
            this.colDgvAdventureThumb.DefaultCellStyle = dataGridViewCellStyle6;
            resources.ApplyResources(this.colDgvAdventureThumb, "colDgvAdventureThumb");
            this.colDgvAdventureThumb.ImageLayout = System.Windows.Forms.DataGridViewImageCellLayout.Stretch;
            this.colDgvAdventureThumb.Name = "colDgvAdventureThumb";
            this.colDgvAdventureThumb.ReadOnly = true;
            this.colDgvAdventureThumb.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            // 
            // tabChapter
            // 
            resources.ApplyResources(this.tabChapter, "tabChapter");
            this.tabChapter.Controls.Add(this.dgvChapter);
            this.tabChapter.Image = global::SportsDriveRecorder.Properties.Resources.tab;
            this.tabChapter.ImageSelected = global::SportsDriveRecorder.Properties.Resources.tab_click;
            this.tabChapter.Name = "tabChapter";
            this.toolTip.SetToolTip(this.tabChapter, resources.GetString("tabChapter.ToolTip"));
            this.tabChapter.UseVisualStyleBackColor = true;
            // 
            // dgvChapter
            // 
            resources.ApplyResources(this.dgvChapter, "dgvChapter");
            this.dgvChapter.AllowUserToAddRows = false;
            this.dgvChapter.AllowUserToDeleteRows = false;
            this.dgvChapter.AllowUserToResizeColumns = false;
            this.dgvChapter.AllowUserToResizeRows = false;
            this.dgvChapter.AutoGenerateColumns = false;
            this.dgvChapter.BackgroundColor = System.Drawing.Color.FromArgb(((int)(((byte)(47)))), ((int)(((byte)(47)))), ((int)(((byte)(47)))));
            this.dgvChapter.BackgroundGradation = System.Drawing.Color.Empty;
            this.dgvChapter.CellGradation = System.Drawing.Color.FromArgb(((int)(((byte)(15)))), ((int)(((byte)(100)))), ((int)(((byte)(227)))));
            this.dgvChapter.ChannelColor = System.Drawing.Color.Black;
            this.dgvChapter.ColumnHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.Single;
            dataGridViewCellStyle7.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle7.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(47)))), ((int)(((byte)(47)))), ((int)(((byte)(47)))));
            dataGridViewCellStyle7.Font = new System.Drawing.Font("ＭＳ ゴシック", 14.25F);
            dataGridViewCellStyle7.ForeColor = System.Drawing.Color.White;
            dataGridViewCellStyle7.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle7.SelectionForeColor = System.Drawing.Color.Navy;
            dataGridViewCellStyle7.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dgvChapter.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle7;
            this.dgvChapter.ColumnHeadersGradation = System.Drawing.Color.Empty;
            this.dgvChapter.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.dgvChapter.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.colDgvChapterDateString,
            this.colDgvChapterThumb});
            this.dgvChapter.DataMember = "tblChapter";
            this.dgvChapter.DataSource = this.dataSet;
            dataGridViewCellStyle8.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle8.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(47)))), ((int)(((byte)(47)))), ((int)(((byte)(47)))));
            dataGridViewCellStyle8.Font = new System.Drawing.Font("ＭＳ ゴシック", 14.25F);
            dataGridViewCellStyle8.ForeColor = System.Drawing.Color.White;
            dataGridViewCellStyle8.SelectionBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(47)))), ((int)(((byte)(47)))), ((int)(((byte)(47)))));
            dataGridViewCellStyle8.SelectionForeColor = System.Drawing.Color.White;
            dataGridViewCellStyle8.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dgvChapter.DefaultCellStyle = dataGridViewCellStyle8;
            this.dgvChapter.DownArrowImage = global::SportsDriveRecorder.Properties.Resources.downarrow;
            this.dgvChapter.EnableHeadersVisualStyles = false;
            this.dgvChapter.GridColor = System.Drawing.SystemColors.ControlDarkDark;
            this.dgvChapter.MultiSelect = false;
            this.dgvChapter.Name = "dgvChapter";
            this.dgvChapter.ReadOnly = true;
            this.dgvChapter.RowHeadersVisible = false;
            this.dgvChapter.RowTemplate.Height = 69;
            this.dgvChapter.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvChapter.StandardTab = true;
            this.dgvChapter.TabStop = false;
            this.dgvChapter.ThumbBottomImage = global::SportsDriveRecorder.Properties.Resources.ThumbBottom;
            this.dgvChapter.ThumbBottomSpanImage = global::SportsDriveRecorder.Properties.Resources.ThumbSpanBottom;
            this.dgvChapter.ThumbMiddleImage = global::SportsDriveRecorder.Properties.Resources.ThumbMiddle;
            this.dgvChapter.ThumbTopImage = global::SportsDriveRecorder.Properties.Resources.ThumbTop;
            this.dgvChapter.ThumbTopSpanImage = global::SportsDriveRecorder.Properties.Resources.ThumbSpanTop;
            this.toolTip.SetToolTip(this.dgvChapter, resources.GetString("dgvChapter.ToolTip"));
            this.dgvChapter.UpArrowImage = global::SportsDriveRecorder.Properties.Resources.uparrow;
            this.dgvChapter.SelectionChanged += new System.EventHandler(this.dgvChapter_SelectionChanged);
            // 
            // colDgvChapterDateString
            // 
            this.colDgvChapterDateString.DataPropertyName = "colChapterDateString";
            dataGridViewCellStyle9.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            this.colDgvChapterDateString.DefaultCellStyle = dataGridViewCellStyle9;
            resources.ApplyResources(this.colDgvChapterDateString, "colDgvChapterDateString");
            this.colDgvChapterDateString.Name = "colDgvChapterDateString";
            this.colDgvChapterDateString.ReadOnly = true;
            this.colDgvChapterDateString.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.colDgvChapterDateString.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // colDgvChapterThumb
            // 
            this.colDgvChapterThumb.DataPropertyName = "colChapterThumb";
            dataGridViewCellStyle10.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle10.NullValue = null;
            this.colDgvChapterThumb.DefaultCellStyle = dataGridViewCellStyle10;
            resources.ApplyResources(this.colDgvChapterThumb, "colDgvChapterThumb");
            this.colDgvChapterThumb.ImageLayout = System.Windows.Forms.DataGridViewImageCellLayout.Stretch;
            this.colDgvChapterThumb.Name = "colDgvChapterThumb";
            this.colDgvChapterThumb.ReadOnly = true;
            this.colDgvChapterThumb.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            // 
            // tabEvent
            // 
            resources.ApplyResources(this.tabEvent, "tabEvent");
            this.tabEvent.Controls.Add(this.dgvEvent);
            this.tabEvent.Image = global::SportsDriveRecorder.Properties.Resources.tab;
            this.tabEvent.ImageSelected = global::SportsDriveRecorder.Properties.Resources.tab_click;
            this.tabEvent.Name = "tabEvent";
            this.toolTip.SetToolTip(this.tabEvent, resources.GetString("tabEvent.ToolTip"));
            this.tabEvent.UseVisualStyleBackColor = true;
            // 
            // dgvEvent
            // 
            resources.ApplyResources(this.dgvEvent, "dgvEvent");
            this.dgvEvent.AllowUserToAddRows = false;
            this.dgvEvent.AllowUserToDeleteRows = false;
            this.dgvEvent.AllowUserToResizeColumns = false;
            this.dgvEvent.AllowUserToResizeRows = false;
            this.dgvEvent.AutoGenerateColumns = false;
            this.dgvEvent.BackgroundColor = System.Drawing.Color.FromArgb(((int)(((byte)(47)))), ((int)(((byte)(47)))), ((int)(((byte)(47)))));
            this.dgvEvent.BackgroundGradation = System.Drawing.Color.Empty;
            this.dgvEvent.CellGradation = System.Drawing.Color.FromArgb(((int)(((byte)(15)))), ((int)(((byte)(100)))), ((int)(((byte)(227)))));
            this.dgvEvent.ChannelColor = System.Drawing.Color.Black;
            this.dgvEvent.ColumnHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.Single;
            dataGridViewCellStyle11.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle11.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(47)))), ((int)(((byte)(47)))), ((int)(((byte)(47)))));
            dataGridViewCellStyle11.Font = new System.Drawing.Font("ＭＳ ゴシック", 14.25F);
            dataGridViewCellStyle11.ForeColor = System.Drawing.Color.White;
            dataGridViewCellStyle11.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle11.SelectionForeColor = System.Drawing.Color.Navy;
            dataGridViewCellStyle11.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dgvEvent.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle11;
            this.dgvEvent.ColumnHeadersGradation = System.Drawing.Color.Empty;
            this.dgvEvent.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.dgvEvent.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.colDgvEventDateString,
            this.colDgvEventThumb});
            this.dgvEvent.DataMember = "tblEvent";
            this.dgvEvent.DataSource = this.dataSet;
            this.dgvEvent.DefaultCellStyle = dataGridViewCellStyle4;
            this.dgvEvent.DownArrowImage = global::SportsDriveRecorder.Properties.Resources.downarrow;
            this.dgvEvent.EnableHeadersVisualStyles = false;
            this.dgvEvent.GridColor = System.Drawing.SystemColors.ControlDarkDark;
            this.dgvEvent.MultiSelect = false;
            this.dgvEvent.Name = "dgvEvent";
            this.dgvEvent.ReadOnly = true;
            this.dgvEvent.RowHeadersVisible = false;
            this.dgvEvent.RowTemplate.Height = 69;
            this.dgvEvent.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvEvent.StandardTab = true;
            this.dgvEvent.TabStop = false;
            this.dgvEvent.ThumbBottomImage = global::SportsDriveRecorder.Properties.Resources.ThumbBottom;
            this.dgvEvent.ThumbBottomSpanImage = global::SportsDriveRecorder.Properties.Resources.ThumbSpanBottom;
            this.dgvEvent.ThumbMiddleImage = global::SportsDriveRecorder.Properties.Resources.ThumbMiddle;
            this.dgvEvent.ThumbTopImage = global::SportsDriveRecorder.Properties.Resources.ThumbTop;
            this.dgvEvent.ThumbTopSpanImage = global::SportsDriveRecorder.Properties.Resources.ThumbSpanTop;
            this.toolTip.SetToolTip(this.dgvEvent, resources.GetString("dgvEvent.ToolTip"));
            this.dgvEvent.UpArrowImage = global::SportsDriveRecorder.Properties.Resources.uparrow;
            this.dgvEvent.CellPainting += new System.Windows.Forms.DataGridViewCellPaintingEventHandler(this.dgvEvent_CellPainting);
            this.dgvEvent.SelectionChanged += new System.EventHandler(this.dgvEvent_SelectionChanged);
            // 
            // colDgvEventDateString
            // 
            this.colDgvEventDateString.DataPropertyName = "colEventDateString";
            dataGridViewCellStyle12.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            this.colDgvEventDateString.DefaultCellStyle = dataGridViewCellStyle12;
            resources.ApplyResources(this.colDgvEventDateString, "colDgvEventDateString");
            this.colDgvEventDateString.Name = "colDgvEventDateString";
            this.colDgvEventDateString.ReadOnly = true;
            this.colDgvEventDateString.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.colDgvEventDateString.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // colDgvEventThumb
            // 
            this.colDgvEventThumb.DataPropertyName = "colEventThumb";
            dataGridViewCellStyle13.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle13.NullValue = null;
            this.colDgvEventThumb.DefaultCellStyle = dataGridViewCellStyle13;
            resources.ApplyResources(this.colDgvEventThumb, "colDgvEventThumb");
            this.colDgvEventThumb.ImageLayout = System.Windows.Forms.DataGridViewImageCellLayout.Stretch;
            this.colDgvEventThumb.Name = "colDgvEventThumb";
            this.colDgvEventThumb.ReadOnly = true;
            this.colDgvEventThumb.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            // 
            // tabSurveillance
            // 
            resources.ApplyResources(this.tabSurveillance, "tabSurveillance");
            this.tabSurveillance.Controls.Add(this.dgvSurveillance);
            this.tabSurveillance.Image = global::SportsDriveRecorder.Properties.Resources.tab2;
            this.tabSurveillance.ImageSelected = global::SportsDriveRecorder.Properties.Resources.tab2_click;
            this.tabSurveillance.Name = "tabSurveillance";
            this.toolTip.SetToolTip(this.tabSurveillance, resources.GetString("tabSurveillance.ToolTip"));
            this.tabSurveillance.UseVisualStyleBackColor = true;
            // 
            // dgvSurveillance
            // 
            resources.ApplyResources(this.dgvSurveillance, "dgvSurveillance");
            this.dgvSurveillance.AllowUserToAddRows = false;
            this.dgvSurveillance.AllowUserToDeleteRows = false;
            this.dgvSurveillance.AllowUserToResizeColumns = false;
            this.dgvSurveillance.AllowUserToResizeRows = false;
            this.dgvSurveillance.AutoGenerateColumns = false;
            this.dgvSurveillance.BackgroundColor = System.Drawing.Color.FromArgb(((int)(((byte)(47)))), ((int)(((byte)(47)))), ((int)(((byte)(47)))));
            this.dgvSurveillance.BackgroundGradation = System.Drawing.Color.Empty;
            this.dgvSurveillance.CellGradation = System.Drawing.Color.FromArgb(((int)(((byte)(15)))), ((int)(((byte)(100)))), ((int)(((byte)(227)))));
            this.dgvSurveillance.ChannelColor = System.Drawing.Color.Black;
            this.dgvSurveillance.ColumnHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.Single;
            dataGridViewCellStyle14.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle14.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(47)))), ((int)(((byte)(47)))), ((int)(((byte)(47)))));
            dataGridViewCellStyle14.Font = new System.Drawing.Font("ＭＳ ゴシック", 14.25F);
            dataGridViewCellStyle14.ForeColor = System.Drawing.Color.White;
            dataGridViewCellStyle14.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle14.SelectionForeColor = System.Drawing.Color.Navy;
            dataGridViewCellStyle14.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dgvSurveillance.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle14;
            this.dgvSurveillance.ColumnHeadersGradation = System.Drawing.Color.Empty;
            this.dgvSurveillance.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.dgvSurveillance.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.colDgvSurveillanceDateString,
            this.colDgvSurveillanceThumb});
            this.dgvSurveillance.DataMember = "tblSurveillance";
            this.dgvSurveillance.DataSource = this.dataSet;
            this.dgvSurveillance.DefaultCellStyle = dataGridViewCellStyle4;
            this.dgvSurveillance.DownArrowImage = global::SportsDriveRecorder.Properties.Resources.downarrow;
            this.dgvSurveillance.EnableHeadersVisualStyles = false;
            this.dgvSurveillance.GridColor = System.Drawing.SystemColors.ControlDarkDark;
            this.dgvSurveillance.MultiSelect = false;
            this.dgvSurveillance.Name = "dgvSurveillance";
            this.dgvSurveillance.ReadOnly = true;
            this.dgvSurveillance.RowHeadersVisible = false;
            this.dgvSurveillance.RowTemplate.Height = 69;
            this.dgvSurveillance.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvSurveillance.StandardTab = true;
            this.dgvSurveillance.TabStop = false;
            this.dgvSurveillance.ThumbBottomImage = global::SportsDriveRecorder.Properties.Resources.ThumbBottom;
            this.dgvSurveillance.ThumbBottomSpanImage = global::SportsDriveRecorder.Properties.Resources.ThumbSpanBottom;
            this.dgvSurveillance.ThumbMiddleImage = global::SportsDriveRecorder.Properties.Resources.ThumbMiddle;
            this.dgvSurveillance.ThumbTopImage = global::SportsDriveRecorder.Properties.Resources.ThumbTop;
            this.dgvSurveillance.ThumbTopSpanImage = global::SportsDriveRecorder.Properties.Resources.ThumbSpanTop;
            this.toolTip.SetToolTip(this.dgvSurveillance, resources.GetString("dgvSurveillance.ToolTip"));
            this.dgvSurveillance.UpArrowImage = global::SportsDriveRecorder.Properties.Resources.uparrow;
            this.dgvSurveillance.CellPainting += new System.Windows.Forms.DataGridViewCellPaintingEventHandler(this.dgvSurveillance_CellPainting);
            this.dgvSurveillance.SelectionChanged += new System.EventHandler(this.dgvSurveillance_SelectionChanged);
            // 
            // colDgvSurveillanceDateString
            // 
            this.colDgvSurveillanceDateString.DataPropertyName = "colSurveillanceDateString";
            dataGridViewCellStyle15.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            this.colDgvSurveillanceDateString.DefaultCellStyle = dataGridViewCellStyle15;
            resources.ApplyResources(this.colDgvSurveillanceDateString, "colDgvSurveillanceDateString");
            this.colDgvSurveillanceDateString.Name = "colDgvSurveillanceDateString";
            this.colDgvSurveillanceDateString.ReadOnly = true;
            this.colDgvSurveillanceDateString.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.colDgvSurveillanceDateString.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // colDgvSurveillanceThumb
            // 
            this.colDgvSurveillanceThumb.DataPropertyName = "colSurveillanceThumb";
            dataGridViewCellStyle16.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle16.NullValue = null;
            this.colDgvSurveillanceThumb.DefaultCellStyle = dataGridViewCellStyle16;
            resources.ApplyResources(this.colDgvSurveillanceThumb, "colDgvSurveillanceThumb");
            this.colDgvSurveillanceThumb.ImageLayout = System.Windows.Forms.DataGridViewImageCellLayout.Stretch;
            this.colDgvSurveillanceThumb.Name = "colDgvSurveillanceThumb";
            this.colDgvSurveillanceThumb.ReadOnly = true;
            this.colDgvSurveillanceThumb.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            // 
            // pnlMap
            // 
            resources.ApplyResources(this.pnlMap, "pnlMap");
            this.pnlMap.Controls.Add(this.pnlMapMain);
            this.pnlMap.Controls.Add(this.pnlMapBar);
            this.pnlMap.Name = "pnlMap";
            this.toolTip.SetToolTip(this.pnlMap, resources.GetString("pnlMap.ToolTip"));
            // 
            // pnlMapMain
            // 
            resources.ApplyResources(this.pnlMapMain, "pnlMapMain");
            this.pnlMapMain.Controls.Add(this.webMapControl);
            this.pnlMapMain.Name = "pnlMapMain";
            this.toolTip.SetToolTip(this.pnlMapMain, resources.GetString("pnlMapMain.ToolTip"));
            // 
            // webMapControl
            // 
            resources.ApplyResources(this.webMapControl, "webMapControl");
            this.webMapControl.Name = "webMapControl";
            this.webMapControl.TabStop = false;
            this.toolTip.SetToolTip(this.webMapControl, resources.GetString("webMapControl.ToolTip"));
            this.webMapControl.MarkerClick += new WebMapControl.WebMapControl.MarkerClickHandler(this.webMapControl_MarkerClick);
            this.webMapControl.VisibleChanged += new System.EventHandler(this.webMapControl_VisibleChanged);
            // 
            // pnlMapBar
            // 
            resources.ApplyResources(this.pnlMapBar, "pnlMapBar");
            this.pnlMapBar.BackgroundImage = global::SportsDriveRecorder.Properties.Resources.parts_map_obi_kahen;
            this.pnlMapBar.BorderColor = System.Drawing.SystemColors.ControlDarkDark;
            this.pnlMapBar.BorderStyle = SportsDriveRecorder.Controls.BorderStyle.Solid;
            this.pnlMapBar.Controls.Add(this.btnMapHide);
            this.pnlMapBar.Controls.Add(this.btnPopup);
            this.pnlMapBar.Controls.Add(this.lblMapTitle);
            this.pnlMapBar.Name = "pnlMapBar";
            this.toolTip.SetToolTip(this.pnlMapBar, resources.GetString("pnlMapBar.ToolTip"));
            // 
            // btnMapHide
            // 
            resources.ApplyResources(this.btnMapHide, "btnMapHide");
            this.btnMapHide.Image = global::SportsDriveRecorder.Properties.Resources.button_map_hide;
            this.btnMapHide.ImagePushed = global::SportsDriveRecorder.Properties.Resources.button_map_hide_click;
            this.btnMapHide.Name = "btnMapHide";
            this.btnMapHide.TabStop = false;
            this.toolTip.SetToolTip(this.btnMapHide, resources.GetString("btnMapHide.ToolTip"));
            this.btnMapHide.Click += new System.EventHandler(this.btnMapHide_Click);
            // 
            // btnPopup
            // 
            resources.ApplyResources(this.btnPopup, "btnPopup");
            this.btnPopup.Image = global::SportsDriveRecorder.Properties.Resources.button_map_popup;
            this.btnPopup.ImagePushed = global::SportsDriveRecorder.Properties.Resources.button_map_popup_click;
            this.btnPopup.Name = "btnPopup";
            this.btnPopup.TabStop = false;
            this.toolTip.SetToolTip(this.btnPopup, resources.GetString("btnPopup.ToolTip"));
            this.btnPopup.Click += new System.EventHandler(this.btnMapPopup_Click);
            // 
            // lblMapTitle
            // 
            resources.ApplyResources(this.lblMapTitle, "lblMapTitle");
            this.lblMapTitle.BackColor = System.Drawing.Color.Transparent;
            this.lblMapTitle.Name = "lblMapTitle";
            this.toolTip.SetToolTip(this.lblMapTitle, resources.GetString("lblMapTitle.ToolTip"));
            // 
            // pnlMapButton
            // 
            resources.ApplyResources(this.pnlMapButton, "pnlMapButton");
            this.pnlMapButton.Controls.Add(this.btnMap);
            this.pnlMapButton.Name = "pnlMapButton";
            this.toolTip.SetToolTip(this.pnlMapButton, resources.GetString("pnlMapButton.ToolTip"));
            // 
            // btnMap
            // 
            resources.ApplyResources(this.btnMap, "btnMap");
            this.btnMap.Image = global::SportsDriveRecorder.Properties.Resources.button_map_hyouji;
            this.btnMap.ImagePushed = global::SportsDriveRecorder.Properties.Resources.button_map_hyouji_click;
            this.btnMap.Name = "btnMap";
            this.btnMap.TabStop = false;
            this.toolTip.SetToolTip(this.btnMap, resources.GetString("btnMap.ToolTip"));
            this.btnMap.Click += new System.EventHandler(this.btnMap_Click);
            // 
            // pnlCenter
            // 
            resources.ApplyResources(this.pnlCenter, "pnlCenter");
            this.pnlCenter.Controls.Add(this.pnlPlayMoviePanel);
            this.pnlCenter.Controls.Add(this.pnlBottom);
            this.pnlCenter.Name = "pnlCenter";
            this.toolTip.SetToolTip(this.pnlCenter, resources.GetString("pnlCenter.ToolTip"));
            // 
            // pnlPlayMoviePanel
            // 
            resources.ApplyResources(this.pnlPlayMoviePanel, "pnlPlayMoviePanel");
            this.pnlPlayMoviePanel.Controls.Add(this.playMoviePanel);
            this.pnlPlayMoviePanel.Controls.Add(this.pnlDateTime);
            this.pnlPlayMoviePanel.Name = "pnlPlayMoviePanel";
            this.toolTip.SetToolTip(this.pnlPlayMoviePanel, resources.GetString("pnlPlayMoviePanel.ToolTip"));
            // 
            // playMoviePanel
            // 
            resources.ApplyResources(this.playMoviePanel, "playMoviePanel");
            this.playMoviePanel.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.playMoviePanel.Gamma = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.playMoviePanel.IsMute = false;
            this.playMoviePanel.Name = "playMoviePanel";
            this.playMoviePanel.SelectFrame = false;
            this.toolTip.SetToolTip(this.playMoviePanel, resources.GetString("playMoviePanel.ToolTip"));
            this.playMoviePanel.Value = 0;
            this.playMoviePanel.Volume = new decimal(new int[] {
            16,
            0,
            0,
            0});
            this.playMoviePanel.ChangePlayState += new System.EventHandler(this.playMoviePanel_ChangePlayState);
            this.playMoviePanel.UserValueChanged += new System.EventHandler(this.playMoviePanel_UserValueChanged);
            this.playMoviePanel.ValueChanged += new System.EventHandler(this.playMoviePanel_ValueChanged);
            this.playMoviePanel.IndexChanged += new System.EventHandler(this.playMoviePanel_IndexChanged);
            this.playMoviePanel.ValuePlayFirstChanged += new System.EventHandler(this.playMoviePanel_ValuePlayFirstChanged);
            this.playMoviePanel.ChangeZoomState += new System.EventHandler(this.playMoviePanel_ChangeZoomState);
            this.playMoviePanel.PrevTrip += new System.EventHandler(this.playMoviePanel_PrevTrip);
            this.playMoviePanel.NextTrip += new System.EventHandler(this.playMoviePanel_NextTrip);
            this.playMoviePanel.PlayMoveNotFound += new System.EventHandler(this.playMoviePanel_PlayMoveNotFound);
            this.playMoviePanel.ClickPlayMoveArea += new System.EventHandler(this.playMoviePanel_ClickPlayMoveArea);
            this.playMoviePanel.Load += new System.EventHandler(this.playMoviePanel_Load);
            // 
            // pnlDateTime
            // 
            resources.ApplyResources(this.pnlDateTime, "pnlDateTime");
            this.pnlDateTime.BackgroundImage = global::SportsDriveRecorder.Properties.Resources.parts_obi_572x31;
            this.pnlDateTime.BorderColor = System.Drawing.SystemColors.ControlDarkDark;
            this.pnlDateTime.BorderStyle = SportsDriveRecorder.Controls.BorderStyle.Solid;
            this.pnlDateTime.Controls.Add(this.btnFullScreen);
            this.pnlDateTime.Controls.Add(this.lblDateTime);
            this.pnlDateTime.Name = "pnlDateTime";
            this.toolTip.SetToolTip(this.pnlDateTime, resources.GetString("pnlDateTime.ToolTip"));
            // 
            // btnFullScreen
            // 
            resources.ApplyResources(this.btnFullScreen, "btnFullScreen");
            this.btnFullScreen.Checked = false;
            this.btnFullScreen.ImageInactive = global::SportsDriveRecorder.Properties.Resources.button_full_screen_off;
            this.btnFullScreen.ImageOff = global::SportsDriveRecorder.Properties.Resources.button_full_screen;
            this.btnFullScreen.ImageOn = global::SportsDriveRecorder.Properties.Resources.button_small_screen_click;
            this.btnFullScreen.Name = "btnFullScreen";
            this.toolTip.SetToolTip(this.btnFullScreen, resources.GetString("btnFullScreen.ToolTip"));
            this.btnFullScreen.EnabledChanged += new System.EventHandler(this.btnFullScreen_EnabledChanged);
            this.btnFullScreen.Click += new System.EventHandler(this.btnFullScreen_Click);
            this.btnFullScreen.Paint += new System.Windows.Forms.PaintEventHandler(this.btnFullScreen_Paint);
            // 
            // lblDateTime
            // 
            resources.ApplyResources(this.lblDateTime, "lblDateTime");
            this.lblDateTime.BackColor = System.Drawing.Color.Transparent;
            this.lblDateTime.Name = "lblDateTime";
            this.toolTip.SetToolTip(this.lblDateTime, resources.GetString("lblDateTime.ToolTip"));
            // 
            // pnlBottom
            // 
            resources.ApplyResources(this.pnlBottom, "pnlBottom");
            this.pnlBottom.BackColor = System.Drawing.Color.LightGray;
            this.pnlBottom.BackgroundImage = global::SportsDriveRecorder.Properties.Resources.parts_bg_sv;
            this.pnlBottom.BorderColor = System.Drawing.SystemColors.Control;
            this.pnlBottom.Controls.Add(this.pnlLineChart);
            this.pnlBottom.Controls.Add(this.pnlSpeed);
            this.pnlBottom.Controls.Add(this.pnlCircleChart);
            this.pnlBottom.Controls.Add(this.pnlGraphBottom);
            this.pnlBottom.Name = "pnlBottom";
            this.toolTip.SetToolTip(this.pnlBottom, resources.GetString("pnlBottom.ToolTip"));
            // 
            // pnlLineChart
            // 
            resources.ApplyResources(this.pnlLineChart, "pnlLineChart");
            this.pnlLineChart.BackColor = System.Drawing.Color.Transparent;
            this.pnlLineChart.BorderColor = System.Drawing.SystemColors.ControlDarkDark;
            this.pnlLineChart.BorderStyle = SportsDriveRecorder.Controls.BorderStyle.Solid;
            this.pnlLineChart.Controls.Add(this.lineChart);
            this.pnlLineChart.Name = "pnlLineChart";
            this.toolTip.SetToolTip(this.pnlLineChart, resources.GetString("pnlLineChart.ToolTip"));
            // 
            // lineChart
            // 
            resources.ApplyResources(this.lineChart, "lineChart");
            this.lineChart.BackColor = System.Drawing.Color.Transparent;
            this.lineChart.LegendBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(24)))), ((int)(((byte)(24)))), ((int)(((byte)(24)))));
            this.lineChart.LegendBorderColor = System.Drawing.Color.Transparent;
            this.lineChart.LineGColor = System.Drawing.Color.DarkOrange;
            this.lineChart.LineVColorGpsOff = System.Drawing.Color.FromArgb(((int)(((byte)(100)))), ((int)(((byte)(100)))), ((int)(((byte)(100)))));
            this.lineChart.MinimumSpeed = 0F;
            this.lineChart.Name = "lineChart";
            this.lineChart.TabStop = false;
            this.toolTip.SetToolTip(this.lineChart, resources.GetString("lineChart.ToolTip"));
            this.lineChart.VisibleG = true;
            this.lineChart.VisibleV = true;
            this.lineChart.WorkBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.lineChart.Paint += new System.Windows.Forms.PaintEventHandler(this.lineChart_Paint);
            this.lineChart.MouseDown += new System.Windows.Forms.MouseEventHandler(this.lineChart_MouseDown);
            this.lineChart.MouseMove += new System.Windows.Forms.MouseEventHandler(this.lineChart_MouseMove);
            this.lineChart.MouseUp += new System.Windows.Forms.MouseEventHandler(this.lineChart_MouseUp);
            // 
            // pnlSpeed
            // 
            resources.ApplyResources(this.pnlSpeed, "pnlSpeed");
            this.pnlSpeed.BorderColor = System.Drawing.SystemColors.ControlDarkDark;
            this.pnlSpeed.BorderStyle = SportsDriveRecorder.Controls.BorderStyle.Solid;
            this.pnlSpeed.Controls.Add(this.sMeterAnalog);
            this.pnlSpeed.Controls.Add(this.sMeterMPHAnalog);
            this.pnlSpeed.Name = "pnlSpeed";
            this.toolTip.SetToolTip(this.pnlSpeed, resources.GetString("pnlSpeed.ToolTip"));
            // 
            // sMeterAnalog
            // 
            resources.ApplyResources(this.sMeterAnalog, "sMeterAnalog");
            this.sMeterAnalog.BackColor = System.Drawing.Color.Transparent;
            this.sMeterAnalog.BackColorHand = System.Drawing.Color.FromArgb(((int)(((byte)(237)))), ((int)(((byte)(243)))), ((int)(((byte)(251)))));
            this.sMeterAnalog.Controls.Add(this.sMeterDigital);
            this.sMeterAnalog.Controls.Add(this.pctKmh);
            this.sMeterAnalog.Duration = 700;
            this.sMeterAnalog.HandImage = global::SportsDriveRecorder.Properties.Resources.parts_speed_meter_bar;
            this.sMeterAnalog.HandImageGpsOff = global::SportsDriveRecorder.Properties.Resources.parts_speed_meter_bar_td;
            this.sMeterAnalog.MeterImage = global::SportsDriveRecorder.Properties.Resources.parts_speed_meter;
            this.sMeterAnalog.MeterRadius = 61;
            this.sMeterAnalog.Name = "sMeterAnalog";
            this.sMeterAnalog.PosHandCenter = new System.Drawing.Point(9, 63);
            this.sMeterAnalog.PosMeterCenter = new System.Drawing.Point(71, 72);
            this.sMeterAnalog.RevisionAngleHand_0km = -109D;
            this.sMeterAnalog.RevisionAngleHand_180km = 109D;
            this.toolTip.SetToolTip(this.sMeterAnalog, resources.GetString("sMeterAnalog.ToolTip"));
            // 
            // sMeterDigital
            // 
            resources.ApplyResources(this.sMeterDigital, "sMeterDigital");
            this.sMeterDigital.BackColor = System.Drawing.Color.Transparent;
            this.sMeterDigital.Duration = 700;
            this.sMeterDigital.Name = "sMeterDigital";
            this.toolTip.SetToolTip(this.sMeterDigital, resources.GetString("sMeterDigital.ToolTip"));
            // 
            // pctKmh
            // 
            resources.ApplyResources(this.pctKmh, "pctKmh");
            this.pctKmh.BackColor = System.Drawing.Color.Transparent;
            this.pctKmh.Image = global::SportsDriveRecorder.Properties.Resources.parts_kmh;
            this.pctKmh.Name = "pctKmh";
            this.pctKmh.TabStop = false;
            this.toolTip.SetToolTip(this.pctKmh, resources.GetString("pctKmh.ToolTip"));
            // 
            // sMeterMPHAnalog
            // 
            resources.ApplyResources(this.sMeterMPHAnalog, "sMeterMPHAnalog");
            this.sMeterMPHAnalog.BackColorHand = System.Drawing.Color.FromArgb(((int)(((byte)(237)))), ((int)(((byte)(243)))), ((int)(((byte)(251)))));
            this.sMeterMPHAnalog.Controls.Add(this.pctMPH);
            this.sMeterMPHAnalog.Controls.Add(this.sMeterMPHDigital);
            this.sMeterMPHAnalog.Duration = 700;
            this.sMeterMPHAnalog.HandImage = global::SportsDriveRecorder.Properties.Resources.parts_speed_meter_bar;
            this.sMeterMPHAnalog.HandImageGpsOff = global::SportsDriveRecorder.Properties.Resources.parts_speed_meter_bar_td;
            this.sMeterMPHAnalog.MeterImage = global::SportsDriveRecorder.Properties.Resources.parts_speed_meter;
            this.sMeterMPHAnalog.MeterRadius = 61;
            this.sMeterMPHAnalog.Name = "sMeterMPHAnalog";
            this.sMeterMPHAnalog.PosHandCenter = new System.Drawing.Point(9, 63);
            this.sMeterMPHAnalog.PosMeterCenter = new System.Drawing.Point(71, 72);
            this.sMeterMPHAnalog.RevisionAngleHand_0mile = -109D;
            this.sMeterMPHAnalog.RevisionAngleHand_110mile = 109D;
            this.toolTip.SetToolTip(this.sMeterMPHAnalog, resources.GetString("sMeterMPHAnalog.ToolTip"));
            // 
            // pctMPH
            // 
            resources.ApplyResources(this.pctMPH, "pctMPH");
            this.pctMPH.BackColor = System.Drawing.Color.Transparent;
            this.pctMPH.Image = global::SportsDriveRecorder.Properties.Resources.parts_MPH;
            this.pctMPH.Name = "pctMPH";
            this.pctMPH.TabStop = false;
            this.toolTip.SetToolTip(this.pctMPH, resources.GetString("pctMPH.ToolTip"));
            // 
            // sMeterMPHDigital
            // 
            resources.ApplyResources(this.sMeterMPHDigital, "sMeterMPHDigital");
            this.sMeterMPHDigital.BackColor = System.Drawing.Color.Transparent;
            this.sMeterMPHDigital.Duration = 700;
            this.sMeterMPHDigital.Name = "sMeterMPHDigital";
            this.toolTip.SetToolTip(this.sMeterMPHDigital, resources.GetString("sMeterMPHDigital.ToolTip"));
            // 
            // pnlCircleChart
            // 
            resources.ApplyResources(this.pnlCircleChart, "pnlCircleChart");
            this.pnlCircleChart.BackColor = System.Drawing.Color.Transparent;
            this.pnlCircleChart.BorderColor = System.Drawing.SystemColors.ControlDarkDark;
            this.pnlCircleChart.BorderStyle = SportsDriveRecorder.Controls.BorderStyle.Solid;
            this.pnlCircleChart.Controls.Add(this.btnMaxG);
            this.pnlCircleChart.Controls.Add(this.circleChart);
            this.pnlCircleChart.Name = "pnlCircleChart";
            this.toolTip.SetToolTip(this.pnlCircleChart, resources.GetString("pnlCircleChart.ToolTip"));
            // 
            // btnMaxG
            // 
            resources.ApplyResources(this.btnMaxG, "btnMaxG");
            this.btnMaxG.Image = global::SportsDriveRecorder.Properties.Resources.button_05g;
            this.btnMaxG.ImagePushed = global::SportsDriveRecorder.Properties.Resources.button_05g_click;
            this.btnMaxG.Name = "btnMaxG";
            this.toolTip.SetToolTip(this.btnMaxG, resources.GetString("btnMaxG.ToolTip"));
            this.btnMaxG.Click += new System.EventHandler(this.btnMaxG_Click);
            this.btnMaxG.DoubleClick += new System.EventHandler(this.btnMaxG_Click);
            // 
            // circleChart
            // 
            resources.ApplyResources(this.circleChart, "circleChart");
            this.circleChart.BackColor = System.Drawing.Color.Transparent;
            this.circleChart.ChartImage = global::SportsDriveRecorder.Properties.Resources.parts_acceleration;
            this.circleChart.CircleCenter = new System.Drawing.Point(71, 72);
            this.circleChart.CircleSize = new System.Drawing.Size(95, 95);
            this.circleChart.LineVisible = true;
            this.circleChart.MarkerColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(0)))));
            this.circleChart.MarkerVisible = true;
            this.circleChart.MaxG = 0.5D;
            this.circleChart.Name = "circleChart";
            this.toolTip.SetToolTip(this.circleChart, resources.GetString("circleChart.ToolTip"));
            // 
            // pnlGraphBottom
            // 
            resources.ApplyResources(this.pnlGraphBottom, "pnlGraphBottom");
            this.pnlGraphBottom.BackColor = System.Drawing.Color.Transparent;
            this.pnlGraphBottom.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pnlGraphBottom.Controls.Add(this.pnlGps);
            this.pnlGraphBottom.Controls.Add(this.pnlGraphButton);
            this.pnlGraphBottom.Name = "pnlGraphBottom";
            this.toolTip.SetToolTip(this.pnlGraphBottom, resources.GetString("pnlGraphBottom.ToolTip"));
            // 
            // pnlGps
            // 
            resources.ApplyResources(this.pnlGps, "pnlGps");
            this.pnlGps.BackColor = System.Drawing.Color.Transparent;
            this.pnlGps.Controls.Add(this.pctGps);
            this.pnlGps.Name = "pnlGps";
            this.toolTip.SetToolTip(this.pnlGps, resources.GetString("pnlGps.ToolTip"));
            this.pnlGps.Resize += new System.EventHandler(this.pnlGps_Resize);
            // 
            // pctGps
            // 
            resources.ApplyResources(this.pctGps, "pctGps");
            this.pctGps.Image = global::SportsDriveRecorder.Properties.Resources.parts_gps_off;
            this.pctGps.Name = "pctGps";
            this.pctGps.TabStop = false;
            this.toolTip.SetToolTip(this.pctGps, resources.GetString("pctGps.ToolTip"));
            // 
            // pnlGraphButton
            // 
            resources.ApplyResources(this.pnlGraphButton, "pnlGraphButton");
            this.pnlGraphButton.Controls.Add(this.btnSpeed);
            this.pnlGraphButton.Controls.Add(this.btnCircleChart);
            this.pnlGraphButton.Name = "pnlGraphButton";
            this.toolTip.SetToolTip(this.pnlGraphButton, resources.GetString("pnlGraphButton.ToolTip"));
            // 
            // btnSpeed
            // 
            resources.ApplyResources(this.btnSpeed, "btnSpeed");
            this.btnSpeed.Checked = true;
            this.btnSpeed.ImageOff = global::SportsDriveRecorder.Properties.Resources.button_speed;
            this.btnSpeed.ImageOn = global::SportsDriveRecorder.Properties.Resources.button_speed_on;
            this.btnSpeed.Name = "btnSpeed";
            this.toolTip.SetToolTip(this.btnSpeed, resources.GetString("btnSpeed.ToolTip"));
            this.btnSpeed.CheckedChanged += new System.EventHandler(this.btnSpeed_CheckedChanged);
            // 
            // btnCircleChart
            // 
            resources.ApplyResources(this.btnCircleChart, "btnCircleChart");
            this.btnCircleChart.Checked = true;
            this.btnCircleChart.ImageOff = global::SportsDriveRecorder.Properties.Resources.button_circle;
            this.btnCircleChart.ImageOn = global::SportsDriveRecorder.Properties.Resources.button_circle_on;
            this.btnCircleChart.Name = "btnCircleChart";
            this.toolTip.SetToolTip(this.btnCircleChart, resources.GetString("btnCircleChart.ToolTip"));
            this.btnCircleChart.CheckedChanged += new System.EventHandler(this.btnCircleChart_CheckedChanged);
            // 
            // saveFileDialog
            // 
            resources.ApplyResources(this.saveFileDialog, "saveFileDialog");
            // 
            // toolTip
            // 
            this.toolTip.ShowAlways = true;
            // 
            // stopWatchDialog
            // 
            resources.ApplyResources(this.stopWatchDialog, "stopWatchDialog");
            this.stopWatchDialog.BtnPopupVisible = false;
            this.stopWatchDialog.CanMaximize = false;
            this.stopWatchDialog.ControlBox = false;
            this.stopWatchDialog.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.stopWatchDialog.KeyPreview = true;
            this.stopWatchDialog.MaximizeBox = false;
            this.stopWatchDialog.MinimizeBox = false;
            this.stopWatchDialog.Name = "stopWatchDialog";
            this.stopWatchDialog.ShowIcon = false;
            this.stopWatchDialog.ShowInTaskbar = false;
            this.stopWatchDialog.StartSumFrameTimeSpan = 0;
            this.stopWatchDialog.StopSumFrameTimeSpan = 0;
            this.stopWatchDialog.TitleBackgroundImage = null;
            this.stopWatchDialog.TitleImage = global::SportsDriveRecorder.Properties.Resources.parts_stopwatch_obi_defalt;
            this.toolTip.SetToolTip(this.stopWatchDialog, resources.GetString("stopWatchDialog.ToolTip"));
            this.stopWatchDialog.ChangeLapList += new System.EventHandler(this.stopWatchDialog_ChangeLapList);
            this.stopWatchDialog.VisibleChanged += new System.EventHandler(this.stopWatchDialog_VisibleChanged);
            // 
            // folderBrowserDialog
            // 
            resources.ApplyResources(this.folderBrowserDialog, "folderBrowserDialog");
            // 
            // customDataGridViewImageColumn1
            // 
            this.customDataGridViewImageColumn1.DataPropertyName = "colRecThumb";
            dataGridViewCellStyle17.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle17.NullValue = null;
            this.customDataGridViewImageColumn1.DefaultCellStyle = dataGridViewCellStyle17;
            resources.ApplyResources(this.customDataGridViewImageColumn1, "customDataGridViewImageColumn1");
            this.customDataGridViewImageColumn1.ImageHeader = global::SportsDriveRecorder.Properties.Resources.parts_samuneiru_obi_moji;
            this.customDataGridViewImageColumn1.ImageLayout = System.Windows.Forms.DataGridViewImageCellLayout.Stretch;
            this.customDataGridViewImageColumn1.Name = "customDataGridViewImageColumn1";
            this.customDataGridViewImageColumn1.ReadOnly = true;
            this.customDataGridViewImageColumn1.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            // 
            // customDataGridViewImageColumn2
            // 
            this.customDataGridViewImageColumn2.DataPropertyName = "colChapterThumb";
            dataGridViewCellStyle18.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle18.NullValue = null;
            this.customDataGridViewImageColumn2.DefaultCellStyle = dataGridViewCellStyle18;
            resources.ApplyResources(this.customDataGridViewImageColumn2, "customDataGridViewImageColumn2");
            this.customDataGridViewImageColumn2.ImageHeader = global::SportsDriveRecorder.Properties.Resources.parts_samuneiru_obi_moji;
            this.customDataGridViewImageColumn2.ImageLayout = System.Windows.Forms.DataGridViewImageCellLayout.Stretch;
            this.customDataGridViewImageColumn2.Name = "customDataGridViewImageColumn2";
            this.customDataGridViewImageColumn2.ReadOnly = true;
            this.customDataGridViewImageColumn2.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            // 
            // customDataGridViewImageColumn3
            // 
            this.customDataGridViewImageColumn3.DataPropertyName = "colEventThumb";
            dataGridViewCellStyle19.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle19.NullValue = null;
            this.customDataGridViewImageColumn3.DefaultCellStyle = dataGridViewCellStyle19;
            resources.ApplyResources(this.customDataGridViewImageColumn3, "customDataGridViewImageColumn3");
            this.customDataGridViewImageColumn3.ImageHeader = global::SportsDriveRecorder.Properties.Resources.parts_samuneiru_obi_moji;
            this.customDataGridViewImageColumn3.ImageLayout = System.Windows.Forms.DataGridViewImageCellLayout.Stretch;
            this.customDataGridViewImageColumn3.Name = "customDataGridViewImageColumn3";
            this.customDataGridViewImageColumn3.ReadOnly = true;
            this.customDataGridViewImageColumn3.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            // 
            // customDataGridViewImageColumn4
            // 
            this.customDataGridViewImageColumn4.DataPropertyName = "colSurveillanceThumb";
            this.customDataGridViewImageColumn4.DefaultCellStyle = dataGridViewCellStyle20;
            resources.ApplyResources(this.customDataGridViewImageColumn4, "customDataGridViewImageColumn4");
            this.customDataGridViewImageColumn4.ImageHeader = global::SportsDriveRecorder.Properties.Resources.parts_samuneiru_obi_moji;
            this.customDataGridViewImageColumn4.ImageLayout = System.Windows.Forms.DataGridViewImageCellLayout.Stretch;
            this.customDataGridViewImageColumn4.Name = "customDataGridViewImageColumn4";
            this.customDataGridViewImageColumn4.ReadOnly = true;
            this.customDataGridViewImageColumn4.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            // 
            // customDataGridViewImageColumn5
            // 
            this.customDataGridViewImageColumn5.DataPropertyName = "colAdventureThumb";
            dataGridViewCellStyle21.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle21.NullValue = null;
            this.customDataGridViewImageColumn5.DefaultCellStyle = dataGridViewCellStyle21;
            resources.ApplyResources(this.customDataGridViewImageColumn5, "customDataGridViewImageColumn5");
            this.customDataGridViewImageColumn5.ImageHeader = global::SportsDriveRecorder.Properties.Resources.parts_samuneiru_obi_moji;
            this.customDataGridViewImageColumn5.ImageLayout = System.Windows.Forms.DataGridViewImageCellLayout.Stretch;
            this.customDataGridViewImageColumn5.Name = "customDataGridViewImageColumn5";
            this.customDataGridViewImageColumn5.ReadOnly = true;
            this.customDataGridViewImageColumn5.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            // 
            // customDataGridViewImageColumn6
            // 
            this.customDataGridViewImageColumn6.DataPropertyName = "colRecThumb";
            dataGridViewCellStyle22.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle22.NullValue = null;
            this.customDataGridViewImageColumn6.DefaultCellStyle = dataGridViewCellStyle22;
            resources.ApplyResources(this.customDataGridViewImageColumn6, "customDataGridViewImageColumn6");
            this.customDataGridViewImageColumn6.ImageHeader = global::SportsDriveRecorder.Properties.Resources.parts_samuneiru_obi_moji_defalt;
            this.customDataGridViewImageColumn6.ImageLayout = System.Windows.Forms.DataGridViewImageCellLayout.Stretch;
            this.customDataGridViewImageColumn6.Name = "customDataGridViewImageColumn6";
            this.customDataGridViewImageColumn6.ReadOnly = true;
            this.customDataGridViewImageColumn6.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            // 
            // customDataGridViewImageColumn7
            // 
            this.customDataGridViewImageColumn7.DataPropertyName = "colChapterThumb";
            dataGridViewCellStyle23.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle23.NullValue = null;
            this.customDataGridViewImageColumn7.DefaultCellStyle = dataGridViewCellStyle23;
            resources.ApplyResources(this.customDataGridViewImageColumn7, "customDataGridViewImageColumn7");
            this.customDataGridViewImageColumn7.ImageHeader = global::SportsDriveRecorder.Properties.Resources.parts_samuneiru_obi_moji_defalt;
            this.customDataGridViewImageColumn7.ImageLayout = System.Windows.Forms.DataGridViewImageCellLayout.Stretch;
            this.customDataGridViewImageColumn7.Name = "customDataGridViewImageColumn7";
            this.customDataGridViewImageColumn7.ReadOnly = true;
            this.customDataGridViewImageColumn7.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            // 
            // customDataGridViewImageColumn8
            // 
            this.customDataGridViewImageColumn8.DataPropertyName = "colEventThumb";
            dataGridViewCellStyle24.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle24.NullValue = null;
            this.customDataGridViewImageColumn8.DefaultCellStyle = dataGridViewCellStyle24;
            resources.ApplyResources(this.customDataGridViewImageColumn8, "customDataGridViewImageColumn8");
            this.customDataGridViewImageColumn8.ImageHeader = global::SportsDriveRecorder.Properties.Resources.parts_samuneiru_obi_moji_defalt;
            this.customDataGridViewImageColumn8.ImageLayout = System.Windows.Forms.DataGridViewImageCellLayout.Stretch;
            this.customDataGridViewImageColumn8.Name = "customDataGridViewImageColumn8";
            this.customDataGridViewImageColumn8.ReadOnly = true;
            this.customDataGridViewImageColumn8.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            // 
            // customDataGridViewImageColumn9
            // 
            this.customDataGridViewImageColumn9.DataPropertyName = "colSurveillanceThumb";
            this.customDataGridViewImageColumn9.DefaultCellStyle = dataGridViewCellStyle25;
            resources.ApplyResources(this.customDataGridViewImageColumn9, "customDataGridViewImageColumn9");
            this.customDataGridViewImageColumn9.ImageHeader = global::SportsDriveRecorder.Properties.Resources.parts_samuneiru_obi_moji_defalt;
            this.customDataGridViewImageColumn9.ImageLayout = System.Windows.Forms.DataGridViewImageCellLayout.Stretch;
            this.customDataGridViewImageColumn9.Name = "customDataGridViewImageColumn9";
            this.customDataGridViewImageColumn9.ReadOnly = true;
            this.customDataGridViewImageColumn9.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            // 
            // customDataGridViewImageColumn10
            // 
            this.customDataGridViewImageColumn10.DataPropertyName = "colAdventureThumb";
            dataGridViewCellStyle26.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle26.NullValue = null;
            this.customDataGridViewImageColumn10.DefaultCellStyle = dataGridViewCellStyle26;
            resources.ApplyResources(this.customDataGridViewImageColumn10, "customDataGridViewImageColumn10");
            this.customDataGridViewImageColumn10.ImageHeader = global::SportsDriveRecorder.Properties.Resources.parts_samuneiru_obi_moji_defalt;
            this.customDataGridViewImageColumn10.ImageLayout = System.Windows.Forms.DataGridViewImageCellLayout.Stretch;
            this.customDataGridViewImageColumn10.Name = "customDataGridViewImageColumn10";
            this.customDataGridViewImageColumn10.ReadOnly = true;
            this.customDataGridViewImageColumn10.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            // 
            // customDataGridViewImageColumn11
            // 
            this.customDataGridViewImageColumn11.DataPropertyName = "colRecThumb";
            dataGridViewCellStyle27.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle27.NullValue = null;
            this.customDataGridViewImageColumn11.DefaultCellStyle = dataGridViewCellStyle27;
            resources.ApplyResources(this.customDataGridViewImageColumn11, "customDataGridViewImageColumn11");
            this.customDataGridViewImageColumn11.ImageLayout = System.Windows.Forms.DataGridViewImageCellLayout.Stretch;
            this.customDataGridViewImageColumn11.Name = "customDataGridViewImageColumn11";
            this.customDataGridViewImageColumn11.ReadOnly = true;
            this.customDataGridViewImageColumn11.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            // 
            // customDataGridViewImageColumn12
            // 
            this.customDataGridViewImageColumn12.DataPropertyName = "colChapterThumb";
            dataGridViewCellStyle28.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle28.NullValue = null;
            this.customDataGridViewImageColumn12.DefaultCellStyle = dataGridViewCellStyle28;
            resources.ApplyResources(this.customDataGridViewImageColumn12, "customDataGridViewImageColumn12");
            this.customDataGridViewImageColumn12.ImageHeader = global::SportsDriveRecorder.Properties.Resources.parts_samuneiru_obi_moji_defalt;
            this.customDataGridViewImageColumn12.ImageLayout = System.Windows.Forms.DataGridViewImageCellLayout.Stretch;
            this.customDataGridViewImageColumn12.Name = "customDataGridViewImageColumn12";
            this.customDataGridViewImageColumn12.ReadOnly = true;
            this.customDataGridViewImageColumn12.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            // 
            // customDataGridViewImageColumn13
            // 
            this.customDataGridViewImageColumn13.DataPropertyName = "colEventThumb";
            dataGridViewCellStyle29.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle29.NullValue = null;
            this.customDataGridViewImageColumn13.DefaultCellStyle = dataGridViewCellStyle29;
            resources.ApplyResources(this.customDataGridViewImageColumn13, "customDataGridViewImageColumn13");
            this.customDataGridViewImageColumn13.ImageHeader = global::SportsDriveRecorder.Properties.Resources.parts_samuneiru_obi_moji_defalt;
            this.customDataGridViewImageColumn13.ImageLayout = System.Windows.Forms.DataGridViewImageCellLayout.Stretch;
            this.customDataGridViewImageColumn13.Name = "customDataGridViewImageColumn13";
            this.customDataGridViewImageColumn13.ReadOnly = true;
            this.customDataGridViewImageColumn13.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            // 
            // customDataGridViewImageColumn14
            // 
            this.customDataGridViewImageColumn14.DataPropertyName = "colSurveillanceThumb";
            this.customDataGridViewImageColumn14.DefaultCellStyle = dataGridViewCellStyle30;
            resources.ApplyResources(this.customDataGridViewImageColumn14, "customDataGridViewImageColumn14");
            this.customDataGridViewImageColumn14.ImageHeader = global::SportsDriveRecorder.Properties.Resources.parts_samuneiru_obi_moji_defalt;
            this.customDataGridViewImageColumn14.ImageLayout = System.Windows.Forms.DataGridViewImageCellLayout.Stretch;
            this.customDataGridViewImageColumn14.Name = "customDataGridViewImageColumn14";
            this.customDataGridViewImageColumn14.ReadOnly = true;
            this.customDataGridViewImageColumn14.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            // 
            // customDataGridViewImageColumn15
            // 
            this.customDataGridViewImageColumn15.DataPropertyName = "colAdventureThumb";
            dataGridViewCellStyle31.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle31.NullValue = null;
            this.customDataGridViewImageColumn15.DefaultCellStyle = dataGridViewCellStyle31;
            resources.ApplyResources(this.customDataGridViewImageColumn15, "customDataGridViewImageColumn15");
            this.customDataGridViewImageColumn15.ImageHeader = global::SportsDriveRecorder.Properties.Resources.parts_samuneiru_obi_moji_defalt;
            this.customDataGridViewImageColumn15.ImageLayout = System.Windows.Forms.DataGridViewImageCellLayout.Stretch;
            this.customDataGridViewImageColumn15.Name = "customDataGridViewImageColumn15";
            this.customDataGridViewImageColumn15.ReadOnly = true;
            this.customDataGridViewImageColumn15.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            // 
            // colDgvRecDateString
            // 
            this.colDgvRecDateString.DataPropertyName = "colRecDateString";
            dataGridViewCellStyle32.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            this.colDgvRecDateString.DefaultCellStyle = dataGridViewCellStyle32;
            resources.ApplyResources(this.colDgvRecDateString, "colDgvRecDateString");
            this.colDgvRecDateString.Name = "colDgvRecDateString";
            this.colDgvRecDateString.ReadOnly = true;
            this.colDgvRecDateString.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.colDgvRecDateString.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // colDgvRecThumb
            // 
            this.colDgvRecThumb.DataPropertyName = "colRecThumb";
            dataGridViewCellStyle33.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle33.NullValue = null;
            this.colDgvRecThumb.DefaultCellStyle = dataGridViewCellStyle33;
            resources.ApplyResources(this.colDgvRecThumb, "colDgvRecThumb");
            this.colDgvRecThumb.ImageLayout = System.Windows.Forms.DataGridViewImageCellLayout.Stretch;
            this.colDgvRecThumb.Name = "colDgvRecThumb";
            this.colDgvRecThumb.ReadOnly = true;
            this.colDgvRecThumb.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            // 
            // $this
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.Black;
            this.Controls.Add(this.pnlCenter);
            this.Controls.Add(this.pnlTop);
            this.Controls.Add(this.pnlRight);
            this.Controls.Add(this.menuStrip);
            this.ForeColor = System.Drawing.Color.White;
            this.MainMenuStrip = this.menuStrip;
            this.Name = "frmMain";
            this.toolTip.SetToolTip(this, resources.GetString("$this.ToolTip"));
            this.Activated += new System.EventHandler(this.frmMain_Activated);
            this.Deactivate += new System.EventHandler(this.frmMain_Deactivate);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmMain_FormClosing);
            this.Load += new System.EventHandler(this.frmMain_Load);
            this.Shown += new System.EventHandler(this.frmMain_Shown);
            this.Resize += new System.EventHandler(this.frmMain_Resize);
            this.pnlTop.ResumeLayout(false);
            this.menuStrip.ResumeLayout(false);
            this.menuStrip.PerformLayout();
            this.pnlRight.ResumeLayout(false);
            this.tabControl.ResumeLayout(false);
            this.tabRec.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgvRec)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataSet)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tblRec)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tblChapter)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tblEvent)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tblSurveillance)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tblAdventure)).EndInit();
            this.tabAdventure.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgvAdventure)).EndInit();
            this.tabChapter.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgvChapter)).EndInit();
            this.tabEvent.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgvEvent)).EndInit();
            this.tabSurveillance.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgvSurveillance)).EndInit();
            this.pnlMap.ResumeLayout(false);
            this.pnlMapMain.ResumeLayout(false);
            this.pnlMapBar.ResumeLayout(false);
            this.pnlMapButton.ResumeLayout(false);
            this.pnlCenter.ResumeLayout(false);
            this.pnlPlayMoviePanel.ResumeLayout(false);
            this.pnlDateTime.ResumeLayout(false);
            this.pnlBottom.ResumeLayout(false);
            this.pnlLineChart.ResumeLayout(false);
            this.pnlSpeed.ResumeLayout(false);
            this.sMeterAnalog.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pctKmh)).EndInit();
            this.sMeterMPHAnalog.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pctMPH)).EndInit();
            this.pnlCircleChart.ResumeLayout(false);
            this.pnlCircleChart.PerformLayout();
            this.pnlGraphBottom.ResumeLayout(false);
            this.pnlGps.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pctGps)).EndInit();
            this.pnlGraphButton.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    }
}
