/*
 * Refreshes the main form's display from the state of playMoviePanel and cardData: the speed
 * meters, charts, GPS icon and car position on the web map, the top buttons, the date-time label,
 * the window title, and the recording, chapter, event, surveillance and adventure lists with their
 * map markers and polylines. ChangeRecSelectRow is the main path shown here. It pauses playback,
 * clears the panel, charts and map, and loads the chosen trip into playMoviePanel. It then calls
 * UpdateChapterList, DrawPolyline, UpdateGraphs and UpdateDateTimeLabel in turn. The list updaters
 * fill DataTables, hook thumbnail events, then call the matching CreateMap*Point method, and the
 * isMapZoomAndCenter flag is shared so the saved zoom is applied only until it is set.
 */
using System;
using System.IO;
using System.Collections.Generic;
using System.Drawing;
using System.Data;
using System.Linq;
using System.Windows.Forms;

using SportsDriveRecorder.Const;
using SportsDriveRecorder.Entity;
using SportsDriveRecorder.Properties;
using SportsDriveRecorder.Types;
using SportsDriveRecorder.Util;

using DataLibrary;
using DataLibrary.Db.Types;
using DataLibrary.Pictures.Types;
using DataLibrary.Util;
using DataLibrary.MemoryCard;

using SportsDriveRecorder.Dialogs;
using SportsDriveRecorder.Controls;
using WebMapControl;

namespace SportsDriveRecorder
{
	/// <summary>
	/// メイン画面
	/// </summary>
	public partial class frmMain : Form
	{
		//================================================================================
		// メソッド
		//================================================================================
		#region UpdateGraphs
		/// <summary>
		/// グラフの更新処理
		/// </summary>
		/// <param name="isSpeedMeterAnimation">スピードメーター アニメーションするかどうか</param>
		private void UpdateGraphs(bool isSpeedMeterAnimation)
		{
			// With no picture data loaded, the charts and all four meters are cleared and the GPS
			// icon is set to off. Returning here matters because every lookup below dereferences
			// CurrentPictureData.
			if (playMoviePanel.CurrentPictureData == null)
			{
				// The cast on null picks the SetContents overload that takes a List<ChapterData>.
				this.lineChart.SetContents((List<ChapterData>)null);
				this.circleChart.SetContents((List<ChapterData>)null);

				this.sMeterAnalog.ClearContents();
				this.sMeterDigital.ClearContents();
				this.sMeterMPHAnalog.ClearContents();
				this.sMeterMPHDigital.ClearContents();
				this.pctGps.Image = Resources.parts_gps_off;
				return;
			}

			// 車カメラのデータを取得
			VideoFrame car = PictureDataUtil.GetCameraFrame(playMoviePanel.ChapterDataList, playMoviePanel.Value);

			// GPSの位置を中心にする為、車カメラのフレームデータを探す。
			VideoFrame carFrame = null;
			// Finds the latest camera-0 frame whose key is not after CurrentFrame and whose
			// IsFrameEnable is set, so the map shows the last valid position reached so far. For
			// example, with enabled keys 0, 100 and 200 and CurrentFrame 150, key 100 is chosen.
			// Any exception leaves carFrame null, and the fallbacks below take over.
			try
			{
				// 位置情報があり、開始位置よりもフレームタイムスタンプが小さいフレームデータのリストを取得
				List<int> tsListPointEnable = playMoviePanel.CurrentPictureData.Video.GetCameraFrames(0)
					.Where(info => info.Key <= playMoviePanel.CurrentFrame && info.Value.Ex.IsFrameEnable)
					.Select(info => info.Key)
					.ToList();
				// フレームデータの最大値（timestamp）を取得して、該当位置情報を取得する。
				if (tsListPointEnable.Count > 0)
				{
					// The frame list is indexed by its timestamp key, so Max() gives the newest
					// qualifying frame.
					carFrame = playMoviePanel.CurrentPictureData.Video.GetCameraFrames(0)[tsListPointEnable.Max()];
				}
			}
			catch (Exception)
			{
				//何もしない
			}

			// A location of (0,0) stands for "no position" throughout this method. The icon and
			// isGps keep these defaults unless the current frame supplies coordinates.
			Location location = new Location(0, 0);
			IconId icon = IconId.MAP_MY;
			bool isGps = false;
			if (carFrame != null)
			{
				// A frame is used only when at least one coordinate is nonzero; a frame with both
				// coordinates at zero counts as missing.
				if ((carFrame.Longitude != 0) || (carFrame.Latitude != 0))
				{
					location.Longitude = carFrame.Longitude;
					location.Latitude = carFrame.Latitude;
					icon = carFrame.Ex.Direction;
					isGps = carFrame.GPS;
				}
			}

			//位置情報が無かった場合には前のチャプターから探す
			if (location.Longitude == 0 && location.Latitude == 0)
			{

				//現在のChapterの前はループ
				for(ChapterData prev = playMoviePanel.CurrentChapterData.PrevChapterData; prev != null;  prev = prev.PrevChapterData)
				{
					// Walks back through PrevChapterData and takes each chapter's camera-0 frame
					// at its FrameTimeSpan. Chapters whose picture data is not loaded (null) are
					// skipped. Only the position is copied here, so the icon and the GPS flag keep
					// their defaults.
					PictureData prevPic = prev.GetPictureData(false);
					if (prevPic != null)
					{
						VideoFrame prevFrame = prevPic.Video.GetCameraFrames(0, prev.FrameTimeSpan, true);
						if ((prevFrame.Longitude != 0) || (prevFrame.Latitude != 0))
						{
							location.Longitude = prevFrame.Longitude;
							location.Latitude = prevFrame.Latitude;
							break;
						}
					}
				}
			}

			//位置情報が無かった場合には該当チャプターファイルを検索する。
			if (location.Longitude == 0 && location.Latitude == 0)
			{
				// Last fallback, scanning every chapter from the start of the list. It uses the
				// chapter's VrecMoveManagerInfo position when present; otherwise it loads the
				// picture data with GetPictureData(true) and reads the first camera-0 frame. The
				// first nonzero pair wins.
				foreach (ChapterData c in playMoviePanel.ChapterDataList)
				{
					Int32 lo = 0;
					Int32 la = 0;
					VrecMoveManagerInfo vrec = c.VrecMoveManagerInfo;
					if (vrec == null)
					{
						VideoFrame vf = c.GetPictureData(true).Video.GetCameraFrames(0,0, false);
							lo = vf.Longitude;
						la = vf.Latitude;
					}
					else
					{
						lo = vrec.Longitude;
						la = vrec.Latitude;
					}

					if ((lo != 0) || (la != 0))
					{
						location.Longitude = lo;
						location.Latitude = la;
						break;
					}
				}
			}

			//再生中の位置情報を表示しマップを再描画します
			if (location.Longitude != 0 || location.Latitude != 0)
			{
				// Positions are held as integers and converted with KmlUtil.ConvS2D(…, 6) before
				// they reach the map.
				double lat = KmlUtil.ConvS2D(location.Latitude, 6);
				double lon = KmlUtil.ConvS2D(location.Longitude, 6);

				webMapControl.DrawMyCar(lat, lon, icon, isGps);
				// The saved zoom is set only while isMapZoomAndCenter is false. After that, calls
				// only move the car marker and leave the zoom as it is.
				if (!this.isMapZoomAndCenter)
				{
					webMapControl.SetZoom(Settings.Default.iniMapZoom);
					this.isMapZoomAndCenter = true;
				}
			}

			// スピードメーターの設定
			if (playMoviePanel.IsSettingRatePlay)
			{
				// Only the meter pair that matches the speedMeter unit receives the frame; the
				// other pair keeps whatever it last showed. Animation is passed through only when
				// IsSettingRatePlay is true and is forced off otherwise.
				if (speedMeter == SpeedMeterType.KM)
				{
					this.sMeterAnalog.SetContents(car, isSpeedMeterAnimation);
					this.sMeterDigital.SetContents(car, isSpeedMeterAnimation);
				}
				else
				{
					this.sMeterMPHAnalog.SetContents(car, isSpeedMeterAnimation);
					this.sMeterMPHDigital.SetContents(car, isSpeedMeterAnimation);
				}
			}
			else
			{
				if (speedMeter == SpeedMeterType.KM)
				{
					this.sMeterAnalog.SetContents(car, false);
					this.sMeterDigital.SetContents(car, false);
				}
				else
				{
					this.sMeterMPHAnalog.SetContents(car, false);
					this.sMeterMPHDigital.SetContents(car, false);
				}
			}

			//マーカーの再描画
			this.lineChart.Value = playMoviePanel.Value;
			// The circle chart also gets PlayStatus along with the marker value.
			this.circleChart.SetMarkerValue(playMoviePanel.Value, playMoviePanel.PlayStatus);

			//GPSタイプの入力
			if (car.GPS)
			{
				// The GPS icon follows the frame at the current play position, not the frame used
				// above to place the map marker.
				this.pctGps.Image = Resources.parts_gps_on;
			}
			else
			{
				this.pctGps.Image = Resources.parts_gps_off;
			}
		}
		#endregion

