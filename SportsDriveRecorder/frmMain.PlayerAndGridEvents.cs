/*
 * Handles the main form's responses to the video player panel, the sensor line chart, the trip and
 * chapter grids and the map buttons. Player events refresh the graphs, the date label and the
 * stopwatch, keep the chapter grid's selection on the player's current chapter, and step to the
 * next or previous row of whichever list matches the play type. Grid selection changes call the
 * matching ChangeXSelectRow method, some also move the map's active marker, and trip and chapter
 * thumbnails are loaded lazily. The shared isLoading flag is raised while code drives selections
 * itself, and each grid handler returns early while it is set, so selection changes made by code
 * don't loop back into loading; isDispChapter_Adv records whether the chapter grid belongs to the
 * recording or the adventure trip list. Most handlers catch their own exceptions, log them and
 * show a warning box.
 */
using SportsDriveRecorder.Const;
using SportsDriveRecorder.Dialogs;
using SportsDriveRecorder.Types;
using SportsDriveRecorder.Util;
using System;
using System.Diagnostics;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DataLibrary.Db.Types;
using DataLibrary.Util;
using System.Data;
using SportsDriveRecorder.Controls;
using WebMapControl;

namespace SportsDriveRecorder
{
    public partial class frmMain : Form
    {
        #region エラーハンドリング

        /// <summary>
        /// Any click on the player area closes the fullscreen dialog if one is open; with no dialog
        /// open the click does nothing here.
        /// </summary>
        private void playMoviePanel_ClickPlayMoveArea(object sender, EventArgs e)
        {
            // 全画面を終了する
            if (dialogFullscreen != null)
            {
                dialogFullscreen.Close();
            }
        }

