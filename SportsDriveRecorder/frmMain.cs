/*
 * Main viewer window: it sets itself up on load, checks and installs the bundled video codec once
 * shown, and saves user settings on close. The constructor registers the window for session-change
 * notifications, turns on double-buffered painting and creates a named mutex. frmMain_Load fills
 * empty Settings.Default paths, clamps the circle chart's maximum G and copies the ini values into
 * the setting* fields and the date formats. frmMain_Shown then runs the codec and version checks,
 * while frmMain_FormClosing writes the setting* fields back and saves, and OnClosed disposes the
 * loaded card data. Whatever the setting* fields hold at closing is what gets saved.
 */
using DataLibrary.Db.Types;
using DirectShowLib;
using Microsoft.Win32;
using SportsDriveRecorder.Const;
using SportsDriveRecorder.Controls;
using SportsDriveRecorder.Dialogs;
using SportsDriveRecorder.Properties;
using SportsDriveRecorder.Types;
using SportsDriveRecorder.Util;
using System;
using System.ComponentModel;
using System.Data;
using System.Diagnostics;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Threading;
using System.Windows.Forms;
using static SportsDriveRecorder.Const.CommonConst;
using static SportsDriveRecorder.Controls.CircleChart;

namespace SportsDriveRecorder
{
    public partial class frmMain : Form
    {
        // セッション通知
        private const int NOTIFY_FOR_THIS_SESSION = 0;
        /// <summary>
        /// Message id of a session-change notification, and the wParam codes it carries for lock,
        /// unlock and remote-control changes.
        /// </summary>
        private const int WM_WTSSESSION_CHANGE = 0x02B1;
        private const int WTS_SESSION_LOCK = 0x7;
        private const int WTS_SESSION_UNLOCK = 0x8;
        private const int WTS_SESSION_REMOTE_CONTROL = 0x9;

        // 作成日TABのID
        private const string TABID_CHAPTER = "C";
        private const string TABID_EVENT = "E";
        private const string TABID_SURVEILLANCE = "S";
        private const string TABID_ADVENTURE = "A";

        // Gの最小値/最大値
        private const double CIRCLE_MIN_G = 0.5;
        private const double CIRCLE_MAX_G = 3.0;

        /// <summary>
        /// dwFlags is marshalled as a 4-byte unsigned value; with NOTIFY_FOR_THIS_SESSION only
        /// events of the session the window belongs to are delivered.
        /// </summary>
        [DllImport("WtsApi32.dll")]
        private static extern bool WTSRegisterSessionNotification(IntPtr hWnd, [MarshalAs(UnmanagedType.U4)] int dwFlags);
        [DllImport("WtsApi32.dll")]
        private static extern bool WTSUnRegisterSessionNotification(IntPtr hWnd);

        #region ■ TABの日付フォーマット ■

        /// <summary>
        /// Both formats start at the Type1 entries and are replaced in frmMain_Load by the entries
        /// for Settings.Default.iniDateFormat.
        /// </summary>
        private string dateFormat = DateFormatTypeUtil.DateTimeFormatDotList[DateFormatType.Type1];
        private string tabDateFormat = DateFormatTypeUtil.TabDateFormatList[DateFormatType.Type1];
        private CultureInfo dateTimeCultureInfo = new CultureInfo("en-US");

        /// <summary>
        /// Two lines, date then time, split by CRLF and padded with trailing spaces.
        /// </summary>
        private const string TAB_DATE_FORMAT = "yyyy.MM.dd         \r\nHH:mm:ss         ";

        #endregion

        #region ■ 変数 ■

        /// <summary>
        /// Null until a card is loaded; frmMain_FormClosing saves map settings only when it is set,
        /// and OnClosed disposes it.
        /// </summary>
        private CardData cardData;
        private bool isLoading;
        private DispMode dispMode;
        private CustomDialog webMapForm;
        private bool isMapZoomAndCenter;
        private FullscreenDialog dialogFullscreen;
        private bool isMapVisible = true;
        /// <summary>
        /// Named after the entry assembly's full name, so every process running the same assembly
        /// opens the same system-wide mutex; it is created without being owned.
        /// </summary>
        private Mutex mutex;

        private FfmpegUtil ffmpegMovieCut = new FfmpegUtil();