		#region UpdateTopButtons
		/// <summary>
		/// 上部の各ボタン処理
		/// </summary>
		private void UpdateTopButtons()
		{
			// With no filter, only the settings and open-file buttons are enabled.
			switch (playMoviePanel.IsFilter)
			{
				case false:
					this.btnSetting.Enabled = true;
					this.btnCut.Enabled = false;
					this.btnSnapShot.Enabled = false;
					this.btnOpenFile.Enabled = true;
					this.btnZoom.Enabled = false;
					this.btnStopWatch.Enabled = false;
					this.btnGoogleEarth.Enabled = false;
					this.btnFullScreen.Enabled = false;
					break;
				case true:
					// With a filter, only Pause, Play and Error enable the playback tools. Cut and
					// snapshot are disabled while zoom is checked, and zoom is disabled while cut
					// is checked, so the two modes exclude each other.
					switch (playMoviePanel.PlayStatus)
					{
						case (CommonConst.PlayStatus.None):
						case (CommonConst.PlayStatus.Stop):
							this.btnSetting.Enabled = true;
							this.btnCut.Enabled = false;
							this.btnSnapShot.Enabled = false;
							this.btnOpenFile.Enabled = true;
							this.btnZoom.Enabled = false;
							this.btnStopWatch.Enabled = false;
							this.btnGoogleEarth.Enabled = false;
							this.btnFullScreen.Enabled = false;
							break;
						case (CommonConst.PlayStatus.Pause):
						case (CommonConst.PlayStatus.Play):
						case (CommonConst.PlayStatus.Error):
							this.btnSetting.Enabled = true;
							if (btnZoom.Checked)
							{
								this.btnCut.Enabled = false;
								this.btnSnapShot.Enabled = false;
							}
							else
							{
								this.btnCut.Enabled = true;
								this.btnSnapShot.Enabled = true;
							}
							this.btnOpenFile.Enabled = true;
							this.btnZoom.Enabled = !btnCut.Checked;
							this.btnStopWatch.Enabled = true;
							this.btnGoogleEarth.Enabled = true;
							this.btnFullScreen.Enabled = true;
							break;
					}
					break;
			}
			// This assignment runs after the zoom enable above has read btnCut.Checked. That read
			// therefore sees the checked state from before this call.
			btnCut.Checked = playMoviePanel.SelectFrame;
		}
		#endregion

