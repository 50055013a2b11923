/*
 * Menu items and toolbar buttons on the main screen are handled here, and each handler forwards to
 * a dialog or a shared helper. Most handlers first pause the movie panel, so playback does not
 * continue behind a modal window. Handlers that open backup, setting or cleanup dialogs first try
 * to take the shared mutex without waiting, and then release it in a finally block. If the mutex
 * is already held, they show a warning and return without acting. Exceptions are logged as a
 * warning with the method name, the full exception is logged at debug level, and a warning box is
 * shown. The cut button toggles frame selection, then exports the selected range through a
 * progress dialog.
 */
using DataLibrary;
using DataLibrary.Pictures.Types;
using DataLibrary.Util;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using static SportsDriveRecorder.Const.CommonConst;

namespace SportsDriveRecorder
{
    /// <summary>
    /// メイン画面
    /// </summary>
    public partial class frmMain : Form
    {
        /// <summary>
        /// 「ファイルを開く」メニュークリック時の動作。
        /// </summary>
        /// <param name="sender">オブジェクト</param>
        /// <param name="e">イベントパラメータ</param>
        private void tsmiOpenFile_Click(object sender, EventArgs e)
        {
            // Any exception from pausing or opening is caught here, so it never leaves the menu
            // event.
            try
            {
                // Pausing before OpenFile stops the current movie from playing while the file
                // dialog is open.
                playMoviePanel.Pause();
                OpenFile();
            }
            catch (Exception ex)
            {
                // A new logger is created for each failure. Warn records the method name and the
                // message, and Debug records the whole exception.
                Loggers logger = new Loggers();
                logger.Warn($"{Loggers.GetMethodName()} {Properties.Resources.WARNING}:{ex.Message}");
                logger.Debug(ex);
                // The raw exception message is shown here, while the open button's handler shows a
                // fixed resource message instead.
                MessageBox.Show(ex.Message, Properties.Resources.MessageBoxWarning
                    , MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
            }
        }

        /// <summary>
        /// 「開いているファイルをバックアップ」メニュークリック時の動作。
        /// </summary>
        /// <param name="sender">オブジェクト</param>
        /// <param name="e">イベントパラメータ</param>
        private void tsmiSaveAs_Click(object sender, EventArgs e)
        {
            try
            {
                playMoviePanel.Pause();
                // WaitOne(0, false) tests the mutex and returns at once. A false result means
                // another holder owns it, so the backup is refused rather than blocking the UI
                // thread.
                if (!mutex.WaitOne(0, false))
                {
                    MessageBox.Show(string.Format(Properties.Resources.MessageBoxSettingMutex, APP_TITLE)
                        , Properties.Resources.MessageBoxWarning
                        , MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
                    // Returning here skips the inner try, so ReleaseMutex is never called for a
                    // mutex this handler does not hold.
                    return;
                }
                try
                {
                    // With no card data loaded there is nothing to back up, so the click does
                    // nothing apart from taking and releasing the mutex.
                    if (cardData != null)
                    {
                        using (Dialogs.BackupDialog dialog = new Dialogs.BackupDialog())
                        {
                            // The dialog receives the loaded card data and the configured backup
                            // root before it is shown.
                            dialog.CardData = cardData;
                            dialog.PathBackup = Properties.Settings.Default.pathBackup;
                            // The folder name is the current local time as 14 digits: year, month,
                            // day, hour, minute and second. Two backups started within the same
                            // second get the same name.
                            dialog.FolderName = DateTime.Now.ToString("yyyyMMddHHmmss");
                            // The chapter the panel is playing now is passed along with the card
                            // data.
                            dialog.PlayChapter = playMoviePanel.CurrentChapterData;
                            dialog.StartPosition = FormStartPosition.CenterScreen;
                            // ShowDialog is modal, so the mutex stays held until the dialog
                            // closes, and the using block then disposes the dialog.
                            dialog.ShowDialog(this);
                        }
                    }
                }
                finally
                {
                    // This runs on every path after a successful WaitOne, including exceptions
                    // from the dialog, so the mutex is always released once.
                    mutex.ReleaseMutex();
                }
            }
            catch (Exception ex)
            {
                // An exception from WaitOne, or one rethrown after the finally, is reported in the
                // same way as in the other handlers.
                Loggers logger = new Loggers();
                logger.Warn($"{Loggers.GetMethodName()} {Properties.Resources.WARNING}:{ex.Message}");
                logger.Debug(ex);
                MessageBox.Show(ex.Message, Properties.Resources.MessageBoxWarning
                    , MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
            }
        }

        /// <summary>
        /// 「終了」メニュークリック時の動作。
        /// </summary>
        /// <param name="sender">オブジェクト</param>
        /// <param name="e">イベントパラメータ</param>
        private void tsmiFileExit_Click(object sender, EventArgs e)
        {
            // Close raises the form's closing events, so any cleanup on exit runs there and not
            // here.
            Close();
        }

        /// <summary>
        /// 「設定」メニュークリック時の動作。
        /// </summary>
        /// <param name="sender">オブジェクト</param>
        /// <param name="e">イベントパラメータ</param>
        private void tsmiSetting_Click(object sender, EventArgs e)
        {
            try
            {
                playMoviePanel.Pause();
                // The settings editor uses the same non-blocking mutex test as the backup
                // handlers.
                if (!mutex.WaitOne(0, false))
                {
                    MessageBox.Show(string.Format(Properties.Resources.MessageBoxSettingMutex, APP_TITLE)
                        , Properties.Resources.MessageBoxWarning
                        , MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
                    return;
                }
                try
                {
                    // EditSetting runs while the mutex is held. If it throws, the finally still
                    // releases the mutex before the outer catch reports the error.
                    EditSetting();
                }
                finally
                {
                    mutex.ReleaseMutex();
                }
            }
            catch (Exception ex)
            {
                Loggers logger = new Loggers();
                logger.Warn($"{Loggers.GetMethodName()} {Properties.Resources.WARNING}:{ex.Message}");
                logger.Debug(ex);
                MessageBox.Show(ex.Message, Properties.Resources.MessageBoxWarning
                    , MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
            }
        }

        /// <summary>
        /// 「バックアップフォルダを変更」メニュークリック時の動作。
        /// </summary>
        /// <param name="sender">オブジェクト</param>
        /// <param name="e">イベントパラメータ</param>
        private void tsmiSettingBackupDirectory_Click(object sender, EventArgs e)
        {
            try
            {
                playMoviePanel.Pause();
                if (!mutex.WaitOne(0, false))
                {
                    MessageBox.Show(string.Format(Properties.Resources.MessageBoxSettingMutex, APP_TITLE)
                        , Properties.Resources.MessageBoxWarning
                        , MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
                    return;
                }
                try
                {
                    // The folder browser starts at the current backup path, so cancelling leaves
                    // that value unchanged.
                    folderBrowserDialog.SelectedPath = Properties.Settings.Default.pathBackup;
                    if (folderBrowserDialog.ShowDialog(this) == DialogResult.OK)
                    {
                        // Only the in-memory setting value is assigned here, and only when the
                        // user confirms with OK.
                        Properties.Settings.Default.pathBackup = folderBrowserDialog.SelectedPath;
                    }
                }
                finally
                {
                    // The mutex is released whether the user picked a folder, cancelled, or an
                    // exception occurred.
                    mutex.ReleaseMutex();
                }
            }
            catch (Exception ex)
            {
                Loggers logger = new Loggers();
                logger.Warn($"{Loggers.GetMethodName()} {Properties.Resources.WARNING}:{ex.Message}");
                logger.Debug(ex);
                MessageBox.Show(ex.Message, Properties.Resources.MessageBoxWarning
                    , MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
            }
        }

        /// <summary>
        /// 「バックアップ」メニュークリック時の動作。
        /// </summary>
        /// <param name="sender">オブジェクト</param>
        /// <param name="e">イベントパラメータ</param>
        private void tsmiBackupBackup_Click(object sender, EventArgs e)
        {
            try
            {
                playMoviePanel.Pause();
                // The backup button in the menu follows the same steps as the save-as item and the
                // save button: pause, take the mutex, then show the backup dialog.
                if (!mutex.WaitOne(0, false))
                {
                    MessageBox.Show(string.Format(Properties.Resources.MessageBoxSettingMutex, APP_TITLE)
                        , Properties.Resources.MessageBoxWarning
                        , MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
                    return;
                }
                try
                {
                    // The backup dialog is skipped entirely when no card data is loaded.
                    if (cardData != null)
                    {
                        using (Dialogs.BackupDialog dialog = new Dialogs.BackupDialog())
                        {
                            dialog.CardData = cardData;
                            dialog.PathBackup = Properties.Settings.Default.pathBackup;
                            // Each backup gets its own 14-digit timestamp folder name, built at
                            // the moment of the click.
                            dialog.FolderName = DateTime.Now.ToString("yyyyMMddHHmmss");
                            dialog.PlayChapter = playMoviePanel.CurrentChapterData;
                            dialog.StartPosition = FormStartPosition.CenterScreen;
                            dialog.ShowDialog(this);
                        }
                    }
                }
                finally
                {
                    mutex.ReleaseMutex();
                }
            }
            catch (Exception ex)
            {
                Loggers logger = new Loggers();
                logger.Warn($"{Loggers.GetMethodName()} {Properties.Resources.WARNING}:{ex.Message}");
                logger.Debug(ex);
                MessageBox.Show(ex.Message, Properties.Resources.MessageBoxWarning
                    , MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
            }
        }

        /// <summary>
        /// 「バックアップ済みファイルを整理」メニュークリック時の動作。
        /// </summary>
        /// <param name="sender">オブジェクト</param>
        /// <param name="e">イベントパラメータ</param>
        private void tsmiBackupCleanup_Click(object sender, EventArgs e)
        {
            try
            {
                playMoviePanel.Pause();
                if (!mutex.WaitOne(0, false))
                {
                    MessageBox.Show(string.Format(Properties.Resources.MessageBoxSettingMutex, APP_TITLE)
                        , Properties.Resources.MessageBoxWarning
                        , MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
                    return;
                }
                try
                {
                    // The dialog is created in Cleanup mode before the folder check. The using
                    // block disposes it even when the check returns early.
                    using (Dialogs.BackupFolderSelectDialog dialog
                        = new Dialogs.BackupFolderSelectDialog(Dialogs.BackupFolderSelectDialog.Mode.Cleanup))
                    {
                        // IOUtil.GetDirectories is called on the backup root. An empty result
                        // means there is nothing to clean up, so a warning is shown instead of an
                        // empty dialog.
                        if (IOUtil.GetDirectories(Properties.Settings.Default.pathBackup).Length == 0)
                        {
                            MessageBox.Show(Properties.Resources.MessageBoxNoBackupFolder
                                , Properties.Resources.MessageBoxWarning
                                , MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
                            // This return leaves the using block and the inner try, so the dialog
                            // is disposed and the finally releases the mutex.
                            return;
                        }
                        dialog.PathBackup = Properties.Settings.Default.pathBackup;
                        // The dialog gets a reference to this form, which it can use to call back
                        // into the main screen.
                        dialog.MainForm = this;
                        // The open source path is passed only when the panel's play status is not
                        // None and card data exists. Otherwise the property is left unset.
                        if (playMoviePanel.PlayStatus != SportsDriveRecorder.Const.CommonConst.PlayStatus.None
                            && cardData != null)
                        {
                            dialog.OpenSourcePath = cardData.OpenSourcePath;
                        }
                        dialog.StartPosition = FormStartPosition.CenterScreen;
                        // The mutex stays held for the whole cleanup session, because ShowDialog
                        // blocks until the dialog closes.
                        dialog.ShowDialog(this);
                    }
                }
                finally
                {
                    // The mutex is released on all three exits: the early return, a normal close,
                    // and an exception.
                    mutex.ReleaseMutex();
                }
            }
            catch (Exception ex)
            {
                Loggers logger = new Loggers();
                logger.Warn($"{Loggers.GetMethodName()} {Properties.Resources.WARNING}:{ex.Message}");
                logger.Debug(ex);
                MessageBox.Show(ex.Message, Properties.Resources.MessageBoxWarning
                    , MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
            }
        }

        /// <summary>
        /// 「ヘルプ」メニュークリック時の動作。
        /// </summary>
        /// <param name="sender">オブジェクト</param>
        /// <param name="e">イベントパラメータ</param>
        private void tsmiHelpHelp_Click(object sender, EventArgs e)
        {
            try
            {
                playMoviePanel.Pause();
                // The URL constant is passed to Process.Start. If the launch fails, the catch
                // below reports the error.
                System.Diagnostics.Process.Start($"{URL_DOWNLOAD_SITE}");
            }
            catch (Exception ex)
            {
                Loggers logger = new Loggers();
                logger.Warn($"{Loggers.GetMethodName()} {Properties.Resources.WARNING}:{ex.Message}");
                logger.Debug(ex);
                MessageBox.Show(ex.Message, Properties.Resources.MessageBoxWarning
                    , MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
            }
        }

        /// <summary>
        /// 「バージョン情報」メニュークリック時の動作。
        /// </summary>
        /// <param name="sender">オブジェクト</param>
        /// <param name="e">イベントパラメータ</param>
        private void tsmiHelpAbout_Click(object sender, EventArgs e)
        {
            try
            {
                playMoviePanel.Pause();
                // The about dialog is shown without an owner and does not take the mutex, because
                // it changes no settings or files.
                using (Dialogs.AboutDialog dialog = new Dialogs.AboutDialog())
                {
                    dialog.ShowDialog();
                }
            }
            catch (Exception ex)
            {
                Loggers logger = new Loggers();
                logger.Warn($"{Loggers.GetMethodName()} {Properties.Resources.WARNING}:{ex.Message}");
                logger.Debug(ex);
                MessageBox.Show(ex.Message, Properties.Resources.MessageBoxWarning
                    , MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
            }
        }

        /// <summary>
        /// 「ビューアー設定(V)」メニュークリック時の動作。
        /// </summary>
        /// <param name="sender">オブジェクト</param>
        /// <param name="e">イベントパラメータ</param>
        private void viewerSettingsVToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The viewer settings item calls its helper directly: it does not pause playback, take
            // the mutex or catch exceptions here.
            DispViewerSettings();
        }

        /// <summary>
        /// 設定ボタンクリック時の動作。
        /// </summary>
        /// <param name="sender">オブジェクト</param>
        /// <param name="e">イベントパラメータ</param>
        private void btnSetting_Click(object sender, EventArgs e)
        {
            try
            {
                playMoviePanel.Pause();
                // The settings button shares the non-blocking mutex test with the settings menu
                // item.
                if (!mutex.WaitOne(0, false))
                {
                    MessageBox.Show(string.Format(Properties.Resources.MessageBoxSettingMutex, APP_TITLE)
                        , Properties.Resources.MessageBoxWarning
                        , MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
                    return;
                }
                try
                {
                    // The same EditSetting helper as the menu item is called, so the two entry
                    // points behave the same.
                    EditSetting();
                }
                finally
                {
                    mutex.ReleaseMutex();
                }
            }
            catch (Exception ex)
            {
                Loggers logger = new Loggers();
                logger.Warn($"{Loggers.GetMethodName()} {Properties.Resources.WARNING}:{ex.Message}");
                logger.Debug(ex);
                MessageBox.Show(ex.Message, Properties.Resources.MessageBoxWarning
                    , MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
            }
        }

        /// <summary>
        /// ファイルを開くボタンクリック時の動作。
        /// </summary>
        /// <param name="sender">オブジェクト</param>
        /// <param name="e">イベントパラメータ</param>
        private void btnFileOpen_Click(object sender, EventArgs e)
        {
            try
            {
                playMoviePanel.Pause();
                // The open button shares OpenFile with the menu item. Only its error message
                // differs.
                OpenFile();
            }
            catch (Exception ex)
            {
                Loggers logger = new Loggers();
                logger.Warn($"{Loggers.GetMethodName()} {Properties.Resources.WARNING}:{ex.Message}");
                logger.Debug(ex);
                // A fixed load-failure message is shown instead of ex.Message, while the details
                // still go to the log.
                MessageBox.Show(Properties.Resources.MessageBoxUnableToLoad, Properties.Resources.MessageBoxWarning
                    , MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
            }
        }

        /// <summary>
        /// 保存ボタンクリック時の動作。
        /// </summary>
        /// <param name="sender">オブジェクト</param>
        /// <param name="e">イベントパラメータ</param>
        private void btnSave_Click(object sender, EventArgs e)
        {
            try
            {
                playMoviePanel.Pause();
                // The save button takes the same path as the backup menu items.
                if (!mutex.WaitOne(0, false))
                {
                    MessageBox.Show(string.Format(Properties.Resources.MessageBoxSettingMutex, APP_TITLE)
                        , Properties.Resources.MessageBoxWarning
                        , MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
                    return;
                }
                try
                {
                    // Without loaded card data, the save button only takes and releases the mutex.
                    if (cardData != null)
                    {
                        using (Dialogs.BackupDialog dialog = new Dialogs.BackupDialog())
                        {
                            dialog.CardData = cardData;
                            dialog.PathBackup = Properties.Settings.Default.pathBackup;
                            dialog.FolderName = DateTime.Now.ToString("yyyyMMddHHmmss");
                            // The current chapter is captured at the moment of the click, after
                            // the pause above.
                            dialog.PlayChapter = playMoviePanel.CurrentChapterData;
                            dialog.StartPosition = FormStartPosition.CenterScreen;
                            dialog.ShowDialog(this);
                        }
                    }
                }
                finally
                {
                    mutex.ReleaseMutex();
                }
            }
            catch (Exception ex)
            {
                Loggers logger = new Loggers();
                logger.Warn($"{Loggers.GetMethodName()} {Properties.Resources.WARNING}:{ex.Message}");
                logger.Debug(ex);
                MessageBox.Show(ex.Message, Properties.Resources.MessageBoxWarning
                    , MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
            }
        }

        /// <summary>
        /// 画面切り出しボタンクリック時の動作。
        /// </summary>
        /// <param name="sender">オブジェクト</param>
        /// <param name="e">イベントパラメータ</param>
        private void btnCut_Click(object sender, EventArgs e)
        {
            try
            {
                // The button acts as a toggle. When no range is selected, a click only turns
                // selection on. When a range is already selected, a click opens the export dialog
                // for it.
                if (playMoviePanel.SelectFrame)
                {
                    // Playback is paused only on the export path. The else branch enables
                    // selection without pausing.
                    playMoviePanel.Pause();
                    // The current picture's video info supplies the cut-video flag and the
                    // recording mode that the export dialog needs.
                    VideoInfo videoInfo = playMoviePanel.CurrentPictureData.Video;
                    // The dialog is built from the selected start and end frame positions, the
                    // current display mode, and the two video info values.
                    using (Dialogs.ExportMovieDialog dialog =
                        new Dialogs.ExportMovieDialog(playMoviePanel.SelectStartSumFrameTS
                        , playMoviePanel.SelectEndSumFrameTS, dispMode, videoInfo.IsCutVideo
                        , videoInfo.RecMode))
                    {
                        // The last export folder and overlay checkbox choices are restored from
                        // settings, so the dialog opens with the previous values.
                        dialog.PathExport = Properties.Settings.Default.pathDirCut;
                        dialog.ChkDatetime = Properties.Settings.Default.expDlgDatetime;
                        dialog.ChkSpeed = Properties.Settings.Default.expDlgSpeed;
                        dialog.ChkAcceleration = Properties.Settings.Default.expDlgAcceleration;
                        dialog.ChkPoint = Properties.Settings.Default.expDlgPoint;
                        // PointToScreen(0, 0) converts the button's top-left corner to screen
                        // coordinates, so the dialog opens at the button's position.
                        dialog.Location = btnCut.PointToScreen(new Point(0, 0));
                        DialogResult res = dialog.ShowDialog(this);
                        if (res == DialogResult.OK)
                        {
                            // The overlay checkbox choices are stored back to settings only for a
                            // video that is not already a cut. Cutting an already-cut video leaves
                            // the saved choices unchanged.
                            if (!videoInfo.IsCutVideo)
                            {
                                Properties.Settings.Default.expDlgDatetime = dialog.ChkDatetime;
                                Properties.Settings.Default.expDlgSpeed = dialog.ChkSpeed;
                                Properties.Settings.Default.expDlgAcceleration = dialog.ChkAcceleration;
                                Properties.Settings.Default.expDlgPoint = dialog.ChkPoint;
                            }
                            // The export folder is stored for every confirmed export, whatever
                            // type the video is.
                            Properties.Settings.Default.pathDirCut = dialog.PathExport;
                            // The progress dialog receives the export dialog, and btnCut_DoWork
                            // does the actual work.
                            Dialogs.TaskProgressDialog progDialog
                                = new Dialogs.TaskProgressDialog(Properties.Resources.TITLE_SCREEN_CUT, dialog);
                            progDialog.DoWork += new DoWorkEventHandler(btnCut_DoWork);
                            progDialog.Comment = "";
                            DialogResult resProg = progDialog.ShowDialog(this);
                            // A cancel with no result means the work did not finish, so the ffmpeg
                            // cut process is killed and the user is told the cut was cancelled.
                            if (resProg == DialogResult.Cancel && progDialog.Result == null)
                            {
                                ffmpegMovieCut.KillProcess();
                                MessageBox.Show(Properties.Resources.MessageBoxCancelScreenCut
                                    , Properties.Resources.MessageBoxInformation, MessageBoxButtons.OK
                                    , MessageBoxIcon.Information, MessageBoxDefaultButton.Button1);
                            }
                            else if (resProg == DialogResult.Abort)
                            {
                                // Abort means the work failed. The progress dialog's stored error
                                // supplies the message shown.
                                MessageBox.Show(progDialog.Error.Message, Properties.Resources.MessageBoxWarning
                                    , MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
                            }
                            else if (resProg == DialogResult.OK)
                            {
                                // After a successful export, selection mode is turned off before
                                // the saved message is shown.
                                playMoviePanel.SelectFrame = false;

                                MessageBox.Show(Properties.Resources.MessageBoxSave
                                        , Properties.Resources.MessageBoxInformation, MessageBoxButtons.OK
                                        , MessageBoxIcon.Information, MessageBoxDefaultButton.Button1);
                            }
                            // The progress dialog is not in a using block, so it is disposed here
                            // after its result has been handled.
                            progDialog.Dispose();
                        }
                        else if (res == DialogResult.Abort)
                        {
                            // Abort from the export dialog clears the selection without exporting.
                            // A plain cancel keeps the selection for a later attempt.
                            playMoviePanel.SelectFrame = false;
                        }
                    }
                }
                else
                {
                    // Turning on selection mode here is the first half of the toggle. The next
                    // click goes into the export branch.
                    playMoviePanel.SelectFrame = true;
                }
            }
            catch (Exception ex)
            {
                Loggers logger = new Loggers();
                logger.Warn($"{Loggers.GetMethodName()} {Properties.Resources.WARNING}:{ex.Message}");
                logger.Debug(ex);
                MessageBox.Show(ex.Message, Properties.Resources.MessageBoxWarning
                    , MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
            }
            // This runs after both the try and the catch, so the button's checked state always
            // matches the panel's selection flag, even after an error.
            btnCut.Checked = playMoviePanel.SelectFrame;
        }
    }
}