        private const int LONG_MODE_IMAGE_WIDTH = 640;

        private Font fontEventDetectType;

        private PlayStatus tmpPlayStatus;

        private bool isFullscreenClosing = true;
        private bool isMouseDown = false;

        private SpeedMeterType speedMeter;

        /// <summary>
        /// These hold the values that frmMain_FormClosing writes back to Settings.Default;
        /// frmMain_Load overwrites these initial values from the ini settings.
        /// </summary>
        private int settingDateFormat = 1;    // 日時書式設定
        private int settingTimeZone = 5;      // Timeゾーン
        private int settingSummerTime = 1;    // サマータイム設定
        private int settingLanguage;    // 言語区分
        private int settingSpeedMeter;  // 速度メーター
        /// <summary>
        /// Cleared when the user cancels the exit dialog, so a restart requested earlier does not
        /// survive a cancelled close.
        /// </summary>
        private bool isRestart;         // アプリケーション再起動

        private CultureInfo cultureInfo = new CultureInfo("en-US");       // 言語

        private bool isDispChapter_Adv = false; // TABに作成日が表示されている/されていない/対象外

        private string[][] tripTabMapKeyArray;
        private string[][] advMapKeyArray;

        private bool tabTmpIsLoading;

        private bool isSelectRowChanging;

        #endregion

        #region ■ コントロール ■