		#region UpdateDateTimeLabel
		/// <summary>
		/// 時刻ラベルの更新処理
		/// </summary>
		private void UpdateDateTimeLabel()
		{
			switch (playMoviePanel.PlayStatus)
			{
				case (CommonConst.PlayStatus.None):
				case (CommonConst.PlayStatus.Stop):
					// The no-data text is looked up by the saved date format setting, cast to
					// DateFormatType.
					this.lblDateTime.Text = DateFormatTypeUtil.NoDataDateFormatList[(DateFormatType)Settings.Default.iniDateFormat];
					break;
				default:

					if (playMoviePanel.SelectFrame)
					{
						// During frame selection the label shows a range: the time of the frame at
						// SelectStartSumFrameTS in dateFormat, then " ～ ", then
						// playMoviePanel.ToString() for the current position.
						string s = PictureDataUtil.GetCameraFrame(playMoviePanel.ChapterDataList, playMoviePanel.SelectStartSumFrameTS).Time.ToString(this.dateFormat, this.dateTimeCultureInfo);
						s += " ～ ";
						s += playMoviePanel.ToString();
						this.lblDateTime.Text = s;
					}
					else
					{
						this.lblDateTime.Text = playMoviePanel.ToString();
					}
					break;
			}
		}
		#endregion

		#region UpdateFormTitle
		/// <summary>
		/// タイトルの更新処理
		/// </summary>
		private void UpdateFormTitle()
		{
			// None and Stop show the default title. Any other status picks the movie or event
			// format by PlayType and fills it with the current chapter's PathMp4.
			switch (playMoviePanel.PlayStatus)
			{
				case (CommonConst.PlayStatus.None):
				case (CommonConst.PlayStatus.Stop):
					this.Text = CommonConst.FMT_FORM_TITLE_DEFAULT;
					break;
				default:
					string fmt;
					if (playMoviePanel.PlayType == CommonConst.PlayType.Movie)
					{
						fmt = CommonConst.FMT_FORM_TITLE_MOVIE;
					}
					else
					{
						fmt = CommonConst.FMT_FORM_TITLE_EVENT;
					}
					this.Text = string.Format(fmt, playMoviePanel.CurrentChapterData.PathMp4);
					break;
			}
		}
		#endregion

		#region DrawPolyline
		/// <summary>
		/// Polylineの描画
		/// </summary>
		private void DrawPolyline(TripData trip)
		{
			// Adds every enabled frame with a nonzero position, chapter by chapter, to the map
			// polyline, then draws it once. A chapter whose picture data is not loaded ends the
			// loop, so later chapters are not added even if theirs are loaded.
			foreach (ChapterData chapter in trip.ChapterDataList)
			{
				PictureData pic = chapter.GetPictureData(false);

				//nullなら写真がないので終わり
				if (pic == null)
				{
					break;
				}

				//位置の取得
				VideoFrame[] vfs = KmlUtil.getVideoFrames(pic);

				//位置情報を取得
				if (vfs != null)
				{
					foreach (VideoFrame v in vfs)
					{
						//フレーム設定
						if (v.Ex.IsFrameEnable)
						{
							if ((v.Longitude != 0) || (v.Latitude != 0))
							{
								double lon = KmlUtil.ConvS2D(v.Longitude, 6);
								double lat = KmlUtil.ConvS2D(v.Latitude, 6);

								webMapControl.AddPolyPoint(lat, lon);
							}
						}
					}
				}
			}

			// Drawing runs even when no points were added.
			webMapControl.DrawPolyline();
		}

		/// <summary>
		/// Like DrawPolyline, but over the span from startSTS to endSTS across chpList. Only the
		/// zero-position filter applies here; there is no IsFrameEnable check.
		/// </summary>
		private void DrawPolylineEvent(List<ChapterData> chpList,int startSTS,int endSTS)
		{

			//位置情報を取得
			VideoFrame[] vfs = KmlUtil.getVideoFrames(chpList, startSTS, endSTS);
			if (vfs != null)
			{
				foreach (VideoFrame v in vfs)
				{
					if ((v.Longitude != 0) || (v.Latitude != 0))
					{
						double lon = KmlUtil.ConvS2D(v.Longitude, 6);
						double lat = KmlUtil.ConvS2D(v.Latitude, 6);

						webMapControl.AddPolyPoint(lat, lon);
					}
				}
			}
			webMapControl.DrawPolyline();
		}
		#endregion

