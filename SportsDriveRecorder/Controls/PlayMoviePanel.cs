/*
 * Plays a list of video chapters as one continuous time axis, measured in milliseconds from the
 * first chapter's start, with its own seek bar, transport buttons, volume, mute and gamma
 * controls. Only one chapter is open at a time: Seek maps an axis position to a chapter index and
 * offset, opens that chapter in a new PlayMovieFilter when the index changes or no filter is open,
 * and then sets the filter's position. While playing, a 100 ms timer reads the filter's position
 * back onto the axis, moves on at each chapter's end and pauses after the last one. Open must run
 * first, through either SetContents; until then the chapter list is empty and the status is None,
 * so Play, SetValue and the seek bar do nothing. The screen is painted from the filter's current
 * frame with zoom and gamma, and the seek bar shows position, selection, chapter boundaries and
 * stopwatch marks.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.Globalization;
using System.Windows.Forms;
using DataLibrary.Db.Types;
using DataLibrary.Pictures.Types;
using SportsDriveRecorder.Const;
using SportsDriveRecorder.Properties;
using SportsDriveRecorder.Types;
using SportsDriveRecorder.Util;

namespace SportsDriveRecorder.Controls
{
    /// <summary>
    /// 動画再生パネル。再生中チャプタ一覧を 1 本の時間軸 (Value: 先頭チャプタの先頭からの ms) として、
    /// 再生・一時停止・停止・シーク、チャプタの切り替え (IndexChanged)、前後のトリップ、音量・ミュート・ガンマ、
    /// 拡大表示、範囲選択 (SelectFrame)、ストップウォッチの表示を行う。
    /// 各チャプタは PlayMovieFilter (DirectShow) で 1 本ずつ開き、画面には表示中のフレームを描く。
    /// </summary>
    public class PlayMoviePanel : UserControl
    {
        /// <summary>
        /// Top of the volume scale; Volume is clamped to 0..VolumeMax, and ApplyVolume divides by
        /// it.
        /// </summary>
        private const int VolumeMax = 20;
        private const int BarHeight = 50;

        private readonly Panel screen = new Panel();
        private readonly Panel seekBar = new Panel();
        private readonly Button btnPrev = new Button();
        private readonly Button btnPlay = new Button();
        private readonly Button btnStop = new Button();
        private readonly Button btnNext = new Button();
        private readonly Label lblTime = new Label();
        private readonly CheckBox chkMute = new CheckBox();
        private readonly TrackBar trkVolume = new TrackBar();
        private readonly NumericUpDown nudGamma = new NumericUpDown();
        private readonly ToolTip toolTip = new ToolTip();
        /// <summary>
        /// While playing, this polls the filter every 100 ms; Timer_Tick stops it itself once
        /// playback is no longer in the Play state.
        /// </summary>
        private readonly Timer timer = new Timer { Interval = 100 };

        private List<ChapterData> chapterDataList = new List<ChapterData>();
        /// <summary>
        /// Only the chapter at currentIndex is open here; it is replaced on every chapter change
        /// and is null when nothing is open or the last open failed.
        /// </summary>
        private PlayMovieFilter filter;
        /// <summary>
        /// -1 means no chapter has been opened; CurrentIndex reports it as 0.
        /// </summary>
        private int currentIndex = -1;
        /// <summary>
        /// Axis position (ms) of the current chapter's start, so axis value = chapterStart + filter
        /// position.
        /// </summary>
        private int chapterStart;
        /// <summary>
        /// Current position on the time axis in ms, kept within 0..EndValue by Seek.
        /// </summary>
        private int value;
        private CommonConst.PlayStatus playStatus = CommonConst.PlayStatus.None;
        private bool selectFrame;
        /// <summary>
        /// Axis position where selection began; the selection runs from here to value in either
        /// direction.
        /// </summary>
        private int selectAnchor;
        /// <summary>
        /// Zoom factor, never below 1.0; the source rectangle is the frame's size divided by this.
        /// </summary>
        private double scale = 1.0;
        /// <summary>
        /// Centre of the zoomed view as fractions (0..1) of the frame's width and height.
        /// </summary>
        private PointF zoomCenter = new PointF(0.5f, 0.5f);
        private Point dragStart;
        private bool dragging;
        /// <summary>
        /// Starts at 16 of 20, which ApplyVolume turns into 2000 * log10(0.8) ≈ -193.
        /// </summary>
        private decimal volume = 16;
        private decimal gamma = 1;
        private bool isMute;
        private ToolTip otherTooltip;
        private StopWatchStatus swStatus = StopWatchStatus.Stop;
        /// <summary>
        /// The stopwatch's start, stop and lap positions are axis values in ms, drawn by
        /// SeekBar_Paint.
        /// </summary>
        private int swStart;
        private List<int> swLaps = new List<int>();
        private int swStop;

        #region イベント
        /// <summary>拡大状態が変わった</summary>
        public event EventHandler ChangeZoomState;
        /// <summary>再生状態 (PlayStatus) が変わった</summary>
        public event EventHandler ChangePlayState;
        /// <summary>画面がクリックされた</summary>
        public event EventHandler ClickPlayMoveArea;
        /// <summary>Value が変わった(再生・設定)</summary>
        public event EventHandler ValueChanged;
        /// <summary>利用者がシークバーで Value を変えた</summary>
        public event EventHandler UserValueChanged;
        /// <summary>再生中のチャプタが変わった</summary>
        public event EventHandler IndexChanged;
        /// <summary>次のトリップボタン</summary>
        public event EventHandler NextTrip;
        /// <summary>前のトリップボタン</summary>
        public event EventHandler PrevTrip;
        /// <summary>再生が始まった</summary>
        public event EventHandler ValuePlayFirstChanged;
        /// <summary>動画ファイルを開けなかった</summary>
        public event EventHandler PlayMoveNotFound;
        #endregion

        public PlayMoviePanel()
        {
            BackColor = Color.Black;
            screen.Dock = DockStyle.Fill;
            screen.BackColor = Color.Black;
            // Panel's DoubleBuffered is protected, so it is set through reflection; repainting a
            // frame on every refresh then does not flicker.
            typeof(Panel).GetProperty("DoubleBuffered", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).SetValue(screen, true, null);
            screen.Paint += Screen_Paint;
            screen.MouseDown += Screen_MouseDown;
            screen.MouseMove += Screen_MouseMove;
            screen.MouseUp += Screen_MouseUp;
            screen.Resize += (s, e) => screen.Invalidate();

            // Bottom strip holding the seek bar and controls; the screen fills whatever height is
            // left above it.
            Panel bar = new Panel { Dock = DockStyle.Bottom, Height = BarHeight, BackColor = Color.FromArgb(32, 32, 32) };
            seekBar.SetBounds(4, 4, 100, 16);
            seekBar.Anchor = AnchorStyles.Left | AnchorStyles.Top | AnchorStyles.Right;
            seekBar.Paint += SeekBar_Paint;
            seekBar.MouseDown += SeekBar_Mouse;
            seekBar.MouseMove += SeekBar_Mouse;
            // Lays the four buttons out left to right with 2 px gaps: Play is 52 px wide, the
            // others 36, so x ends at 172 and the label, mute box, volume bar and gamma box are
            // placed relative to it.
            int x = 4;
            foreach (Button b in new[] { btnPrev, btnPlay, btnStop, btnNext })
            {
                b.SetBounds(x, 22, b == btnPlay ? 52 : 36, 24);
                b.FlatStyle = FlatStyle.Flat;
                b.ForeColor = Color.White;
                b.TabStop = false;
                x += b.Width + 2;
            }
            btnPrev.Text = "|<";
            btnStop.Text = Properties.Resources.ButtonStop;
            btnNext.Text = ">|";
            btnPrev.Click += (s, e) => PrevTrip?.Invoke(this, EventArgs.Empty);
            btnNext.Click += (s, e) => NextTrip?.Invoke(this, EventArgs.Empty);
            btnPlay.Click += (s, e) => { if (playStatus == CommonConst.PlayStatus.Play) Pause(); else Play(); };
            // Stop only pauses the filter and keeps the position, so the handler rewinds to the
            // start afterwards.
            btnStop.Click += (s, e) => { Stop(); SetValue(0, false); };
            lblTime.SetBounds(x + 4, 26, 110, 18);
            lblTime.ForeColor = Color.White;
            chkMute.SetBounds(x + 116, 24, 56, 20);
            chkMute.Text = Properties.Resources.CheckBoxMute;
            chkMute.ForeColor = Color.White;
            // Each control feeds its property setter, which writes the value back to the control;
            // the loop ends because setting a control to the value it already holds raises no
            // further change event.
            chkMute.CheckedChanged += (s, e) => IsMute = chkMute.Checked;
            trkVolume.SetBounds(x + 174, 20, 90, 28);
            trkVolume.Maximum = VolumeMax;
            // Set before the ValueChanged handler is attached, so construction does not call
            // ApplyVolume.
            trkVolume.Value = (int)volume;
            trkVolume.TickStyle = TickStyle.None;
            trkVolume.AutoSize = false;
            trkVolume.ValueChanged += (s, e) => Volume = trkVolume.Value;
            nudGamma.SetBounds(x + 268, 24, 52, 20);
            nudGamma.DecimalPlaces = 1;
            nudGamma.Increment = 0.1m;
            nudGamma.Minimum = 0.5m;
            nudGamma.Maximum = 2.0m;
            nudGamma.Value = 1;
            nudGamma.ValueChanged += (s, e) => Gamma = nudGamma.Value;
            bar.Controls.AddRange(new Control[] { seekBar, btnPrev, btnPlay, btnStop, btnNext, lblTime, chkMute, trkVolume, nudGamma });
            // Keeps the seek bar 4 px from each edge of the strip, but never narrower than 10 px.
            bar.Resize += (s, e) => seekBar.Width = Math.Max(10, bar.Width - 8);
            Controls.Add(screen);
            Controls.Add(bar);
            timer.Tick += Timer_Tick;
            SetTooltips(toolTip);
            // Status is None here, so the buttons and seek bar start disabled and the time reads
            // "--:-- / --:--".
            UpdateControls();
        }

        #region プロパティ
        /// <summary>再生状態 (None: 何も開いていない)</summary>
        public CommonConst.PlayStatus PlayStatus
        {
            get { return playStatus; }
        }

        /// <summary>再生中の種類(録画・イベント・監視・アドベンチャー)</summary>
        public CommonConst.PlayType PlayType { get; private set; }

        /// <summary>動画を開いているか</summary>
        public bool IsFilter
        {
            get { return filter != null; }
        }

        /// <summary>等倍で再生中か(速度計の針を動かして描く)</summary>
        public bool IsSettingRatePlay
        {
            // True only while playing at rate 1.0; a paused player or another rate gives false.
            get { return playStatus == CommonConst.PlayStatus.Play && filter != null && filter.Rate == 1.0; }
        }

        /// <summary>範囲選択中か。true にした時の位置から現在位置までが選択範囲</summary>
        public bool SelectFrame
        {
            get { return selectFrame; }
            set
            {
                selectFrame = value;
                // Whether turned on or off, the anchor moves to the current position, so a new
                // selection always starts where the play position is.
                selectAnchor = this.value;
                seekBar.Invalidate();
            }
        }

        /// <summary>選択範囲の始め(時間軸 ms)</summary>
        public int SelectStartSumFrameTS
        {
            // Without a selection, start and end both equal the current position. Example: anchor
            // 5000, value 3000 gives start 3000 and end 5000.
            get { return selectFrame ? Math.Min(selectAnchor, value) : value; }
        }

        /// <summary>選択範囲の終わり(時間軸 ms)</summary>
        public int SelectEndSumFrameTS
        {
            get { return selectFrame ? Math.Max(selectAnchor, value) : value; }
        }

        /// <summary>再生中のチャプタ一覧(空のこともある)</summary>
        public List<ChapterData> ChapterDataList
        {
            get { return chapterDataList; }
        }

        /// <summary>再生中のチャプタ</summary>
        public ChapterData CurrentChapterData
        {
            get { return currentIndex >= 0 && currentIndex < chapterDataList.Count ? chapterDataList[currentIndex] : null; }
        }

        /// <summary>再生中のチャプタの画像データ(何も開いていなければ null)</summary>
        public PictureData CurrentPictureData
        {
            get
            {
                ChapterData c = CurrentChapterData;
                // Null while nothing is open, even if a chapter list is still held.
                return c == null || playStatus == CommonConst.PlayStatus.None ? null : c.GetPictureData(true);
            }
        }

        /// <summary>イベント・監視録画の再生中はその情報</summary>
        public MoveProtectInfo ProtectInfo { get; private set; }

        /// <summary>再生中のチャプタの番号</summary>
        public int CurrentIndex
        {
            get { return Math.Max(0, currentIndex); }
        }

        /// <summary>再生中のチャプタ内の位置 (ms)</summary>
        public int CurrentFrame
        {
            // Position inside the current chapter; for example value 75000 with chapterStart 60000
            // gives 15000.
            get { return value - chapterStart; }
        }

        /// <summary>再生位置(時間軸 ms)。設定するとそこへシークする</summary>
        public int Value
        {
            get { return value; }
            set { SetValue(value, false); }
        }

        /// <summary>時間軸の終わり (ms)</summary>
        public int EndValue
        {
            // Uses the same helper that gives chapterStart in OpenChapter, asked for the index one
            // past the last chapter, so it is the axis end; it is 0 when the list is empty.
            get { return PictureDataUtil.GetSumFrameTimeSpan(chapterDataList, chapterDataList.Count, 0); }
        }

        /// <summary>前のトリップがあるか(前ボタンの有効)</summary>
        public bool IsPrevTrip
        {
            get { return btnPrev.Enabled; }
            set { btnPrev.Enabled = value; }
        }

        /// <summary>次のトリップがあるか(次ボタンの有効)</summary>
        public bool IsNextTrip
        {
            get { return btnNext.Enabled; }
            set { btnNext.Enabled = value; }
        }

        /// <summary>音量 (0～20)</summary>
        public decimal Volume
        {
            get { return volume; }
            set
            {
                // Clamped to 0..20; a fractional value is kept here, but the trackbar shows only
                // its integer part.
                volume = Math.Max(0, Math.Min(VolumeMax, value));
                trkVolume.Value = (int)volume;
                ApplyVolume();
            }
        }

        /// <summary>消音</summary>
        public bool IsMute
        {
            get { return isMute; }
            set
            {
                isMute = value;
                chkMute.Checked = value;
                ApplyVolume();
            }
        }

        /// <summary>ガンマ (0.5～2.0、大きいほど明るい)</summary>
        public decimal Gamma
        {
            get { return gamma; }
            set
            {
                // The bounds come from the gamma box, 0.5..2.0, so the box and this value always
                // agree.
                gamma = Math.Max(nudGamma.Minimum, Math.Min(nudGamma.Maximum, value));
                nudGamma.Value = gamma;
                screen.Invalidate();
            }
        }

        /// <summary>全画面表示中に使うツールチップ(null で自分のもの)</summary>
        public ToolTip OtherTooltip
        {
            get { return otherTooltip; }
            set
            {
                otherTooltip = value;
                // The controls are registered on the given tooltip; null falls back to the panel's
                // own.
                SetTooltips(value ?? toolTip);
            }
        }

        /// <summary>動画の元の大きさ</summary>
        public Size OriginalSize
        {
            get { return filter == null ? Size.Empty : filter.VideoSize; }
        }
        #endregion

        #region 再生操作
        /// <summary>再生する(終わりにいれば先頭から)</summary>
        public void Play()
        {
            if (chapterDataList.Count == 0)
            {
                return;
            }
            // At or past the end, playback restarts from 0 instead of resuming at the end.
            if (value >= EndValue)
            {
                SetValue(0, false);
            }
            // A null filter means the last chapter failed to open; nothing is played then.
            if (filter == null || playStatus == CommonConst.PlayStatus.Play)
            {
                return;
            }
            filter.Run();
            timer.Start();
            SetStatus(CommonConst.PlayStatus.Play);
            // Raised every time playback starts from a non-playing state, not only the first time.
            ValuePlayFirstChanged?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>一時停止する(再生中のみ)</summary>
        public void Pause()
        {
            if (playStatus != CommonConst.PlayStatus.Play)
            {
                return;
            }
            timer.Stop();
            // Pause and Stop differ only in the status they set; both keep the filter open at its
            // position so it can resume.
            if (filter != null)
            {
                filter.Pause();
            }
            SetStatus(CommonConst.PlayStatus.Pause);
        }

        /// <summary>停止する</summary>
        public void Stop()
        {
            if (playStatus == CommonConst.PlayStatus.None)
            {
                return;
            }
            timer.Stop();
            if (filter != null)
            {
                filter.Pause();
            }
            SetStatus(CommonConst.PlayStatus.Stop);
        }

        /// <summary>拡大しているか</summary>
        public bool IsZoom()
        {
            return scale > 1.0;
        }

        /// <summary>等倍に戻す</summary>
        public void ResetScale()
        {
            ChangeScale(1.0);
        }

        /// <summary>倍率を変える(中心は保つ)</summary>
        public void ChangeScale(double scale)
        {
            // The zoom-state event fires when the view was or is zoomed: 1.0 to 2.0, 2.0 to 3.0
            // and 2.0 to 1.0 raise it, 1.0 to 1.0 does not.
            bool was = IsZoom();
            this.scale = Math.Max(1.0, scale);
            if (!IsZoom())
            {
                // Back at 1.0 the view re-centres, so the next zoom starts from the middle of the
                // frame.
                zoomCenter = new PointF(0.5f, 0.5f);
            }
            ClampCenter();
            screen.Invalidate();
            if (was || IsZoom())
            {
                ChangeZoomState?.Invoke(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// 再生をやめて何も開いていない状態にする(flag: 再生状態の変化を通知する)
        /// </summary>
        public void ClearContents(bool flag = true)
        {
            // Timer first, so no tick runs against a disposed filter.
            timer.Stop();
            CloseFilter();
            chapterDataList = new List<ChapterData>();
            currentIndex = -1;
            chapterStart = 0;
            value = 0;
            selectFrame = false;
            ProtectInfo = null;
            PlayType = CommonConst.PlayType.Movie;
            // Clears the stopwatch marks along with the contents.
            SetStopWatchData(StopWatchStatus.Stop, 0, null, 0, 0);
            scale = 1.0;
            playStatus = CommonConst.PlayStatus.None;
            UpdateControls();
            screen.Invalidate();
            if (flag)
            {
                ChangePlayState?.Invoke(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// 録画(アドベンチャー)のトリップのチャプタ一覧を sumPlayTime (時間軸 ms) から再生する
        /// </summary>
        public void SetContents(CardData cardData, List<ChapterData> chapterDataList, int sumPlayTime)
        {
            // A null card is played as a plain movie.
            bool adventure = cardData != null && cardData.DispActiveType == CardData.ActiveType.AdventureRec;
            Open(chapterDataList, sumPlayTime, adventure ? CommonConst.PlayType.Adventure : CommonConst.PlayType.Movie, null);
        }

        /// <summary>
        /// イベント・監視録画を、そのチャプタ一覧の区間の始めから再生する
        /// </summary>
        public void SetContents(CardData cardData, MoveProtectInfo protectInfo)
        {
            List<ChapterData> list;
            int eventSum, start, end;
            // Surveillance and event recordings use different chapter lookups on the card; both
            // give a list and an axis start, which becomes the first play position.
            bool surv = protectInfo.Detect == MoveProtectInfo.DetectStatus.SURV;
            if (surv)
            {
                cardData.GetSurveillanceChapter(protectInfo, out list, out eventSum, out start, out end);
            }
            else
            {
                cardData.GetEventChapter(protectInfo, out list, out eventSum, out start, out end);
            }
            Open(list, start, surv ? CommonConst.PlayType.Surveillance : CommonConst.PlayType.Event, protectInfo);
        }

        /// <summary>
        /// ストップウォッチの状態(開始・ラップ・停止の時間軸の位置)をシークバーに描く
        /// </summary>
        public void SetStopWatchData(StopWatchStatus status, int startSumFrameTimeSpan, List<int> lapSumFrameTimeSpanList, int stopSumFrameTimeSpan, int lastLapSumFrameTimeSpan)
        {
            swStatus = status;
            swStart = startSumFrameTimeSpan;
            // The lap list is copied, so later changes to the caller's list do not move the marks.
            swLaps = lapSumFrameTimeSpanList == null ? new List<int>() : new List<int>(lapSumFrameTimeSpanList);
            // The last lap is added only if positive and not already present: laps {1000, 2000}
            // with last 3000 give {1000, 2000, 3000}, with last 2000 they stay as they are.
            if (lastLapSumFrameTimeSpan > 0 && !swLaps.Contains(lastLapSumFrameTimeSpan))
            {
                swLaps.Add(lastLapSumFrameTimeSpan);
            }
            swStop = stopSumFrameTimeSpan;
            seekBar.Invalidate();
        }

        /// <summary>
        /// 表示中のフレーム(元の大きさ、呼び出し側で破棄する)
        /// </summary>
        public Bitmap GetCurrentOrgImage()
        {
            Bitmap image = filter == null ? null : filter.GetCurrentImage();
            if (image == null)
            {
                // When no frame can be had, a black bitmap of the video's size is returned, or
                // 640x480 if that is unknown too, so callers always get an image.
                Size size = OriginalSize.IsEmpty ? new Size(640, 480) : OriginalSize;
                image = new Bitmap(size.Width, size.Height);
                using (Graphics g = Graphics.FromImage(image))
                {
                    g.Clear(Color.Black);
                }
            }
            return image;
        }

        /// <summary>
        /// 現在位置の日時(表示形式は設定の日付形式)
        /// </summary>
        public override string ToString()
        {
            VideoFrame frame = chapterDataList.Count == 0 ? null : PictureDataUtil.GetCameraFrame(chapterDataList, value);
            if (frame == null)
            {
                return string.Empty;
            }
            string fmt = DateFormatTypeUtil.DateTimeFormatDotList[(DateFormatType)Settings.Default.iniDateFormat];
            // Fixed en-US culture, so the text does not follow the machine's regional settings.
            return frame.Time.ToString(fmt, new CultureInfo("en-US"));
        }
        #endregion

        #region 内部処理
        private void Open(List<ChapterData> list, int start, CommonConst.PlayType type, MoveProtectInfo protectInfo)
        {
            // Passing false keeps ClearContents silent; this method raises the state change
            // itself, either below on an empty list or later through Play.
            ClearContents(false);
            if (list == null || list.Count == 0)
            {
                ChangePlayState?.Invoke(this, EventArgs.Empty);
                return;
            }
            chapterDataList = new List<ChapterData>(list);
            PlayType = type;
            ProtectInfo = protectInfo;
            // Init is neither None nor Play: SetValue and the controls treat the player as open,
            // and OpenChapter opens the first chapter paused.
            playStatus = CommonConst.PlayStatus.Init;
            // The start is clamped into 0..EndValue. raiseIndex is false because IndexChanged is
            // raised once below; on failure OpenChapter has already set Error and raised
            // PlayMoveNotFound.
            if (!Seek(Math.Max(0, Math.Min(start, EndValue)), false))
            {
                return;
            }
            playStatus = CommonConst.PlayStatus.Pause;
            IndexChanged?.Invoke(this, EventArgs.Empty);
            // Play runs the filter, starts the timer and switches the status to Play, which raises
            // ChangePlayState.
            Play();
            ValueChanged?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>Value を変える(user: 利用者の操作)</summary>
        private void SetValue(int newValue, bool user)
        {
            // Nothing open: the position is forced to 0 and no event is raised.
            if (chapterDataList.Count == 0 || playStatus == CommonConst.PlayStatus.None)
            {
                value = 0;
                return;
            }
            // Requests beyond the ends are clamped, so -500 seeks to 0 and anything past EndValue
            // seeks to the end.
            if (!Seek(Math.Max(0, Math.Min(newValue, EndValue)), true))
            {
                return;
            }
            ValueChanged?.Invoke(this, EventArgs.Empty);
            if (user)
            {
                UserValueChanged?.Invoke(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// 時間軸の位置へ移る(必要ならそのチャプタを開く)。開けなければ false
        /// </summary>
        private bool Seek(int newValue, bool raiseIndex)
        {
            int index, offset;
            // Splits the axis value into a chapter index and an offset inside that chapter.
            PictureDataUtil.GetPictureIndex(chapterDataList, newValue, out index, out offset);
            // A new filter is needed when the chapter changes or none is open, e.g. right after
            // Open or after a failed open.
            bool changed = index != currentIndex || filter == null;
            if (changed && !OpenChapter(index))
            {
                return false;
            }
            // On a failed open the method returns above, and value and the position stay as they
            // were.
            filter.Position = offset;
            value = newValue;
            UpdateControls();
            if (changed && raiseIndex)
            {
                IndexChanged?.Invoke(this, EventArgs.Empty);
            }
            return true;
        }

        /// <summary>チャプタを開く(再生中なら続けて再生する)</summary>
        private bool OpenChapter(int index)
        {
            // The old filter is disposed first, so a failed open leaves filter null and Play, Seek
            // and Timer_Tick see no chapter.
            CloseFilter();
            try
            {
                filter = new PlayMovieFilter(chapterDataList[index], screen);
            }
            catch (Exception)
            {
                timer.Stop();
                // Error keeps the chapter list, so a later seek can try the file again.
                playStatus = CommonConst.PlayStatus.Error;
                UpdateControls();
                PlayMoveNotFound?.Invoke(this, EventArgs.Empty);
                return false;
            }
            currentIndex = index;
            // Axis position of this chapter's start, used to turn filter positions into axis
            // values.
            chapterStart = PictureDataUtil.GetSumFrameTimeSpan(chapterDataList, index, 0);
            ApplyVolume();
            // Keeps the new chapter in the same state the player was in, so playback continues
            // across chapters without restarting.
            if (playStatus == CommonConst.PlayStatus.Play)
            {
                filter.Run();
            }
            else
            {
                filter.Pause();
            }
            return true;
        }

        private void CloseFilter()
        {
            if (filter != null)
            {
                filter.Dispose();
                filter = null;
            }
        }

        private void SetStatus(CommonConst.PlayStatus status)
        {
            playStatus = status;
            UpdateControls();
            ChangePlayState?.Invoke(this, EventArgs.Empty);
        }

        private void ApplyVolume()
        {
            if (filter != null)
            {
                // Mute or volume 0 give -10000; otherwise 2000 * log10(volume / 20): 20 gives 0,
                // 10 gives about -602, 1 gives about -2602.
                filter.Volume = isMute || volume <= 0 ? -10000 : (int)(2000 * Math.Log10((double)volume / VolumeMax));
            }
        }

        /// <summary>再生中: 時計の位置を時間軸に写し、チャプタの終わりで次へ、最後の終わりで一時停止する</summary>
        private void Timer_Tick(object sender, EventArgs e)
        {
            if (filter == null || playStatus != CommonConst.PlayStatus.Play)
            {
                timer.Stop();
                return;
            }
            ChapterData chapter = chapterDataList[currentIndex];
            // The chapter ends at whichever is shorter, the filter's duration or the chapter's
            // recorded span.
            int end = Math.Min(filter.Duration, chapter.FrameTimeSpan);
            int pos = filter.Position;
            if (pos >= end)
            {
                if (currentIndex < chapterDataList.Count - 1)
                {
                    // Moves to the axis position just past this chapter's span; Seek opens the
                    // chapter found there and, since the status is Play, starts it running.
                    Seek(chapterStart + chapter.FrameTimeSpan, true);
                }
                else
                {
                    // After the last chapter the position is pinned to the axis end and playback
                    // pauses; Play would then restart from 0.
                    value = EndValue;
                    Pause();
                }
            }
            else
            {
                value = chapterStart + pos;
                UpdateControls();
            }
            // Raised on every tick that gets this far, including chapter changes and the final
            // pause.
            ValueChanged?.Invoke(this, EventArgs.Empty);
        }

        private void UpdateControls()
        {
            bool open = chapterDataList.Count > 0 && playStatus != CommonConst.PlayStatus.None;
            // Play, Stop and the seek bar are enabled only while chapters are loaded and the
            // status is not None.
            btnPlay.Enabled = btnStop.Enabled = seekBar.Enabled = open;
            btnPlay.Text = playStatus == CommonConst.PlayStatus.Play ? Properties.Resources.ButtonPause : Properties.Resources.ButtonPlay;
            lblTime.Text = open ? FormatTime(value) + " / " + FormatTime(EndValue) : "--:-- / --:--";
            seekBar.Invalidate();
        }

        private static string FormatTime(int ms)
        {
            TimeSpan t = TimeSpan.FromMilliseconds(ms);
            // Minutes are not wrapped into hours: 3725000 ms gives "62:05".
            return string.Format("{0:00}:{1:00}", (int)t.TotalMinutes, t.Seconds);
        }

        private void SetTooltips(ToolTip tip)
        {
            tip.SetToolTip(btnPrev, Properties.Resources.ToolTipPrevious);
            tip.SetToolTip(btnPlay, Properties.Resources.ToolTipPlayPause);
            tip.SetToolTip(btnStop, Properties.Resources.ToolTipStop);
            tip.SetToolTip(btnNext, Properties.Resources.ToolTipNext);
            tip.SetToolTip(chkMute, Properties.Resources.ToolTipMute);
            tip.SetToolTip(trkVolume, Properties.Resources.ToolTipVolume);
            tip.SetToolTip(nudGamma, Properties.Resources.ToolTipGamma);
        }

        private void ClampCenter()
        {
            // Keeps the visible window inside the frame: at scale 2 half is 0.25, so each centre
            // coordinate stays in 0.25..0.75.
            float half = (float)(0.5 / scale);
            zoomCenter = new PointF(Math.Max(half, Math.Min(1 - half, zoomCenter.X)), Math.Max(half, Math.Min(1 - half, zoomCenter.Y)));
        }

        /// <summary>映像を置く範囲(縦横比を保って画面に収める)</summary>
        private Rectangle VideoRect(Size video)
        {
            Size area = screen.ClientSize;
            if (video.Width <= 0 || video.Height <= 0 || area.Width <= 0 || area.Height <= 0)
            {
                return Rectangle.Empty;
            }
            // Fits the frame into the screen keeping its aspect: a 640x480 frame on a 1000x600
            // screen gets k = 1.25, a size of 800x600 and x = 100.
            double k = Math.Min((double)area.Width / video.Width, (double)area.Height / video.Height);
            int w = (int)(video.Width * k), h = (int)(video.Height * k);
            return new Rectangle((area.Width - w) / 2, (area.Height - h) / 2, w, h);
        }

        private void Screen_Paint(object sender, PaintEventArgs e)
        {
            e.Graphics.Clear(Color.Black);
            // The frame bitmap is disposed after each paint; with no frame the screen stays black.
            using (Bitmap image = filter == null ? null : filter.GetCurrentImage())
            {
                if (image == null)
                {
                    return;
                }
                Rectangle dst = VideoRect(image.Size);
                // The source window is 1/scale of the frame around zoomCenter: a 640-wide frame at
                // scale 2 with centre 0.25 gives width 320 starting at x 0.
                float sw = (float)(image.Width / scale), sh = (float)(image.Height / scale);
                RectangleF src = new RectangleF(zoomCenter.X * image.Width - sw / 2, zoomCenter.Y * image.Height - sh / 2, sw, sh);
                using (ImageAttributes attr = new ImageAttributes())
                {
                    // GDI+ brightens for gamma below 1, so 1/gamma makes larger settings brighter:
                    // 2.0 becomes 0.5, 0.5 becomes 2.0.
                    attr.SetGamma((float)(1 / (double)gamma));
                    e.Graphics.DrawImage(image, dst, src.X, src.Y, src.Width, src.Height, GraphicsUnit.Pixel, attr);
                }
            }
        }

        private void Screen_MouseDown(object sender, MouseEventArgs e)
        {
            dragStart = e.Location;
            // Each press starts as a possible click; moving far enough turns it into a drag.
            dragging = false;
        }

        /// <summary>拡大中のドラッグで表示位置を動かす</summary>
        private void Screen_MouseMove(object sender, MouseEventArgs e)
        {
            if (e.Button != MouseButtons.Left)
            {
                return;
            }
            int dx = e.X - dragStart.X, dy = e.Y - dragStart.Y;
            // Moves under 4 px in total (|dx| + |dy|) are not a drag, so the release still counts
            // as a click.
            if (!dragging && Math.Abs(dx) + Math.Abs(dy) < 4)
            {
                return;
            }
            dragging = true;
            Rectangle r = VideoRect(OriginalSize);
            if (IsZoom() && r.Width > 0)
            {
                // Pixel motion is turned into frame fractions: at scale 2 on an 800 px wide
                // picture, 1600 px span the whole frame, so dragging 160 px right moves the centre
                // 0.1 left and the picture follows the mouse.
                zoomCenter = new PointF(zoomCenter.X - (float)(dx / (r.Width * scale)), zoomCenter.Y - (float)(dy / (r.Height * scale)));
                ClampCenter();
                // The start resets after each step, so each move adds only its own delta; without
                // zoom a drag only suppresses the click.
                dragStart = e.Location;
                screen.Invalidate();
            }
        }

        private void Screen_MouseUp(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left && !dragging)
            {
                ClickPlayMoveArea?.Invoke(this, EventArgs.Empty);
            }
            dragging = false;
        }

        private int SeekBarX(int v)
        {
            int end = Math.Max(1, EndValue);
            // Maps an axis value, clamped to 0..EndValue, onto 0..Width-1: EndValue 60000 on a 101
            // px bar puts 30000 at x 50. The long product avoids int overflow for long recordings
            // on wide bars.
            return (int)((long)Math.Max(0, Math.Min(v, end)) * (seekBar.Width - 1) / end);
        }

        private void SeekBar_Paint(object sender, PaintEventArgs e)
        {
            Graphics g = e.Graphics;
            int h = seekBar.Height;
            g.Clear(Color.FromArgb(60, 60, 60));
            if (chapterDataList.Count == 0 || playStatus == CommonConst.PlayStatus.None)
            {
                return;
            }
            // A selection is shown in place of the played part.
            if (selectFrame)
            {
                int a = SeekBarX(SelectStartSumFrameTS), b = SeekBarX(SelectEndSumFrameTS);
                g.FillRectangle(Brushes.SteelBlue, a, 0, Math.Max(1, b - a), h);
            }
            else
            {
                g.FillRectangle(Brushes.DimGray, 0, 0, SeekBarX(value), h);
            }
            // One line per chapter boundary, starting at the second chapter's start.
            for (int i = 1; i < chapterDataList.Count; i++)
            {
                int cx = SeekBarX(PictureDataUtil.GetSumFrameTimeSpan(chapterDataList, i, 0));
                g.DrawLine(Pens.Black, cx, 0, cx, h);
            }
            // Stopwatch marks are drawn while it runs or when it stopped after its start; while
            // running, the band ends at the current position.
            if (swStatus == StopWatchStatus.Start || swStop > swStart)
            {
                int sx = SeekBarX(swStart);
                int ex = SeekBarX(swStatus == StopWatchStatus.Start ? value : swStop);
                using (SolidBrush b = new SolidBrush(Color.FromArgb(90, Color.LimeGreen)))
                {
                    g.FillRectangle(b, sx, 0, Math.Max(1, ex - sx), h / 3);
                }
                g.DrawLine(Pens.LimeGreen, sx, 0, sx, h);
                foreach (int lap in swLaps)
                {
                    g.DrawLine(Pens.Yellow, SeekBarX(lap), 0, SeekBarX(lap), h);
                }
                if (swStatus == StopWatchStatus.Stop)
                {
                    g.DrawLine(Pens.Red, ex, 0, ex, h);
                }
            }
            int x = SeekBarX(value);
            // Playhead is 5 px wide, centred on the position.
            g.FillRectangle(Brushes.White, x - 2, 0, 5, h);
        }

        private void SeekBar_Mouse(object sender, MouseEventArgs e)
        {
            if (e.Button != MouseButtons.Left || !seekBar.Enabled)
            {
                return;
            }
            // Inverse of SeekBarX: x 50 on a 101 px bar with EndValue 60000 gives 30000. Mouse
            // move with the button held calls this too, so dragging scrubs.
            int v = (int)((long)Math.Max(0, Math.Min(e.X, seekBar.Width - 1)) * EndValue / Math.Max(1, seekBar.Width - 1));
            SetValue(v, true);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // Timer is disposed before the filter, so no tick can reach a disposed filter.
                timer.Dispose();
                CloseFilter();
                toolTip.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion
    }
}