        private IContainer components;
        private Panel pnlTop;
        private Panel pnlRight;
        private Panel pnlCenter;
        private PictureButton btnOpenFile;
        private PictureButton btnSnapShot;
        private CircleChart circleChart;
        private SMeterAnalog sMeterAnalog;
        private CustomPanel pnlBottom;
        private SportsDriveRecorder.Controls.DataGridView dgvEvent;
        private SportsDriveRecorder.Controls.DataGridView dgvSurveillance;
        private SportsDriveRecorder.Controls.DataGridView dgvAdventure;
        private LineChart lineChart;
        private WebMapControl.WebMapControl webMapControl;
        private MenuStrip menuStrip;
        private ToolStripMenuItem tsmiFile;
        private ToolStripMenuItem tsmiFileOpen;
        private ToolStripSeparator tssFile1;
        private ToolStripMenuItem tsmiFileExit;
        private ToolStripMenuItem tsmiSetting;
        private ToolStripMenuItem tsmiHelp;
        private ToolStripMenuItem tsmiSettingGthreshold;
        private ToolStripMenuItem tsmiSettingBackupDirectory;
        private ToolStripMenuItem tsmiHelpHelp;
        private ToolStripSeparator tssHelp1;
        private ToolStripMenuItem tsmiHelpAbout;
        private SportsDriveRecorder.Controls.TabControl tabControl;
        private CustomTabPage tabRec;
        private CustomTabPage tabChapter;
        private CustomTabPage tabEvent;
        private CustomTabPage tabSurveillance;
        private CustomTabPage tabAdventure;
        private PictureToggleButton btnZoom;
        private PictureToggleButton btnCut;
        private PictureToggleButton btnStopWatch;
        private PictureButton btnSetting;
        private PictureButton btnGoogleEarth;
        private PictureToggleButton btnFullScreen;
        private Panel pnlMap;
        private Panel pnlMapButton;
        private Panel pnlGraphBottom;
        private CustomPanel pnlSpeed;
        private CustomPanel pnlCircleChart;
        private PictureToggleButton btnCircleChart;
        private PictureToggleButton btnSpeed;
        private PictureButton btnMap;
        private CustomPanel pnlDateTime;
        private SaveFileDialog saveFileDialog;
        private SportsDriveRecorder.Controls.DataGridView dgvChapter;
        private SportsDriveRecorder.Controls.DataGridView dgvRec;
        private CustomLabel lblDateTime;
        private ComboBox cmbZoom;
        private CustomPanel pnlMapBar;
        private Panel pnlMapMain;
        private DataSet dataSet;
        private DataTable tblEvent;
        private DataTable tblSurveillance;
        private DataTable tblAdventure;
        private DataColumn colEventThumb;
        private DataColumn colSurveillanceThumb;
        private DataColumn colAdventureThumb;
        private PictureButton btnMaxG;
        private DataTable tblRec;
        private DataColumn colRecThumb;
        private DataTable tblChapter;
        private DataColumn colChapterDateString;
        private DataColumn colChapterThumb;
        private DataColumn colEventDateString;
        private DataColumn colSurveillanceDateString;
        private DataColumn colAdventureDateString;
        private DataColumn colRecDateString;
        private PictureButton btnMapHide;
        private PictureButton btnPopup;
        private Label lblMapTitle;
        private DataColumn colChapterChapterData;
        private DataColumn colEventMoveProtectInfo;
        private DataColumn colSurveillanceMoveProtectInfo;
        private DataColumn colAdventureMoveProtectInfo;
        private PlayMoviePanel playMoviePanel;
        private ToolTip toolTip;
        private PictureBox pctGps;
        private Panel pnlGraphButton;
        private Panel pnlGps;
        private PictureBox pctKmh;
        private SMeterDigital sMeterDigital;
        private ToolStripMenuItem tsmiBackup;
        private ToolStripMenuItem tsmiBackupBackup;
        private ToolStripMenuItem tsmiBackupCleanup;
        private FolderBrowserDialog folderBrowserDialog;
        private CustomPanel pnlLineChart;
        private StopWatchDialog stopWatchDialog;
        private Panel pnlPlayMoviePanel;
        private ToolStripMenuItem viewerSettingsVToolStripMenuItem;
        private ToolStripMenuItem tsmiSaveAs;
        private PictureButton btnSave;
        private CustomDataGridViewImageColumn customDataGridViewImageColumn1;
        private CustomDataGridViewImageColumn customDataGridViewImageColumn2;
        private CustomDataGridViewImageColumn customDataGridViewImageColumn3;
        private CustomDataGridViewImageColumn customDataGridViewImageColumn4;
        private CustomDataGridViewImageColumn customDataGridViewImageColumn5;
        private SMeterMPHAnalog sMeterMPHAnalog;
        private PictureBox pctMPH;
        private SMeterMPHDigital sMeterMPHDigital;
        private CustomDataGridViewImageColumn customDataGridViewImageColumn6;
        private CustomDataGridViewImageColumn customDataGridViewImageColumn7;
        private CustomDataGridViewImageColumn customDataGridViewImageColumn8;
        private CustomDataGridViewImageColumn customDataGridViewImageColumn9;
        private CustomDataGridViewImageColumn customDataGridViewImageColumn10;
        private CustomDataGridViewImageColumn customDataGridViewImageColumn11;
        private CustomDataGridViewImageColumn customDataGridViewImageColumn12;
        private CustomDataGridViewImageColumn customDataGridViewImageColumn13;
        private CustomDataGridViewImageColumn customDataGridViewImageColumn14;
        private CustomDataGridViewImageColumn customDataGridViewImageColumn15;
        private CustomDataGridViewTextBoxColumn colDgvChapterDateString;
        private CustomDataGridViewImageColumn colDgvChapterThumb;
        private CustomDataGridViewTextBoxColumn colDgvEventDateString;
        private CustomDataGridViewImageColumn colDgvEventThumb;
        private CustomDataGridViewTextBoxColumn colDgvSurveillanceDateString;
        private CustomDataGridViewImageColumn colDgvSurveillanceThumb;
        private CustomDataGridViewTextBoxColumn colDgvAdventureDateString;
        private CustomDataGridViewImageColumn colDgvAdventureThumb;
        private CustomDataGridViewTextBoxColumn colDgvRecDateString;
        private CustomDataGridViewImageColumn colDgvRecThumb;

        #endregion

        #region ■ 画面初期化 ■

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public frmMain()
        {
            // Must run first, because the calls below use webMapControl, which the designer code
            // creates.
            this.InitializeComponent();
            // Reading this.Handle forces the window handle to be created here, before the form is
            // shown, so registration has a valid window.
            WTSRegisterSessionNotification(this.Handle, NOTIFY_FOR_THIS_SESSION);
            webMapControl.SetLanguage(Settings.Default.iniLanguage);
            // DoubleBuffer, UserPaint and AllPaintingInWmPaint together paint the form through an
            // off-screen buffer in WM_PAINT alone, which cuts flicker during resizes.
            this.SetStyle(ControlStyles.DoubleBuffer, true);
            this.SetStyle(ControlStyles.UserPaint, true);
            this.SetStyle(ControlStyles.AllPaintingInWmPaint, true);

            mutex = new Mutex(false, Assembly.GetEntryAssembly().FullName);
        }