		#region UpdateRecList
		/// <summary>
		/// REC（録画リスト）の更新
		/// </summary>
		/// <param name="tripList">TripDataのリスト</param>
		private void UpdateRecList(List<TripData> tripList)
		{
			// The table is cleared first, so a null list leaves it empty. Each trip gives one row
			// dated by its first chapter's StartTime, and First() throws on a trip with no
			// chapters.
			this.tblRec.Rows.Clear();

			if (tripList != null)
			{
				// DataTableに情報を設定
				foreach (TripData trip in tripList)
				{
					ChapterData first = trip.ChapterDataList.First();
					DateTime d = first.StartTime;

					DataRow row = this.tblRec.NewRow();
					row[this.colRecDateString] = d.ToString(this.tabDateFormat, this.dateTimeCultureInfo);

					this.tblRec.Rows.Add(row);

					// When a thumbnail path already exists, the handler is called directly so the
					// row gets its image without waiting for CreatedThumbnail.
					first.CreatedThumbnail += new ChapterData.CreatedThumbnailHandler(this.Chapter_CreatedRecThumbnail);

					if (!string.IsNullOrEmpty(first.GetPathThumbnail(false)))
					{
						this.Chapter_CreatedRecThumbnail(first, new EventArgs());
					}
				}
			}
		}
		#endregion

		#region UpdateChapterList
		/// <summary>
		/// 該当録画の動画ファイルリストを更新する
		/// </summary>
		/// <param name="trip">TripData</param>
		/// <param name="selectIndex">選択したインデックス</param>
		/// <param name="isAdventure">アドベンチャーかどうか</param>
		private void UpdateChapterList(TripData trip, int selectIndex, bool isAdventure)
		{
			// tblChapter is not cleared here; ChangeRecSelectRow clears it before calling,
			// otherwise rows would pile up.
			if (trip != null)
			{
				// DataTableに情報を設定
				foreach (ChapterData chapter in trip.ChapterDataList)
				{
					DateTime d;

					if (!isAdventure)
					{
						d = chapter.StartTime;
					}
					else
					{
						// In adventure mode, only the trip's first chapter is dated by
						// StartAdvTime; every other chapter uses StartTime.
						if (chapter.Equals(trip.ChapterDataList.First()))
						{
							d = chapter.StartAdvTime;
						}
						else
						{
							d = chapter.StartTime;
						}
					}

					// 行追加
					// テーブル追加
					DataRow row = this.tblChapter.NewRow();
					row[this.colChapterDateString] = d.ToString(this.tabDateFormat, this.dateTimeCultureInfo);
					row[this.colChapterChapterData] = chapter;
					this.tblChapter.Rows.Add(row);

					chapter.CreatedThumbnail += new ChapterData.CreatedThumbnailHandler(this.Chapter_CreatedChapterThumbnail);

					if (!string.IsNullOrEmpty(chapter.GetPathThumbnail(false)))
					{
						this.Chapter_CreatedChapterThumbnail(chapter, new EventArgs());
					}
				}

				// 一覧の行を再Selectionする
				if (!dgvChapter.Rows[selectIndex].Selected)
				{
					// CurrentCell is set before Selected for the row at selectIndex. selectIndex
					// must be a valid row index, or the indexer above throws.
					this.dgvChapter.CurrentCell = this.dgvChapter.Rows[selectIndex].Cells[0];
					this.dgvChapter.Rows[selectIndex].Selected = true;
					this.dgvChapter.Invalidate();
				}
			}
		}
		#endregion

		#region UpdateEventList
		/// <summary>
		/// イベントリストの更新
		/// </summary>
		/// <param name="mpiList">MoveProtectInfoのリスト</param>
		private void UpdateEventList(List<MoveProtectInfo> mpiList)
		{
			// Old event markers and rows are removed before rebuilding. Entries with Detect equal
			// to SURV are left for UpdateSurveillanceList, and entries for which cardData finds no
			// event chapter data get no row.
			this.webMapControl.RemoveMarker(MarkerType.EVENT);
			this.tblEvent.Rows.Clear();

			// DataTableに情報を設定
			if (mpiList != null)
			{
				foreach (MoveProtectInfo mpi in mpiList)
				{
					if (mpi.Detect != MoveProtectInfo.DetectStatus.SURV)
					{
						if (cardData.GetEventChapterData(mpi) != null)
						{
							DataRow row = this.tblEvent.NewRow();
							row[this.colEventDateString] = mpi.DateTime.ToString(this.tabDateFormat, this.dateTimeCultureInfo);
							row[this.colEventMoveProtectInfo] = mpi;
							this.tblEvent.Rows.Add(row);

							// Removing the handler before adding it keeps exactly one subscription
							// to this method, however many rows or calls there are.
							this.cardData.CreatedProtectThumbnail -= new CardData.CreatedProtectThumbnailHandler(this.cardData_CreatedProtectThumbnail);
							this.cardData.CreatedProtectThumbnail += new CardData.CreatedProtectThumbnailHandler(this.cardData_CreatedProtectThumbnail);
							if (!string.IsNullOrEmpty(mpi.PathThumbnail))
							{
								this.cardData_CreatedProtectThumbnail(mpi, new EventArgs());
							}
						}
					}
				}
			}

			// CreateMapEventPoint reads the markers back through dgvEvent's bound rows, so it
			// depends on the grid reflecting the rows just added to tblEvent.
			CreateMapEventPoint();
		}

