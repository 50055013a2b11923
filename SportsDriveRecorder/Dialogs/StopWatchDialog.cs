/*
 * Measures start, lap and stop positions on the playback time axis, in ms from the start of the
 * chapter list. Each event becomes a row showing its split, running total and recorded clock time.
 * The player pushes its position through CurrentSumFrameTimeSpan, which refreshes the two time
 * labels; Start, Lap and Stop read that stored position rather than any clock. Each change to the
 * measurement goes through Changed, which refreshes the buttons and labels and raises
 * ChangeLapList. Loading new contents resets the measurement, and a user close only hides the
 * window.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using SportsDriveRecorder.Const;
using SportsDriveRecorder.Types;

namespace SportsDriveRecorder.Dialogs
{
    /// <summary>
    /// ストップウォッチ。再生中の録画の時間軸（SumFrameTS、再生リスト先頭からの ms）で
    /// 開始・ラップ・停止・リセットを行い、変化するたびに ChangeLapList を通知する。
    /// 現在位置はプレイヤーから CurrentSumFrameTimeSpan で受け取る。
    /// </summary>
    public partial class StopWatchDialog : CustomDialog
    {
        /// <summary>ラップ一覧が変わった（開始・ラップ・停止・リセット）</summary>
        public event EventHandler ChangeLapList;

        /// <summary>計測中の再生リスト（日時の表示に使う）</summary>
        private List<ChapterData> chapterList;

        /// <summary>
        /// Last position pushed by the player; start, lap and button-driven stop all read it, so it
        /// must be kept current during playback.
        /// </summary>
        private int currentSumFrameTimeSpan;

        /// <summary>
        /// Lap positions in order; btnLap_Click appends only values greater than the previous lap
        /// or the start, so the list is strictly increasing.
        /// </summary>
        private readonly List<int> lapList = new List<int>();

        public StopWatchDialog()
        {
            InitializeComponent();
            btnStart.Text = Properties.Resources.ButtonStart;
            btnLap.Text = Properties.Resources.ButtonLap;
            btnReset.Text = Properties.Resources.ButtonReset;
            colSplit.Text = Properties.Resources.ColumnSplit;
            colTotal.Text = Properties.Resources.ColumnTotal;
            colTime.Text = Properties.Resources.SubtitlesTime;
            UpdateView();
        }

        /// <summary>一度表示されたか</summary>
        public bool IsLoaded { get; private set; }

        /// <summary>状態</summary>
        public StopWatchStatus Status { get; private set; } = StopWatchStatus.Stop;

        /// <summary>現在の再生位置[ms]</summary>
        public int CurrentSumFrameTimeSpan
        {
            get { return currentSumFrameTimeSpan; }
            set
            {
                currentSumFrameTimeSpan = value;
                UpdateTime();
            }
        }

        /// <summary>開始位置[ms]</summary>
        public int StartSumFrameTimeSpan { get; set; }

        /// <summary>ラップ位置[ms]の一覧</summary>
        public List<int> LapSumFrameTimeSpanList
        {
            get { return lapList; }
        }

        /// <summary>停止位置[ms]</summary>
        public int StopSumFrameTimeSpan { get; set; }

        /// <summary>最後のラップ位置（ラップが無ければ開始位置）[ms]</summary>
        public int LastLapSumFrameTimeSpan
        {
            // The start position stands in for the previous lap, so the first lap's split is
            // measured from the start.
            get { return lapList.Count > 0 ? lapList[lapList.Count - 1] : StartSumFrameTimeSpan; }
        }

        /// <summary>表示モード</summary>
        public CommonConst.DispMode DispMode { get; set; }

        /// <summary>
        /// 再生するチャプターを設定する（計測はリセットされる）
        /// </summary>
        public void SetContents(List<ChapterData> chapterDataList)
        {
            chapterList = chapterDataList;
            // LapReset also clears the table and raises ChangeLapList, so listeners see the reset.
            LapReset();
        }

        /// <summary>
        /// 再生するイベント（G/SW または駐車監視）を設定する（計測はリセットされる）
        /// </summary>
        public void SetContents(CardData cardData, MoveProtectInfo protectInfo)
        {
            // Stays null when either argument is null, which leaves GetTime returning null and the
            // Time column empty.
            List<ChapterData> list = null;
            if (cardData != null && protectInfo != null)
            {
                int eventSum, startSum, endSum;
                // Surveillance entries take their chapters from GetSurveillanceChapter and all
                // others from GetEventChapter; only the chapter list is kept.
                if (protectInfo.Detect == MoveProtectInfo.DetectStatus.SURV)
                {
                    cardData.GetSurveillanceChapter(protectInfo, out list, out eventSum, out startSum, out endSum);
                }
                else
                {
                    cardData.GetEventChapter(protectInfo, out list, out eventSum, out startSum, out endSum);
                }
            }
            SetContents(list);
        }

        /// <summary>
        /// 計測を停止する
        /// </summary>
        public void Stop(int sumFrameTimeSpan)
        {
            if (Status != StopWatchStatus.Start)
            {
                return;
            }
            // Clamps the stop point to no earlier than the last lap or the start; e.g. start 1000,
            // lap 3000 and stop requested at 2500 record 3000, so totals and splits are not
            // negative.
            StopSumFrameTimeSpan = Math.Max(sumFrameTimeSpan, LastLapSumFrameTimeSpan);
            Status = StopWatchStatus.Stop;
            AddRow(Properties.Resources.StopWatchStop, StopSumFrameTimeSpan);
            Changed();
        }

        /// <summary>
        /// 計測を消去する
        /// </summary>
        public void LapReset()
        {
            // Unlike a new start, this also returns the start and stop values to zero, so
            // UpdateTime shows zero totals.
            Status = StopWatchStatus.Stop;
            StartSumFrameTimeSpan = 0;
            StopSumFrameTimeSpan = 0;
            lapList.Clear();
            lvLap.Items.Clear();
            Changed();
        }

        protected override void OnLoad(EventArgs e)
        {
            // IsLoaded stays true after a hide, since the instance is hidden and reused rather
            // than recreated.
            IsLoaded = true;
            base.OnLoad(e);
        }

        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            // 閉じるボタンでは破棄せず隠す（frmMain が同じインスタンスを使い続ける）
            if (e.CloseReason == CloseReason.UserClosing)
            {
                e.Cancel = true;
                Hide();
            }
            base.OnFormClosing(e);
        }

        private void btnStart_Click(object sender, EventArgs e)
        {
            // The start button doubles as Stop while a measurement is running.
            if (Status == StopWatchStatus.Start)
            {
                Stop(currentSumFrameTimeSpan);
                return;
            }
            // A new start discards earlier laps and rows before the start row is added, so AddRow
            // measures from the new start.
            lapList.Clear();
            lvLap.Items.Clear();
            StartSumFrameTimeSpan = currentSumFrameTimeSpan;
            StopSumFrameTimeSpan = 0;
            Status = StopWatchStatus.Start;
            AddRow(Properties.Resources.StopWatchStart, StartSumFrameTimeSpan);
            Changed();
        }

        private void btnLap_Click(object sender, EventArgs e)
        {
            // 前のラップより後ろの位置だけをラップにする
            if (Status != StopWatchStatus.Start || currentSumFrameTimeSpan <= LastLapSumFrameTimeSpan)
            {
                return;
            }
            // The row label uses the list count after adding, so the first lap is numbered 1; e.g.
            // with start 1000 and a lap at 3000, a press at 3000 or earlier is ignored.
            lapList.Add(currentSumFrameTimeSpan);
            AddRow(string.Format(Properties.Resources.StopWatchLap, lapList.Count), currentSumFrameTimeSpan);
            Changed();
        }

        private void btnReset_Click(object sender, EventArgs e)
        {
            LapReset();
        }

        /// <summary>
        /// 一覧に行を足す（名前、区間、通算、記録日時）
        /// </summary>
        private void AddRow(string name, int sumFrameTimeSpan)
        {
            ListViewItem item = new ListViewItem(name);
            // Each row's Tag holds its position, and the split is the distance from the previous
            // row's Tag; the first row uses its own position, giving 0. E.g. rows at 1000 and 4500
            // give a split of 3500 and a total of 3500.
            int prev = lvLap.Items.Count > 0 ? (int)lvLap.Items[lvLap.Items.Count - 1].Tag : sumFrameTimeSpan;
            item.SubItems.Add(FormatSpan(sumFrameTimeSpan - prev));
            item.SubItems.Add(FormatSpan(sumFrameTimeSpan - StartSumFrameTimeSpan));
            DateTime? time = GetTime(sumFrameTimeSpan);
            item.SubItems.Add(time.HasValue ? time.Value.ToString("HH:mm:ss.ff") : string.Empty);
            // Every row must carry an int Tag, because the next AddRow casts it back.
            item.Tag = sumFrameTimeSpan;
            lvLap.Items.Add(item);
            item.EnsureVisible();
        }

        /// <summary>
        /// 時間軸上の位置の記録日時（チャプターが無ければ null）
        /// </summary>
        private DateTime? GetTime(int sumFrameTimeSpan)
        {
            if (chapterList == null || chapterList.Count == 0)
            {
                return null;
            }
            // Walks the chapters, subtracting each length until the offset falls inside one; e.g.
            // with two 60000 ms chapters, position 90000 lands 30000 ms after the second chapter's
            // StartTime.
            int offset = sumFrameTimeSpan;
            foreach (ChapterData chapter in chapterList)
            {
                int span = chapter.FrameTimeSpan;
                // The last chapter takes any remaining offset, even one beyond its own length, so
                // a position past the end still gets a time.
                if (offset < span || chapter == chapterList[chapterList.Count - 1])
                {
                    return chapter.StartTime.AddMilliseconds(offset);
                }
                offset -= span;
            }
            return null;
        }

        private void Changed()
        {
            UpdateView();
            // Raised on every change, including a reset when nothing was measured.
            ChangeLapList?.Invoke(this, EventArgs.Empty);
        }

        private void UpdateView()
        {
            bool running = Status == StopWatchStatus.Start;
            btnStart.Text = running ? Properties.Resources.ButtonStop : Properties.Resources.ButtonStart;
            btnLap.Enabled = running;
            // Reset stays enabled after a stop while rows remain; it is off only when idle with an
            // empty table.
            btnReset.Enabled = running || lvLap.Items.Count > 0;
            UpdateTime();
        }

        /// <summary>
        /// 通算時間と区間時間の表示
        /// </summary>
        private void UpdateTime()
        {
            int total = 0;
            int lap = 0;
            // While running, both values follow the live position; after a stop they freeze at the
            // stop point; with no rows both stay 0.
            if (Status == StopWatchStatus.Start)
            {
                total = currentSumFrameTimeSpan - StartSumFrameTimeSpan;
                lap = currentSumFrameTimeSpan - LastLapSumFrameTimeSpan;
            }
            else if (lvLap.Items.Count > 0)
            {
                total = StopSumFrameTimeSpan - StartSumFrameTimeSpan;
                lap = StopSumFrameTimeSpan - LastLapSumFrameTimeSpan;
            }
            lblTotal.Text = FormatSpan(total);
            lblLap.Text = string.Format(Properties.Resources.LabelLapTime, FormatSpan(lap));
        }

        /// <summary>
        /// ms を h:mm:ss.ff にする（負の値は 0）
        /// </summary>
        private static string FormatSpan(int milliseconds)
        {
            // Negative values clamp to 0, and hours do not wrap at 24. E.g. 3723456 ms gives
            // 1:02:03.45, with the hundredths truncated from 456 ms.
            TimeSpan ts = TimeSpan.FromMilliseconds(Math.Max(0, milliseconds));
            return string.Format("{0}:{1:00}:{2:00}.{3:00}", (int)ts.TotalHours, ts.Minutes, ts.Seconds, ts.Milliseconds / 10);
        }
    }
}