        /// <summary>
        /// 画面ロード時
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void frmMain_Load(object sender, EventArgs e)
        {
            // The minimum and the starting size are the same, so the window can grow from 950x730
            // but never shrink below it.
            MinimumSize = new Size(950, 730);
            Size = new Size(950, 730);
            #region ■再生速度ドロップダウンリスト初期化
            // Data source for the playback speed list: ID holds the multiplier 1 to 5 and NAME the
            // text shown.
            DataTable dt = new DataTable();
            dt.Columns.Add("ID", typeof(Double));
            dt.Columns.Add("NAME", typeof(string));
            dt.Rows.Add(new object[] { 1, "x1.0(標準)" });
            dt.Rows.Add(new object[] { 2, "x2.0" });
            dt.Rows.Add(new object[] { 3, "x3.0" });
            dt.Rows.Add(new object[] { 4, "x4.0" });
            dt.Rows.Add(new object[] { 5, "x5.0" });
            dt.AcceptChanges();

            cmbZoom.DataSource = dt;
            cmbZoom.DisplayMember = "NAME";
            cmbZoom.ValueMember = "ID";
            // Index 0 selects the row with ID 1, so playback starts at x1.0.
            cmbZoom.SelectedIndex = 0;
            cmbZoom.DrawMode = DrawMode.OwnerDrawFixed;
            // The list is owner-drawn, and each item and the drop-down are sized to the
            // button_zoom_10 image.
            cmbZoom.ItemHeight = Resources.button_zoom_10.Height;
            cmbZoom.DropDownWidth = Resources.button_zoom_10.Width;
            #endregion

            //-----------------------
            // ボタン活性/非活性制御
            //-----------------------
            UpdateTopButtons();

            //-----------------------
            // iniファイルのアップデート
            //-----------------------
            if (string.IsNullOrEmpty(Settings.Default.pathFilePC)) { Settings.Default.pathFilePC = DIR_PATH_FILEPC; }
            // IsNullOrEmpty is also true for null, so a null card or setting directory becomes an
            // empty string while the other paths get their default constants.
            if (string.IsNullOrEmpty(Settings.Default.pathDirCard)) { Settings.Default.pathDirCard = string.Empty; }
            if (string.IsNullOrEmpty(Settings.Default.pathDirSetting)) { Settings.Default.pathDirSetting = string.Empty; }
            if (string.IsNullOrEmpty(Settings.Default.pathDirSnapShot)) { Settings.Default.pathDirSnapShot = DIR_PATH_SNAPSHOT; }
            if (string.IsNullOrEmpty(Settings.Default.pathDirCut)) { Settings.Default.pathDirCut = DIR_PATH_CUT; }
            if (string.IsNullOrEmpty(Settings.Default.pathDirGoogleEarth)) { Settings.Default.pathDirGoogleEarth = DIR_PATH_GOOGLEEARTH; }
            if (string.IsNullOrEmpty(Settings.Default.pathBackup)) { Settings.Default.pathBackup = DIR_PATH_BACKUP; }

            //-----------------------
            // 設定値制限
            //-----------------------
            Settings.Default.dispMaxG = Math.Max(Math.Min(Settings.Default.dispMaxG, CIRCLE_MAX_G), CIRCLE_MIN_G);

            //-----------------------
            // フォント登録
            //-----------------------
            lblDateTime.Font = FontUtil.GetFontEurostile(15f);
            dgvRec.DefaultCellStyle.Font = FontUtil.GetFontEurostile(15f);
            dgvChapter.DefaultCellStyle.Font = FontUtil.GetFontEurostile(15f);
            dgvEvent.DefaultCellStyle.Font = FontUtil.GetFontEurostile(15f);
            dgvSurveillance.DefaultCellStyle.Font = FontUtil.GetFontEurostile(15f);
            dgvAdventure.DefaultCellStyle.Font = FontUtil.GetFontEurostile(15f);
            // Created here and kept in a field, so every use shares this one Font instance.
            fontEventDetectType = new Font("MS UI Gothic", 9f);
            btnMap.Font = FontUtil.GetFontEurostileBold(15f);
            lblMapTitle.Font = FontUtil.GetFontEurostileBold(15f);

            //-----------------------
            // マップの初期化
            //-----------------------
            if (string.IsNullOrEmpty(Settings.Default.iniMapZoom)) { Settings.Default.iniMapZoom = WebMapControl.MapConst.DEFAULT_ZOOM; }
            // iniMapZoom gets MapConst.DEFAULT_ZOOM above when it is empty, so the map always has
            // a zoom value; the balloon and language settings are applied before any card is
            // loaded.
            webMapControl.SetDispBalloon(Settings.Default.iniMapDispBalloon);
            webMapControl.SetLanguage(Settings.Default.iniLanguage);

            //-----------------------
            // タイトル表示
            //-----------------------
            UpdateFormTitle();

            //-----------------------
            // グラフの表示状態初期化
            //-----------------------
            btnSpeed.Checked = Settings.Default.dispSpeed;
            // The toggle buttons start in the visibility state saved at the last close.
            btnCircleChart.Checked = Settings.Default.dispCircleChart;

            //-----------------------
            // 円グラフの最大Gをセット
            //-----------------------
            Image offImage;
            Image onImage;
            // Gets the off and pushed button images that match the clamped maximum G.
            GetMaxGImage(Settings.Default.dispMaxG, out offImage, out onImage);
            // dispMaxG was clamped above as Max(Min(value, 3.0), 0.5): a saved 4.0 becomes 3.0,
            // 0.2 becomes 0.5 and 1.5 stays 1.5, so the chart and button image never see a value
            // outside that range.
            circleChart.MaxG = Settings.Default.dispMaxG;
            btnMaxG.Image = offImage;
            btnMaxG.ImagePushed = onImage;

            //-----------------------
            // 音量を元に戻す
            //-----------------------
            playMoviePanel.Volume = Settings.Default.iniVolume;
            // Volume, mute and gamma restored here are written back by frmMain_FormClosing.
            playMoviePanel.IsMute = Settings.Default.iniIsMute;
            playMoviePanel.Gamma = Settings.Default.iniGamma;

            //-----------------------
            // 設定値初期化
            //-----------------------
            settingLanguage = Settings.Default.iniLanguage;
            // The setting* fields start equal to the ini values, so a session that never changes
            // them saves the same values again on close.
            settingDateFormat = Settings.Default.iniDateFormat;
            settingTimeZone = Settings.Default.iniTimeZone;
            settingSummerTime = Settings.Default.iniSummerTime;
            settingSpeedMeter = Settings.Default.iniSpeedMeter;

            //-----------------------
            // 日時フォーマット初期化
            //-----------------------
            dateFormat = DateFormatTypeUtil.DateTimeFormatDotList[(DateFormatType)Settings.Default.iniDateFormat];
            // The stored integer is cast to DateFormatType to select the dot-separated date-time
            // format and the tab date format.
            tabDateFormat = DateFormatTypeUtil.TabDateFormatList[(DateFormatType)Settings.Default.iniDateFormat];

            //----------------------
            // スピードメーター初期化
            //----------------------
            speedMeter = (SpeedMeterType)Settings.Default.iniSpeedMeter;
            // SpeedMeterType.KM shows the km analog meter, digital meter and km/h picture and
            // hides the three MPH controls; every other value does the opposite, so exactly one
            // set is ever visible.
            if (speedMeter == SpeedMeterType.KM)
            {
                sMeterAnalog.Visible = true;

                sMeterDigital.Visible = true;

                pctKmh.Visible = true;

                sMeterMPHAnalog.Visible = false;

                sMeterMPHDigital.Visible = false;

                pctMPH.Visible = false;
            }
            else
            {
                sMeterAnalog.Visible = false;

                sMeterDigital.Visible = false;

                pctKmh.Visible = false;

                sMeterMPHAnalog.Visible = true;

                sMeterMPHDigital.Visible = true;

                pctMPH.Visible = true;
            }

            //-----------------------
            // 日付表示
            //-----------------------
            UpdateDateTimeLabel();

            // 現在のスレッドの Culture を取得する
            cultureInfo = System.Threading.Thread.CurrentThread.CurrentUICulture;
        }