		/// <summary>
		/// サーベイランスリストの更新
		/// </summary>
		/// <param name="mpiList">MoveProtectInfoのリスト</param>
		private void UpdateSurveillanceList(List<MoveProtectInfo> mpiList)
		{
			// Mirrors UpdateEventList, but keeps only entries whose Detect is SURV.
			this.webMapControl.RemoveMarker(MarkerType.SURVEILLANCE);
			this.tblSurveillance.Rows.Clear();

			// DataTableに情報を設定
			if (mpiList != null)
			{
				foreach (MoveProtectInfo mpi in mpiList)
				{
					if (mpi.Detect == MoveProtectInfo.DetectStatus.SURV)
					{
						if (cardData.GetEventChapterData(mpi) != null)
						{
							DataRow row = this.tblSurveillance.NewRow();
							row[this.colSurveillanceDateString] = mpi.DateTime.ToString(this.tabDateFormat, this.dateTimeCultureInfo);
							row[this.colSurveillanceMoveProtectInfo] = mpi;
							this.tblSurveillance.Rows.Add(row);

							this.cardData.CreatedSurveillanceThumbnail -= new CardData.CreatedSurveillanceThumbnailHandler(this.cardData_CreatedSurveillanceThumbnail);
							this.cardData.CreatedSurveillanceThumbnail += new CardData.CreatedSurveillanceThumbnailHandler(this.cardData_CreatedSurveillanceThumbnail);
							if (!string.IsNullOrEmpty(mpi.PathThumbnail))
							{
								this.cardData_CreatedSurveillanceThumbnail(mpi, new EventArgs());
							}
						}
					}
				}
			}
			CreateMapSurveillancePoint();
		}

		/// <summary>
		/// アドベンチャーリストの更新
		/// </summary>
		/// <param name="ampiList">AdvMoveProtectInfoのリスト</param>
		private void UpdateAdventureList(List<AdvMoveProtectInfo> ampiList)
		{
			// Rows come from ampiList. CreateMapAdventurePoint, however, builds its markers from
			// cardData.AdvTripList, not from these rows.
			this.webMapControl.RemoveMarker(MarkerType.ADVENTURE);
			this.tblAdventure.Rows.Clear();

			// DataTableに情報を設定
			if (ampiList != null)
			{
				foreach (AdvMoveProtectInfo ampi in ampiList)
				{
					if (cardData.GetAdventureChapterData(ampi) != null)
					{
						DataRow row = this.tblAdventure.NewRow();
						row[this.colAdventureDateString] = ampi.DateTime.ToString(this.tabDateFormat, this.dateTimeCultureInfo);
						row[this.colAdventureMoveProtectInfo] = ampi;
						this.tblAdventure.Rows.Add(row);

						this.cardData.CreatedAdventureThumbnail -= new CardData.CreatedAdventureThumbnailHandler(this.cardData_CreatedAdventureThumbnail);
						this.cardData.CreatedAdventureThumbnail += new CardData.CreatedAdventureThumbnailHandler(this.cardData_CreatedAdventureThumbnail);
						if (!string.IsNullOrEmpty(ampi.PathThumbnail))
						{
							this.cardData_CreatedAdventureThumbnail(ampi, new EventArgs());
						}
					}
				}
			}
			CreateMapAdventurePoint();
		}

		/// <summary>
		/// アドベンチャーリストの更新
		/// </summary>
		/// <param name="tripList">TripDataのリスト</param>
		private void UpdateAdventureList(List<TripData> tripList)
		{
			// Overload for trips: one row per trip, dated by the first chapter's StartAdvTime,
			// holding only the date string.
			this.webMapControl.RemoveMarker(MarkerType.ADVENTURE);
			this.tblAdventure.Rows.Clear();

			// DataTableに情報を設定
			if (tripList != null)
			{
				foreach (TripData trip in tripList)
				{
					ChapterData first = trip.ChapterDataList.First();
					DateTime d = first.StartAdvTime;

					DataRow row = this.tblAdventure.NewRow();
					row[this.colAdventureDateString] = d.ToString(this.tabDateFormat, this.dateTimeCultureInfo);

					this.tblAdventure.Rows.Add(row);

					first.CreatedThumbnail += new ChapterData.CreatedThumbnailHandler(this.Chapter_CreatedAdvThumbnail);

					if (!string.IsNullOrEmpty(first.GetPathThumbnail(false)))
					{
						this.Chapter_CreatedAdvThumbnail(first, new EventArgs());
					}
				}
			}
			CreateMapAdventurePoint();
		}
		#endregion

