/*
 * Handles the main form's playback toolbar: the cut and export of a selected time range,
 * snapshots, the zoom drop-down, the stopwatch dialog, KMZ export, map marker clicks and the
 * full-screen dialog. The cut export runs as a BackgroundWorker handler. It reads its options from
 * an ExportMovieDialog, cuts each chapter of the selection into a temporary MP4 with optional
 * subtitles, merges them, appends a binary metadata block and moves the result onto the chosen
 * path. The full-screen handlers move the shared playback panel into a modal dialog and back, and
 * use dialogFullscreen being null to mean full screen is off. Most UI handlers log any exception
 * and show its message in a warning box.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using DataLibrary.Pictures.Types;
using DataLibrary.Util;
using SportsDriveRecorder.Const;
using SportsDriveRecorder.Dialogs;
using SportsDriveRecorder.Properties;
using SportsDriveRecorder.Types;
using SportsDriveRecorder.Util;
using ChapterData = SportsDriveRecorder.Types.ChapterData;

namespace SportsDriveRecorder
{
    /// <summary>
    /// メイン画面クラス
    /// </summary>
    public partial class frmMain : Form
    {
        #region[カット 中断]
        /// <summary>
        /// Runs on the worker thread, so every UI update goes through ReportProgress. The work has
        /// four stages: gather per-chapter metadata into CutVideoKihonInfo, cut each chapter to a
        /// temp MP4, merge the pieces, and append the metadata block to the merged file.
        /// Cancellation is checked between steps and sets e.Cancel. A failed cut or merge that was
        /// not cancelled throws, and the exception reaches the worker's completion handler.
        /// e.Result becomes DialogResult.OK only when the whole run finishes.
        /// </summary>
        private void btnCut_DoWork(object sender, DoWorkEventArgs e)
        {
            Loggers log = new Loggers();

            // 言語設定
            Thread.CurrentThread.CurrentUICulture = cultureInfo;

            // バックグランド作業用
            BackgroundWorker worker = (BackgroundWorker)sender;
            // Counts completed progress steps. It is pre-incremented before each report, so the
            // percentage is always steps done divided by progressCnt.
            double progressStep = 0;
            // Cleared first so that a cancelled or failed run never reports OK.
            e.Result = null;

            // 進捗表示の初期化
            worker.ReportProgress(0, Resources.ReportProgressCuttingVideo);

            log.Debug("★★★映像切り取り START");

            // 保存先
            string pathFileSave = ((ExportMovieDialog)e.Argument).PathExport;

            // 時間表示
            bool chkDatetime = ((ExportMovieDialog)e.Argument).ChkDatetime;
            // 速度表示
            bool chkSpeed = ((ExportMovieDialog)e.Argument).ChkSpeed;
            // 加速度表示
            bool chkAcceleration = ((ExportMovieDialog)e.Argument).ChkAcceleration;
            // 位置表示
            bool chkPoint = ((ExportMovieDialog)e.Argument).ChkPoint;

            string pathMp4 = string.Empty;
            string pathAssSubtitle = string.Empty;

            // Holds the path of the last per-chapter cut during the cutting loop, then the merged
            // file, which is finally moved onto pathFileSave.
            string pathMovieMargeFile = string.Empty;

            // 出力ファイルを作る前に、開始あるいは終了時刻がファイルの無い部分（トリップ⇒チャプタの中間部分）にかかっていたら、
            // ファイルがある部分に誘導する。
            int sumTimeSpanStart = playMoviePanel.SelectStartSumFrameTS;
            // Both positions are summed times across the whole chapter list. The lines below turn
            // them into a chapter index and an offset within that chapter.
            int sumTimeSpanEnd = playMoviePanel.SelectEndSumFrameTS;

            // Splits a summed position into the chapter that contains it and the time offset
            // inside that chapter. The same helper is used for the end position.
            PictureDataUtil.GetPictureIndex(playMoviePanel.ChapterDataList, sumTimeSpanStart, out int chapterStart, out int frameStart);
            PictureDataUtil.GetPictureIndex(playMoviePanel.ChapterDataList, sumTimeSpanEnd, out int chapterEnd, out int frameEnd);

            // The full length of the start chapter and of the end chapter, used to keep the cut
            // away from chapter edges.
            int chapterTimeStart = playMoviePanel.ChapterDataList[chapterStart].FrameTimeSpan;
            int chapterTimeEnd = playMoviePanel.ChapterDataList[chapterEnd].FrameTimeSpan;

            // If the start lies less than 1100 within the end of its chapter, it moves back to
            // 1100 before that end, and never below 0. Example: a chapter of 60000 with start
            // 59500 gives 500 < 1100, so the start becomes 58900. A chapter of 800 with start 200
            // gives max(0, -300) = 0.
            if (chapterTimeStart - frameStart < 1100)
            {
                // 開始時刻
                frameStart = Math.Max(0, chapterTimeStart - 1100); // 1100ms = 11Frame > 10Frame = FileSize : 念のために多めに確保
                // Recomputes the summed start so that GetMovieTimeStamp later uses the adjusted
                // start, not the user's original selection.
                sumTimeSpanStart = PictureDataUtil.GetSumFrameTimeSpan(playMoviePanel.ChapterDataList, chapterStart, frameStart);
            }

            // An end that falls in the first 1100 of its chapter moves forward to 1100, or to the
            // chapter length if that is shorter. Example: end 300 in a 5000 chapter becomes 1100;
            // end 300 in an 800 chapter becomes 800.
            if (frameEnd < 1100)
            {
                // 終了時刻
                frameEnd = Math.Min(1100, chapterTimeEnd); // 1100ms = 11Frame > 10Frame = FileSize : 念のために多めに確保
                // Updates the summed end so the last chapter's cut uses the moved end.
                sumTimeSpanEnd = PictureDataUtil.GetSumFrameTimeSpan(playMoviePanel.ChapterDataList, chapterEnd, frameEnd);
            }

            // 進捗表示用のカウント数
            // チャプタ長：(開始時刻チャプタ～終了時刻チャプタ)×2
            // 固定：結合・追記前・追記後・保存の4回
            double progressCnt = ((chapterEnd - chapterStart + 1) * 2) + 4;


            // An empty temp file is moved onto the save path, so the destination exists while the
            // export runs. The append-mode FileStream opened below keeps it open but never writes
            // to it.
            log.Debug("☆☆☆映像切り取り [保存先ファイルをダミーで生成] START");

            // ダミーの空ファイルを生成し置換する
            FileUtil.Move(FileUtil.CreateTempFile(Encoding.ASCII, CommonConst.DIR_PATH_TMP, string.Empty), pathFileSave);

            log.Debug("☆☆☆映像切り取り [保存先ファイルをダミーで生成] END");

            // The finally deletes the placeholder on every exit: success, cancel or exception. The
            // using block closes the stream first. On success the merged file is moved in after
            // this; on cancel or failure nothing is left at pathFileSave.
            try
            {
                // fs is only opened, never written. The data goes into a separate temp file that
                // replaces pathFileSave at the end.
                using (FileStream fs = new FileStream(pathFileSave, FileMode.Append, FileAccess.Write))

                {
                    log.Debug("☆☆☆映像切り取り [画像データ⇒シリアル化用クラス] START");

                    // シリアル化用クラスに追加
                    CutVideoKihonInfo data = null;
                    // First pass, metadata only. It covers the chapters from chapterStart to
                    // chapterEnd inclusive, and each one adds one progress step. Together with the
                    // cutting loop this makes the (chapters × 2) part of progressCnt.
                    for (int iChapter = chapterStart; iChapter <= chapterEnd; iChapter++)
                    {
                        // 外部からプロセス中断
                        if (worker.CancellationPending)
                        {
                            // イベントハンドラを抜ける
                            e.Cancel = true;
                            return;
                        }

                        // チャプタ切り分け
                        ChapterData chapterData = playMoviePanel.ChapterDataList[iChapter];

                        // 取り込み
                        int frameTime = iChapter == chapterEnd ? frameEnd : chapterData.FrameTimeSpan;

                        // The chapter length comes from the movie's Duration when PlayMovieFilter
                        // can open it. If the constructor or Duration throws, the stored
                        // FrameTimeSpan is used instead.
                        int length = 0;
                        try
                        {
                            // The filter gets a new unparented Control, and the using disposes the
                            // filter as soon as the duration is read.
                            using (PlayMovieFilter playBox = new PlayMovieFilter(chapterData, new Control()))
                            {
                                length = playBox.Duration;
                            }
                        }
                        catch
                        {
                            length = chapterData.FrameTimeSpan;
                        }

                        // The first chapter creates the object with frameStart as its start
                        // offset. Later chapters go through Add, which takes only an end time and
                        // a length, so the start offset applies only to the first chapter.
                        if (data == null)
                        {
                            // 初回はPictureDataから初期化
                            VideoInfo video = chapterData.GetPictureData(true).Video;
                            // For video that was already cut, the overlay flags come from the
                            // video's own data and the dialog checkboxes are ignored. Re-cutting
                            // therefore keeps the original overlay choices.
                            if (video.IsCutVideo)
                            {
                                data = new CutVideoKihonInfo(video, frameStart, frameTime, length, video.IsDatetime, video.IsSpeed, video.IsAcceleration, video.IsPoint);
                            }
                            else
                            {
                                data = new CutVideoKihonInfo(video, frameStart, frameTime, length, chkDatetime, chkSpeed, chkAcceleration, chkPoint);
                            }
                        }
                        else
                        {
                            // 以降はPictureDataから追加
                            data.Add(chapterData.GetPictureData(true).Video, frameTime, length);
                        }

                        // Example: 3 chapters give progressCnt = 3×2+4 = 10, so the first report
                        // here is (1/10)×100 = 10 percent.
                        worker.ReportProgress((int)((++progressStep / progressCnt) * 100), Resources.ReportProgressCuttingVideo);
                    }

                    log.Debug("☆☆☆映像切り取り [画像データ⇒シリアル化用クラス] END");

                    // 取り出しするファイルのパスを配列にして保持
                    List<string> pathMovieMarges = new List<string>();

                    // 切り出し
                    for (int iChapter = chapterStart; iChapter <= chapterEnd; iChapter++)
                    {
                        // Second pass: each chapter becomes its own subtitled, trimmed temp MP4.
                        // The progress text shows position/total, such as 2/3.
                        log.Debug("☆☆☆映像切り取り [MP4 ＋ 字幕ファイル(ass形式) ⇒ 字幕付き動画ファイル(切取り済み)] START：" + (iChapter - chapterStart + 1) + "/" + (chapterEnd - chapterStart + 1) + "件目");

                        // 外部からプロセス中断
                        if (worker.CancellationPending)
                        {
                            // イベントハンドラを抜ける
                            e.Cancel = true;
                            return;
                        }

                        // MP4
                        ChapterData chapterData = playMoviePanel.ChapterDataList[iChapter];
                        // The chapter's source MP4. The variable is reused for each iteration.
                        pathMp4 = chapterData.PathMp4;

                        // Reset for each chapter, so that with every overlay off null is passed
                        // and no subtitle file is used.
                        pathAssSubtitle = null;
                        if (chkDatetime | chkSpeed | chkAcceleration | chkPoint)
                        {
                            // 字幕
                            pathAssSubtitle = CreateAssSubtitle(chapterData, chkDatetime, chkSpeed, chkAcceleration, chkPoint);
                        }

                        // 時間
                        int? timeStart = null;
                        // Only the first chapter gets a start trim and only the last gets an end
                        // trim. Middle chapters pass null for both and are taken whole; a
                        // single-chapter selection gets both trims.
                        if (iChapter == chapterStart)
                        {
                            // 開始時間
                            timeStart = (int)PictureDataUtil.GetMovieTimeStamp(playMoviePanel.ChapterDataList, sumTimeSpanStart);
                        }

                        int? timeEnd = null;
                        // timeEnd comes from the summed end, which may have been moved forward
                        // above.
                        if (iChapter == chapterEnd)
                        {
                            // 終了時間
                            timeEnd = (int)PictureDataUtil.GetMovieTimeStamp(playMoviePanel.ChapterDataList, sumTimeSpanEnd);
                        }

                        // 別ファイルで動画出力
                        string pathMovieMarge = FileUtil.CombinePath(CommonConst.DIR_PATH_TMP, Path.GetRandomFileName());
                        // Each piece gets a random name with the MP4 extension in the temp folder,
                        // so pieces from different chapters never collide.
                        pathMovieMarge = Path.ChangeExtension(pathMovieMarge, FileUtil.EXTENSION_MP4);
                        // On failure, cancellation is checked before throwing. A cut that stopped
                        // because the user cancelled ends as a cancel, not as an ErrorFailedCut
                        // exception.
                        if (ffmpegMovieCut.SaveAssSubtitleMovie(pathMp4, pathAssSubtitle, timeStart, timeEnd, pathMovieMarge) == false)
                        {
                            // 外部からプロセス中断
                            if (worker.CancellationPending)
                            {
                                // イベントハンドラを抜ける
                                e.Cancel = true;
                                return;
                            }

                            // 切り取り失敗
                            throw new Exception(Resources.ErrorFailedCut);
                        }

                        // リストに追加
                        pathMovieMargeFile = pathMovieMarge;
                        // The list order follows chapter order, and MargeMovie joins the pieces in
                        // this order.
                        pathMovieMarges.Add(pathMovieMargeFile);

                        worker.ReportProgress((int)((++progressStep / progressCnt) * 100), Resources.ReportProgressCuttingVideo);

                        log.Debug("☆☆☆映像切り取り [MP4 ＋ 字幕ファイル(ass形式) ⇒ 字幕付き動画ファイル(切取り済み)] END：" + (iChapter - chapterStart + 1) + "/" + (chapterEnd - chapterStart + 1) + "件目");
                    }

                    // 外部からプロセス中断
                    if (worker.CancellationPending)
                    {
                        // イベントハンドラを抜ける
                        e.Cancel = true;
                        return;
                    }

                    log.Debug("☆☆☆映像切り取り [字幕付き動画ファイル(切取り済み) 複数ファイル ⇒ 動画結合] START");

                    // 切り出した動画を結合
                    pathMovieMargeFile = FileUtil.CombinePath(CommonConst.DIR_PATH_TMP, Path.GetRandomFileName());
                    // A second random temp name for the merged output, separate from every
                    // per-chapter piece.
                    pathMovieMargeFile = Path.ChangeExtension(pathMovieMargeFile, FileUtil.EXTENSION_MP4);
                    // The first of the four fixed progress steps is reported before the merge
                    // starts.
                    worker.ReportProgress((int)((++progressStep / progressCnt) * 100), Resources.ReportProgressCombining);
                    // Merges all pieces into pathMovieMargeFile. As with the cut, a failure during
                    // cancellation ends as a cancel rather than ErrorFailedCut.
                    if (ffmpegMovieCut.MargeMovie(pathMovieMarges.ToArray(), pathMovieMargeFile) == false)
                    {
                        // 外部からプロセス中断
                        if (worker.CancellationPending)
                        {
                            // イベントハンドラを抜ける
                            e.Cancel = true;
                            return;
                        }

                        // 結合失敗
                        throw new Exception(Resources.ErrorFailedCombining);
                    }

                    log.Debug("☆☆☆映像切り取り [字幕付き動画ファイル(切取り済み) 複数ファイル ⇒ 結合動画] END");

                    // 外部からプロセス中断
                    if (worker.CancellationPending)
                    {
                        // イベントハンドラを抜ける
                        e.Cancel = true;
                        return;
                    }

                    log.Debug("☆☆☆映像切り取り [シリアル化用クラス ⇒ バイナリ化して結合動画に追記] START");

                    // シリアル化用クラスを詰める
                    worker.ReportProgress((int)((++progressStep / progressCnt) * 100), Resources.ReportProgressCuttingVideo);
                    // Appends one block after the merged video. The layout is a 4-byte big-endian
                    // total size, the ASCII id "udat", the settings bytes and the serialized cut
                    // data. This is the size-then-type layout of an MP4 box.
                    using (FileStream file = new FileStream(pathMovieMargeFile, FileMode.Append, FileAccess.Write))
                    {
                        byte[] buffId = Encoding.ASCII.GetBytes("udat");

                        // 設定値追加
                        SettingInfo settingInfo = new SettingInfo();
                        // Settings are taken from a new SettingInfo instance built at this moment.
                        byte[] buffSetting = settingInfo.FileInfoData;

                        // バイナリファイル
                        byte[] cutVideoKihon = CutVideoUtility.WriteBinaryData(data);
                        // The size counts the 4-byte size field itself. Example: 20 settings bytes
                        // and 100 data bytes give 4 + 4 + 20 + 100 = 128.
                        byte[] buffSize = BitConverter.GetBytes((UInt32)(4 + buffId.Length + buffSetting.Length + cutVideoKihon.Length));
                        // ビッグエンディアンに変換する
                        Array.Reverse(buffSize, 0, 4);

                        // The write order (size, id, settings, data) is the layout a reader of
                        // this block has to follow.
                        file.Write(buffSize, 0, buffSize.Length);
                        file.Write(buffId, 0, buffId.Length);
                        file.Write(buffSetting, 0, buffSetting.Length);
                        file.Write(cutVideoKihon, 0, cutVideoKihon.Length);
                    }

                    log.Debug("☆☆☆映像切り取り [シリアル化用クラス ⇒ バイナリ化して結合動画に追記] END");

                    // 最後に残る情報ファイル分の時間

                    worker.ReportProgress((int)((++progressStep / progressCnt) * 100), Resources.ReportProgressCuttingVideo);

                    // 進捗くんが100行くまで動く
                    System.Threading.Thread.Sleep(400);

                    // 外部からプロセス中断
                    if (worker.CancellationPending)
                    {
                        // イベントハンドラを抜ける
                        e.Cancel = true;
                        return;
                    }
                }
            }
            finally
            {
                // 置き換え
                File.Delete(pathFileSave);
            }

            // Reached only after the using block and the finally have completed without cancel or
            // exception. The last of the 2N+4 steps brings progress to 100 percent; with one
            // chapter that is 6/6.
            e.Result = DialogResult.OK;
            worker.ReportProgress((int)((++progressStep / progressCnt) * 100), Resources.ReportProgressSave);
            // The placeholder was deleted in the finally, so the merged file can take its path.
            FileUtil.Move(pathMovieMargeFile, pathFileSave);

            log.Debug("★★★映像切り取り END");
        }

        #endregion
        #region[カット]
        /// <summary>
        /// Overrides whatever the click toggled and sets Checked from playMoviePanel.SelectFrame.
        /// The button therefore always shows the panel's selection state.
        /// </summary>
        private void btnCut_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                btnCut.Checked = playMoviePanel.SelectFrame;

                // Refreshes the time label and the toolbar after the cut-state change.
                UpdateDateTimeLabel();

                // ツールボタン表示変更
                UpdateTopButtons();
            }
            catch (Exception ex)
            {
                Loggers log = new Loggers();
                log.Warn(string.Format("{0} {1}:{2}", Loggers.GetMethodName(), Resources.WARNING, ex.Message));
                log.Debug(ex);
                System.Windows.Forms.MessageBox.Show(ex.Message, Resources.MessageBoxWarning, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }
        #endregion

        #region[スナップショット]
        /// <summary>
        /// Pauses playback and shows the picture export dialog filled from saved settings. On OK it
        /// saves the choices and writes the capture. A save failure shows the generic
        /// MessageBoxFailedToSave text; any other exception shows its own message.
        /// </summary>
        private void btnSnapShot_Click(object sender, EventArgs e)
        {
            try
            {
                // 動画停止
                playMoviePanel.Pause();

                // 画像データ取得
                DataLibrary.Pictures.Types.VideoInfo data = playMoviePanel.CurrentPictureData.Video;

                // The dialog gets dispMode and whether the current frame comes from cut video,
                // which the dialog can use to limit its overlay choices.
                using (ExportPictureDialog exportPictureDialog = new ExportPictureDialog(dispMode, data.IsCutVideo))
                {
                    exportPictureDialog.PathExport = Settings.Default.pathDirSnapShot;
                    exportPictureDialog.ChkDatetime = Settings.Default.expDlgDatetime;
                    exportPictureDialog.ChkSpeed = Settings.Default.expDlgSpeed;
                    exportPictureDialog.ChkAcceleration = Settings.Default.expDlgAcceleration;
                    exportPictureDialog.ChkPoint = Settings.Default.expDlgPoint;
                    // Opens the dialog at the screen position of the snapshot button's top-left
                    // corner.
                    exportPictureDialog.Location = this.btnSnapShot.PointToScreen(new Point(0, 0));
                    if (exportPictureDialog.ShowDialog(this) != DialogResult.OK)
                    {
                        // キャンセルなら終了
                        return;
                    }

                    // カット済みでなければ設定を保存する
                    if (data.IsCutVideo == false)
                    {
                        // 設定を保存する
                        Settings.Default.expDlgDatetime = exportPictureDialog.ChkDatetime;
                        // Overlay choices are saved only for uncut video. For cut video the
                        // dialog's values are used for this save but not kept as defaults.
                        Settings.Default.expDlgSpeed = exportPictureDialog.ChkSpeed;
                        Settings.Default.expDlgAcceleration = exportPictureDialog.ChkAcceleration;
                        Settings.Default.expDlgPoint = exportPictureDialog.ChkPoint;
                    }

                    // ダイアログの書き込まれたディレクトリ情報を保持する
                    Settings.Default.pathDirSnapShot = exportPictureDialog.PathExport;

                    // 保存
                    try
                    {
                        // Uses the dialog's values directly, even when they were not saved to
                        // settings above.
                        SavePictureCapture(exportPictureDialog.PathExport, exportPictureDialog.ChkDatetime, exportPictureDialog.ChkSpeed, exportPictureDialog.ChkAcceleration, exportPictureDialog.ChkPoint);
                    }
                    catch (Exception ex)
                    {
                        Loggers log = new Loggers();
                        log.Warn(string.Format("{0} {1}:{2}", Loggers.GetMethodName(), Resources.WARNING, ex.Message));
                        log.Debug(ex);
                        System.Windows.Forms.MessageBox.Show(Resources.MessageBoxFailedToSave, Resources.MessageBoxWarning, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        return;
                    }

                    System.Windows.Forms.MessageBox.Show(Resources.MessageBoxSave, Resources.MessageBoxInformation, MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
            }
            catch (Exception ex)
            {
                Loggers log = new Loggers();
                log.Warn(string.Format("{0} {1}:{2}", Loggers.GetMethodName(), Resources.WARNING, ex.Message));
                log.Debug(ex);
                System.Windows.Forms.MessageBox.Show(ex.Message, Resources.MessageBoxWarning, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }
        #endregion

        #region[ズーム]
        /// <summary>
        /// The zoom combo stays hidden until the button is clicked. It is then shown, focused and
        /// dropped open at once.
        /// </summary>
        private void btnZoom_Click(object sender, EventArgs e)
        {
            // 拡大率の設定
            cmbZoom.Visible = true;
            cmbZoom.Select();
            cmbZoom.DroppedDown = true;
        }
        /// <summary>
        /// Checked follows playMoviePanel.IsZoom(), not the click.
        /// </summary>
        private void btnZoom_CheckedChanged(object sender, EventArgs e)
        {
            btnZoom.Checked = playMoviePanel.IsZoom();

            // ツールボタン表示変更
            UpdateTopButtons();
        }
        /// <summary>
        /// Owner-draws each zoom item as a button image with bold white text on top. Selected items
        /// use the clicked image.
        /// </summary>
        private void cmbZoom_DrawItem(object sender, DrawItemEventArgs e)
        {
            Image image = SportsDriveRecorder.Properties.Resources.button_zoom_default;

            if ((e.State & DrawItemState.Selected) == DrawItemState.Selected)
            {
                image = SportsDriveRecorder.Properties.Resources.button_zoom_click_default;
            }
            else
            {
                image = SportsDriveRecorder.Properties.Resources.button_zoom_default;
            }

            StringFormat format = new StringFormat
            {
                Alignment = StringAlignment.Near,
                LineAlignment = StringAlignment.Center
            };

            // 10.25 + 4 = 14.25 pt is used for items 1 to 4. Any index outside 0 to 4, including
            // -1, also gets this size with the TEXT_ZOOM_10 text.
            float fontSize = 10.25f * 1 + (4.0f * 1);// デフォルト＋１段階
            string text = Resources.TEXT_ZOOM_10;

            switch (e.Index)
            {
                case 0:
                    // Item 0 is drawn smaller, at 5 + 2 = 7 pt.
                    fontSize = 5.0f * 1 + (2.0f * 1);// デフォルト＋１段階
                    text = Resources.TEXT_ZOOM_10;
                    break;
                case 1:
                    text = Resources.TEXT_ZOOM_20;
                    break;
                case 2:
                    text = Resources.TEXT_ZOOM_30;
                    break;
                case 3:
                    text = Resources.TEXT_ZOOM_40;
                    break;
                case 4:
                    text = Resources.TEXT_ZOOM_50;
                    break;
            }

            // Stretches the whole source image into the item bounds.
            e.Graphics.DrawImage(image, e.Bounds, new Rectangle(0, 0, image.Width, image.Height), GraphicsUnit.Pixel);
            using (Font font = new Font("ＭＳ ゴシック", fontSize, FontStyle.Bold))
            {
                e.Graphics.DrawString(text, font, Brushes.White, e.Bounds, format);
            }
            // The StringFormat is not in a using block, so it is disposed here after drawing.
            format.Dispose();
        }
        /// <summary>
        /// Applies the chosen scale. A value of exactly 1.0 calls ResetScale; any other value calls
        /// ChangeScale.
        /// </summary>
        private void cmbZoom_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                // 初回表示時に発生するIllegalExceptionを回避
                if (cmbZoom.ValueMember == string.Empty)
                {
                    return;
                }

                // SelectedValue must be a boxed double, or this cast throws into the catch below.
                double scale = (double)cmbZoom.SelectedValue;
                if (scale == 1.0)
                {
                    playMoviePanel.ResetScale();
                }
                else
                {
                    playMoviePanel.ChangeScale(scale);
                }
            }
            catch (Exception ex)
            {
                Loggers log = new Loggers();
                log.Warn(string.Format("{0} {1}:{2}", Loggers.GetMethodName(), Resources.WARNING, ex.Message));
                log.Debug(ex);
                System.Windows.Forms.MessageBox.Show(ex.Message, Resources.MessageBoxWarning, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }
        /// <summary>
        /// Hides the combo and returns focus to the zoom button only when the list closes while the
        /// combo still has focus. The Leave handler covers focus moving elsewhere.
        /// </summary>
        private void cmbZoom_DropDownClosed(object sender, EventArgs e)
        {
            if (cmbZoom.Visible && cmbZoom.Focused)
            {
                cmbZoom.Visible = false;
                this.btnZoom.Select();
            }
        }
        /// <summary>
        /// Losing focus always hides the combo again.
        /// </summary>
        private void cmbZoom_Leave(object sender, EventArgs e)
        {
            this.cmbZoom.Visible = false;
            this.btnZoom.Select();
        }
        #endregion

        #region[ストップウォッチ]

        /// <summary>
        /// Checking the button shows the stopwatch as a modeless dialog owned by this form;
        /// unchecking hides it. The dialog is hidden, never closed, so the same instance is reused.
        /// </summary>
        private void btnStopWatch_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                if (btnStopWatch.Checked)
                {
                    if (!stopWatchDialog.Visible)
                    {
                        // The position is set only before the dialog's first load. After that it
                        // reopens wherever the user left it.
                        if (!stopWatchDialog.IsLoaded)
                        {
                            stopWatchDialog.Location = this.pnlRight.PointToScreen(new Point(this.pnlRight.Padding.Left, this.pnlRight.Padding.Top));
                        }
                        stopWatchDialog.Show(this);
                    }
                    // Brings the dialog to the front even when it was already visible.
                    stopWatchDialog.Select();
                }
                else
                {
                    stopWatchDialog.Hide();
                }
            }
            catch (Exception ex)
            {
                Loggers log = new Loggers();
                log.Warn(string.Format("{0} {1}:{2}", Loggers.GetMethodName(), Resources.WARNING, ex.Message));
                log.Debug(ex);
                System.Windows.Forms.MessageBox.Show(ex.Message, Resources.MessageBoxWarning, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }
        private void stopWatchDialog_VisibleChanged(object sender, EventArgs e)
        {
            // Keeps the button in step with the dialog, so hiding the dialog by other means also
            // unchecks the button.
            btnStopWatch.Checked = stopWatchDialog.Visible;
        }

        #endregion

        #region[GoogleEarth]
        /// <summary>
        /// Exports the current route as a KMZ file chosen in a save dialog, then offers to open it
        /// with its associated program.
        /// </summary>
        private void btnGoogleEarth_Click(object sender, EventArgs e)
        {
            try
            {
                // セーブファイルダイアログを表示する
                playMoviePanel.Pause();
                // Pause leaves Stop unchanged, so this returns when nothing is loaded.
                if (playMoviePanel.PlayStatus == CommonConst.PlayStatus.Stop)
                {
                    return;
                }

                // The saved setting holds a full file path, and only its directory is used. If
                // that directory no longer exists, CommonConst.DIR_PATH_GOOGLEEARTH is used.
                FileUtil.GetFileName(Settings.Default.pathDirGoogleEarth, out string directory, out string filename);
                // ディレクトリを参照
                this.saveFileDialog.InitialDirectory = Directory.Exists(directory) ? directory : CommonConst.DIR_PATH_GOOGLEEARTH;
                this.saveFileDialog.FileName = string.Empty;
                if (this.saveFileDialog.ShowDialog(this) == DialogResult.OK)
                {
                    // ダイアログの書き込まれたディレクトリ情報を保持する
                    Settings.Default.pathDirGoogleEarth = this.saveFileDialog.FileName;

                    // 保存先
                    string pathFile = this.saveFileDialog.FileName;

                    // ファイル保存
                    if (playMoviePanel.PlayType == CommonConst.PlayType.Event) // チャプター再生中はEventInfo型は使用できない
                    {
                        // The export covers the event selected in the grid. Events and surveillance
                        // records both pass a time range in ms on the play list's time axis.
                        int iEvent = dgvEvent.CurrentRow.Index;
                        // Reads the MoveProtectInfo stored in the current grid row's bound
                        // DataRow. This throws into the catch if no row is current.
                        MoveProtectInfo data = (MoveProtectInfo)((DataRowView)dgvEvent.Rows[iEvent].DataBoundItem).Row[colEventMoveProtectInfo];
                        // Gives the chapters that cover the event and its start and end as summed
                        // times. eventSum is not used here.
                        cardData.GetEventChapter(data, out List<ChapterData> chapterList, out int eventSum, out int startSum, out int endSum);

                        KmlUtil.ExportKmz(chapterList, startSum, endSum, data, pathFile);
                    }
                    else if (playMoviePanel.PlayType == CommonConst.PlayType.Surveillance) // チャプター再生中はsurveillanceInfo型は使用できない
                    {
                        int iEvent = dgvSurveillance.CurrentRow.Index;
                        MoveProtectInfo data = (MoveProtectInfo)((DataRowView)dgvSurveillance.Rows[iEvent].DataBoundItem).Row[colSurveillanceMoveProtectInfo];
                        cardData.GetSurveillanceChapter(data, out List<ChapterData> chapterList, out int eventSum, out int startSum, out int endSum);

                        KmlUtil.ExportKmz(chapterList, startSum, endSum, data, pathFile);
                    }
                    else if (playMoviePanel.PlayType == CommonConst.PlayType.Adventure)
                    {
                        // Adventure and every other play type export the whole loaded chapter list
                        // with no range.
                        KmlUtil.ExportKmz(playMoviePanel.ChapterDataList, pathFile);
                    }
                    else
                    {
                        KmlUtil.ExportKmz(playMoviePanel.ChapterDataList, pathFile);
                    }

                    // Google Earthで開く
                    if (MessageBox.Show(Resources.MessageBoxQuestionGE, Resources.MessageBoxQuestionTilteGE, MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == DialogResult.Yes)
                    {
                        FileUtil.CreateProcess(pathFile);
                    }
                }
            }
            catch (Exception ex)
            {
                Loggers log = new Loggers();
                log.Warn(string.Format("{0} {1}:{2}", Loggers.GetMethodName(), Resources.WARNING, ex.Message));
                log.Debug(ex);
                System.Windows.Forms.MessageBox.Show(ex.Message, Resources.MessageBoxWarning, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }
        /// <summary>
        /// Moves the grid and tab selection to the trip, event, surveillance or adventure record
        /// for the clicked map marker. Indexes outside a grid's rows are ignored.
        /// </summary>
        private void webMapControl_MarkerClick(object sender, WebMapControl.MapEventArgs e)
        {
            bool isLoad = this.isLoading;
            // isLoading is forced true for the whole handler and restored to its earlier value in
            // finally, so any selection handlers set off here see the loading flag.
            this.isLoading = true;
            try
            {
                // トリップ
                if (e.Marker == WebMapControl.MarkerType.CHAPTER)
                {
                    if ((0 <= e.TripIndex) && (e.TripIndex < this.dgvRec.Rows.Count))
                    {
                        // If a chapter movie of this same trip is already loaded, only the chapter
                        // selection changes. Otherwise the trip row changes, which may reload.
                        if (this.playMoviePanel.PlayType == CommonConst.PlayType.Movie
                            && this.playMoviePanel.ChapterDataList.Count > 0
                            && this.dgvRec.Rows[e.TripIndex].Selected)
                        {
                            // チャプター再生中で、対象トリップが選択済みなら、チャプター選択
                            if ((0 <= e.ChapterIndex) && (e.ChapterIndex < this.dgvChapter.Rows.Count))
                            {
                                // ManuallySendMessageと同様の処理
                                this.notifyTabInfo(TABID_CHAPTER, e.ChapterIndex);
                            }
                        }
                        else
                        {
                            // 選択が変われば、保存
                            if (!this.ChangeRecSelectRow(e.TripIndex, e.ChapterIndex))
                            {
                                // If ChangeRecSelectRow returns false, the tab is not switched.
                                // The finally still restores isLoading.
                                return;
                            }
                        }
                        this.tabControl.SelectedTab = this.tabChapter;
                    }
                }
                // イベント
                else if (e.Marker == WebMapControl.MarkerType.EVENT)
                {
                    // The tab switches only when the index is in range and the row change
                    // succeeds. The same pattern is used for surveillance and adventure markers.
                    if ((0 <= e.EventIndex) && (e.EventIndex < this.dgvEvent.Rows.Count) && this.ChangeEventSelectRow(e.EventIndex))
                    {
                        this.tabControl.SelectedTab = this.tabEvent;
                    }
                }
                // 防犯
                else if (e.Marker == WebMapControl.MarkerType.SURVEILLANCE)
                {
                    if ((0 <= e.EventIndex) && (e.EventIndex < this.dgvSurveillance.Rows.Count) && this.ChangeSurveillanceSelectRow(e.EventIndex))
                    {
                        this.tabControl.SelectedTab = this.tabSurveillance;
                    }
                }
                // Adventure
                else if (e.Marker == WebMapControl.MarkerType.ADVENTURE)
                {
                    if ((0 <= e.TripIndex) && (e.TripIndex < this.dgvAdventure.Rows.Count) && this.ChangeAdventureSelectRow(e.TripIndex, e.ChapterIndex))
                    {
                        this.tabControl.SelectedTab = this.tabAdventure;
                    }
                }
            }
            catch (Exception ex)
            {
                Loggers log = new Loggers();
                log.Warn(string.Format("{0} {1}:{2}", Loggers.GetMethodName(), Resources.WARNING, ex.Message));
                log.Debug(ex);
                System.Windows.Forms.MessageBox.Show(ex.Message, Resources.MessageBoxWarning, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            finally
            {
                this.isLoading = isLoad;
            }
        }
        #endregion

        #region[運行中止/終了]
        /// <summary>
        /// Mirrors the panel's zoom state on the zoom button. When not zoomed, the combo is set
        /// back to index 0.
        /// </summary>
        private void playMoviePanel_ChangeZoomState(object sender, EventArgs e)
        {
            btnZoom.Checked = playMoviePanel.IsZoom();
            if (!playMoviePanel.IsZoom())
            {
                cmbZoom.SelectedIndex = 0;
            }

            // ツールボタン表示変更
            UpdateTopButtons();
        }
        /// <summary>
        /// Refreshes the toolbar and updates the graphs on every play-state change. UpdateGraphs
        /// gets true only for Play, and false for both pause and stop.
        /// </summary>
        private void playMoviePanel_ChangePlayState(object sender, EventArgs e)
        {
            try
            {
                // ツールボタン表示変更ラベル
                UpdateTopButtons();

                // GPS情報更新
                if (playMoviePanel.PlayStatus == CommonConst.PlayStatus.Play)
                {
                    // 動画再生開始時
                    UpdateGraphs(true);
                }
                else
                {
                    // 動画一時停止 or 動画停止
                    UpdateGraphs(false);
                }
            }
            catch (Exception ex)
            {
                Loggers log = new Loggers();
                log.Warn(string.Format("{0} {1}:{2}", Loggers.GetMethodName(), Resources.WARNING, ex.Message));
                log.Debug(ex);
                System.Windows.Forms.MessageBox.Show(ex.Message, Resources.MessageBoxWarning, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }
        #endregion

        #region[フルスクリーン]
        /// <summary>
        /// Toggles full screen. With no dialog, it creates one, wires its handlers and shows it
        /// modally, so this call blocks until the dialog closes. With a dialog open, the click
        /// closes it.
        /// </summary>
        private void btnFullScreen_Click(object sender, EventArgs e)
        {
            try
            {
                if (playMoviePanel.PlayStatus == CommonConst.PlayStatus.Stop)
                {
                    return;
                }

                // ズーム1に戻す
                playMoviePanel.ResetScale();

                if (dialogFullscreen == null)
                {
                    dialogFullscreen = new FullscreenDialog();
                    dialogFullscreen.Load += new EventHandler(dialogFullscreen_Load);
                    dialogFullscreen.Shown += new EventHandler(dialogFullscreen_Shown);
                    dialogFullscreen.FormClosing += new FormClosingEventHandler(dialogFullscreen_FormClosing);
                    dialogFullscreen.FormClosed += new FormClosedEventHandler(dialogFullscreen_FormClosed);
                    dialogFullscreen.ShowDialog(this);
                }
                else
                {
                    // This Close passes through dialogFullscreen_FormClosing, which cancels it
                    // unless isFullscreenClosing is set.
                    dialogFullscreen.Close();
                }
            }
            catch (Exception ex)
            {
                Loggers log = new Loggers();
                log.Warn(string.Format("{0} {1}:{2}", Loggers.GetMethodName(), Resources.WARNING, ex.Message));
                log.Debug(ex);
                System.Windows.Forms.MessageBox.Show(ex.Message, Resources.MessageBoxWarning, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }
        /// <summary>
        /// Clears the button's checked state on any repaint once the dialog has been disposed and
        /// set to null.
        /// </summary>
        private void btnFullScreen_Paint(object sender, PaintEventArgs e)
        {
            try
            {
                // ダイアログが閉じられたら
                if (dialogFullscreen == null)
                {
                    // ボタン状態をボタン側で解除
                    btnFullScreen.Checked = false;
                }
            }
            catch (Exception ex)
            {
                Loggers log = new Loggers();
                log.Warn(string.Format("{0} {1}:{2}", Loggers.GetMethodName(), Resources.WARNING, ex.Message));
                log.Debug(ex);
                System.Windows.Forms.MessageBox.Show(ex.Message, Resources.MessageBoxWarning, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        /// <summary>
        /// While the full-screen dialog exists, any disabling of this button is undone, so it stays
        /// usable as the exit control.
        /// </summary>
        private void btnFullScreen_EnabledChanged(object sender, EventArgs e)
        {
            // 最大化時のボタン状態保持対態対応のためのトリック
            if (dialogFullscreen != null)
            {
                btnFullScreen.Enabled = true;
            }
        }
        #endregion

        #region[フルスクリーンダイアログイベントハンドラ]
        private void dialogFullscreen_Load(object sender, EventArgs e)
        {
            // The dialog uses the main form's colors.
            dialogFullscreen.BackColor = this.BackColor;
            dialogFullscreen.ForeColor = this.ForeColor;
        }
        /// <summary>
        /// Runs after the dialog is shown. It moves the playback panel into the dialog and makes
        /// btnFullScreen the dialog's CancelButton, so Esc triggers it. It also passes the dialog's
        /// tooltip to the panel.
        /// </summary>
        private void dialogFullscreen_Shown(object sender, EventArgs e)
        {
            // ダイアログ側に可視PlayMoviePanelを引き渡す
            pnlPlayMoviePanel.Parent = dialogFullscreen;

            // フルスクリーンのキャンセルボタンに
            dialogFullscreen.CancelButton = btnFullScreen;
            btnFullScreen.Select();
            // ツールチップ引き渡し
            dialogFullscreen.toolTip.SetToolTip(btnFullScreen, Resources.TOOLTIP_FULLSCREEN_CLOSE);
            // playMoviePanel uses this tooltip while it sits in the dialog; it is set back to null
            // when the dialog closes.
            playMoviePanel.OtherTooltip = dialogFullscreen.toolTip;
        }
        /// <summary>
        /// Cancels any close request while isFullscreenClosing is false, including the title-bar
        /// close button.
        /// </summary>
        private void dialogFullscreen_FormClosing(object sender, FormClosingEventArgs e)
        {
            // [X]ボタンで消されている場合は、クローズしない
            if (!isFullscreenClosing)
            {
                e.Cancel = true;
            }
        }
        /// <summary>
        /// Puts the panel back in pnlCenter, disposes the dialog and sets the field to null. A null
        /// field means full screen is off, so the next click creates a new dialog and Paint
        /// unchecks the button.
        /// </summary>
        private void dialogFullscreen_FormClosed(object sender, FormClosedEventArgs e)
        {
            // ダイアログを閉じたら、パネルをメイン画面に戻す
            pnlCenter.Controls.Add(pnlPlayMoviePanel);
            // 下部パネルを最背面(先にドッキング)へ。Mono の Controls.Add は既にある子の順を変えない
            pnlBottom.SendToBack();

            // ツールチップ返却
            playMoviePanel.OtherTooltip = null;
            // The button returns to the main form with the panel, so focus goes back to it.
            btnFullScreen.Select();

            // ダイアログオブジェクトを終了して消しておく
            dialogFullscreen.Dispose();
            // Must follow Dispose: btnFullScreen_Paint and btnFullScreen_EnabledChanged test this
            // field for null.
            dialogFullscreen = null;

            // 強調状態の復帰のために、ツールボタンを更新
            UpdateTopButtons();

            // 既存フォームの表示を戻す
            this.Show();
        }
        #endregion
    }
}