        /// <summary>
        /// 画面表示時
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void frmMain_Shown(object sender, EventArgs e)
        {
            // Runs after Load has finished setting up the controls and before the codec check,
            // which can block while setup runs.
            UpdateDispMode();

            #region コーデックパッケージのバージョンチェック
            // Any exception in this block, such as int.Parse failing on a malformed stored
            // version, ends the codec check silently and leaves axInstalled as it was at that
            // moment.
            try
            {
                var f = false;
                // PROCESSOR_ARCHITECTURE is x86 in a 32-bit process; PROCESSOR_ARCHITEW6432 is set
                // only for a 32-bit process on 64-bit Windows. Both x86 or missing means a 32-bit
                // system, which is the only case that checks the registered codec and runs
                // setup.bat; every other case sets f and runs setup64.bat.
                var arch = Environment.GetEnvironmentVariable("PROCESSOR_ARCHITECTURE");
                var exePath = Path.GetDirectoryName(Application.ExecutablePath);
                if (arch == null || arch == "x86")
                {
                    var arch2 = Environment.GetEnvironmentVariable("PROCESSOR_ARCHITEW6432");
                    if (arch2 == null || arch2 == "x86")
                    {
                        f = false;
                        // The default value of the CLSID's InprocServer32 key is the path of the
                        // registered filter file; with no key the codec counts as not installed.
                        var reg = Registry.ClassesRoot.OpenSubKey(@"CLSID\{EE30215D-164F-4A92-A4EB-9D4C13390F9F}\InprocServer32", false);
                        if (reg == null)
                        {
                            Settings.Default.axInstalled = false;
                        }
                        else
                        {
                            // コーデック内のファイルバージョン
                            var fi = FileVersionInfo.GetVersionInfo(Path.Combine(Directory.GetParent(exePath).ToString(), Path.Combine("Codec", Path.Combine("x86", Path.Combine("LAVFilters", "LAVVideo.ax")))));
                            int fmajor = fi.FileMajorPart;
                            int fminor = fi.FileMinorPart;
                            int fprivate = fi.FilePrivatePart;
                            int fbuild = fi.FileBuildPart;
                            var sKey = (string)reg.GetValue("");
                            // A registered path whose file no longer exists is also treated as not
                            // installed.
                            if (!File.Exists(sKey))
                            {
                                Settings.Default.axInstalled = false;
                            }
                            else
                            {
                                // インストール済みコーデックのファイルバージョン
                                var fi2 = FileVersionInfo.GetVersionInfo(sKey);
                                int fImajor = fi2.FileMajorPart;
                                int fIminor = fi2.FileMinorPart;
                                int fIprivate = fi2.FilePrivatePart;
                                int fIbuild = fi2.FileBuildPart;
                                //versionをチェック
                                if (fImajor == fmajor)
                                {
                                    if (fIminor == fminor)
                                    {
                                        if (fIbuild == fbuild)
                                        {
                                            if (fIprivate < fprivate)
                                            {
                                                Settings.Default.axInstalled = false;
                                            }
                                        }
                                        else if (fIbuild < fbuild)
                                        {
                                            Settings.Default.axInstalled = false;
                                        }
                                    }
                                    else if (fIminor < fminor)
                                    {
                                        Settings.Default.axInstalled = false;
                                    }
                                }
                                else if (fImajor < fmajor)
                                {
                                    Settings.Default.axInstalled = false;
                                }
                            }
                        }
                    }
                    else
                    {
                        f = true;
                    }
                }
                else
                {
                    f = true;
                }
                // True for any 64-bit case from above, where the registry check was skipped.
                if (f)
                {
                    exePath = Path.Combine(exePath, "setup64.bat");
                }
                else
                {
                    exePath = Path.Combine(exePath, "setup.bat");
                }

                // The stored version is read as major.minor.build.private, matching how it is
                // written after a successful setup; so Private holds the third field (the build
                // part) and build holds the fourth (the private part), and missing fields count as
                // 0.
                var major = 0;
                var minor = 0;
                var Private = 0;
                var build = 0;
                var version = Settings.Default.version;
                if (!string.IsNullOrEmpty(version))
                {
                    var verArray = version.Split('.');
                    major = (verArray.Length > 0 ? int.Parse(verArray[0]) : 0);
                    minor = (verArray.Length > 1 ? int.Parse(verArray[1]) : 0);
                    Private = (verArray.Length > 2 ? int.Parse(verArray[2]) : 0);
                    build = (verArray.Length > 3 ? int.Parse(verArray[3]) : 0);
                }

                if (AppUtil.FileVerInfo.FileMajorPart != major ||
                    AppUtil.FileVerInfo.FileMinorPart != minor ||
                    AppUtil.FileVerInfo.FileBuildPart != Private ||
                    AppUtil.FileVerInfo.FilePrivatePart != build)
                {
                    Settings.Default.axInstalled = false;
                }
                if (!Settings.Default.axInstalled)
                {
                    // The runas verb starts the batch file elevated, which needs UseShellExecute
                    // set to true.
                    var proc = Process.Start(
                                new ProcessStartInfo
                                {
                                    CreateNoWindow = false,
                                    UseShellExecute = true,
                                    WorkingDirectory = Path.GetDirectoryName(Application.ExecutablePath),
                                    FileName = exePath,
                                    Verb = "runas" // 管理者として実行
                                });
                    // The UI thread blocks until the setup batch exits.
                    proc.WaitForExit();
                    // Only exit code 0 marks the codec installed and records the current
                    // application version; any other code leaves axInstalled false, so setup runs
                    // again at the next start. Both values are saved to disk by
                    // Settings.Default.Save in frmMain_FormClosing.
                    if (proc.ExitCode == 0)
                    {
                        Settings.Default.axInstalled = true;
                        Settings.Default.version = $"{AppUtil.FileVerInfo.FileMajorPart}.{AppUtil.FileVerInfo.FileMinorPart}.{AppUtil.FileVerInfo.FileBuildPart}.{AppUtil.FileVerInfo.FilePrivatePart}";
                    }
                }
            }
            catch { }
            #endregion

            // 新バージョンダウンロード
            VersionCheck downloader = new VersionCheck();
            // The handler is attached before Start, so it is in place when the download completes.
            downloader.DownloadFileCompleted += new VersionCheck.DownloadFileCompletedHandler(verCheck_DownloadFileCompleted);
            downloader.Start();

            // VMR9対応判定
            if (!AppUtil.CheckVMR9Supported())
            {
                MessageBox.Show(
                    this,
                    Resources.MessageBoxUnableToReplay,
                    Resources.MessageBoxWarning,
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Warning,
                    MessageBoxDefaultButton.Button1);
                // Closing here goes through frmMain_FormClosing, which still saves settings, and
                // the return skips the viewer settings dialog.
                this.Close();
                return;
            }

            if (Settings.Default.dispViewerSettings)
            {
                DispViewerSettings();
            }
        }

