/*
 * Runs the main form's map, chart and tab event handlers, puts thumbnails into the list tables as
 * they are created, and opens, reads and closes recordings. OpenFile asks for a source, calls
 * CloseFile, checks the chosen path and then calls ReadFile. ReadFile rebuilds cardData and
 * refills every list table from it. The shared isLoading flag is forced to true while loading or
 * changing tabs and is restored afterwards; the other handlers use it to skip work during those
 * steps. Thumbnail handlers find their table row either by the trip's index in a cardData list or
 * by matching the MoveProtectInfo object stored in a row.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Security;
using System.Windows.Forms;
using System.Data;
using System.Drawing;

using System.IO;


using SportsDriveRecorder.Const;
using SportsDriveRecorder.Types;
using SportsDriveRecorder.Util;

using SportsDriveRecorder.Dialogs;

using DataLibrary.Util;
using DataLibrary.Db.Types;
using WebMapControl;

namespace SportsDriveRecorder
{
    public partial class frmMain : Form
    {
        #region マップイベント
        /// <summary>
        /// Toggles the map between its docked panel and a floating dialog by moving pnlMapMain from
        /// one parent to the other, so the same map control and its state move with it. The dialog
        /// is built only when none exists or the old one was disposed. It is placed at pnlMap's
        /// screen origin. The dialog's popup button and a user close both call back into this
        /// handler.
        /// </summary>
        private void btnMapPopup_Click(object sender, EventArgs e)
        {
            try
            {
                //パネルの位置の特定
                if (webMapForm == null || webMapForm.IsDisposed)
                {
                    // The client size is the panel size minus the frame border. For example, a
                    // 400x300 panel with a 4x4 border gives a 396x296 client area, so the sizable
                    // window starts close to the panel's footprint.
                    Size borderSize = System.Windows.Forms.SystemInformation.FrameBorderSize;

                    //ウインドウを生成
                    webMapForm = new SportsDriveRecorder.Dialogs.CustomDialog();
                    webMapForm.Title = lblMapTitle.Text;
                    webMapForm.TitleBackgroundImage = Properties.Resources.parts_map_obi_kahen;
                    webMapForm.BtnCloseVisible = false;
                    webMapForm.AutoScaleMode = AutoScaleMode;
                    webMapForm.ClientSize = new Size(pnlMap.Width - borderSize.Width, pnlMap.Height - borderSize.Height);
                    webMapForm.BackColor = BackColor;
                    webMapForm.ForeColor = ForeColor;
                    webMapForm.StartPosition = FormStartPosition.Manual;
                    webMapForm.Location = pnlMap.PointToScreen(new Point(0, 0));
                    webMapForm.FormBorderStyle = FormBorderStyle.Sizable;
                    webMapForm.ShowIcon = false;
                    webMapForm.ShowInTaskbar = false;
                    webMapForm.CanMaximize = true;

                    // A user close is cancelled and turned into a toggle. pnlMapMain's parent is
                    // the dialog at that point, so the dock-back branch runs and the dialog is
                    // hidden, not destroyed. Closes for any other reason go ahead as normal.
                    webMapForm.FormClosing += new FormClosingEventHandler((s_, e_) =>
                    {
                        if (e_.CloseReason == CloseReason.UserClosing)
                        {
                            e_.Cancel = true;
                            btnMapPopup_Click(s_, e_);

                            //前面に戻す
                            if (webMapForm.Owner != null &&
                                !webMapForm.Owner.IsDisposed)
                            {
                                webMapForm.Owner.Activate();
                            }
                        }
                    });
                    // The dialog's VisibleChanged is wired to a handler that reads
                    // webMapControl.Visible, not the dialog's own visibility.
                    webMapForm.VisibleChanged += new EventHandler(webMapControl_VisibleChanged);

                    //閉じるボタンのイベントを設定
                    webMapForm.BtnPopupClick += new EventHandler(btnMapPopup_Click);
                }

                // Which way to toggle is decided only by pnlMapMain's current parent. The same
                // click either docks the map or floats it, depending on where it is now.
                if (pnlMapMain.Parent == webMapForm)
                {
                    pnlMap.Visible = true;
                    pnlMapMain.Parent = pnlMap;
                    pnlMapMain.BringToFront();
                    // Hide keeps the dialog instance alive for the next toggle. The null and
                    // IsDisposed check above rebuilds it only after it has really been disposed.
                    webMapForm.Hide();

                    //前面に戻す
                    if (webMapForm.Owner != null &&
                        !webMapForm.Owner.IsDisposed)
                    {
                        webMapForm.Owner.Activate();
                    }
                }
                else
                {
                    pnlMap.Visible = false;
                    pnlMapMain.Parent = webMapForm;
                    pnlMapMain.BringToFront();
                    // Passing this makes the main form the owner, and the Owner.Activate calls in
                    // both close paths rely on that owner.
                    webMapForm.Show(this);
                }
            }
            catch (Exception ex)
            {
                // Errors are logged as a warning with the method name and also at debug level,
                // then shown in a warning box. The handler then returns without rethrowing.
                Loggers logger = new Loggers();
                logger.Warn(string.Format("{0} {1}:{2}", Loggers.GetMethodName(), Properties.Resources.WARNING, ex.Message));
                logger.Debug(ex);
                MessageBox.Show(ex.Message, Properties.Resources.MessageBoxWarning, MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
            }
        }

        /// <summary>
        /// Keeps pnlMapButton as the inverse of the map's visibility and records that visibility in
        /// isMapVisible. UpdateDispMode later uses isMapVisible to restore the docked map after a
        /// file is loaded.
        /// </summary>
        private void webMapControl_VisibleChanged(object sender, EventArgs e)
        {
            try
            {
                pnlMapButton.Visible = !webMapControl.Visible;
                isMapVisible = webMapControl.Visible;
            }
            catch (Exception ex)
            {
                Loggers logger = new Loggers();
                logger.Warn(string.Format("{0} {1}:{2}", Loggers.GetMethodName(), Properties.Resources.WARNING, ex.Message));
                logger.Debug(ex);
                MessageBox.Show(ex.Message, Properties.Resources.MessageBoxWarning, MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
            }
        }
        #endregion

        /// <summary>
        /// Panel visibility follows the toggle button. The state is also copied to the dispSpeed
        /// setting, which UpdateDispMode reads when it rebuilds the layout.
        /// </summary>
        private void btnSpeed_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                pnlSpeed.Visible = btnSpeed.Checked;
                Properties.Settings.Default.dispSpeed = btnSpeed.Checked;
                pnlSpeed.Refresh();
            }
            catch (Exception ex)
            {
                Loggers logger = new Loggers();
                logger.Warn(string.Format("{0} {1}:{2}", Loggers.GetMethodName(), Properties.Resources.WARNING, ex.Message));
                logger.Debug(ex);
                MessageBox.Show(ex.Message, Properties.Resources.MessageBoxWarning, MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
            }
        }

        /// <summary>
        /// Same pattern as the speed toggle. The dispCircleChart setting is read back by
        /// UpdateDispMode.
        /// </summary>
        private void btnCircleChart_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                pnlCircleChart.Visible = btnCircleChart.Checked;
                Properties.Settings.Default.dispCircleChart = btnCircleChart.Checked;
                pnlCircleChart.Refresh();
            }
            catch (Exception ex)
            {
                Loggers logger = new Loggers();
                logger.Warn(string.Format("{0} {1}:{2}", Loggers.GetMethodName(), Properties.Resources.WARNING, ex.Message));
                logger.Debug(ex);
                MessageBox.Show(ex.Message, Properties.Resources.MessageBoxWarning, MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
            }
        }

        /// <summary>
        /// Copies the stopwatch dialog's whole current state into the playback panel each time the
        /// lap list changes. That state is the status, start, stop and last lap values plus the lap
        /// list, all as sum-frame spans.
        /// </summary>
        private void stopWatchDialog_ChangeLapList(object sender, EventArgs e)
        {
            try
            {
                StopWatchStatus status = stopWatchDialog.Status;
                int startSumFrameTimeSpan = stopWatchDialog.StartSumFrameTimeSpan;
                List<int> lapSumFrameTimeSpanList = stopWatchDialog.LapSumFrameTimeSpanList;
                int stopSumFrameTimeSpan = stopWatchDialog.StopSumFrameTimeSpan;
                int lastLapSumFrameTimeSpan = stopWatchDialog.LastLapSumFrameTimeSpan;

                playMoviePanel.SetStopWatchData(status, startSumFrameTimeSpan, lapSumFrameTimeSpanList, stopSumFrameTimeSpan, lastLapSumFrameTimeSpan);
            }
            catch (Exception ex)
            {
                Loggers logger = new Loggers();
                logger.Warn(string.Format("{0} {1}:{2}", Loggers.GetMethodName(), Properties.Resources.WARNING, ex.Message));
                logger.Debug(ex);
                MessageBox.Show(ex.Message, Properties.Resources.MessageBoxWarning, MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
            }
        }

        #region チャプターイベント
        /// <summary>
        /// 地図へのチャプター描画
        /// </summary>
        private void Chapter_CreatedPictureData(ChapterData sender, EventArgs e)
        {
            // Movie and Adventure playback draw the route of the chapter's parent trip. Every
            // other play type draws a route built from the event or surveillance chapters of the
            // current protect info.
            if (playMoviePanel.PlayType == CommonConst.PlayType.Movie ||
                playMoviePanel.PlayType == CommonConst.PlayType.Adventure)
            {
                // The previous polyline is removed first, so only one route is on the map at a
                // time.
                webMapControl.RemovePolyLine();
                DrawPolyline(sender.Parent);
            }
            else
            {
                webMapControl.RemovePolyLine();
                List<ChapterData> chapterList;
                int eventSum, startSum, endSum;

                // A Detect status of SURV takes the surveillance chapter set, and any other status
                // takes the event chapter set. Only the chapter list and the start and end sums
                // are passed on to the drawing call.
                if (playMoviePanel.ProtectInfo.Detect != MoveProtectInfo.DetectStatus.SURV)
                {
                    cardData.GetEventChapter(playMoviePanel.ProtectInfo, out chapterList, out eventSum, out startSum, out endSum);
                }
                else
                {
                    cardData.GetSurveillanceChapter(playMoviePanel.ProtectInfo, out chapterList, out eventSum, out startSum, out endSum);
                }
                DrawPolylineEvent(chapterList, startSum, endSum);
            }
        }

        /// <summary>
        /// 作成サムネイルを適用
        /// </summary>
        private void Chapter_CreatedRecThumbnail(ChapterData sender, EventArgs e)
        {
            try
            {
                // The table row is the trip's position in TripList_Tab. This relies on tblRec rows
                // being in the same order as that list, which is also what UpdateRecList is given.
                string path = sender.GetPathThumbnail(false);
                int rowIndex = sender.Parent.Parent.TripList_Tab.IndexOf(sender.Parent);

                tblRec.Rows[rowIndex][colRecThumb] = FileUtil.CreateImage(path);
            }
            catch (Exception ex)
            {
                // A missing image or an index out of range is only logged at debug level, so the
                // old thumbnail stays and the user is not told.
                Loggers logger = new Loggers();
                logger.Debug(ex);
            }
        }

        /// <summary>
        /// 作成サムネイルを適用
        /// </summary>
        private void Chapter_CreatedAdvThumbnail(ChapterData sender, EventArgs e)
        {
            try
            {
                string path = sender.GetPathThumbnail(false);
                // Same approach as the rec thumbnail, but the row is the trip's position in
                // AdvTripList inside tblAdventure.
                int rowIndex = sender.Parent.Parent.AdvTripList.IndexOf(sender.Parent);

                tblAdventure.Rows[rowIndex][colAdventureThumb] = FileUtil.CreateImage(path);
            }
            catch (Exception ex)
            {
                Loggers logger = new Loggers();
                logger.Debug(ex);
            }
        }

        /// <summary>
        /// 作成サムネイルを適用
        /// </summary>
        private void Chapter_CreatedChapterThumbnail(ChapterData sender, EventArgs e)
        {
            try
            {
                // The chapter's index inside its own trip gives the tblChapter row. tblChapter
                // holds the chapters of a single trip, so the image is written only when that trip
                // is the one selected in the matching grid.
                int rowIndex = sender.Parent.ChapterDataList.IndexOf(sender);

                //選択しているタブで判定
                if (cardData.DispActiveType == CardData.ActiveType.AdventureRec)
                {
                    int tripIndex = sender.Parent.Parent.AdvTripList.IndexOf(sender.Parent);

                    // A null CurrentRow throws here; the catch below logs it at debug level and
                    // nothing is written.
                    if (dgvAdventure.CurrentRow.Index == tripIndex)
                    {
                        string path = sender.GetPathThumbnail(false);
                        tblChapter.Rows[rowIndex][colChapterThumb] = FileUtil.CreateImage(path);
                    }
                }
                else
                {
                    int tripIndex = sender.Parent.Parent.TripList_Tab.IndexOf(sender.Parent);

                    if (dgvRec.CurrentRow.Index == tripIndex)
                    {
                        string path = sender.GetPathThumbnail(false);
                        tblChapter.Rows[rowIndex][colChapterThumb] = FileUtil.CreateImage(path);
                    }
                }
            }
            catch (Exception ex)
            {
                Loggers logger = new Loggers();
                logger.Debug(ex);
            }
        }
        #endregion

        #region CardDataイベント
        /// <summary>
        /// 作成サムネイルを適用
        /// </summary>
        private void cardData_CreatedProtectThumbnail(MoveProtectInfo sender, EventArgs e)
        {
            //対象行を探す
            try
            {
                // Linear search over the event rows. The column value is typed as object, so ==
                // compares references and only the row holding this exact MoveProtectInfo instance
                // matches. The loop stops at the first match.
                String path = cardData.GetPathProtectThumbnail(false, sender);
                foreach (DataRow r in tblEvent.Rows)
                {
                    if (r[colEventMoveProtectInfo] == sender)
                    {
                        r[colEventThumb] = FileUtil.CreateImage(path);
                        break;
                    }
                }
            }
            catch (Exception ex)
            {
                Loggers logger = new Loggers();
                logger.Debug(ex);
            }
        }

        /// <summary>
        /// 作成サムネイルを適用
        /// </summary>
        private void cardData_CreatedSurveillanceThumbnail(MoveProtectInfo sender, EventArgs e)
        {
            //対象行を探す
            try
            {
                // Same reference-matching search, over the surveillance table and its
                // MoveProtectInfo column.
                String path = cardData.GetPathSurveillanceThumbnail(false, sender);
                foreach (DataRow r in tblSurveillance.Rows)
                {
                    if (r[colSurveillanceMoveProtectInfo] == sender)
                    {
                        r[colSurveillanceThumb] = FileUtil.CreateImage(path);
                        break;
                    }
                }
            }
            catch (Exception ex)
            {
                Loggers logger = new Loggers();
                logger.Debug(ex);
            }
        }

        /// <summary>
        /// 作成サムネイルを適用
        /// </summary>
        private void cardData_CreatedAdventureThumbnail(AdvMoveProtectInfo sender, EventArgs e)
        {
            //対象行を探す
            try
            {
                // Same reference-matching search over tblAdventure. The stored value is compared
                // with this AdvMoveProtectInfo instance.
                String path = cardData.GetPathAdventureThumbnail(false, sender);
                foreach (DataRow r in tblAdventure.Rows)
                {
                    if (r[colAdventureMoveProtectInfo] == sender)
                    {
                        r[colAdventureThumb] = FileUtil.CreateImage(path);
                        break;
                    }
                }
            }
            catch (Exception ex)
            {
                Loggers logger = new Loggers();
                logger.Debug(ex);
            }
        }

        /// <summary>
        /// 作成サムネイルを適用
        /// </summary>
        private void cardData_CreatedAdventureThumbnail(ChapterData sender, EventArgs e)
        {
            //対象行を探す
            try
            {
                // This overload takes a chapter, not protect info. The row is found by the parent
                // trip's index in AdvTripList rather than by searching.
                String path = sender.GetPathThumbnail(false);
                int tripIndex = sender.Parent.Parent.AdvTripList.IndexOf(sender.Parent);

                tblAdventure.Rows[tripIndex][colAdventureThumb] = FileUtil.CreateImage(path);
            }
            catch (Exception ex)
            {
                Loggers logger = new Loggers();
                logger.Debug(ex);
            }
        }
        #endregion

        #region カレントセルの変更
        /// <summary>
        /// Runs after the tab changes, in three steps. It clears selections in grids that do not
        /// belong to the current play type, sets cardData's active type from the newly selected
        /// tab, and refreshes the scrollbar of the grid now shown. The finally block restores the
        /// isLoading value saved in tabControl_Selecting.
        /// </summary>
        private void tabControl_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                // Each play type keeps the selection only in its own grids. Movie keeps dgvRec and
                // dgvChapter, Event keeps dgvEvent, Surveillance keeps dgvSurveillance, and
                // Adventure keeps dgvAdventure and dgvChapter. Any other play type clears nothing.
                if (playMoviePanel.PlayType == CommonConst.PlayType.Movie)
                {
                    dgvEvent.ClearSelection();
                    dgvSurveillance.ClearSelection();
                    dgvAdventure.ClearSelection();
                }
                else if (playMoviePanel.PlayType == CommonConst.PlayType.Event)
                {
                    dgvRec.ClearSelection();
                    dgvChapter.ClearSelection();
                    dgvSurveillance.ClearSelection();
                    dgvAdventure.ClearSelection();
                }
                else if (playMoviePanel.PlayType == CommonConst.PlayType.Surveillance)
                {
                    dgvRec.ClearSelection();
                    dgvChapter.ClearSelection();
                    dgvEvent.ClearSelection();
                    dgvAdventure.ClearSelection();
                }
                else if (playMoviePanel.PlayType == CommonConst.PlayType.Adventure)
                {
                    dgvRec.ClearSelection();
                    dgvEvent.ClearSelection();
                    dgvSurveillance.ClearSelection();
                }

                if (cardData != null)
                {
                    //選択中のTabを取得
                    if (tabControl.SelectedTab == tabEvent)
                    {
                        // The event tab and the surveillance tab both set EventRec with no trip.
                        cardData.SetActiveType(CardData.ActiveType.EventRec, null);
                    }
                    else if (tabControl.SelectedTab == tabSurveillance)
                    {
                        cardData.SetActiveType(CardData.ActiveType.EventRec, null);
                    }
                    else if (tabControl.SelectedTab == tabAdventure ||
                        (tabControl.SelectedTab == tabChapter && isDispChapter_Adv))
                    {
                        //選択しているセルの表データを取得
                        TripData tripData = null;

                        if (dgvAdventure.CurrentRow != null)
                        {
                            // The grid row index is used directly as the index into AdvTripList,
                            // assuming the grid rows are in list order. With no current row, a
                            // null trip is passed.
                            tripData = cardData.AdvTripList[dgvAdventure.CurrentRow.Index];
                        }

                        //アクティブチャプターを更新
                        cardData.SetActiveType(CardData.ActiveType.AdventureRec, tripData);
                    }
                    else
                    {
                        //選択しているセルの表データを取得
                        TripData tripData = null;

                        if (dgvRec.CurrentRow != null)
                        {
                            // Same direct mapping from dgvRec row index to TripList_Tab.
                            tripData = cardData.TripList_Tab[dgvRec.CurrentRow.Index];
                        }

                        //アクティブチャプターを更新
                        cardData.SetActiveType(CardData.ActiveType.MovieRec, tripData);
                    }
                }

                //スクロールバー更新
                if (tabControl.SelectedTab == tabRec)
                {
                    dgvRec.updateScrollBar();
                }
                else if (tabControl.SelectedTab == tabChapter)
                {
                    dgvChapter.updateScrollBar();
                }
                else if (tabControl.SelectedTab == tabEvent)
                {
                    dgvEvent.updateScrollBar();
                }
                else if (tabControl.SelectedTab == tabSurveillance)
                {
                    dgvSurveillance.updateScrollBar();
                }
                else if (tabControl.SelectedTab == tabAdventure)
                {
                    dgvAdventure.updateScrollBar();
                }
            }
            catch (Exception ex)
            {
                Loggers logger = new Loggers();
                logger.Warn(string.Format("{0} {1}:{2}", Loggers.GetMethodName(), Properties.Resources.WARNING, ex.Message));
                logger.Debug(ex);
                MessageBox.Show(ex.Message, Properties.Resources.MessageBoxWarning, MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
            }
            finally
            {
                //ローディング状態を戻す
                isLoading = tabTmpIsLoading;
            }
        }

        /// <summary>
        /// Selecting fires before SelectedIndexChanged. It saves the current isLoading value and
        /// forces it to true, so handlers triggered by the tab switch skip their work.
        /// tabControl_SelectedIndexChanged restores the saved value in its finally block.
        /// </summary>
        private void tabControl_Selecting(object sender, TabControlCancelEventArgs e)
        {
            //tabコントロール変更前に設定しておく
            tabTmpIsLoading = isLoading;

            //変更ロック
            isLoading = true;
        }
        #endregion

        /// <summary>
        /// Custom painting applies only to the event grid's date column. It fills the background,
        /// draws a detect-type label at the bottom left of the cell in fontEventDetectType, then
        /// lets the grid paint everything except the background over it.
        /// </summary>
        private void dgvEvent_CellPainting(object sender, DataGridViewCellPaintingEventArgs e)
        {
            if (e.Graphics != null) {
                e.Graphics.TextRenderingHint = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
            }

            // The work is done only when background painting is requested, because this path
            // replaces the background step.
            if ((e.PaintParts & DataGridViewPaintParts.Background) == DataGridViewPaintParts.Background)
            {
                if (e.ColumnIndex >= 0 && e.RowIndex >= 0)
                {
                    if (dgvEvent.Columns[e.ColumnIndex].DataPropertyName == colEventDateString.ColumnName)
                    {
                        string detectTypeText;
                        // The row's bound DataRowView gives the MoveProtectInfo stored in the row.
                        // G and SW each have their own label, and every other status gets the NON
                        // label.
                        switch (((MoveProtectInfo)((DataRowView)dgvEvent.Rows[e.RowIndex].DataBoundItem).Row[colEventMoveProtectInfo]).Detect)
                        {
                            case MoveProtectInfo.DetectStatus.G:
                                detectTypeText = Properties.Resources.EVENT_LIST_TYPE_G;
                                break;

                            case MoveProtectInfo.DetectStatus.SW:
                                detectTypeText = Properties.Resources.EVENT_LIST_TYPE_SW;
                                break;

                            default:
                                detectTypeText = Properties.Resources.EVENT_LIST_TYPE_NON;
                                break;
                        }

                        //対象のセルの背景を書く
                        e.PaintBackground(e.CellBounds, (e.State & DataGridViewElementStates.Selected) != 0);
                        // The label sits 5 pixels in from the left and 5 pixels up from the
                        // bottom. For example, a cell with Bottom 140 and a measured text height
                        // of 12.4 (truncated to 12) gives y = 140 - 5 - 12 = 123.
                        PointF ptLT = new PointF(e.CellBounds.X + 5, e.CellBounds.Bottom - 5 - (int)e.Graphics.MeasureString(detectTypeText, fontEventDetectType).Height);
                        // The label uses the selection foreground colour only when the cell is
                        // selected and the selection background is being painted. Otherwise it
                        // uses the normal foreground colour.
                        if ((e.PaintParts & DataGridViewPaintParts.SelectionBackground) == DataGridViewPaintParts.SelectionBackground &&
                            (e.State & DataGridViewElementStates.Selected) == DataGridViewElementStates.Selected)
                        {
                            using (Brush brush = new SolidBrush(dgvEvent.DefaultCellStyle.SelectionForeColor))
                            {
                                e.Graphics.DrawString(detectTypeText, fontEventDetectType, brush, ptLT);
                            }
                        }
                        else
                        {
                            using (Brush brush = new SolidBrush(dgvEvent.DefaultCellStyle.ForeColor))
                            {
                                e.Graphics.DrawString(detectTypeText, fontEventDetectType, brush, ptLT);
                            }
                        }

                        //デフォルトの描画を書く
                        DataGridViewPaintParts paintFlag = e.PaintParts & ~DataGridViewPaintParts.Background;
                        e.Paint(e.ClipBounds, paintFlag);
                        e.Handled = true;
                    }
                }
            }
        }

        private void dgvSurveillance_CellPainting(object sender, DataGridViewCellPaintingEventArgs e)
        {
            
        }


        private void dgvAdventure_CellPainting(object sender, DataGridViewCellPaintingEventArgs e)
        {
            
        }


        /// <summary>
        /// GPSイメージ省略用
        /// </summary>
        private void pnlGps_Resize(object sender, EventArgs e)
        {
            // Centres the GPS picture horizontally and keeps its vertical position. For example, a
            // panel 200 wide with a picture 120 wide gives X = 40. A picture wider than the panel
            // gets a negative X and is cropped equally on both sides.
            Point loc = pctGps.Location;

            loc.X = (pnlGps.Width - pctGps.Width) / 2;

            pctGps.Location = loc;
        }

        /// <summary>
        /// Loads a recording into cardData and rebuilds the whole screen from it. It returns false
        /// if playback is active, if there are no trips, if the version check fails, or if the
        /// first row cannot be selected. isLoading is held true throughout and restored in finally,
        /// even on an early return. Exceptions are not caught here and pass to the caller.
        /// </summary>
        public bool ReadFile(string filePath)
        {
            bool tmpIsLoading = isLoading;
            isLoading = true;
            try
            {
                // This runs before anything is disposed, so the file that is open now stays
                // loaded.
                if (playMoviePanel.PlayStatus != CommonConst.PlayStatus.None)
                {
                    return false;
                }

                if (cardData != null)
                {
                    // The previous data is disposed before being replaced.
                    cardData.Dispose();
                }

                cardData = new CardData(filePath);

                //ファイルのチャプターデータがなければ終了
                if (cardData.TripList.Count == 0)
                {
                    MessageBox.Show(Properties.Resources.MessageBoxFileNotFound, Properties.Resources.MessageBoxWarning, MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1);
                    return false;
                }

                //ファイルバージョンチェック
                if (!CheckFileVersion(cardData.TripList[0].ChapterDataList[0]))
                {
                    //ファイル情報を削除
                    playMoviePanel.ClearContents(false);
                    MessageBox.Show(Properties.Resources.MessageBoxNotFileRead, Properties.Resources.MessageBoxWarning, MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1);
                    return false;
                }

                // With no rec trips, the surveillance tab is shown instead of the rec tab. The
                // first-row selection at the end of this method follows the same choice. The tab
                // handlers fired by this assignment run while isLoading is already true.
                if (cardData.TripList_Tab.Count == 0)
                {
                    tabControl.SelectedTab = tabSurveillance;
                }
                else
                {
                    tabControl.SelectedTab = tabRec;
                }

                //マップのズーム設定値を保存
                if (isMapZoomAndCenter)
                {
                    Properties.Settings.Default.iniMapCenterLat = webMapControl.GetCenterLat()?.ToString();
                    Properties.Settings.Default.iniMapCenterLng = webMapControl.GetCenterLng()?.ToString();
                    Properties.Settings.Default.iniMapZoom = webMapControl.GetZoom()?.ToString();
                    isMapZoomAndCenter = false;
                }

                //ボタン関係
                btnCut.Checked = false;

                //ファイル情報を削除
                playMoviePanel.ClearContents();

                //画面初期化
                UpdateGraphs(false);
                UpdateDateTimeLabel();

                webMapControl.RemovePolyLine();

                //カットポイントを初期化
                webMapControl.ClearZoomAndCenter();

                //リストビューの表示をクリア
                tblChapter.Rows.Clear();

                this.Refresh();

                //Mapイベントキーを削除
                tripTabMapKeyArray = null;

                //Mapイベントキーを削除
                advMapKeyArray = null;

                //アドベンチャー表示可否チェック
                if (cardData.TripList[0].TerminalType == TerminalType.WithoutCyro)
                {
                    dispMode = CommonConst.DispMode.Separate;
                }
                else
                {
                    dispMode = CommonConst.DispMode.AllInOne;
                }

                //画面UIの表示設定
                UpdateDispMode();

                //リストビューの表示更新
                UpdateEventList(cardData.MoveProtectList);
                // The event list and the surveillance list are both filled from the same
                // MoveProtectList.
                UpdateSurveillanceList(cardData.MoveProtectList);
                UpdateAdventureList(cardData.AdvTripList);
                UpdateRecList(cardData.TripList_Tab);

                //地図初期化待ち
                switch (webMapControl.CurrentMapState)
                {
                    case WebMapControl.MapState.None:
                        webMapControl.Reload();
                        break;
                }

                //地図記録ポイント描画
                CreateMapChapterPoint();

                //最初のセルをアクティブに設定
                if (cardData.TripList_Tab.Count == 0)
                {
                    if (!ChangeSurveillanceSelectRow(0))
                    {
                        return false;
                    }
                }
                else
                {
                    if (!ChangeRecSelectRow(0, 0))
                    {
                        return false;
                    }
                }
            }
            finally
            {
                //チャプター一覧の描画スキップを解除
                isLoading = tmpIsLoading;
            }

            return true;
        }

        /// <summary>
        /// Stops playback, clears the player, graphs, map overlays and every list table, disables
        /// the save and backup actions, and then disposes cardData. A full garbage collection runs
        /// at the end, after those references are released.
        /// </summary>
        public void CloseFile()
        {

            playMoviePanel.Stop();

            //ボタン関係
            btnCut.Checked = false;

            //再生情報を削除
            playMoviePanel.ClearContents(false);

            //画面初期化

            UpdateDateTimeLabel();
            UpdateGraphs(false);

            webMapControl.RemovePolyLine();
            webMapControl.RemoveMarkerAll();
            webMapControl.RemoveMyCar();


            btnSave.Enabled = false;

            //機能設定
            tsmiSaveAs.Enabled = false;
            tsmiBackupBackup.Enabled = false;

            //テーブル情報削除
            tblEvent.Rows.Clear();
            tblChapter.Rows.Clear();
            tblRec.Rows.Clear();
            tblSurveillance.Clear();
            tblAdventure.Rows.Clear();

            //Mapイベントキーを削除
            advMapKeyArray = null;

            isDispChapter_Adv = false;

            // The null check allows CloseFile to run before any file has been opened, which
            // happens when OpenFile calls it first.
            if (cardData != null)
            {
                cardData.Dispose();
                cardData = null;
            }

            UpdateDispMode();


            GC.Collect();
        }

        /// <summary>
        /// ストップウォッチの強制リセット及びメッセージ
        /// </summary>
        public bool LapResetAndMessage()
        {
            bool result = false;

            if (stopWatchDialog.Status == StopWatchStatus.Stop)
            {
                result = true;
            }
            else
            {
                isFullscreenClosing = false;
                DialogResult ret = MessageBox.Show(Properties.Resources.MessageBoxQuestionStopWatch, Properties.Resources.MessageBoxConfirmation, MessageBoxButtons.OKCancel, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2);
                isFullscreenClosing = true;

                if (ret == DialogResult.OK)
                {
                    stopWatchDialog.LapReset();
                    result = true;
                }
            }

            return result;
        }

        /// <summary>
        /// Asks for a source (PC file, card or backup), starting from the paths saved in settings.
        /// On OK it closes the current file, resolves and checks the path, enables saving only for
        /// a card, and reads the file. Playback starts only if the read succeeds and the panel's
        /// IsFilter is set. In every case, including cancel and failed checks, the finally block
        /// restores isLoading and hides the stopwatch when nothing is playing.
        /// </summary>
        private void OpenFile()
        {
            bool tmpIsLoading = isLoading;
            isLoading = true;
            try
            {
                using (MovieTypeSelectDialog movieTypeSelect = new MovieTypeSelectDialog())
                {
                    movieTypeSelect.DirPathCard = Properties.Settings.Default.pathDirCard;
                    movieTypeSelect.DirPathPC = Properties.Settings.Default.pathFilePC;
                    movieTypeSelect.DirPathBackup = Properties.Settings.Default.pathBackup;

                    movieTypeSelect.Location = btnOpenFile.PointToScreen(new Point(0, 0));
                    movieTypeSelect.MainForm = this;

                    if (movieTypeSelect.ShowDialog(this) == DialogResult.OK)
                    {
                        //停車中にファイルが開かれた場合を考慮して、クローズ処理を行う
                        CloseFile();

                        string filePath = string.Empty;

                        if (movieTypeSelect.SelectMovieType == MovieTypeSelectDialog.MovieType.PC)
                        {
                            // A PC choice is a single file. The path is saved to settings before
                            // its extension is checked. The extension must be MP4 or DAT.
                            filePath = movieTypeSelect.DirPathPC;
                            Properties.Settings.Default.pathFilePC = movieTypeSelect.DirPathPC;

                            if (!FileUtil.ExtensionEquals(filePath, FileUtil.EXTENSION_MP4) && !FileUtil.ExtensionEquals(filePath, FileUtil.EXTENSION_DAT))
                            {
                                MessageBox.Show(Properties.Resources.MessageBoxUnsupportFile, Properties.Resources.MessageBoxWarning, MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1);
                                return;
                            }
                        }
                        else if (movieTypeSelect.SelectMovieType == MovieTypeSelectDialog.MovieType.Card ||
                            movieTypeSelect.SelectMovieType == MovieTypeSelectDialog.MovieType.Backup)
                        {

                            // A card choice adds the fixed subdirectory to the chosen card folder
                            // and saves that folder to settings. A backup choice uses the selected
                            // backup path as it is. Either path must be an existing directory that
                            // GetMoveFiles finds at least one file in.
                            if (movieTypeSelect.SelectMovieType == MovieTypeSelectDialog.MovieType.Card)
                            {
                                filePath = FileUtil.CombinePath(movieTypeSelect.DirPathCard, CommonConst.DIR_PATH_CARD_SUBDIR);
                                Properties.Settings.Default.pathDirCard = movieTypeSelect.DirPathCard;
                            }
                            else if (movieTypeSelect.SelectMovieType == MovieTypeSelectDialog.MovieType.Backup)
                            {
                                filePath = movieTypeSelect.SelectBackupPath;
                            }

                            if (!Directory.Exists(filePath))
                            {
                                MessageBox.Show(Properties.Resources.MessageBoxFileNotFound, Properties.Resources.MessageBoxWarning, MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1);
                                return;
                            }

                            if (FileUtil.GetMoveFiles(filePath).Count == 0)
                            {
                                MessageBox.Show(Properties.Resources.MessageBoxFileNotFound, Properties.Resources.MessageBoxWarning, MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1);
                                return;
                            }
                        }
                        else
                        {
                            // Any other movie type returns here without reading anything.
                            return;
                        }

                        // Save, Save As and Backup are enabled only when the source is a card.
                        btnSave.Enabled = movieTypeSelect.SelectMovieType == MovieTypeSelectDialog.MovieType.Card;

                        //機能設定
                        tsmiSaveAs.Enabled = movieTypeSelect.SelectMovieType == MovieTypeSelectDialog.MovieType.Card;
                        tsmiBackupBackup.Enabled = movieTypeSelect.SelectMovieType == MovieTypeSelectDialog.MovieType.Card;

                        // A false result has already shown its own message or failed silently. The
                        // screen stays cleared by CloseFile.
                        if (ReadFile(filePath))
                        {
                            if (playMoviePanel.IsFilter)
                            {
                                //等倍再生
                                playMoviePanel.Play();
                            }
                        }
                    }
                }
            }
            finally
            {
                isLoading = tmpIsLoading;
                if (playMoviePanel.PlayStatus == CommonConst.PlayStatus.None)
                {
                    stopWatchDialog.Hide();
                }
            }
        }

        /// <summary>
        /// 画面UIの表示設定を行い、表示を更新する
        /// </summary>
        private void UpdateDispMode()
        {
            // Both display modes show the same panels. The speed and circle-chart panels follow
            // their saved settings. The docked map is restored from isMapVisible only when it is
            // not floating, and the event tab is added back if it is missing. Layout is suspended
            // around these changes so they are applied in one pass.
            this.SuspendLayout();

            switch (dispMode)
            {
                case CommonConst.DispMode.AllInOne:
                case CommonConst.DispMode.Separate:

                    btnGoogleEarth.Visible = true;
                    pnlRight.Visible = true;
                    pnlBottom.Visible = true;
                    pnlCenter.Visible = true;
                    pnlLineChart.Visible = true;
                    pnlSpeed.Visible = Properties.Settings.Default.dispSpeed;
                    pnlCircleChart.Visible = Properties.Settings.Default.dispCircleChart;
                    pnlGraphBottom.Visible = true;

                    pnlBottom.Text = string.Empty;

                    // While the map is in the floating dialog, pnlMap keeps whatever state the
                    // popup toggle gave it.
                    if (pnlMapMain.Parent != webMapForm)
                    {
                        pnlMap.Visible = isMapVisible;
                        webMapControl.Visible = isMapVisible;
                        pnlMapButton.Visible = !isMapVisible;
                    }

                    // The Contains check stops the event tab from being added a second time on
                    // later calls.
                    if (!tabControl.Contains(tabEvent))
                    {
                        tabControl.TabPages.Add(tabEvent);
                    }

                    break;
            }

            // The stopwatch dialog is given the same display mode, for every value of dispMode.
            stopWatchDialog.DispMode = dispMode;

            // Dock is set to None and then back to its original value, which makes the form lay
            // out pnlTop again when layout resumes.
            DockStyle tmpDock = pnlTop.Dock;

            pnlTop.Dock = DockStyle.None;
            pnlTop.Dock = tmpDock;

            this.ResumeLayout();
            this.Refresh();
        }
    }
}