		#region CreateMapChapterPoint
		/// <summary>
		/// MapのChapterのマーカーを生成する
		/// </summary>
		private void CreateMapChapterPoint()
		{
			// CardDataに格納しているTripDataリストでループ
			DateTime? date = null;
			// firstLat and firstLon keep the first nonzero marker position, used to centre the map
			// on first display.
			double firstLat = 0;
			double firstLon = 0;
			int latkey = 0;
			int lonkey = 0;
			// For each chapter in TripList_Tab, the date and position come from
			// VrecMoveManagerInfo when present. Otherwise they come from the picture data's
			// StartTime and first camera-0 frame. The marker key is TABID_CHAPTER, trip index, "_"
			// and chapter index; for example, trip 2, chapter 5 gives TABID_CHAPTER followed by
			// "2_5".
			for (int i = 0; i < cardData.TripList_Tab.Count; i++)
			{
				TripData trip = cardData.TripList_Tab[i];
				for (int j = 0; j < trip.ChapterDataList.Count; j++)
				{
					ChapterData chpData = trip.ChapterDataList[j];
					VrecMoveManagerInfo vrec = chpData.VrecMoveManagerInfo;
					if (vrec == null)
					{
						PictureData pic = chpData.GetPictureData(true);
						VideoFrame vf = pic.Video.GetCameraFrames(0, 0, false);
						date = pic.StartTime;
						latkey = vf.Latitude;
						lonkey = vf.Longitude;
					}
					else
					{
						date = vrec.DateTime;
						latkey = vrec.Latitude;
						lonkey = vrec.Longitude;
					}

					double lat = KmlUtil.ConvS2D(latkey, 6);
					double lon = KmlUtil.ConvS2D(lonkey, 6);

					if ((lat != 0.0) || (lon != 0.0))
					{
						//マーカー追加（地図にはidx1で登録されているはずので、それを元にidx2にも設定される）
						//いらないかもだけど保険でidx設定
						string d = date.Value.ToString(this.dateFormat, this.dateTimeCultureInfo);
						string key = string.Format("{0}{1}_{2}", TABID_CHAPTER, i, j);

						webMapControl.AddMarker(key, lat, lon, d, MarkerType.CHAPTER, i, j);

						//一つの座標を保存（取れないときの予備）
						if ((firstLat == 0.0) && (firstLon == 0.0))
						{
							firstLat = lat;
							firstLon = lon;
						}

						// The same key is recorded in advMapKeyArray and tripTabMapKeyArray by
						// matching PathMp4, so a marker can be found from either trip list.
						setMapKeyArray(cardData.AdvTripList, trip, chpData, key, ref advMapKeyArray);
						setMapKeyArray(cardData.TripList_Tab, trip, chpData, key, ref tripTabMapKeyArray);
					}
				}
			}

			//マーカーの再描画
			this.webMapControl.DrawMarker();

			//初回だけ
			if (!this.isMapZoomAndCenter)
			{
				if ((firstLat != 0.0) || (firstLon != 0.0))
				{
					// Centre and zoom are applied only the first time, and only if some marker had
					// a position.
					webMapControl.SetCenter(decimal.Parse(firstLat.ToString()), decimal.Parse(firstLon.ToString()));
					webMapControl.SetZoom(Settings.Default.iniMapZoom);
					this.isMapZoomAndCenter = true;
				}
			}
		}

		/// <summary>
		/// Acts only when targetTripList holds a trip with the same TripName. The outer array is
		/// sized to targetTripList.Count on first use, and each inner array to its trip's chapter
		/// count on that trip's first match. The key is stored at [i][j] for every chapter whose
		/// PathMp4 equals chp's.
		/// </summary>
		private void setMapKeyArray(List<TripData> targetTripList, TripData trip, ChapterData chp, string key, ref String[][] mapKeyArray)
		{
			if (targetTripList.Where(p => trip.TripName.Equals(p.TripName)).Count() != 0)
			{
				if (mapKeyArray == null)
				{
					mapKeyArray = new String[targetTripList.Count][];
				}

				for (int i = 0; i < targetTripList.Count; i++)
				{
					TripData item = targetTripList[i];
					for (int j = 0; j < item.ChapterDataList.Count; j++)
					{
						// A trip whose last chapter slot already holds a key is skipped for the
						// rest of this call.
						if (mapKeyArray[i] != null && !string.IsNullOrEmpty(mapKeyArray[i][item.ChapterDataList.Count - 1]))
						{
							//null以外が1つ存在すればなくても1つだけなのでbreak
							break;
						}

						if (item.ChapterDataList[j].PathMp4.Equals(chp.PathMp4))
						{
							if (mapKeyArray[i] == null)
							{
								mapKeyArray[i] = new string[item.ChapterDataList.Count];
							}
							mapKeyArray[i][j] = key;
						}
					}
				}
			}
		}

		/// <summary>
		/// MapのEventのマーカーを生成する
		/// </summary>
		private void CreateMapEventPoint()
		{
			//イベントmapの生成
			for (int i = 0; i < dgvEvent.Rows.Count; i++)
			{
				// Grid row i becomes marker index i with key TABID_EVENT followed by i; for
				// example, the fourth row gets "…3". The cast expects the bound item to be a
				// DataRowView holding the MoveProtectInfo that UpdateEventList stored.
				MoveProtectInfo mpi = (MoveProtectInfo)((DataRowView)dgvEvent.Rows[i].DataBoundItem).Row[colEventMoveProtectInfo];
				double lat = KmlUtil.ConvS2D(mpi.Latitude, 6);
				double lon = KmlUtil.ConvS2D(mpi.Longitude, 6);

				if ((lat != 0.0) || (lon != 0.0))
				{
					//マーカー追加
					string d = mpi.DateTime.ToString(this.dateFormat, this.dateTimeCultureInfo);
					string key = string.Format("{0}{1}", TABID_EVENT, i);

					webMapControl.AddMarker(key, lat, lon, d, MarkerType.EVENT, i);
				}
			}

			//マーカーの再描画
			this.webMapControl.DrawMarker();
		}

