/*
 * Represents one video file in a trip and loads its frame data only when needed; that data
 * supplies the length and, when there is no management info, the start time. Frame data is loaded
 * either synchronously or on the thread pool, and a lock keeps a single cached instance.
 * Completion and thumbnail events are posted through the owning CardData, reached by
 * Parent.Parent, so they run on its captured thread. Thumbnails come from CardData.CreateThumbnail
 * at time 0 and are kept as files.
 */
using System;
using System.IO;
using System.Threading;
using DataLibrary.MemoryCard;
using DataLibrary.Pictures.Types;
using SportsDriveRecorder.Util;

namespace SportsDriveRecorder.Types
{
    /// <summary>
    /// チャプター（動画ファイル1本）。時間軸は再生リストの最初のチャプターの先頭からの[ms]で、
    /// 各チャプターの長さが FrameTimeSpan。フレームデータ（GetPictureData）は一度読んだら保持する。
    /// </summary>
    public class ChapterData
    {
        /// <summary>サムネイル作成完了</summary>
        public delegate void CreatedThumbnailHandler(ChapterData sender, EventArgs e);

        /// <summary>フレームデータ作成完了</summary>
        public delegate void CreatedPictureDataHandler(ChapterData sender, EventArgs e);

        /// <summary>サムネイルが作成された（UI スレッドで通知）</summary>
        public event CreatedThumbnailHandler CreatedThumbnail;

        /// <summary>フレームデータが読み込まれた（UI スレッドで通知）</summary>
        public event CreatedPictureDataHandler CreatedPictureData;

        private readonly object lockObj = new object();
        private PictureData pictureData;
        /// <summary>
        /// Holds 0 or 1. Interlocked sets it to 1 so only one background load is queued at a time,
        /// and it goes back to 0 when that load ends.
        /// </summary>
        private int isLoading;

        /// <summary>
        /// コンストラクタ
        /// </summary>
        internal ChapterData(TripData parent, string pathMp4, string fileName, VrecMoveManagerInfo vrec, PictureData pictureData)
        {
            Parent = parent;
            PathMp4 = pathMp4;
            FileName = fileName.ToUpperInvariant();
            VrecMoveManagerInfo = vrec;
            this.pictureData = pictureData;
        }

        /// <summary>トリップ</summary>
        public TripData Parent { get; private set; }

        /// <summary>同じ再生リストの前のチャプター（先頭は null）</summary>
        public ChapterData PrevChapterData
        {
            get
            {
                // IndexOf searches linearly, so each access takes time proportional to the trip
                // length.
                int index = Parent.ChapterDataList.IndexOf(this);
                return index > 0 ? Parent.ChapterDataList[index - 1] : null;
            }
        }

        /// <summary>動画のパス</summary>
        public string PathMp4 { get; private set; }

        /// <summary>元のファイル名（大文字）</summary>
        public string FileName { get; private set; }

        /// <summary>管理情報（管理ファイルに無ければ null）</summary>
        public VrecMoveManagerInfo VrecMoveManagerInfo { get; private set; }

        /// <summary>チャプターの長さ[ms]</summary>
        public int FrameTimeSpan
        {
            get
            {
                PictureData pic = GetPictureData(true);
                // The first read may block while the file is read. The result is 0 when there is
                // no frame data, for example when the file is missing.
                return pic == null ? 0 : pic.Video.Length;
            }
        }

        /// <summary>記録開始日時</summary>
        public DateTime StartTime
        {
            get
            {
                // Management info comes first, then frame data, and last the file's last write
                // time.
                if (VrecMoveManagerInfo != null)
                {
                    return VrecMoveManagerInfo.DateTime;
                }
                PictureData pic = GetPictureData(true);
                return pic == null ? File.GetLastWriteTime(PathMp4) : pic.StartTime;
            }
        }

        /// <summary>アドベンチャーの開始日時（アドベンチャーの先頭チャプター以外は StartTime）</summary>
        public DateTime StartAdvTime
        {
            // Only the first chapter of an adventure playlist sets this; every other chapter falls
            // back to StartTime.
            get { return startAdvTime ?? StartTime; }
            internal set { startAdvTime = value; }
        }
        private DateTime? startAdvTime;

        /// <summary>サムネイルのパス</summary>
        internal string PathThumbnailFile { get; set; }

        /// <summary>
        /// ファイル名が同じかどうか（大文字小文字を区別しない）
        /// </summary>
        public bool EqualsFileName(string fileName)
        {
            // Only the file-name part is compared, so a full path also matches.
            return fileName != null && string.Equals(Path.GetFileName(fileName), FileName, StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>
        /// フレームデータを返す。isWait が false で未読込なら、裏で読み込みを始めて null を返す（読み込めたら CreatedPictureData）。
        /// </summary>
        public PictureData GetPictureData(bool isWait)
        {
            lock (lockObj)
            {
                // A quick check under the lock. LoadPictureData checks again, because another
                // thread may finish loading between the two checks.
                if (pictureData != null)
                {
                    return pictureData;
                }
            }
            if (!isWait)
            {
                if (Interlocked.Exchange(ref isLoading, 1) == 0)
                {
                    // isLoading is cleared even when the load returns null, so a missing file is
                    // tried again on the next call.
                    ThreadPool.QueueUserWorkItem(s => { LoadPictureData(); isLoading = 0; });
                }
                return null;
            }
            return LoadPictureData();
        }

        private PictureData LoadPictureData()
        {
            PictureData pic;
            lock (lockObj)
            {
                if (pictureData != null)
                {
                    return pictureData;
                }
                if (!File.Exists(PathMp4))
                {
                    return null;
                }
                // If the video info cannot be read, a fallback dated by the file's last write time
                // is used. A length of 0 or less is then measured with ffmpeg.
                VideoInfo video = CutVideoUtility.ReadVideoInfo(PathMp4) ?? new VideoInfo { StartTime = File.GetLastWriteTime(PathMp4) };
                if (video.Length <= 0)
                {
                    video.Length = new FfmpegUtil().GetDuration(PathMp4);
                }
                // Assigned under the lock, so concurrent callers all receive the same instance.
                pic = pictureData = new PictureData(PathMp4, video);
            }
            // Posted after the lock is released and only by the call that created the data, so
            // CreatedPictureData is raised at most once per chapter. It is never raised for data
            // passed to the constructor.
            Parent.Parent.Post(() => CreatedPictureData?.Invoke(this, EventArgs.Empty));
            return pic;
        }

        /// <summary>
        /// サムネイルのパスを返す。未作成なら isCreate が true のときだけ作る（作れなければ空文字）。
        /// </summary>
        public string GetPathThumbnail(bool isCreate)
        {
            // A file that already exists is returned without checking whether the owner has been
            // disposed.
            if (File.Exists(PathThumbnailFile))
            {
                return PathThumbnailFile;
            }
            if (isCreate && Parent.Parent.CreateThumbnail(PathMp4, 0, PathThumbnailFile))
            {
                return PathThumbnailFile;
            }
            return string.Empty;
        }

        /// <summary>
        /// サムネイルを作り、CreatedThumbnail を通知する（裏スレッドから）
        /// </summary>
        internal void MakeThumbnail()
        {
            if (!string.IsNullOrEmpty(GetPathThumbnail(true)))
            {
                // Runs on the CardData background thread; Post moves the event to the captured
                // thread.
                Parent.Parent.Post(() => CreatedThumbnail?.Invoke(this, EventArgs.Empty));
            }
        }
    }
}
