/*
 * Pairs a chapter's MP4 path with its frame data. GetFrameTimeSpan and StartTime read Length and
 * StartTime from the VideoInfo on each access, so they follow any later change to that object.
 */
using System;

namespace DataLibrary.Pictures.Types
{
    /// <summary>
    /// 1つの動画ファイル（チャプター）の画像データ：動画のパスとフレームデータ
    /// </summary>
    public class PictureData
    {
        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="pathMp4">動画のパス</param>
        /// <param name="video">フレームデータ</param>
        public PictureData(string pathMp4, VideoInfo video)
        {
            PathMp4 = pathMp4;
            Video = video;
        }

        /// <summary>動画のパス</summary>
        public string PathMp4 { get; private set; }

        /// <summary>フレームデータ</summary>
        public VideoInfo Video { get; private set; }

        /// <summary>動画の長さ[ms]（ChapterData.FrameTimeSpan と同じ値）</summary>
        public int GetFrameTimeSpan
        {
            get { return Video.Length; }
        }

        /// <summary>記録開始日時</summary>
        public DateTime StartTime
        {
            get { return Video.StartTime; }
        }
    }
}