        /// <summary>
        /// Raised when the playback position changes. UpdateGraphs gets true only while the player
        /// is in Play status, and false for a paused or initial position; the date label and the
        /// stopwatch readout follow the same position.
        /// </summary>
        private void playMoviePanel_ValueChanged(object sender, EventArgs e)
        {
            try
            {
                if (playMoviePanel.PlayStatus == CommonConst.PlayStatus.Play)
                {
                    UpdateGraphs(true);
                }
                else
                {
                    UpdateGraphs(false);
                }

                UpdateDateTimeLabel();

                // ストップウォッチの表示を更新する
                // タイムスパンの引数には現在の位置の秒数を与える
                stopWatchDialog.CurrentSumFrameTimeSpan = playMoviePanel.Value;
            }
            catch (Exception ex)
            {
                // Logs the method name and message as a warning and the full exception at debug
                // level, then shows the message in a warning box; the handler then returns
                // normally, so the event source carries on.
                Loggers logger = new Loggers();
                logger.Warn(string.Format("{0} {1}:{2}", Loggers.GetMethodName(), Properties.Resources.WARNING, ex.Message));
                logger.Debug(ex);
                MessageBox.Show(ex.Message, Properties.Resources.MessageBoxWarning, MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
            }
        }

        /// <summary>
        /// Raised for position changes made by the user; unlike playMoviePanel_ValueChanged, it
        /// always passes false to UpdateGraphs, whatever the play status.
        /// </summary>
        private void playMoviePanel_UserValueChanged(object sender, EventArgs e)
        {
            try
            {
                UpdateGraphs(false);

                UpdateDateTimeLabel();

                // ストップウォッチの表示を更新する
                // タイムスパンの引数には現在の位置の秒数を与える
                stopWatchDialog.CurrentSumFrameTimeSpan = playMoviePanel.Value;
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
        /// Raised when the player switches to another chapter. The chart scale is reset, the title
        /// and display layout are refreshed, and the chapter grid's selection is moved to the
        /// player's index. isLoading is forced true for the duration and restored in finally, so
        /// the dgvChapter_SelectionChanged raised by selecting the row returns early instead of
        /// acting on it.
        /// </summary>
        private void playMoviePanel_IndexChanged(object sender, EventArgs e)
        {
            bool oldIsLoading = isLoading;
            isLoading = true;
            playMoviePanel.ResetScale();

            try
            { 
                UpdateFormTitle();

                //初めて地図ダイアログを開いた時、チャプタのIndex変更が地図表示後に発生する。
                //チャプタのIndex変更で発生する「対象位置ラベルの設定」が地図表示後に行われると表示されないので、
                //対象位置ラベルの設定が始まっていないなら再表示することで解消する。
                if (webMapControl.CurrentMapState == WebMapControl.MapState.None)
                {
                    webMapControl.Reload();
                }
                // The layout choice and grid sync are done only once the player has left Init
                // status.
                if (playMoviePanel.PlayStatus != CommonConst.PlayStatus.Init)
                {
                    // WithoutCyro terminals are shown with the views split; every other terminal type
                    // uses the combined layout.
                    if (playMoviePanel.CurrentPictureData.Video.TerminalType == TerminalType.WithoutCyro)
                    {
                        dispMode = CommonConst.DispMode.Separate;
                    }
                    else
                    {
                        dispMode = CommonConst.DispMode.AllInOne;
                    }
                    UpdateDispMode();

                    int currentIndex = playMoviePanel.CurrentIndex;
                    // The player index must fall inside the grid; for example, with 3 rows an
                    // index of 3 skips the sync.
                    if (dgvChapter.Rows.Count > currentIndex)
                    {
                        // The row is reselected only when needed, which avoids a redundant
                        // SelectionChanged and repaint when it is already selected.
                        if (!dgvChapter.Rows[currentIndex].Selected)
                        {
                            // Setting CurrentCell moves CurrentRow, which the selection handlers
                            // read; setting Selected alone would leave CurrentRow on the old row.
                            dgvChapter.CurrentCell = dgvChapter.Rows[currentIndex].Cells[0];
                            dgvChapter.Rows[currentIndex].Selected = true;
                            dgvChapter.Refresh();
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Loggers logger = new Loggers();
                logger.Warn(string.Format("{0} {1}:{2}", Loggers.GetMethodName(), Properties.Resources.WARNING, ex.Message));
                logger.Debug(ex);
                logger.Debug("dgvChapter.Rows.Count=" + dgvChapter.Rows.Count + ", playMoviePanel.CurrentIndex" + playMoviePanel.CurrentIndex);
                MessageBox.Show(ex.Message, Properties.Resources.MessageBoxWarning, MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
            }
            finally
            {
                isLoading = oldIsLoading;
            }
        }

        /// <summary>
        /// Steps to the next row of the list that matches the play type: Event, Surveillance and
        /// Adventure use their own grids, and any other play type uses the recording grid. Nothing
        /// happens on the last row; for example, with 5 rows and current index 4 the test 4 &lt; 4
        /// fails. isLoading is held true so that selection events raised by the change return
        /// early, and it is restored in finally.
        /// </summary>
        private void playMoviePanel_NextTrip(object sender, EventArgs e)
        {
            bool oldIsLoading = isLoading;
            isLoading = true;
            try
            { 
                if (playMoviePanel.PlayType == CommonConst.PlayType.Event)
                {
                    if (dgvEvent.CurrentRow.Index < dgvEvent.Rows.Count - 1)
                    {
                        // BeforeRowIndex records the row being left, and it is set before the
                        // change is made.
                        dgvEvent.BeforeRowIndex = dgvEvent.CurrentRow.Index;
                        ChangeEventSelectRow(dgvEvent.CurrentRow.Index + 1);
                    }
                }
                else if (playMoviePanel.PlayType == CommonConst.PlayType.Surveillance)
                {
                    if (dgvSurveillance.CurrentRow.Index < dgvSurveillance.Rows.Count - 1)
                    {
                        dgvSurveillance.BeforeRowIndex = dgvSurveillance.CurrentRow.Index;
                        ChangeSurveillanceSelectRow(dgvSurveillance.CurrentRow.Index + 1);
                    }
                }
                else if (playMoviePanel.PlayType == CommonConst.PlayType.Adventure)
                {
                    if (dgvAdventure.CurrentRow.Index < dgvAdventure.Rows.Count - 1)
                    {
                        dgvAdventure.BeforeRowIndex = dgvAdventure.CurrentRow.Index;
                        // The second argument is the chapter index, as dgvChapter_SelectionChanged
                        // passes the chosen chapter row there; 0 starts the new trip at its first
                        // chapter.
                        ChangeAdventureSelectRow(dgvAdventure.CurrentRow.Index + 1, 0);
                    }
                }
                else
                {
                    if (dgvRec.CurrentRow.Index < dgvRec.Rows.Count - 1)
                    {
                        dgvRec.BeforeRowIndex = dgvRec.CurrentRow.Index;
                        ChangeRecSelectRow(dgvRec.CurrentRow.Index + 1, 0);
                    }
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
                isLoading = oldIsLoading;
            }
        }

        /// <summary>
        /// Mirrors playMoviePanel_NextTrip but steps back one row; nothing happens on row 0.
        /// </summary>
        private void playMoviePanel_PrevTrip(object sender, EventArgs e)
        {
            bool oldIsLoading = isLoading;
            isLoading = true;
            try
            { 
                if (playMoviePanel.PlayType == CommonConst.PlayType.Event)
                {
                    if (dgvEvent.CurrentRow.Index > 0)
                    {
                        dgvEvent.BeforeRowIndex = dgvEvent.CurrentRow.Index;
                        ChangeEventSelectRow(dgvEvent.CurrentRow.Index - 1);
                    }
                }
                else if (playMoviePanel.PlayType == CommonConst.PlayType.Surveillance)
                {
                    if (dgvSurveillance.CurrentRow.Index > 0)
                    {
                        dgvSurveillance.BeforeRowIndex = dgvSurveillance.CurrentRow.Index;
                        ChangeSurveillanceSelectRow(dgvSurveillance.CurrentRow.Index - 1);
                    }
                }
                else if (playMoviePanel.PlayType == CommonConst.PlayType.Adventure)
                {
                    if (dgvAdventure.CurrentRow.Index > 0)
                    {
                        dgvAdventure.BeforeRowIndex = dgvAdventure.CurrentRow.Index;
                        ChangeAdventureSelectRow(dgvAdventure.CurrentRow.Index - 1, 0);
                    }
                }
                else
                {
                    if (dgvRec.CurrentRow.Index > 0)
                    {
                        dgvRec.BeforeRowIndex = dgvRec.CurrentRow.Index;
                        ChangeRecSelectRow(dgvRec.CurrentRow.Index - 1, 0);
                    }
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
                isLoading = oldIsLoading;
            }
        }

        /// <summary>
        /// Stops a running stopwatch at the current position and turns off frame selection, copying
        /// the new state to btnCut so the toggle button matches the player.
        /// </summary>
        private void playMoviePanel_ValuePlayFirstChanged(object sender, EventArgs e)
        {
            try
            {
                if (stopWatchDialog.Status == StopWatchStatus.Start)
                {
                    stopWatchDialog.Stop(playMoviePanel.Value);
                }
                if (playMoviePanel.SelectFrame)
                {
                    // コマ起こしが行われた場合は解除する
                    playMoviePanel.SelectFrame = false;
                    btnCut.Checked = playMoviePanel.SelectFrame;
                }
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
        /// The file is closed before the message box, so the form is already in its closed state
        /// while the user reads the notice.
        /// </summary>
        private void playMoviePanel_PlayMoveNotFound(object sender, EventArgs e)
        {
            try
            {
                CloseFile();

                MessageBox.Show(Properties.Resources.MessageBoxNotFileRead, Properties.Resources.MessageBoxWarning, MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
            }
            catch (Exception ex)
            {
                Loggers logger = new Loggers();
                logger.Warn(string.Format("{0} {1}:{2}", Loggers.GetMethodName(), Properties.Resources.WARNING, ex.Message));
                logger.Debug(ex);
                MessageBox.Show(ex.Message, Properties.Resources.MessageBoxWarning, MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
            }
        }

        #endregion エラーハンドリング

        #region lineChart

        /// <summary>
        /// Runs on each repaint. If a drag is still marked as active but the left button is no
        /// longer down, a synthetic left-button MouseUp finishes the drag so that the saved play
        /// status is applied.
        /// </summary>
        private void lineChart_Paint(object sender, PaintEventArgs e)
        {
            if (isMouseDown && (Control.MouseButtons & MouseButtons.Left) != MouseButtons.Left)
            {
                lineChart_MouseUp(sender, new MouseEventArgs(MouseButtons.Left, 1, 0, 0, 0));
            }
        }
        
        /// <summary>
        /// Starts a drag seek. It proceeds only for the left button, on an enabled chart, at a
        /// point that maps to a non-negative position, and with no drag already active. The status
        /// before the drag is kept in tmpPlayStatus so lineChart_MouseUp can resume playback, and
        /// the player is paused and moved to the clicked position.
        /// </summary>
        private void lineChart_MouseDown(object sender, MouseEventArgs e)
        {
            try
            {
                if (!lineChart.Enabled)
                {
                    return;
                }
                if (e.Button != MouseButtons.Left)
                {
                    return;
                }
                if (lineChart.GetLocationToX(e.Location) < 0)
                {
                    return ;
                }
                if (isMouseDown)
                {
                    return ;
                }

                tmpPlayStatus = playMoviePanel.PlayStatus;
                isMouseDown = true;
                int ret = lineChart.GetLocationToX(e.Location);
                if (ret >= 0)
                {
                    playMoviePanel.Pause();
                    playMoviePanel.Value = ret;
                    UpdateGraphs(false);
                }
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
        /// While a drag is active, each move pauses the player, seeks to the position from
        /// GetLocationToXMarume and repaints the chart. Moves that map to a negative value are
        /// ignored and leave the last position.
        /// </summary>
        private void lineChart_MouseMove(object sender, MouseEventArgs e)
        {
            try
            {
                if (!isMouseDown)
                {
                    return;
                }
                int ret = lineChart.GetLocationToXMarume(e.Location);
                if (ret >= 0)
                {
                    playMoviePanel.Pause();
                    playMoviePanel.Value = ret;
                    UpdateGraphs(false);
                    lineChart.Refresh();
                }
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
        /// Ends a drag. isMouseDown is cleared first, so a repeat call, such as the one from
        /// lineChart_Paint, returns at once.
        /// </summary>
        private void lineChart_MouseUp(object sender, MouseEventArgs e)
        {
            try
            {
                if (!isMouseDown)
                {
                    return;
                }
                isMouseDown = false;

                // Playback resumes only if it was playing when the drag began and the drag ended
                // before the end; for example, with EndValue 100 and Value 100 the player stays
                // paused. Pause and Init leave the player as the drag left it.
                switch (tmpPlayStatus)
                {
                    case CommonConst.PlayStatus.Play:
                        if (playMoviePanel.EndValue > playMoviePanel.Value)
                        {
                            playMoviePanel.Play();
                        }
                        break;
                    case CommonConst.PlayStatus.Pause:
                    case CommonConst.PlayStatus.Init:
                        break;
                    default:
                        break;
                }

                UpdateGraphs(false);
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
        /// Cycles the circle chart's full scale in steps of 0.5 through 0.5, 1.0 and so on up to
        /// 3.0, then wraps to 0.5: from 3.0 the sum 3.5 exceeds 3 and resets. A value off that
        /// grid, such as 2.7, goes to 3.2 and also wraps to 0.5. The new value is also written to
        /// the dispMaxG setting.
        /// </summary>
        private void btnMaxG_Click(object sender, EventArgs e)
        {
            try
            {
                double oldVal = circleChart.MaxG;
                double newVal = oldVal + 0.5;
                if (newVal > 3)
                {
                    newVal = 0.5;
                }

                Image img;
                Image pushedImg;
                // The images are fetched before anything is assigned, so if GetMaxGImage throws,
                // the chart, the button and the setting all keep the old value.
                GetMaxGImage(newVal, out img, out pushedImg);

                circleChart.MaxG = newVal;
                btnMaxG.Image = img;
                btnMaxG.ImagePushed = pushedImg;
                Properties.Settings.Default.dispMaxG = newVal;
            }
            catch (Exception ex)
            {
                Loggers logger = new Loggers();
                logger.Warn(string.Format("{0} {1}:{2}", Loggers.GetMethodName(), Properties.Resources.WARNING, ex.Message));
                logger.Debug(ex);
                MessageBox.Show(ex.Message, Properties.Resources.MessageBoxWarning, MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
            }
        }
        #endregion lineChart

        #region データグリッドビュー

        /// <summary>
        /// Loads the recording trip picked in dgvRec. isDispChapter_Adv is cleared so
        /// dgvChapter_SelectionChanged treats the chapter grid as belonging to the recording list.
        /// The thumbnail is fetched only while its cell is still DBNull, from the first chapter of
        /// the trip at the same index in cardData.TripList_Tab, so grid rows and that list must be
        /// in the same order.
        /// </summary>
        private void dgvRec_SelectionChanged(object sender, EventArgs e)
        {
            try
            {
                if (dgvRec.CurrentRow == null || dgvRec.CurrentCell == null)
                {
                    return;
                }

                // 無効な行が選択された場合はなにもしない
                int selectedIndex = dgvRec.CurrentRow.Index;
                if (selectedIndex < 0 || dgvRec.RowCount <= selectedIndex)
                {
                    return;
                }

                // While isLoading is set, a selection change made by code is ignored here.
                if (isLoading)
                {
                    // 再生中は何もしない
                    return;
                }

                isDispChapter_Adv = false;
                // The thumbnail step runs only when ChangeRecSelectRow reports success.
                if (ChangeRecSelectRow(selectedIndex, 0))
                {
                    DataRowView rowView = (DataRowView)dgvRec.CurrentRow.DataBoundItem;
                    if (rowView.Row[colRecThumb] is DBNull)
                    {
                        // A thumbnail failure, such as a trip with no chapters making First throw,
                        // is only logged at debug level and leaves the cell DBNull, so the next
                        // selection tries again.
                        try
                        {
                            string pathThumb = cardData.TripList_Tab[selectedIndex].ChapterDataList.First().GetPathThumbnail(true);
                            Image img = FileUtil.CreateImage(pathThumb);
                            rowView.Row[colRecThumb] = img;
                        }
                        catch (Exception ex)
                        {
                            new Loggers().Debug(ex);
                        }
                    }
                }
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
        /// Handles a chapter row chosen in dgvChapter. It proceeds only for MovieRec with
        /// isDispChapter_Adv false, or AdventureRec with it true; any other pairing returns. The
        /// chapter grid's row picks the chapter, and the owning trip grid's current row picks the
        /// trip.
        /// </summary>
        private void dgvChapter_SelectionChanged(object sender, EventArgs e)
        {
            bool oldIsLoading = isLoading;
            try
            {
                // cardData is null while Mono's grids raise SelectionChanged as the closed form is disposed
                if (dgvChapter.CurrentRow == null || dgvChapter.CurrentCell == null || cardData == null)
                {
                    return;
                }

                // 録画＿アドベンチャーリストソート中は何もしない
                if (cardData.DispActiveType == CardData.ActiveType.MovieRec)
                {
                    //何もしない
                }
                else if (cardData.DispActiveType == CardData.ActiveType.AdventureRec)
                {
                    //処理を止めない
                    //何もしない
                }
                else
                {
                    return;
                }

                // selectedIndex is the chapter row, and selectedDgvIndex is the trip row in the
                // grid that owns the chapter list.
                int selectedIndex = dgvChapter.CurrentRow.Index;
                int selectedDgvIndex = 0;
                if (cardData.DispActiveType == CardData.ActiveType.AdventureRec && isDispChapter_Adv)
                {
                    selectedDgvIndex = dgvAdventure.CurrentRow.Index;
                }
                else if (cardData.DispActiveType == CardData.ActiveType.MovieRec && !isDispChapter_Adv)
                {
                    selectedDgvIndex = dgvRec.CurrentRow.Index;
                }
                else
                {
                    return;
                }
                if (selectedIndex < 0 || dgvChapter.RowCount <= selectedIndex)
                {
                    return;
                }

                if (isLoading)
                {
                    // 再生中は何もしない
                    return;
                }
                // From here on, selection changes this handler causes itself are ignored by the
                // isLoading checks in the grid handlers.
                isLoading = true;

                // Map keys come from per-trip arrays indexed as [trip row][chapter row]; for
                // example, trip row 2 and chapter row 1 read element [2][1]. If either index lies
                // past the arrays, or a trip's array is null, mapKey stays null and is still
                // passed to ChangeActiveMarker.
                string mapKey = null;
                if (cardData.DispActiveType == CardData.ActiveType.AdventureRec && isDispChapter_Adv)
                {
                    // アドベンチャー表示タブの場合
                    if (advMapKeyArray != null && (selectedDgvIndex < advMapKeyArray.Count()))
                    {
                        if (advMapKeyArray[selectedDgvIndex] != null && (selectedIndex < advMapKeyArray[selectedDgvIndex].Count()))
                        {
                            mapKey = advMapKeyArray[selectedDgvIndex][selectedIndex];
                        }
                    }
                }
                else
                {
                    // 録画一覧タブの場合
                    if (tripTabMapKeyArray != null && (selectedDgvIndex < tripTabMapKeyArray.Count()))
                    {
                        if (tripTabMapKeyArray[selectedDgvIndex] != null && (selectedIndex < tripTabMapKeyArray[selectedDgvIndex].Count()))
                        {
                            mapKey = tripTabMapKeyArray[selectedDgvIndex][selectedIndex];
                        }
                    }
                }

                // マップを同チャプタIndexの位置へ変更
                webMapControl.ChangeActiveMarker(mapKey);

                DataRowView rowView = (DataRowView)dgvChapter.CurrentRow.DataBoundItem;
                // The ChapterData object itself is stored in a column of the bound row and is used
                // below to find its parent trip.
                ChapterData chapterData = (ChapterData)rowView.Row[colChapterChapterData];
                // As in the trip grids, an empty chapter thumbnail cell is tested against
                // DBNull.Value.
                if (rowView.Row[colChapterThumb] == DBNull.Value)
                {
                    try
                    {
                        string pathThumb = chapterData.GetPathThumbnail(true);
                        Image img = FileUtil.CreateImage(pathThumb);
                        rowView.Row[colChapterThumb] = img;
                    }
                    catch (Exception ex)
                    {
                        new Loggers().Debug(ex);
                    }
                }

                // 動画データの場合は、チャプタリストの描画更新が必要
                if (playMoviePanel.PlayType == CommonConst.PlayType.Movie || playMoviePanel.PlayType == CommonConst.PlayType.Adventure)
                {
                    // For Movie and Adventure play with chapters loaded, the handler only reports
                    // the chapter position through notifyTabInfo and returns without loading a
                    // trip.
                    if (playMoviePanel.ChapterDataList.Count > 0)
                    {
                        // タブ Cチャプタの再生位置を更新
                        notifyTabInfo(TABID_CHAPTER, selectedIndex);
                        // ストップウォッチ起動中またはフレーム起こし起動中の場合
                        if (stopWatchDialog.Status == StopWatchStatus.Start || playMoviePanel.SelectFrame)
                        {
                            // chapterDataが表しているチャプタへ移動する
                            int currentIndex = playMoviePanel.CurrentIndex;
                            if (dgvChapter.Rows.Count > currentIndex)
                            {
                                if (!dgvChapter.Rows[currentIndex].Selected)
                                {
                                    dgvChapter.CurrentCell = dgvChapter.Rows[currentIndex].Cells[0];
                                    dgvChapter.Rows[currentIndex].Selected = true;
                                    dgvChapter.Refresh();
                                }
                            }
                        }

                        return;
                    }
                }

                // 動画データではない場合はイベントデータ、録画データの切り替え
                // ※動画データの場合は、チャプタを選択した瞬間にチャプタの画像を表示させる

                if (cardData.DispActiveType == CardData.ActiveType.AdventureRec && isDispChapter_Adv)
                {
                    int parentIndex = cardData.AdvTripList.IndexOf(chapterData.Parent);
                    ChangeAdventureSelectRow(parentIndex, selectedIndex);
                }
                else
                {
                    int parentIndex = cardData.TripList_Tab.IndexOf(chapterData.Parent);
                    ChangeRecSelectRow(parentIndex, selectedIndex);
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
                // Every way out of the handler, the Movie and Adventure return included, restores
                // the value found on entry.
                isLoading = oldIsLoading;
            }
        }

        /// <summary>
        /// Event rows load through ChangeEventSelectRow. On success, the map marker key is the text
        /// of TABID_EVENT followed by the row index; for example, row 3 gives that text with 3
        /// appended. Unlike the recording and adventure grids, no key array is consulted.
        /// </summary>
        private void dgvEvent_SelectionChanged(object sender, EventArgs e)
        {
            try
            {
                if (dgvEvent.CurrentRow == null || dgvEvent.CurrentCell == null)
                {
                    return;
                }

                // 無効な行が選択された場合はなにもしない
                int selectedIndex = dgvEvent.CurrentRow.Index;
                if (selectedIndex < 0 || dgvEvent.RowCount <= selectedIndex)
                {
                    return;
                }

                if (isLoading)
                {
                    // 再生中は何もしない
                    return;
                }
                
                if (ChangeEventSelectRow(selectedIndex))
                {
                    string mapKey = string.Format("{0}{1}", TABID_EVENT, selectedIndex);
                    // マップを同インデックスの位置へ変更
                    webMapControl.ChangeActiveMarker(mapKey);

                    // イベントタブのサムネイル
                    object objThumb = ((DataRowView)dgvEvent.CurrentRow.DataBoundItem).Row[colEventThumb];
                }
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
        /// Follows the same flow as dgvEvent_SelectionChanged, using ChangeSurveillanceSelectRow
        /// and keys prefixed by TABID_SURVEILLANCE; like the event handler, it leaves
        /// isDispChapter_Adv unchanged.
        /// </summary>
        private void dgvSurveillance_SelectionChanged(object sender, EventArgs e)
        {
            try
            {
                if (dgvSurveillance.CurrentRow == null || dgvSurveillance.CurrentCell == null)
                {
                    return;
                }

                // 無効な行が選択された場合はなにもしない
                int selectedIndex = dgvSurveillance.CurrentRow.Index;
                if (selectedIndex < 0 || dgvSurveillance.RowCount <= selectedIndex)
                {
                    return;
                }

                if (isLoading)
                {
                    // 再生中は何もしない
                    return;
                }
                
                if (ChangeSurveillanceSelectRow(selectedIndex))
                {
                    string mapKey = string.Format("{0}{1}", TABID_SURVEILLANCE, selectedIndex);
                    // マップを同インデックスの位置へ変更
                    webMapControl.ChangeActiveMarker(mapKey);

                    // 駐車監視タブのサムネイル
                    object objThumb = ((DataRowView)dgvSurveillance.CurrentRow.DataBoundItem).Row[colSurveillanceThumb];
                }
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
        /// Loads the adventure trip picked in dgvAdventure. isDispChapter_Adv is set so
        /// dgvChapter_SelectionChanged reads trips from dgvAdventure and advMapKeyArray. The
        /// thumbnail is filled lazily from the first chapter of cardData.AdvTripList at the same
        /// index, and failures are logged only at debug level.
        /// </summary>
        private void dgvAdventure_SelectionChanged(object sender, EventArgs e)
        {
            try
            {
                if (dgvAdventure.CurrentRow == null || dgvAdventure.CurrentCell == null)
                {
                    return;
                }

                // 無効な行が選択された場合はなにもしない
                int selectedIndex = dgvAdventure.CurrentRow.Index;
                if (selectedIndex < 0 || dgvAdventure.RowCount <= selectedIndex)
                {
                    return;
                }
                if (isLoading)
                {
                    // 再生中は何もしない
                    return;
                }

                // The flag is set before ChangeAdventureSelectRow runs and stays set even if that
                // call returns false.
                isDispChapter_Adv = true;
                if (ChangeAdventureSelectRow(selectedIndex, 0))
                {
                    DataRowView rowView = (DataRowView)dgvAdventure.CurrentRow.DataBoundItem;
                    if (rowView.Row[colAdventureThumb] is DBNull)
                    {
                        try
                        {
                            string pathThumb = cardData.AdvTripList[selectedIndex].ChapterDataList.First().GetPathThumbnail(true);
                            Image img = FileUtil.CreateImage(pathThumb);
                            rowView.Row[colAdventureThumb] = img;
                        }
                        catch (Exception ex)
                        {
                            new Loggers().Debug(ex);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Loggers logger = new Loggers();
                logger.Warn(string.Format("{0} {1}:{2}", Loggers.GetMethodName(), Properties.Resources.WARNING, ex.Message));
                logger.Debug(ex);
                MessageBox.Show(ex.Message, Properties.Resources.MessageBoxWarning, MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
            }
        }
        #endregion データグリッドビュー

        #region 地図

        /// <summary>
        /// The map panel is either hosted in the separate webMapForm window or docked in this form,
        /// and the parent of pnlMapMain tells which. When it is detached, the window is shown; when
        /// it is docked, both the panel and the map control are made visible.
        /// </summary>
        private void btnMap_Click(object sender, EventArgs e)
        {
            try
            {
                if (pnlMapMain.Parent == webMapForm)
                {
                    webMapForm.Show();
                }
                else
                {
                    pnlMap.Visible = true;
                    webMapControl.Visible = true;
                }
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
        /// Hides the docked map only; when pnlMapMain sits in webMapForm, this button leaves that
        /// window as it is.
        /// </summary>
        private void btnMapHide_Click(object sender, EventArgs e)
        {
            try
            {
                if (pnlMapMain.Parent != webMapForm)
                {
                    webMapControl.Visible = false;
                    pnlMap.Visible = false;
                }
            }
            catch (Exception ex)
            {
                Loggers logger = new Loggers();
                logger.Warn(string.Format("{0} {1}:{2}", Loggers.GetMethodName(), Properties.Resources.WARNING, ex.Message));
                logger.Debug(ex);
                MessageBox.Show(ex.Message, Properties.Resources.MessageBoxWarning, MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
            }
        }

        #endregion 地図
    }
}
