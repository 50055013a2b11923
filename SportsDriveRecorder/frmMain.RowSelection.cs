/*
 * Switches playback between recordings picked in the main form's event, parking-surveillance and
 * adventure grids, and also handles frame capture, subtitle files and settings dialogs. Each
 * Change*SelectRow method first pauses playback. It then detaches Chapter_CreatedPictureData from
 * the chapters in TripList_Tab and empties the player, graphs and map. Next it loads the chapters
 * for the chosen row, checks that their files exist and that their format version matches, and
 * hands them to the player, map, stopwatch dialog and charts. Last, it re-attaches the handler to
 * the new chapters. The shared isSelectRowChanging flag blocks a nested switch while one is under
 * way, and isLoading is raised while a grid is put back on its previous row. GetSubtitlesText
 * builds the text used both by the still-image capture and by the ASS subtitle writer.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Imaging;
using System.Linq;
using System.Threading;
using System.Windows.Forms;

using SportsDriveRecorder.Const;
using SportsDriveRecorder.Dialogs;
using SportsDriveRecorder.Types;
using SportsDriveRecorder.Util;
using DbTypes = DataLibrary.Db.Types;
using Pictures = DataLibrary.Pictures;
using Loggers = DataLibrary.Util.Loggers;
using System.Text;
using System.IO;

namespace SportsDriveRecorder
{
    public partial class frmMain : Form
    {
        #region Private Method

        #region メイン画面

        #region イベントリスト一覧

        /// <summary>
        /// Switches playback to the event row at index. Returns true only when the row's chapters
        /// exist, pass the format check and have been loaded into the player, map and charts.
        /// Returns false with nothing changed when a switch is already under way for a row that is
        /// already selected. Returns false after moving the grid back when LapResetAndMessage
        /// returns false.
        /// </summary>
        private bool ChangeEventSelectRow(int index)
        {
            // A nested call for a row that is already selected, made while a switch is still in
            // progress, returns at once and touches nothing.
            if (this.dgvEvent.Rows[index].Selected && this.isSelectRowChanging)
            {
                return false;
            }

            // The flag is set before any step that can change the grid and is cleared in finally,
            // so it resets on every path out: early false returns, the final true and exceptions.
            this.isSelectRowChanging = true;
            try
            {
                // Playback is paused first and stays paused if the switch is refused or fails
                // further down.
                this.playMoviePanel.Pause();

                // On refusal the grid goes back to the row selected before. isLoading is raised
                // only around SelectBeforeRow and is then restored to its earlier value rather
                // than forced to false, so a switch made while loading keeps that state.
                if (!this.LapResetAndMessage())
                {
                    bool preIsLoading = this.isLoading;
                    this.isLoading = true;
                    this.dgvEvent.SelectBeforeRow();
                    this.isLoading = preIsLoading;
                    return false;
                }

                #region イベント ログ表の表示色を変更

                // When called for a row that is not yet selected, the method selects it itself:
                // CurrentCell moves the grid's current row there, Selected marks it and Invalidate
                // repaints the grid.
                if (!this.dgvEvent.Rows[index].Selected)
                {
                    this.dgvEvent.CurrentCell = this.dgvEvent.Rows[index].Cells[0];
                    this.dgvEvent.Rows[index].Selected = true;
                    this.dgvEvent.Invalidate();
                }

                #endregion

                // フレーム情報
                foreach (TripData dr in this.cardData.TripList_Tab)
                {
                    // The handler is detached from each chapter of every trip in TripList_Tab, not
                    // just from the chapters of the previous row. At the end it is attached again,
                    // but only to the new chapter list.
                    foreach (ChapterData cp in dr.ChapterDataList)
                    {
                        cp.CreatedPictureData -= this.Chapter_CreatedPictureData;
                    }
                }
                // Player, graphs, date label and map are all cleared before the new data is looked
                // up. On any later false return the screen therefore shows no recording rather
                // than the previous one.
                this.playMoviePanel.ClearContents();
                this.UpdateGraphs(false);
                this.UpdateDateTimeLabel();

                this.webMapControl.RemoveMyCar();
                this.webMapControl.RemovePolyLine();

                // A full garbage collection is forced after the previous contents are released and
                // before the new chapters' data is read.
                GC.Collect();

                // The grid row's DataBoundItem is a DataRowView, and the MoveProtectInfo object is
                // stored as a value in the colEventMoveProtectInfo column of the underlying row.
                Types.MoveProtectInfo mpInfo = (Types.MoveProtectInfo)((DataRowView)this.dgvEvent.Rows[index].DataBoundItem).Row[this.colEventMoveProtectInfo];

                List<ChapterData> chapterList;
                int eventSum;
                int startSum;
                int endSum;
                // GetEventChapter fills chapterList with the event's chapters. startSum and endSum
                // are passed on to DrawPolylineEvent; eventSum is not read in this method.
                this.cardData.GetEventChapter(mpInfo, out chapterList, out eventSum, out startSum, out endSum);

                // A null list is looped over as empty, so a null result falls through to the
                // null/empty test below. The first chapter whose MP4 file is missing ends the
                // switch through the not-found handler, before any format check.
                foreach (ChapterData chp in chapterList ?? new List<ChapterData>())
                {
                    if (!File.Exists(chp.PathMp4))
                    {
                        this.playMoviePanel_PlayMoveNotFound(this, EventArgs.Empty);
                        return false;
                    }
                }

                // A null or empty list, or any chapter whose video FileVersion differs from
                // ResTemplId.FILE_VERSION, clears the player with ClearContents(false) and shows
                // the read-failure warning.
                if (chapterList == null || chapterList.Count == 0
                    || !this.CheckFileVersion(chapterList))
                {
                    this.playMoviePanel.ClearContents(false);

                    MessageBox.Show(Properties.Resources.MessageBoxNotFileRead,
                        Properties.Resources.MessageBoxWarning, MessageBoxButtons.OK,
                        MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1);
                    return false;
                }

                // The active type is set before the player and charts receive cardData.
                this.cardData.SetActiveType(CardData.ActiveType.EventRec);

                // For event rows, the player gets the whole cardData together with this row's
                // MoveProtectInfo.
                this.playMoviePanel.SetContents(this.cardData, mpInfo);

                #region ファイル存在チェック

                // Existence is checked again after SetContents. A false return here leaves the
                // player holding the contents just set, but skips the map, the prev/next flags,
                // the charts and re-attaching the handler.
                foreach (ChapterData chp in chapterList)
                {
                    if (!File.Exists(chp.PathMp4))
                    {
                        return false;
                    }
                }

                #endregion

                // Draws this event's route on the map using the startSum and endSum from
                // GetEventChapter.
                this.DrawPolylineEvent(chapterList, startSum, endSum);

                #region 前の走行位置～次の走行位置の表示ON/OFF処理設定

                // The prev/next flags follow the row's position in the grid. With 5 rows, index 0
                // gives prev false and next true, and index 4 gives prev true and next false. A
                // single row gives both false.
                if (index > 0)
                {
                    this.playMoviePanel.IsPrevTrip = true;
                }
                else
                {
                    this.playMoviePanel.IsPrevTrip = false;
                }

                if (index < this.dgvEvent.Rows.Count - 1)
                {
                    this.playMoviePanel.IsNextTrip = true;
                }
                else
                {
                    this.playMoviePanel.IsNextTrip = false;
                }

                #endregion

                // Gメーターログ情報
                this.stopWatchDialog.SetContents(this.cardData, mpInfo);

                // 加速度グラフ情報
                this.lineChart.SetContents(this.cardData, mpInfo);

                // 衝撃検知感度
                this.circleChart.SetContents(this.cardData, mpInfo);

                // Gメーター描画
                this.UpdateGraphs(false);

                // 再生日時表示
                this.UpdateDateTimeLabel();

                // The handler is attached only after every view has its contents, and only to this
                // row's chapters, matching the detach loop above.
                foreach (ChapterData cp in chapterList)
                {
                    cp.CreatedPictureData += this.Chapter_CreatedPictureData;
                }
            }
            finally
            {
                this.isSelectRowChanging = false;
            }

            return true;
        }
        #endregion

        #region 駐車監視一覧
        /// <summary>
        /// Runs the same sequence as ChangeEventSelectRow for the parking-surveillance grid, with
        /// the same return rules. It reads colSurveillanceMoveProtectInfo and calls
        /// GetSurveillanceChapter instead of the event versions.
        /// </summary>
        private bool ChangeSurveillanceSelectRow(int index)
        {
            // Same re-entry guard as on the event path, here tested against dgvSurveillance.
            if (this.dgvSurveillance.Rows[index].Selected && this.isSelectRowChanging)
            {
                return false;
            }

            this.isSelectRowChanging = true;
            try
            {
                this.playMoviePanel.Pause();

                // A refused switch moves dgvSurveillance back to its earlier row while isLoading
                // is held true, then restores isLoading to its previous value.
                if (!this.LapResetAndMessage())
                {
                    bool preIsLoading = this.isLoading;
                    this.isLoading = true;
                    this.dgvSurveillance.SelectBeforeRow();
                    this.isLoading = preIsLoading;
                    return false;
                }

                #region 駐車監視 ログ表の表示色を変更

                if (!this.dgvSurveillance.Rows[index].Selected)
                {
                    this.dgvSurveillance.CurrentCell = this.dgvSurveillance.Rows[index].Cells[0];
                    this.dgvSurveillance.Rows[index].Selected = true;
                    this.dgvSurveillance.Invalidate();
                }

                #endregion

                // フレーム情報
                foreach (TripData dr in this.cardData.TripList_Tab)
                {
                    // Detaches from every chapter in TripList_Tab, the same list the event path
                    // uses, so a previous event selection is released here too.
                    foreach (ChapterData cp in dr.ChapterDataList)
                    {
                        cp.CreatedPictureData -= this.Chapter_CreatedPictureData;
                    }
                }
                this.playMoviePanel.ClearContents();
                this.UpdateGraphs(false);
                this.UpdateDateTimeLabel();

                this.webMapControl.RemoveMyCar();
                this.webMapControl.RemovePolyLine();

                GC.Collect();

                // The MoveProtectInfo comes from the colSurveillanceMoveProtectInfo column of the
                // row's bound DataRowView.
                Types.MoveProtectInfo mpInfo = (Types.MoveProtectInfo)((DataRowView)dgvSurveillance.Rows[index].DataBoundItem).Row[this.colSurveillanceMoveProtectInfo];
                List<ChapterData> chapterList;
                int eventSum;
                int startSum;
                int endSum;
                // GetSurveillanceChapter fills the same outputs as GetEventChapter; only startSum
                // and endSum are used below.
                this.cardData.GetSurveillanceChapter(mpInfo, out chapterList, out eventSum, out startSum, out endSum);

                foreach (ChapterData chp in chapterList ?? new List<ChapterData>())
                {
                    if (!File.Exists(chp.PathMp4))
                    {
                        this.playMoviePanel_PlayMoveNotFound(this, EventArgs.Empty);
                        return false;
                    }
                }

                if (chapterList == null || chapterList.Count == 0
                    || !this.CheckFileVersion(chapterList))
                {
                    this.playMoviePanel.ClearContents(false);

                    MessageBox.Show(Properties.Resources.MessageBoxNotFileRead,
                        Properties.Resources.MessageBoxWarning, MessageBoxButtons.OK,
                        MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1);
                    return false;
                }

                // Surveillance rows are loaded with ActiveType.EventRec, the same active type as
                // event rows.
                this.cardData.SetActiveType(CardData.ActiveType.EventRec);

                this.playMoviePanel.SetContents(this.cardData, mpInfo);

                #region ファイル存在チェック

                // This second existence check comes after SetContents, as on the event path.
                foreach (ChapterData chp in chapterList)
                {
                    if (!File.Exists(chp.PathMp4))
                    {
                        return false;
                    }
                }

                #endregion

                this.DrawPolylineEvent(chapterList, startSum, endSum);

                #region 前の走行位置～次の走行位置の表示ON/OFF処理設定

                if (index > 0)
                {
                    this.playMoviePanel.IsPrevTrip = true;
                }
                else
                {
                    this.playMoviePanel.IsPrevTrip = false;
                }

                // Next is enabled only when a row exists below index in dgvSurveillance.
                if (index < this.dgvSurveillance.Rows.Count - 1)
                {
                    this.playMoviePanel.IsNextTrip = true;
                }
                else
                {
                    this.playMoviePanel.IsNextTrip = false;
                }

                #endregion

                // Gメーターログ情報
                this.stopWatchDialog.SetContents(this.cardData, mpInfo);

                // 加速度グラフ情報
                this.lineChart.SetContents(this.cardData, mpInfo);

                // 衝撃検知感度
                this.circleChart.SetContents(this.cardData, mpInfo);

                // Gメーター描画
                this.UpdateGraphs(false);

                // 再生日時表示
                this.UpdateDateTimeLabel();

                // The handler is re-attached only to the surveillance chapters just loaded.
                foreach (ChapterData cp in chapterList)
                {
                    cp.CreatedPictureData += this.Chapter_CreatedPictureData;
                }
            }
            finally
            {
                this.isSelectRowChanging = false;
            }

            return true;
        }
        #endregion

        #region 冒険ログ一覧

        /// <summary>
        /// Switches to the adventure row at index and starts playback at chapter chpIndex of that
        /// trip. Unlike the other two paths, the trip is read straight from cardData.AdvTripList at
        /// the same index, so the grid rows and AdvTripList must hold the same trips in the same
        /// order. chpIndex must be a valid index into that trip's ChapterDataList.
        /// </summary>
        private bool ChangeAdventureSelectRow(int index, int chpIndex)
        {
            if (this.dgvAdventure.Rows[index].Selected && this.isSelectRowChanging)
            {
                return false;
            }

            this.isSelectRowChanging = true;
            try
            {
                this.playMoviePanel.Pause();

                // A refused switch puts dgvAdventure back on its earlier row and leaves the
                // chapter table untouched.
                if (!this.LapResetAndMessage())
                {
                    bool preIsLoading = this.isLoading;
                    this.isLoading = true;
                    this.dgvAdventure.SelectBeforeRow();
                    this.isLoading = preIsLoading;
                    return false;
                }

                #region 冒険ログ表の表示色を変更

                if (!this.dgvAdventure.Rows[index].Selected)
                {
                    this.dgvAdventure.CurrentCell = this.dgvAdventure.Rows[index].Cells[0];
                    this.dgvAdventure.Rows[index].Selected = true;
                    this.dgvAdventure.Invalidate();
                }

                #endregion

                // フレーム情報探索

                foreach (TripData dr in cardData.TripList_Tab)
                {
                    foreach (ChapterData cp in dr.ChapterDataList)
                    {
                        cp.CreatedPictureData -= this.Chapter_CreatedPictureData;
                    }
                }

                playMoviePanel.ClearContents();

                UpdateGraphs(false);
                UpdateDateTimeLabel();

                webMapControl.RemoveMyCar();
                webMapControl.RemovePolyLine();
                // The chapter table is emptied here and refilled by UpdateChapterList once the new
                // trip has passed its checks.
                tblChapter.Rows.Clear();

                GC.Collect();

                // The trip is read from AdvTripList by the grid index rather than from a
                // MoveProtectInfo stored in the row.
                TripData trip = cardData.AdvTripList[index];
                foreach (ChapterData cp in trip.ChapterDataList)
                {
                    // Every chapter of the trip must have its MP4 file; the first missing one ends
                    // the switch through the not-found handler.
                    if (!File.Exists(cp.PathMp4))
                    {
                        this.playMoviePanel_PlayMoveNotFound(this, EventArgs.Empty);
                        return false;
                    }
                }

                // The format version is tested only for the chapter at chpIndex, while the
                // existence check above covers every chapter of the trip.
                if (!this.CheckFileVersion(trip.ChapterDataList[chpIndex]))
                {
                    playMoviePanel.ClearContents(false);

                    MessageBox.Show(Properties.Resources.MessageBoxNotFileRead,
                        Properties.Resources.MessageBoxWarning, MessageBoxButtons.OK,
                        MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1);
                    return false;
                }

                // AdventureRec is set together with the trip before the player receives the card
                // data.
                cardData.SetActiveType(CardData.ActiveType.AdventureRec, trip);

                // The time span GetSumFrameTimeSpan returns for chapter chpIndex is passed to
                // SetContents as the playback position. notifyTabInfo below uses the same call to
                // move the player.
                int progressTimeSpan = PictureDataUtil.GetSumFrameTimeSpan(trip.ChapterDataList, chpIndex, 0);
                playMoviePanel.SetContents(this.cardData, trip.ChapterDataList, progressTimeSpan);

                #region ファイル存在チェック

                foreach (ChapterData chp in trip.ChapterDataList)
                {
                    if (!File.Exists(chp.PathMp4))
                    {
                        return false;
                    }
                }

                #endregion

                // Refills the chapter table cleared above for this trip, passing chpIndex as the
                // current chapter.
                UpdateChapterList(trip, chpIndex, true);

                // Adventure trips are drawn with DrawPolyline for the whole trip, instead of the
                // range-based DrawPolylineEvent.
                DrawPolyline(trip);

                #region 前の走行位置～次の走行位置の表示ON/OFF処理設定

                if (index > 0)
                {
                    playMoviePanel.IsPrevTrip = true;
                }
                else
                {
                    playMoviePanel.IsPrevTrip = false;
                }

                // Next is enabled only when a row exists below index in dgvAdventure.
                if (index < dgvAdventure.Rows.Count - 1)
                {
                    playMoviePanel.IsNextTrip = true;
                }
                else
                {
                    playMoviePanel.IsNextTrip = false;
                }

                #endregion

                // The stopwatch dialog and both charts receive the trip's chapter list directly,
                // not cardData with a MoveProtectInfo as on the event paths.
                stopWatchDialog.SetContents(trip.ChapterDataList);

                lineChart.SetContents(trip.ChapterDataList);
                circleChart.SetContents(trip.ChapterDataList);

                UpdateGraphs(false);
                UpdateDateTimeLabel();

                // The handler is attached to the adventure trip's chapters only.
                foreach (ChapterData cp in trip.ChapterDataList)
                {
                    cp.CreatedPictureData += this.Chapter_CreatedPictureData;
                }

                // Runs last, after the handlers are attached, and sets the player position for
                // chapter chpIndex.
                notifyTabInfo(TABID_CHAPTER, chpIndex);
            }
            finally
            {
                this.isSelectRowChanging = false;
            }

            return true;
        }
        #endregion

        /// <summary>
        /// Handles only the chapter tab id. For it, the player's Value is set to the time span
        /// GetSumFrameTimeSpan returns for chapter index of the player's current chapter list; any
        /// other tab id does nothing.
        /// </summary>
        private void notifyTabInfo(string tabId, int index)
        {
            if (tabId == TABID_CHAPTER)
            {
                this.playMoviePanel.Value = PictureDataUtil.GetSumFrameTimeSpan(this.playMoviePanel.ChapterDataList, index, 0);
            }
        }

        /// <summary>
        /// Saves the frame the player is showing to fileName as a JPEG, with the chosen subtitle
        /// items drawn along the bottom. The current image is first written as a BMP to a randomly
        /// named file in the temp folder and then loaded back as a new Bitmap, which is the image
        /// drawn on.
        /// </summary>
        private void SavePictureCapture(string fileName, bool chkDatetime, bool chkSpeed, bool chkAcceleration, bool chkPoint)
        {
            // The default is 18-point bold in the form's font family. The font is disposed at the
            // end, or just before it is replaced by the smaller one.
            Font font = new Font(this.Font.FontFamily, 18, FontStyle.Bold);
            Color color = Color.White;
            Color edging = Color.Black;

            // The frame at the player's current Value supplies the time, speed, G value and
            // position used in the text.
            Pictures.Types.VideoFrame frame = PictureDataUtil.GetCameraFrame(playMoviePanel.ChapterDataList, playMoviePanel.Value);
            string subt = this.GetSubtitlesText(frame, chkDatetime, chkSpeed, chkAcceleration, chkPoint);

            // Temp path is CommonConst.DIR_PATH_TMP plus a random name. This method does not
            // create the folder, so it must already exist here.
            string bmpFile = FileUtil.CombinePath(CommonConst.DIR_PATH_TMP, Path.GetRandomFileName());
            using (Bitmap currImage = playMoviePanel.GetCurrentOrgImage())
            {
                currImage.Save(bmpFile, ImageFormat.Bmp);
            }

            using (Bitmap image = new Bitmap(bmpFile))
            {
                using (Graphics g = Graphics.FromImage(image))
                {
                    g.TextRenderingHint = System.Drawing.Text.TextRenderingHint.AntiAlias;

                    if (!string.IsNullOrEmpty(subt))
                    {
                        // Images no wider than LONG_MODE_IMAGE_WIDTH get an 8-point font.
                        // CreateAssSubtitle applies the same width test to pick its smaller size.
                        if (image.Width <= LONG_MODE_IMAGE_WIDTH)
                        {
                            font.Dispose();
                            font = new Font(this.Font.FontFamily, 8, FontStyle.Bold);
                        }

                        // The text is measured with wrapping at the image width, so text that
                        // wraps onto more lines makes the block taller and moves it up. The bottom
                        // of the text sits 10 pixels above the image's lower edge.
                        SizeF size = g.MeasureString(subt, font, image.Width, StringFormat.GenericDefault);
                        using (Brush solidBrush = new SolidBrush(color))
                        {
                            using (Brush addBrush = new SolidBrush(edging))
                            {
                                PointF subPoint = new PointF(0, image.Height - size.Height - 10);
                                // Outline effect: the text is drawn four times in black, shifted
                                // one pixel left, right, up and down, and then once in white on
                                // top at the exact position.
                                g.DrawString(subt, font, addBrush, new RectangleF(subPoint.X - 1, subPoint.Y, size.Width, size.Height), StringFormat.GenericDefault);
                                g.DrawString(subt, font, addBrush, new RectangleF(subPoint.X + 1, subPoint.Y, size.Width, size.Height), StringFormat.GenericDefault);
                                g.DrawString(subt, font, addBrush, new RectangleF(subPoint.X, subPoint.Y - 1, size.Width, size.Height), StringFormat.GenericDefault);
                                g.DrawString(subt, font, addBrush, new RectangleF(subPoint.X, subPoint.Y + 1, size.Width, size.Height), StringFormat.GenericDefault);
                                g.DrawString(subt, font, solidBrush, new RectangleF(subPoint, size), StringFormat.GenericDefault);
                            }
                        }
                    }
                }
                // The JPEG is written whether or not text was drawn; an empty subt saves the frame
                // as it is.
                image.Save(fileName, ImageFormat.Jpeg);
            }
            font.Dispose();
        }

        /// <summary>
        /// Writes an ASS subtitle file for chapter chp and returns its path. The file has a random
        /// name with the .ass extension, under the program's temp folder. PlayResX and
        /// PlayResY are set to the video's own size, so the font sizes are in video pixels: 24, or
        /// 13 for narrow video.
        /// </summary>
        private string CreateAssSubtitle(ChapterData chp, bool chkDatetime, bool chkSpeed, bool chkAcceleration, bool chkPoint)
        {
            string retPath = string.Empty;

            // 字幕内容作成
            StringBuilder sb = new StringBuilder();
            // The size comes from playMoviePanel.OriginalSize, not from chp, so the video loaded
            // in the player sets both the script resolution and the font size.
            int fontSize = 24;
            if (this.playMoviePanel.OriginalSize.Width <= LONG_MODE_IMAGE_WIDTH)
            {
                fontSize = 13;
            }
            sb.AppendLine("[Script Info]");
            sb.AppendLine("ScriptType: v4.00+");
            sb.AppendLine("Collisions: Normal");
            sb.AppendLine("ScaledBorderAndShadow: Yes");
            sb.AppendLine("PlayResX: " + this.playMoviePanel.OriginalSize.Width.ToString());
            sb.AppendLine("PlayResY: " + this.playMoviePanel.OriginalSize.Height.ToString());
            // Header fields follow the ASS v4+ script layout; PlayResX and PlayResY above come
            // from the same OriginalSize as the font size.
            sb.AppendLine("Timer: 100.0000");
            sb.AppendLine("WrapStyle: 0");
            sb.AppendLine();
            sb.AppendLine("[V4+ Styles]");
            sb.AppendLine("Format: Name, Fontname, Fontsize, PrimaryColour, SecondaryColour, OutlineColour, BackColour, Bold, Italic, Underline, StrikeOut, ScaleX, ScaleY, Spacing, Angle, BorderStyle, Outline, Shadow, Alignment, MarginL, MarginR, MarginV, Encoding");
            // Values map by position to the Format line above. Fontsize is fontSize, Bold is -1,
            // BorderStyle 1, Outline 2, Shadow 0, Alignment 1 and all three margins 0. In ASS, -1
            // means true and Alignment 1 puts text at the bottom left.
            sb.Append("Style: Default,")
                .Append("MS UI Gothic,")
                .Append(fontSize.ToString() + ",")
                .Append("&H00f8ffff,")
                .Append("&H0000ffff,")
                .Append("&H00000000,")
                .Append("&H00000000,")
                .Append("-1,")
                .Append("0,")
                .Append("0,")
                .Append("0,")
                .Append("100,")
                .Append("100,")
                .Append("0,")
                .Append("0.00,")
                .Append("1,")
                .Append("2,")
                .Append("0,")
                .Append("1,")
                .Append("0,")
                .Append("0,")
                .Append("0,")
                .Append("128")
                .AppendLine();
            sb.AppendLine();
            sb.AppendLine("[Events]");
            sb.AppendLine("Format: Layer, Start, End, Style, Actor, MarginL, MarginR, MarginV, Effect, Text");

            // Reads the camera frames of the chapter's picture data. Each key's movie time stamp
            // is then computed and used as milliseconds.
            var frameData = chp.GetPictureData(true).Video.GetCameraFrames(0);
            // -1 means no earlier time stamp has been seen yet.
            int before = -1;

            // Each dialogue line shows the text of the frame at curr, but spans from the previous
            // time stamp up to curr. For example, stamps 0, 1000 and 2000 give two lines:
            // 0:00:00.00 to 0:00:01.00 with the second frame's text, and 0:00:01.00 to 0:00:02.00
            // with the third frame's text. A frame whose stamp is not greater than before is
            // skipped and before keeps its value.
            foreach (int key in frameData.Keys)
            {
                Pictures.Types.VideoFrame data = frameData[key];

                int curr = (int)PictureDataUtil.GetMovieTimeStamp(chp.GetPictureData(true), key);
                if (before == -1)
                {
                    // 1回目はスキップ
                    before = curr;
                }
                else if (before < curr)
                {
                    TimeSpan start = new TimeSpan(0, 0, 0, 0, before);
                    TimeSpan end = new TimeSpan(0, 0, 0, 0, curr);

                    // Times use the ASS h:mm:ss.cc form, with centiseconds from Milliseconds / 10.
                    // For example, 83456 ms gives 0:01:23.45. Margins are written as 0000.
                    sb.AppendLine(string.Format("Dialogue: 0,{0},{1},Default,,0000,0000,0000,,{2}",
                        string.Format("{0:0}:{1:00}:{2:00}.{3:00}", (int)start.TotalHours, start.Minutes, start.Seconds, start.Milliseconds / 10),
                        string.Format("{0:0}:{1:00}:{2:00}.{3:00}", (int)end.TotalHours, end.Minutes, end.Seconds, end.Milliseconds / 10),
                        this.GetSubtitlesText(data, chkDatetime, chkSpeed, chkAcceleration, chkPoint)));

                    before = curr;
                }
            }

            // The program's own temp folder: CommonApplicationData is /usr/share under Mono, which only root may write.
            string tmpDir = CommonConst.DIR_PATH_TMP;
            // The temp folder is created if missing before the file name is built.
            if (!Directory.Exists(tmpDir))
            {
                Directory.CreateDirectory(tmpDir);
            }
            retPath = FileUtil.CombinePath(tmpDir, Path.GetRandomFileName());
            // Path.GetRandomFileName returns a name with its own extension, which ChangeExtension
            // replaces with .ass.
            retPath = Path.ChangeExtension(retPath, "ass");

            // Encoding.UTF8 makes the writer put a byte order mark at the start of the file.
            using (StreamWriter sw = new StreamWriter(retPath, false, Encoding.UTF8))
            {
                sw.Write(sb.ToString());
            }

            return retPath;
        }


        /// <summary>
        /// Builds one line of subtitle text from frame for the chosen items, in this fixed order:
        /// time, speed, acceleration, position. Each item starts with two spaces and a localized
        /// label followed by a full-width colon. With no item chosen the result is an empty string,
        /// which SavePictureCapture treats as nothing to draw.
        /// </summary>
        private string GetSubtitlesText(Pictures.Types.VideoFrame frame, bool chkDatetime, bool chkSpeed, bool chkAcceleration, bool chkPoint)
        {
            string subt = string.Empty;
            if (chkDatetime)
            {
                // Time is formatted with the form's dateFormat and dateTimeCultureInfo.
                subt += string.Format("  {0}：", Properties.Resources.SubtitlesTime) + frame.Time.ToString(this.dateFormat, this.dateTimeCultureInfo);
            }

            if (chkSpeed)
            {
                // The unit depends on the speedMeter field: Speed with [km/h] for KM, and SpeedMPH
                // with [MPH] for any other value.
                if (speedMeter == DbTypes.SpeedMeterType.KM)
                {
                    subt += string.Format("  {0}：", Properties.Resources.SubtitlesSpeed) + frame.Speed.ToString() + "[km/h]";
                }
                else
                {
                    subt += string.Format("  {0}：", Properties.Resources.SubtitlesSpeed) + frame.SpeedMPH.ToString() + "[MPH]";
                }
            }

            if (chkAcceleration)
            {
                // The G value is printed with three decimals, e.g. 0.25 becomes 0.250[G].
                subt += string.Format("  {0}：", Properties.Resources.SubtitlesAcceleration) + frame.GValue.ToString("0.000") + "[G]";
            }

            if (chkPoint)
            {
                // Latitude and longitude are each converted by KmlUtil.ConvS2D with 6 as the
                // second argument and printed to six decimals.
                double lat = KmlUtil.ConvS2D(frame.Latitude, 6);
                double lng = KmlUtil.ConvS2D(frame.Longitude, 6);
                subt += string.Format("  {0}：", Properties.Resources.SubtitlesLatitude) + lat.ToString("0.000000") +
                            string.Format("  {0}：", Properties.Resources.SubtitlesLongitude) + lng.ToString("0.000000");
            }

            return subt;
        }

        /// <summary>
        /// Lets the user pick a removable drive, reads the setting file from it and opens the
        /// configuration dialog. The chosen folder is stored in pathDirSetting only when the config
        /// dialog returns OK. The method returns without changes when no removable drive is found
        /// or the drive dialog is not confirmed with OK.
        /// </summary>
        private void EditSetting()
        {
            using (CardDriveSelectDialog frm = new CardDriveSelectDialog())
            {
                if (frm.GetRemovableDrives().Length == 0)
                {
                    MessageBox.Show(Properties.Resources.MessageBoxNotFindDrive,
                        Properties.Resources.MessageBoxWarning, MessageBoxButtons.OK,
                        MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1);
                    return;
                }
                // The drive dialog starts at the last stored folder and opens at the screen
                // position of the settings button's top-left corner.
                frm.DirPathCard = SportsDriveRecorder.Properties.Settings.Default.pathDirSetting;
                frm.Location = this.btnSetting.PointToScreen(new Point(0, 0));

                if (frm.ShowDialog(this) != DialogResult.OK)
                {
                    return;
                }

                string pathSetting = FileUtil.CombinePath(frm.DirPathCard, CommonConst.FILE_NAME_SETTING_READ);

                try
                {
                    SettingInfo settingInfo = null;
                    // A missing file still leads to the config dialog with SettingInfo null; only
                    // an exception skips the dialog.
                    if (!File.Exists(pathSetting))
                    {
                        MessageBox.Show(Properties.Resources.MessageBoxUnableReadSetup,
                            Properties.Resources.MessageBoxWarning, MessageBoxButtons.OK,
                            MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1);
                    }
                    else
                    {
                        settingInfo = new SettingInfo();
                        settingInfo.Load_SETINF(pathSetting);

                        // The file counts as readable only if its FileInfoData matches that of a new
                        // SettingInfo. Otherwise settingInfo is set to null, and the settings
                        // dialog still opens.
                        if (settingInfo.FileInfoData == null
                            || !settingInfo.FileInfoData.SequenceEqual(new SettingInfo().FileInfoData))
                        {
                            settingInfo = null;
                            MessageBox.Show(Properties.Resources.MessageBoxUnableReadSetup,
                            Properties.Resources.MessageBoxWarning, MessageBoxButtons.OK,
                            MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1);
                        }
                    }
                    using (ConfigDialog cfgFrm = new ConfigDialog())
                    {
                        cfgFrm.DefaultDirPath = frm.DirPathCard;
                        cfgFrm.SettingInfo = settingInfo;

                        if (cfgFrm.ShowDialog(this) == DialogResult.OK)
                        {
                            SportsDriveRecorder.Properties.Settings.Default.pathDirSetting = frm.DirPathCard;
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Any exception from reading the file or from the config dialog is logged as a
                    // warning with its message and at debug level in full, and then the
                    // read-failure message is shown.
                    Loggers logger = new Loggers();
                    logger.Warn(string.Format("{0} {1}:{2}", Loggers.GetMethodName(), Properties.Resources.WARNING, ex.Message));
                    logger.Debug(ex);
                    MessageBox.Show(Properties.Resources.MessageBoxUnableReadSetup,
                        Properties.Resources.MessageBoxWarning, MessageBoxButtons.OK,
                        MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1);
                }
            }
        }

        /// <summary>
        /// Shows the model selection dialog for path at the settings button's screen position. The
        /// dialog is disposed before its result is returned.
        /// </summary>
        private DialogResult ShowConfigModelSelectDialog(string path)
        {
            DialogResult dialogResult = DialogResult.None;
            using (ConfigModelSelectDialog form = new ConfigModelSelectDialog())
            {
                form.DirPathSetting = path;
                form.Location = this.btnSetting.PointToScreen(new Point(0, 0));
                dialogResult = form.ShowDialog(this);
            }
            return dialogResult;
        }

        /// <summary>
        /// チャプターリストのファイル形式チェック
        /// </summary>
        private bool CheckFileVersion(List<ChapterData> chpList)
        {
            // Every chapter must carry FILE_VERSION, and the first mismatch returns false. An
            // empty list returns true; the event and surveillance paths test for an empty list
            // separately.
            foreach (ChapterData chp in chpList)
            {
                string fileVersion = chp.GetPictureData(true).Video.FileVersion;
                if (ResTemplId.FILE_VERSION != fileVersion)
                {
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// Single-chapter form of the same test, used by the adventure path for the chapter at
        /// chpIndex.
        /// </summary>
        private bool CheckFileVersion(ChapterData chp)
        {
            string fileVersion = chp.GetPictureData(true).Video.FileVersion;
            if (ResTemplId.FILE_VERSION != fileVersion)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Picks the button images for a maximum G setting. Only the exact values 0.5, 1.0, 1.5,
        /// 2.0, 2.5 and 3.0 have their own images. Any other value keeps button_default and leaves
        /// imgPushed null, so callers must handle a null pushed image. The exact == tests hold for
        /// these values because each is a multiple of one half and is stored exactly as a double.
        /// </summary>
        private static void GetMaxGImage(double maxG, out System.Drawing.Image imgDefault, out System.Drawing.Image imgPushed)
        {
            imgDefault = Properties.Resources.button_default;
            imgPushed = null;

            if (maxG == 0.5)
            {
                imgDefault = Properties.Resources.button_05g;
                imgPushed = Properties.Resources.button_05g_click;
            }
            else if (maxG == 1.0)
            {
                imgDefault = Properties.Resources.button_10g;
                imgPushed = Properties.Resources.button_10g_click;
            }
            else if (maxG == 1.5)
            {
                imgDefault = Properties.Resources.button_15g;
                imgPushed = Properties.Resources.button_15g_click;
            }
            else if (maxG == 2.0)
            {
                imgDefault = Properties.Resources.button_20g;
                imgPushed = Properties.Resources.button_20g_click;
            }
            else if (maxG == 2.5)
            {
                imgDefault = Properties.Resources.button_25g;
                imgPushed = Properties.Resources.button_25g_click;
            }
            else if (maxG == 3.0)
            {
                imgDefault = Properties.Resources.button_30g;
                imgPushed = Properties.Resources.button_30g_click;
            }
        }

        /// <summary>
        /// 次の冒険ログ選択処理
        /// </summary>
        /// <returns>次の冒険ログのDataGridViewの位置</returns>
        private int GetBackAdventureIndex()
        {
            // Scans the rows after the current one and returns the offset i from the current row,
            // not an absolute row index, or -1 if none qualifies. For example, current row 3, rows
            // 4 and 5 share a file with the playing chapters, and row 6 does not and begins its
            // own list: the result is 3.
            int ret = -1;
            for (int i = 1; this.dgvAdventure.CurrentRow.Index + i < this.dgvAdventure.Rows.Count; i++)
            {
                bool isSame = false;
                // tblAdventure is indexed by the grid's row index, so the grid must list the
                // table's rows in their table order.
                AdvMoveProtectInfo nextInfo = (AdvMoveProtectInfo)this.tblAdventure.Rows[this.dgvAdventure.CurrentRow.Index + i][this.colAdventureMoveProtectInfo];

                // Rows whose file is among the chapters in the player belong to the current
                // playback and are passed over.
                foreach (ChapterData chp in this.playMoviePanel.ChapterDataList)
                {
                    if (chp.EqualsFileName(nextInfo.FileName))
                    {
                        isSame = true;
                        break;
                    }
                }

                if (!isSame)
                {
                    List<ChapterData> nextChapterList;
                    int advSum, startSum, endSum;
                    this.cardData.GetAdventureChapter(nextInfo, out nextChapterList, out advSum, out startSum, out endSum);

                    // A row counts only if the chapter list built for it starts with that row's
                    // own file, which passes over rows whose file is not the first chapter of its
                    // list. Element 0 is read without a check, so GetAdventureChapter must return
                    // a non-empty list here.
                    if (nextChapterList[0].EqualsFileName(nextInfo.FileName))
                    {
                        ret = i;
                        break;
                    }
                }
            }

            return ret;
        }

        /// <summary>
        /// 前の冒険ログ選択処理
        /// </summary>
        /// <returns>前の冒険ログのDataGridViewの位置</returns>
        private int GetFrontAdventureIndex()
        {
            // Mirror of GetBackAdventureIndex that scans upward. For example, current row 3, row 2
            // shares a file with the playing chapters, and row 1 begins its own list: the result
            // is 2. It returns -1 when nothing above qualifies.
            int ret = -1;
            for (int i = 1; this.dgvAdventure.CurrentRow.Index - i >= 0; i++)
            {
                bool isSame = false;
                // Reads tblAdventure at the grid index minus i, with the same ordering requirement
                // as the downward scan.
                AdvMoveProtectInfo prevInfo = (AdvMoveProtectInfo)this.tblAdventure.Rows[this.dgvAdventure.CurrentRow.Index - i][this.colAdventureMoveProtectInfo];

                foreach (ChapterData chp in this.playMoviePanel.ChapterDataList)
                {
                    if (chp.EqualsFileName(prevInfo.FileName))
                    {
                        isSame = true;
                        break;
                    }
                }

                if (!isSame)
                {
                    List<ChapterData> prevChapterList;
                    int advSum, startSum, endSum;
                    this.cardData.GetAdventureChapter(prevInfo, out prevChapterList, out advSum, out startSum, out endSum);

                    // As in the downward scan, only a row whose file heads its own chapter list is
                    // accepted.
                    if (prevChapterList[0].EqualsFileName(prevInfo.FileName))
                    {
                        ret = i;
                        break;
                    }
                }
            }

            return ret;
        }

        /// <summary>
        /// Opens the viewer settings dialog with the current language, date format, time zone,
        /// summer time and speed unit. OK or Ignore copies the dialog's values back into the form's
        /// fields. OK also sets isRestart and closes the form, while Ignore keeps the values
        /// without closing. The dispViewerSettings flag is cleared once the dialog has closed,
        /// whatever the result.
        /// </summary>
        private void DispViewerSettings()
        {
            try
            {
                this.playMoviePanel.Pause();

                #region 現在ビューワー起動中かどうか確認

                // WaitOne(0) does not wait. If the mutex cannot be taken, a message naming the
                // application title is shown and the method returns. The mutex is released in the
                // inner finally only on the path where it was acquired here.
                if (!this.mutex.WaitOne(0, false))
                {
                    MessageBox.Show(string.Format(Properties.Resources.MessageBoxSettingMutex, CommonConst.APP_TITLE),
                        Properties.Resources.MessageBoxWarning, MessageBoxButtons.OK,
                        MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1);
                    return;
                }

                #endregion

                try
                {
                    using (ViewerSettingDialog dialog = new ViewerSettingDialog())
                    {
                        dialog.Language = this.settingLanguage;
                        dialog.DateFormat = this.settingDateFormat;
                        dialog.TimeZone = this.settingTimeZone;
                        dialog.SummerTime = this.settingSummerTime;
                        dialog.SpeedMeter = this.settingSpeedMeter;
                        dialog.Location = this.btnOpenFile.PointToScreen(new Point(0, 0));
                        dialog.MainForm = this;

                        DialogResult result = dialog.ShowDialog(this);

                        // Cleared whatever the dialog returned, so the setting reads false after
                        // any viewer settings dialog has been shown.
                        if (Properties.Settings.Default.dispViewerSettings)
                        {
                            Properties.Settings.Default.dispViewerSettings = false;
                        }

                        if (result == DialogResult.OK ||
                            result == DialogResult.Ignore)
                        {
                            this.settingLanguage = dialog.Language;
                            this.settingDateFormat = dialog.DateFormat;
                            this.settingTimeZone = dialog.TimeZone;
                            this.settingSummerTime = dialog.SummerTime;
                            this.settingSpeedMeter = dialog.SpeedMeter;

                            if (result == DialogResult.OK)
                            {
                                // isRestart is set before Close is called.
                                this.isRestart = true;
                                this.Close();
                            }
                        }
                    }
                }
                finally
                {
                    this.mutex.ReleaseMutex();
                }
            }
            catch (Exception ex)
            {
                // Any exception, including one from WaitOne or ReleaseMutex, is logged and its
                // message shown in a warning box.
                Loggers logger = new Loggers();
                logger.Warn(string.Format("{0} {1}:{2}", Loggers.GetMethodName(), Properties.Resources.WARNING, ex.Message));
                logger.Debug(ex);

                MessageBox.Show(ex.Message,
                    Properties.Resources.MessageBoxWarning, MessageBoxButtons.OK,
                    MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1);
            }
        }
        #endregion

        #endregion
    }
}