		/// <summary>
		/// マップの	SurveillanceのPointを作る
		/// </summary>
		private void CreateMapSurveillancePoint()
		{
			//Surveillance
			for (int i = 0; i < dgvSurveillance.Rows.Count; i++)
			{
				// Same row-to-marker mapping as events, using TABID_SURVEILLANCE keys and
				// colSurveillanceMoveProtectInfo.
				MoveProtectInfo mpi = (MoveProtectInfo)((DataRowView)dgvSurveillance.Rows[i].DataBoundItem).Row[colSurveillanceMoveProtectInfo];
				double lat = KmlUtil.ConvS2D(mpi.Latitude, 6);
				double lon = KmlUtil.ConvS2D(mpi.Longitude, 6);

				if ((lat != 0.0) || (lon != 0.0))
				{
					//マーカー追加
					string d = mpi.DateTime.ToString(this.dateFormat, this.dateTimeCultureInfo);
					string key = string.Format("{0}{1}", TABID_SURVEILLANCE, i);

					webMapControl.AddMarker(key, lat, lon, d, MarkerType.SURVEILLANCE, i);
				}
			}

			//マーカーの再描画
			this.webMapControl.DrawMarker();
		}

		/// <summary>
		/// アドベンチャーのマーカーを生成する
		/// </summary>
		private void CreateMapAdventurePoint()
		{
			// Works like CreateMapChapterPoint but over cardData.AdvTripList with TABID_ADVENTURE
			// keys, and it fills no key arrays.
			DateTime? date = null;
			double firstLat = 0;
			double firstLon = 0;

			int latkey = 0;
			int lonkey = 0;
			//アドベンチャーmapの生成
			for (int i = 0; i < cardData.AdvTripList.Count; i++)
			{
				TripData trip = cardData.AdvTripList[i];
				for (int j = 0; j < trip.ChapterDataList.Count; j++)
				{
					ChapterData chpData = trip.ChapterDataList[j];
					VrecMoveManagerInfo vrec = chpData.VrecMoveManagerInfo;
					if (vrec == null)
					{
						PictureData pic = chpData.GetPictureData(true);
						VideoFrame vf = pic.Video.GetCameraFrames(0, 0, false);
						date = pic.StartTime;
						latkey = vf.Latitude;
						lonkey = vf.Longitude;
					}
					else
					{
						date = vrec.DateTime;
						latkey = vrec.Latitude;
						lonkey = vrec.Longitude;
					}
					double lat = KmlUtil.ConvS2D(latkey, 6);
					double lon = KmlUtil.ConvS2D(lonkey, 6);

					if ((lat != 0.0) || (lon != 0.0))
					{
						//マーカー追加（地図にはidx1で登録されているはずので、それを元にidx2にも設定される）
						//いらないかもだけど保険でidx設定
						string d = date.Value.ToString(this.dateFormat, this.dateTimeCultureInfo);
						string key = string.Format("{0}{1}_{2}", TABID_ADVENTURE, i, j);

						webMapControl.AddMarker(key, lat, lon, d, MarkerType.ADVENTURE, i, j);

						//一つの座標を保存（取れないときの予備）
						if ((firstLat == 0.0) && (firstLon == 0.0))
						{
							firstLat = lat;
							firstLon = lon;
						}
					}
				}
			}

			//マーカーの再描画
			this.webMapControl.DrawMarker();

			//初回だけ
			if (!this.isMapZoomAndCenter)
			{
				// Centre and zoom are applied only if no earlier call has done so and a position
				// was found.
				if ((firstLat != 0.0) || (firstLon != 0.0))
				{
					webMapControl.SetCenter(decimal.Parse(firstLat.ToString()), decimal.Parse(firstLon.ToString()));
					webMapControl.SetZoom(Settings.Default.iniMapZoom);
					this.isMapZoomAndCenter = true;
				}
			}
		}
		#endregion