        /// <summary>
        /// 新バージョンダウンロード完了時処理
        /// </summary>
        /// <param name="sender"></param>
        private void verCheck_DownloadFileCompleted(VersionCheck sender)
        {
            // The notice is shown, with playback paused first, only when IsNewVersion returns
            // false for the running file version.
            if (!sender.IsNewVersion(AppUtil.FileVerInfo))
            {
                // より新しいバージョンが公開されているので、その旨を知らせる。
                playMoviePanel.Pause();
                MessageBox.Show(string.Format(Resources.MessageBoxNewVersion, APP_TITLE),
                        Resources.MessageBoxAnnouncementTitle, MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1);
            }
        }

        /// <summary>
        /// 画面クローズ時
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void frmMain_FormClosing(object sender, FormClosingEventArgs e)
        {
            // 再生中の場合は確認ダイアログを出す
            if (playMoviePanel.PlayStatus != PlayStatus.None)
            {
                // Pausing before the dialog keeps playback from running while the user decides.
                playMoviePanel.Pause();
                var res = MessageBox.Show(string.Format(Resources.MessageBoxExit, APP_TITLE),
                        Resources.MessageBoxConfirmation, MessageBoxButtons.OKCancel, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1);
                // Any answer other than OK cancels the close.
                if (System.Windows.Forms.DialogResult.OK != res)
                {
                    e.Cancel = true;
                    isRestart = false; //Dialog「キャンセル」で画面を閉じないとき、再起動は行わない
                }
            }

            // e.Cancel is true here only when the exit was refused above or was already cancelled
            // on entry; in either case nothing is saved.
            if (!e.Cancel)
            {
                /**********************************
                 * 画面を閉じない場合は、以下の処理はしないこと
                 **********************************/
                // 一時ファイル出力先ディレクトリのパス保存
                Settings.Default.pathPrevTmp = DIR_PATH_TMP;

                // Volume、IsMuteを保存
                Settings.Default.iniVolume = playMoviePanel.Volume;
                // Saved here so frmMain_Load can restore them at the next start.
                Settings.Default.iniIsMute = playMoviePanel.IsMute;
                Settings.Default.iniGamma = playMoviePanel.Gamma;

                // マップの設定を保存
                if (cardData != null)
                {
                    // マップ位置・ズーム率の保存
                    if (isMapZoomAndCenter)
                    {
                        // Center and zoom are saved only when isMapZoomAndCenter is set; a null
                        // from the map control is stored as null through the ?. operator, and a
                        // null balloon setting falls back to true.
                        Settings.Default.iniMapCenterLat = webMapControl.GetCenterLat()?.ToString();
                        Settings.Default.iniMapCenterLng = webMapControl.GetCenterLng()?.ToString();
                        Settings.Default.iniMapZoom = webMapControl.GetZoom()?.ToString();
                    }

                    // バルーン表示の設定を保存
                    Settings.Default.iniMapDispBalloon = webMapControl.GetDispBalloon() ?? true;
                }

                //設定値を保存
                Settings.Default.iniLanguage = settingLanguage;
                // Copies the setting* fields back; Save must come before the restart below so the
                // new process reads the updated values.
                Settings.Default.iniDateFormat = settingDateFormat;
                Settings.Default.iniTimeZone = settingTimeZone;
                Settings.Default.iniSummerTime = settingSummerTime;
                Settings.Default.iniSpeedMeter = settingSpeedMeter;
                Settings.Default.Save();

                if (this.isRestart)
                {
                    // Starts a second instance of the same executable while this one is still
                    // closing.
                    System.Diagnostics.Process.Start(Application.ExecutablePath); //再起動
                }
            }
        }

