/*
 * Loads a recording source into trips of chapters, derives the event and adventure playlists from
 * them and creates thumbnails on a background thread. The constructor chooses a reader by the kind
 * of path, builds TripList_Tab and then starts MakeThumbnails. That thread handles chapters, then
 * events, then adventures, writes JPEGs into a private temp folder and raises the completion
 * events through the SynchronizationContext captured at construction. Playback ranges are in
 * milliseconds from the start of the first chapter of the returned list. Dispose sets a volatile
 * flag that the thread and Post check, stops ffmpeg, waits briefly and deletes the temp folder.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using DataLibrary.MemoryCard;
using DataLibrary.Pictures.Types;
using SportsDriveRecorder.Const;
using SportsDriveRecorder.Util;

namespace SportsDriveRecorder.Types
{
    /// <summary>
    /// 開いた録画（カードフォルダ、バックアップフォルダ、または PC の .MP4/.DAT ファイル）。
    /// フォルダは FileUtil.GetMoveFiles で動画を集め、トリップ名ごとに枝番順に並べてトリップにする。
    /// 管理ファイル FILE_NAME_VREC（VrecMoveManagerInfo）、FILE_NAME_PRCT（MoveProtectInfo）、
    /// FILE_NAME_ADVP（AdvMoveProtectInfo）は同じフォルダにあれば読む（形式は各クラスの説明）。
    /// 駐車監視のトリップ（録画モード 1）は TripList_Tab に入らない。
    /// サムネイルは裏スレッドで ffmpeg が作り、作成の通知は生成したスレッド（UI）で行う。
    /// </summary>
    public class CardData : IDisposable
    {
        /// <summary>表示中のリストの種類</summary>
        public enum ActiveType
        {
            /// <summary>録画一覧</summary>
            MovieRec,
            /// <summary>イベント・駐車監視一覧</summary>
            EventRec,
            /// <summary>アドベンチャー一覧</summary>
            AdventureRec,
        }

        /// <summary>イベントのサムネイル作成完了</summary>
        public delegate void CreatedProtectThumbnailHandler(MoveProtectInfo sender, EventArgs e);

        /// <summary>駐車監視のサムネイル作成完了</summary>
        public delegate void CreatedSurveillanceThumbnailHandler(MoveProtectInfo sender, EventArgs e);

        /// <summary>アドベンチャーのサムネイル作成完了</summary>
        public delegate void CreatedAdventureThumbnailHandler(AdvMoveProtectInfo sender, EventArgs e);

        /// <summary>イベントのサムネイルが作成された</summary>
        public event CreatedProtectThumbnailHandler CreatedProtectThumbnail;

        /// <summary>駐車監視のサムネイルが作成された</summary>
        public event CreatedSurveillanceThumbnailHandler CreatedSurveillanceThumbnail;

        /// <summary>アドベンチャーのサムネイルが作成された</summary>
        public event CreatedAdventureThumbnailHandler CreatedAdventureThumbnail;

        /// <summary>イベントの再生範囲：発生前[ms]</summary>
        public const int EVENT_BEFORE = 10000;

        /// <summary>イベントの再生範囲：発生後[ms]</summary>
        public const int EVENT_AFTER = 10000;

        /// <summary>サムネイルの幅</summary>
        private const int THUMBNAIL_WIDTH = 160;

        /// <summary>
        /// Captured on the constructing thread. It is null when there is no context, and Post then
        /// runs actions directly on the calling thread.
        /// </summary>
        private readonly SynchronizationContext context;
        private readonly string dirTemp;
        /// <summary>
        /// Serializes CreateThumbnail so the background thread and callers on other threads never
        /// run ffmpeg at the same time.
        /// </summary>
        private readonly object thumbnailLock = new object();
        private readonly FfmpegUtil ffmpeg = new FfmpegUtil();
        private Thread thumbnailThread;
        /// <summary>
        /// Volatile so the background thread and posted callbacks see the write from Dispose
        /// without taking a lock.
        /// </summary>
        private volatile bool isDisposed;

        /// <summary>
        /// 録画を読み込む
        /// </summary>
        /// <param name="filePath">カードフォルダ（ルート＋DIR_PATH_CARD_SUBDIR）、バックアップフォルダ、または .MP4/.DAT</param>
        public CardData(string filePath)
        {
            // Must be read here, on the creating thread, because it decides where thumbnail and
            // frame-data events are raised.
            context = SynchronizationContext.Current;
            OpenSourcePath = filePath;
            TripList = new List<TripData>();
            AdvTripList = new List<TripData>();
            AdvMoveProtectList = new List<AdvMoveProtectInfo>();
            MoveProtectList = new List<MoveProtectInfo>();
            // Every thumbnail and the copied DAT video go into this folder, which Dispose deletes.
            dirTemp = FileUtil.CreateTempFolder();

            // A path that is neither an existing folder nor an existing .DAT or .MP4 file leaves
            // every list empty without an error.
            if (Directory.Exists(filePath))
            {
                ReadFolder(filePath);
            }
            else if (FileUtil.ExtensionEquals(filePath, FileUtil.EXTENSION_DAT) && File.Exists(filePath))
            {
                ReadDat(filePath);
            }
            else if (FileUtil.ExtensionEquals(filePath, FileUtil.EXTENSION_MP4) && File.Exists(filePath))
            {
                // A single MP4 becomes one trip named after the file, with no management info.
                AddTrip(TripList, Path.GetFileNameWithoutExtension(filePath), new[] { filePath }, null);
            }
            // Only ReadFolder sets isFolder, so parking trips are removed only when a folder was
            // opened; a single MP4 or DAT keeps its trip.
            TripList_Tab = TripList.Where(t => !isFolder || !t.IsParking).ToList();

            // Started only after every list is filled, because MakeThumbnails iterates over them.
            thumbnailThread = new Thread(MakeThumbnails) { IsBackground = true, Name = "CardData thumbnails" };
            thumbnailThread.Start();
        }

        /// <summary>
        /// Declared after the constructor but set by ReadFolder before the constructor reads it for
        /// TripList_Tab.
        /// </summary>
        private bool isFolder;

        /// <summary>読み込んだパス</summary>
        public string OpenSourcePath { get; private set; }

        /// <summary>全トリップ（駐車監視を含む、記録順）</summary>
        public List<TripData> TripList { get; private set; }

        /// <summary>録画一覧のトリップ（駐車監視を除く）</summary>
        public List<TripData> TripList_Tab { get; private set; }

        /// <summary>アドベンチャーの再生リスト（AdvMoveProtectList と同じ並び）</summary>
        public List<TripData> AdvTripList { get; private set; }

        /// <summary>アドベンチャー記録（AdvTripList と同じ並び）</summary>
        public List<AdvMoveProtectInfo> AdvMoveProtectList { get; private set; }

        /// <summary>イベント（G、SW、SURV）</summary>
        public List<MoveProtectInfo> MoveProtectList { get; private set; }

        /// <summary>表示中のリストの種類</summary>
        public ActiveType DispActiveType { get; private set; }

        /// <summary>
        /// 表示中のリストの種類を設定する（呼び出し側は再生するトリップも渡す）
        /// </summary>
        public void SetActiveType(ActiveType activeType, TripData tripData = null)
        {
            DispActiveType = activeType;
        }

        #region 読み込み

        private void ReadFolder(string dirPath)
        {
            isFolder = true;
            // AddTrip looks entries up by the upper-cased file name.
            Dictionary<string, VrecMoveManagerInfo> vrec = VrecMoveManagerInfo.Load(Path.Combine(dirPath, CommonConst.FILE_NAME_VREC));
            // Files are grouped by trip name without regard to case, and each group is ordered by
            // FileUtil.GetOiban before it becomes a trip.
            foreach (var group in FileUtil.GetMoveFiles(dirPath).GroupBy(f => FileUtil.GetTripName(f).ToUpperInvariant()))
            {
                AddTrip(TripList, group.Key, group.OrderBy(f => FileUtil.GetOiban(f)), vrec);
            }
            // Trips are ordered by the start of their first chapter. Index 0 always exists because
            // AddTrip drops empty trips. Reading StartTime loads frame data for chapters that have
            // no management info.
            TripList.Sort((a, b) => a.ChapterDataList[0].StartTime.CompareTo(b.ChapterDataList[0].StartTime));

            MoveProtectList.AddRange(MoveProtectInfo.Load(Path.Combine(dirPath, CommonConst.FILE_NAME_PRCT)));

            // Each record is checked against the trips in start order, and the first trip that
            // contains the named file is used. A record whose file is found in no trip gets no
            // playlist and is not added to AdvMoveProtectList, which keeps that list aligned index
            // for index with AdvTripList.
            foreach (AdvMoveProtectInfo info in AdvMoveProtectInfo.Load(Path.Combine(dirPath, CommonConst.FILE_NAME_ADVP)))
            {
                foreach (TripData trip in TripList)
                {
                    int index = trip.ChapterDataList.FindIndex(c => c.EqualsFileName(info.FileName));
                    if (index >= 0)
                    {
                        // Take stops at the end of the trip: if the file is at index 3 of a
                        // five-chapter trip and ChapterCount is 4, only chapters 3 and 4 are used.
                        List<ChapterData> src = trip.ChapterDataList.Skip(index).Take(info.ChapterCount).ToList();
                        TripData adv = new TripData(this, trip.TripName);
                        foreach (ChapterData c in src)
                        {
                            // New chapters are made so the adventure playlist has its own Parent
                            // and its own StartAdvTime. The frame data already loaded is passed
                            // in, and the thumbnail path is reused, so one image file serves both
                            // chapters.
                            adv.ChapterDataList.Add(new ChapterData(adv, c.PathMp4, c.FileName, c.VrecMoveManagerInfo, c.GetPictureData(true)) { PathThumbnailFile = c.PathThumbnailFile });
                        }
                        // Only the first chapter carries the adventure start; GetAdventureChapter
                        // uses it to find the offset into that chapter.
                        adv.ChapterDataList[0].StartAdvTime = info.DateTime;
                        AdvTripList.Add(adv);
                        AdvMoveProtectList.Add(info);
                        break;
                    }
                }
            }
        }

        private void ReadDat(string filePath)
        {
            Directory.CreateDirectory(CommonConst.DIR_PATH_TMP);
            string pathMp4 = Path.Combine(dirTemp, Path.GetFileNameWithoutExtension(filePath) + FileUtil.EXTENSION_MP4);
            DateTime startTime;
            // FileUtil.ReadFile gives the path of the video taken from the DAT and its start time.
            // The video is copied into the temp folder, overwriting any earlier copy.
            File.Copy(FileUtil.ReadFile(filePath, out startTime), pathMp4, true);
            // Frame data is built here from the DAT start time and the duration measured by
            // ffmpeg, so the chapter does not read it from the file later.
            VideoInfo video = new VideoInfo
            {
                FileVersion = ResTemplId.FILE_VERSION,
                StartTime = startTime,
                Length = ffmpeg.GetDuration(pathMp4),
            };
            TripData trip = new TripData(this, Path.GetFileNameWithoutExtension(filePath));
            // Management info is null, so StartTime comes from this frame data. The thumbnail name
            // C0.jpg has no underscore, so it cannot clash with the names AddTrip builds.
            trip.ChapterDataList.Add(new ChapterData(trip, pathMp4, Path.GetFileName(filePath), null, new PictureData(pathMp4, video))
            {
                PathThumbnailFile = Path.Combine(dirTemp, "C0.jpg"),
            });
            TripList.Add(trip);
        }

        private void AddTrip(List<TripData> list, string tripName, IEnumerable<string> files, Dictionary<string, VrecMoveManagerInfo> vrec)
        {
            TripData trip = new TripData(this, tripName);
            foreach (string f in files)
            {
                string name = Path.GetFileName(f).ToUpperInvariant();
                VrecMoveManagerInfo info = null;
                if (vrec != null)
                {
                    vrec.TryGetValue(name, out info);
                }
                ChapterData chapter = new ChapterData(trip, f, name, info, null);
                // Names follow the pattern C<chapters already in TripList>_<index in this
                // trip>.jpg. The current trip is added only after the loop, so it is not counted.
                // After trips of 3 and 2 chapters, the second chapter of the next trip gets
                // C5_1.jpg.
                chapter.PathThumbnailFile = Path.Combine(dirTemp, "C" + TripList.Sum(t => t.ChapterDataList.Count) + "_" + trip.ChapterDataList.Count + ".jpg");
                // Loads frame data synchronously on the constructing thread, so opening a folder
                // reads every chapter's video info before the constructor returns.
                chapter.GetPictureData(true);
                trip.ChapterDataList.Add(chapter);
            }
            // A trip with no files is discarded.
            if (trip.ChapterDataList.Count > 0)
            {
                list.Add(trip);
            }
        }

        #endregion

        #region イベントとチャプター

        /// <summary>
        /// イベントの発生日時を含むチャプター（無ければ null）
        /// </summary>
        public ChapterData GetEventChapterData(MoveProtectInfo info)
        {
            foreach (TripData trip in TripList)
            {
                foreach (ChapterData c in trip.ChapterDataList)
                {
                    // A chapter matches when the event falls in [StartTime, StartTime + length).
                    // The length is at least 1000 ms, so a chapter whose length is 0 still covers
                    // its first second. A chapter that starts at 10:00:00 and lasts 60000 ms
                    // matches events from 10:00:00 up to, but not including, 10:01:00. Every trip
                    // is searched, parking trips included, and the first match is returned.
                    double ms = (info.DateTime - c.StartTime).TotalMilliseconds;
                    if (ms >= 0 && ms < Math.Max(c.FrameTimeSpan, 1000))
                    {
                        return c;
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// イベントの再生リスト（発生したチャプターと前後のチャプター）と、時間軸上の発生時刻・再生開始・再生終了[ms]
        /// </summary>
        public void GetEventChapter(MoveProtectInfo info, out List<ChapterData> chapterList, out int eventSum, out int startSum, out int endSum)
        {
            chapterList = new List<ChapterData>();
            eventSum = startSum = endSum = 0;
            ChapterData chapter = GetEventChapterData(info);
            if (chapter == null)
            {
                return;
            }
            // Neighbours are taken from the chapter's own trip, so the list never spans two trips.
            List<ChapterData> all = chapter.Parent.ChapterDataList;
            int index = all.IndexOf(chapter);
            // The list holds the chapters just before and after the event chapter when they exist.
            // In a five-chapter trip, index 0 gives range 0..1 and index 4 gives 3..4; in a
            // one-chapter trip only index 0 is taken.
            int first = Math.Max(0, index - 1);
            chapterList = all.GetRange(first, Math.Min(all.Count - 1, index + 1) - first + 1);
            int total = chapterList.Sum(c => c.FrameTimeSpan);
            // The event time is the lengths of the earlier chapters in the list plus the event's
            // offset within its own chapter. With a 60000 ms chapter before it and the event 15000
            // ms into its chapter, eventSum is 75000 and startSum is 65000.
            eventSum = chapterList.TakeWhile(c => c != chapter).Sum(c => c.FrameTimeSpan)
                + (int)(info.DateTime - chapter.StartTime).TotalMilliseconds;
            startSum = Math.Max(0, eventSum - EVENT_BEFORE);
            // Both ends are kept inside the list: an event 3000 ms into the first chapter starts
            // at 0, and endSum never passes the total length.
            endSum = Math.Min(total, eventSum + EVENT_AFTER);
        }

        /// <summary>
        /// 駐車監視の再生リスト（GetEventChapter と同じ規則）
        /// </summary>
        public void GetSurveillanceChapter(MoveProtectInfo info, out List<ChapterData> chapterList, out int eventSum, out int startSum, out int endSum)
        {
            // Parking events use the same lookup, so their range can come from a parking trip.
            GetEventChapter(info, out chapterList, out eventSum, out startSum, out endSum);
        }

        /// <summary>
        /// アドベンチャーの先頭チャプター（無ければ null）
        /// </summary>
        public ChapterData GetAdventureChapterData(AdvMoveProtectInfo info)
        {
            int index = AdvMoveProtectList.IndexOf(info);
            // Relies on the two adventure lists being aligned index for index. Each adventure trip
            // has at least one chapter, because it is built only after a matching file is found
            // and ChapterCount is at least 1.
            return index < 0 ? null : AdvTripList[index].ChapterDataList[0];
        }

        /// <summary>
        /// アドベンチャーの再生リストと、時間軸上の開始時刻・再生開始・再生終了[ms]
        /// </summary>
        public void GetAdventureChapter(AdvMoveProtectInfo info, out List<ChapterData> chapterList, out int advSum, out int startSum, out int endSum)
        {
            chapterList = new List<ChapterData>();
            advSum = startSum = endSum = 0;
            int index = AdvMoveProtectList.IndexOf(info);
            if (index < 0)
            {
                return;
            }
            // The stored list itself is returned, so callers share it with AdvTripList.
            chapterList = AdvTripList[index].ChapterDataList;
            ChapterData first = chapterList[0];
            // The start is the adventure time's offset into the first chapter, kept between 0 and
            // that chapter's length. A first chapter that starts at 10:00:00 and lasts 60000 ms,
            // with the adventure at 10:00:20, gives 20000. endSum covers the whole list.
            advSum = startSum = Math.Max(0, Math.Min(first.FrameTimeSpan, (int)(first.StartAdvTime - first.StartTime).TotalMilliseconds));
            endSum = chapterList.Sum(c => c.FrameTimeSpan);
        }

        #endregion

        #region サムネイル

        /// <summary>
        /// イベントのサムネイルのパス（未作成なら isCreate が true のときだけ作る、作れなければ空文字）
        /// </summary>
        public string GetPathProtectThumbnail(bool isCreate, MoveProtectInfo info)
        {
            // A path that is already set skips creation. A failure leaves the path null, so a
            // later call tries again.
            if (string.IsNullOrEmpty(info.PathThumbnail) && isCreate)
            {
                ChapterData c = GetEventChapterData(info);
                // The file is named by the event's index in MoveProtectList, and the frame is
                // taken at the event's offset within its chapter.
                string path = Path.Combine(dirTemp, "E" + MoveProtectList.IndexOf(info) + ".jpg");
                if (c != null && CreateThumbnail(c.PathMp4, (int)(info.DateTime - c.StartTime).TotalMilliseconds, path))
                {
                    info.PathThumbnail = path;
                }
            }
            return info.PathThumbnail ?? string.Empty;
        }

        /// <summary>
        /// 駐車監視のサムネイルのパス
        /// </summary>
        public string GetPathSurveillanceThumbnail(bool isCreate, MoveProtectInfo info)
        {
            return GetPathProtectThumbnail(isCreate, info);
        }

        /// <summary>
        /// アドベンチャーのサムネイルのパス
        /// </summary>
        public string GetPathAdventureThumbnail(bool isCreate, AdvMoveProtectInfo info)
        {
            if (string.IsNullOrEmpty(info.PathThumbnail) && isCreate)
            {
                List<ChapterData> list;
                int advSum, startSum, endSum;
                GetAdventureChapter(info, out list, out advSum, out startSum, out endSum);
                string path = Path.Combine(dirTemp, "A" + AdvMoveProtectList.IndexOf(info) + ".jpg");
                // The frame is taken at the adventure's start offset, computed the same way as for
                // playback.
                if (list.Count > 0 && CreateThumbnail(list[0].PathMp4, startSum, path))
                {
                    info.PathThumbnail = path;
                }
            }
            return info.PathThumbnail ?? string.Empty;
        }

        /// <summary>
        /// 動画の time[ms] からサムネイルを作る（作成済みなら何もしない）
        /// </summary>
        internal bool CreateThumbnail(string pathMp4, int time, string pathOut)
        {
            // The disposed check runs inside the lock, so no new ffmpeg run starts once Dispose
            // has set the flag and the current run has finished.
            lock (thumbnailLock)
            {
                if (isDisposed || string.IsNullOrEmpty(pathOut))
                {
                    return false;
                }
                // An existing output file counts as success without running ffmpeg, and a negative
                // time is raised to 0.
                return File.Exists(pathOut) || ffmpeg.SaveThumbnail(pathMp4, Math.Max(0, time), THUMBNAIL_WIDTH, pathOut);
            }
        }

        /// <summary>
        /// 生成したスレッド（UI）で実行する
        /// </summary>
        internal void Post(Action action)
        {
            // The flag is checked again inside the posted callback, because Dispose may run
            // between posting and execution.
            if (isDisposed)
            {
                return;
            }
            if (context == null)
            {
                action();
            }
            else
            {
                context.Post(s => { if (!isDisposed) { action(); } }, null);
            }
        }

        private void MakeThumbnails()
        {
            try
            {
                // The flag is checked before each item, so Dispose stops the loop between ffmpeg
                // runs. Adventure chapters reuse the thumbnail paths of their source chapters,
                // which were processed earlier, so their files usually exist already and are only
                // announced.
                foreach (ChapterData c in TripList.Concat(AdvTripList).SelectMany(t => t.ChapterDataList))
                {
                    if (isDisposed)
                    {
                        return;
                    }
                    c.MakeThumbnail();
                }
                foreach (MoveProtectInfo info in MoveProtectList)
                {
                    if (isDisposed)
                    {
                        return;
                    }
                    // Parking (SURV) events and other events are created the same way but raise
                    // different events.
                    if (!string.IsNullOrEmpty(GetPathProtectThumbnail(true, info)))
                    {
                        if (info.Detect == MoveProtectInfo.DetectStatus.SURV)
                        {
                            Post(() => CreatedSurveillanceThumbnail?.Invoke(info, EventArgs.Empty));
                        }
                        else
                        {
                            Post(() => CreatedProtectThumbnail?.Invoke(info, EventArgs.Empty));
                        }
                    }
                }
                foreach (AdvMoveProtectInfo info in AdvMoveProtectList)
                {
                    if (isDisposed)
                    {
                        return;
                    }
                    if (!string.IsNullOrEmpty(GetPathAdventureThumbnail(true, info)))
                    {
                        Post(() => CreatedAdventureThumbnail?.Invoke(info, EventArgs.Empty));
                    }
                }
            }
            catch (Exception ex)
            {
                new DataLibrary.Util.Loggers().Debug(ex);
            }
        }

        #endregion

        /// <summary>
        /// サムネイル作成を止め、一時フォルダを削除する
        /// </summary>
        public void Dispose()
        {
            // Calls after the first do nothing.
            if (isDisposed)
            {
                return;
            }
            isDisposed = true;
            ffmpeg.KillProcess();
            if (thumbnailThread != null)
            {
                // Waits at most 5 seconds; the folder is deleted even if the thread is still
                // running.
                thumbnailThread.Join(5000);
            }
            try
            {
                // A file that is in use or not accessible makes the delete fail silently, so the
                // temp folder may remain.
                Directory.Delete(dirTemp, true);
            }
            catch (IOException)
            {
            }
            catch (UnauthorizedAccessException)
            {
            }
        }
    }
}