		#region ChangeRecSelectRow
		/// <summary>
		/// REC（録画リスト）の選択行を変更する
		/// </summary>
		/// <param name="recIndex">RecのDataGridViewのインデックス</param>
		/// <param name="chpIndex">Chapter情報のインデックス</param>
		/// <returns>選択を変更できたかどうか</returns>
		private bool ChangeRecSelectRow(int recIndex, int chpIndex)
		{
			// If the row is already selected while a change is in progress, success is reported
			// without doing anything. The flag is set before the try block and cleared in finally
			// on every return path.
			if (dgvRec.Rows[recIndex].Selected && isSelectRowChanging)
				return true;
			isSelectRowChanging = true;
			try
			{
				//----------------------------------------
				// 一時停止
				//----------------------------------------
				this.playMoviePanel.Pause();

				//----------------------------------------
				// Stopメッセージ
				//----------------------------------------
				TripData trip;
				// sumPlayTime comes from GetSumFrameTimeSpan(trip.ChapterDataList, chpIndex, 0)
				// and is the start position passed to playMoviePanel.SetContents.
				int sumPlayTime;
				// When LapResetAndMessage returns false, the grid goes back to its previous row,
				// with isLoading set to true only around SelectBeforeRow, and the change is
				// refused.
				if (!LapResetAndMessage())
				{
					bool isBeforeLoading = isLoading;
					isLoading = true;
					dgvRec.SelectBeforeRow();
					isLoading = isBeforeLoading;

					return false;
				}

				//----------------------------------------
				// RecのDataGridViewの選択
				//----------------------------------------
				if (!dgvRec.Rows[recIndex].Selected)
				{
					dgvRec.CurrentCell = dgvRec.Rows[recIndex].Cells[0];
					dgvRec.Rows[recIndex].Selected = true;
					dgvRec.Invalidate();
				}

				//----------------------------------------
				// 全てCreatedPictureDataから解除しておく
				//----------------------------------------
				foreach (TripData tripData in cardData.TripList_Tab)
				{
					// The handler is detached from every chapter of all tabbed trips, so at the
					// end only the newly loaded trip's chapters are attached again.
					foreach (ChapterData chapterData in tripData.ChapterDataList)
					{
						chapterData.CreatedPictureData -= this.Chapter_CreatedPictureData;
					}
				}
				//----------------------------------------
				// 切り出しボタンをチェック解除
				//----------------------------------------
				this.btnCut.Checked = false;
				//----------------------------------------
				// 再生パネルクリア
				//----------------------------------------
				this.playMoviePanel.ClearContents();
				//----------------------------------------
				// グラフのクリア
				//----------------------------------------
				UpdateGraphs(false);
				//----------------------------------------
				// 時刻ラベル
				//----------------------------------------
				UpdateDateTimeLabel();
				//----------------------------------------
				// MAPのクリア
				//----------------------------------------
				webMapControl.RemoveMyCar();
				// The polyline and chapter rows are cleared here because DrawPolyline and
				// UpdateChapterList only add to them.
				webMapControl.RemovePolyLine();
				this.tblChapter.Rows.Clear();

				//Mapからリスト再作成するのでなく、すぐ描画するのでGC.Collectを呼び出し強制開放する。
				GC.Collect();

				//----------------------------------------
				// 指定したRECのTripを取得
				//----------------------------------------
				trip = cardData.TripList_Tab[recIndex];

				//ファイルがないチェック
				foreach (ChapterData chp in trip.ChapterDataList)
				{
					// A single missing MP4 ends the change through the not-found handler. By this
					// point the panel, charts and map have already been cleared.
					if (!File.Exists(chp.PathMp4))
					{
						playMoviePanel_PlayMoveNotFound(this, EventArgs.Empty);
						return false;
					}
				}

				//ファイルバージョンのチェック
				if (!CheckFileVersion(trip.ChapterDataList[chpIndex]))
				{
					// Only the chapter at chpIndex has its version checked.
					playMoviePanel.ClearContents(false);
					MessageBox.Show(Resources.MessageBoxNotFileRead,
						Resources.MessageBoxWarning,
						MessageBoxButtons.OK,
						MessageBoxIcon.Warning,
						MessageBoxDefaultButton.Button1);
					return false;
				}
				//----------------------------------------
				// CardDataの場所を保持する情報を更新
				//----------------------------------------
				cardData.SetActiveType(CardData.ActiveType.MovieRec, trip);
				//----------------------------------------
				// setContentsの引数生成
				//----------------------------------------
				// 指定したChapterまでの経過時間を加算
				sumPlayTime = PictureDataUtil.GetSumFrameTimeSpan(trip.ChapterDataList, chpIndex, 0);
				//----------------------------------------
				// 再生パネルにContentsを登録
				//----------------------------------------
				this.playMoviePanel.SetContents(cardData, trip.ChapterDataList, sumPlayTime);

				//----------------------------------------
				// MP4ファイルが存在するかチェック
				//----------------------------------------
				foreach (ChapterData c in trip.ChapterDataList)
				{
					// This second existence check returns false silently after contents are
					// loaded; the chapter list, polyline, charts and handlers are then left
					// unbuilt.
					if ((!File.Exists(c.PathMp4)))
					{
						return false;
					}
				}
				//----------------------------------------
				// ChapterDataリストを更新
				//----------------------------------------
				UpdateChapterList(trip, chpIndex, false);
				//----------------------------------------
				// PolylineをMapに表示
				//----------------------------------------
				DrawPolyline(trip);
				//----------------------------------------
				// 前へボタンかチェックをつける。prevボタンをチェック
				//----------------------------------------
				if (recIndex > 0)
				{
					// Prev and next availability follow recIndex within dgvRec. For example, with
					// 3 rows, index 0 gives prev false and next true, while index 2 gives prev
					// true and next false.
					playMoviePanel.IsPrevTrip = true;
				}
				else
				{
					playMoviePanel.IsPrevTrip = false;
				}
				//----------------------------------------
				// 次へボタンのチェックをつける。
				//----------------------------------------
				if (recIndex < dgvRec.Rows.Count - 1)
				{
					playMoviePanel.IsNextTrip = true;
				}
				else
				{
					playMoviePanel.IsNextTrip = false;
				}
				//----------------------------------------
				// ストップウォッチ設定（録画一覧）
				//----------------------------------------
				this.stopWatchDialog.SetContents(trip.ChapterDataList);
				//----------------------------------------
				// ラインチャート
				//----------------------------------------
				this.lineChart.SetContents(trip.ChapterDataList);
				//----------------------------------------
				// サークルチャート
				//----------------------------------------
				this.circleChart.SetContents(trip.ChapterDataList);
				//----------------------------------------
				// グラフ類の更新
				//----------------------------------------
				UpdateGraphs(false);
				//----------------------------------------
				// 時刻ラベル
				//----------------------------------------
				UpdateDateTimeLabel();

				// Handlers are attached again only for this trip's chapters, after the charts and
				// labels are refreshed.
				foreach (ChapterData chapterData in trip.ChapterDataList)
				{
					chapterData.CreatedPictureData += new ChapterData.CreatedPictureDataHandler(this.Chapter_CreatedPictureData);
				}
				notifyTabInfo(TABID_CHAPTER, chpIndex);
			}
			finally
			{
				//選択行変更中フラグを解除
				isSelectRowChanging = false;
			}
			// Reached only when every step above completed.
			return true;
		}
		#endregion
	}
}