        /// <summary>
        /// Runs after the form has closed and disposes the card data after the base handlers have
        /// run.
        /// </summary>
        protected override void OnClosed(EventArgs e)
        {
            base.OnClosed(e);
            if (cardData != null)
            {
                // Mono's grids raise SelectionChanged while the closed form is disposed: load nothing then.
                isLoading = true;
                // The field is cleared after Dispose, so any later check such as the one in
                // frmMain_FormClosing sees no card.
                cardData.Dispose();
                cardData = null;
            }
        }

        /// <summary>
        /// 画面リサイズ時
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void frmMain_Resize(object sender, EventArgs e)
        {
            // 一時停止中/停止中の場合は、強制リサイズ
            if (playMoviePanel.PlayStatus == PlayStatus.Pause || playMoviePanel.PlayStatus == PlayStatus.Stop)
            {
                // Paused or stopped video gets no new frames, so the form is invalidated to make
                // it repaint at the new size.
                Invalidate();
            }
            // The speed list is hidden on every resize, including minimize and maximize.
            cmbZoom.Visible = false;
        }

        /// <summary>
        /// 画面がアクティブになった時
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void frmMain_Activated(object sender, EventArgs e)
        {
            // Refresh invalidates the form and its children and repaints them at once, not on a
            // later WM_PAINT.
            Refresh();
        }

        /// <summary>
        /// フォーカスが移動した時にマウスボタン押下の場合、マウスボタン押下を解除する
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void frmMain_Deactivate(object sender, EventArgs e)
        {
            // 少しでも動かすとsMeterAnalogとlineChartが止められなくなるので座標指定で動かす
            if (isMouseDown)
            {
                // Sends a synthetic left-button release with one click at (0,0) with no wheel
                // delta to lineChart_MouseUp, so a drag still active when the window loses focus
                // ends.
                lineChart_MouseUp(sender, new MouseEventArgs(MouseButtons.Left, 1, 0, 0, 0));
            }
        }
        #endregion
    }
}
