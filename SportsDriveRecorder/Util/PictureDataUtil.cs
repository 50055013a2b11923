/*
 * Converts between one playback timeline that spans a chapter list and positions inside single
 * chapters. GetPictureIndex does the core split. The other methods build on it or invert it, and
 * GetCameraFrame uses it to find the chapter whose picture data holds the frame.
 */
using System.Collections.Generic;
using DataLibrary.Pictures.Types;
using SportsDriveRecorder.Types;

namespace SportsDriveRecorder.Util
{
    /// <summary>
    /// 時間軸の変換。時間軸 (SumFrameTS) は再生中チャプタ一覧の先頭チャプタの先頭からの ms で、
    /// 各チャプタは ChapterData.FrameTimeSpan (ms) の長さを占める。
    /// </summary>
    public static class PictureDataUtil
    {
        /// <summary>
        /// 時間軸の位置をチャプタ番号とチャプタ内の位置 (ms) に分ける。
        /// チャプタの境目はあとのチャプタの先頭になる。範囲の前は (0, 0)、後ろは最終チャプタの末尾に収める。
        /// </summary>
        public static void GetPictureIndex(List<ChapterData> chapterDataList, int sumFrameTimeSpan, out int chapterIndex, out int frameTimeSpan)
        {
            chapterIndex = 0;
            frameTimeSpan = 0;
            if (chapterDataList == null || chapterDataList.Count == 0 || sumFrameTimeSpan <= 0)
            {
                return;
            }
            int start = 0;
            for (int i = 0; i < chapterDataList.Count; i++)
            {
                int span = chapterDataList[i].FrameTimeSpan;
                // With spans 60000, 60000 and 30000: 59999 gives (0, 59999), and 60000 gives (1,
                // 0) because a boundary belongs to the later chapter. 200000 lands in the last
                // chapter and is clipped to (2, 30000).
                if (sumFrameTimeSpan < start + span || i == chapterDataList.Count - 1)
                {
                    chapterIndex = i;
                    frameTimeSpan = System.Math.Min(sumFrameTimeSpan - start, span);
                    return;
                }
                start += span;
            }
        }

        /// <summary>
        /// チャプタ番号とチャプタ内の位置 (ms) から時間軸の位置を求める
        /// </summary>
        public static int GetSumFrameTimeSpan(List<ChapterData> chapterDataList, int chapterIndex, int frameTimeSpan)
        {
            int sum = frameTimeSpan;
            // The inverse of GetPictureIndex: with the spans above, (1, 0) gives 60000. An index
            // past the end just adds up every chapter.
            for (int i = 0; chapterDataList != null && i < chapterIndex && i < chapterDataList.Count; i++)
            {
                sum += chapterDataList[i].FrameTimeSpan;
            }
            return sum;
        }

        /// <summary>
        /// 時間軸の位置にあたる、そのチャプタの動画ファイル内の時刻 (ms)
        /// </summary>
        public static long GetMovieTimeStamp(List<ChapterData> chapterDataList, int sumFrameTimeSpan)
        {
            int chapterIndex, frameTimeSpan;
            GetPictureIndex(chapterDataList, sumFrameTimeSpan, out chapterIndex, out frameTimeSpan);
            // Only the offset within the chapter is returned; the chapter index is discarded.
            return frameTimeSpan;
        }

        /// <summary>
        /// チャプタ内の位置 (ms) にあたる動画ファイル内の時刻 (ms)。
        /// 動画はチャプタの先頭から録られているので、位置をチャプタの長さに収めた値になる。
        /// </summary>
        public static long GetMovieTimeStamp(PictureData pictureData, int frameTimeSpan)
        {
            // Null picture data makes the upper bound the input itself, so only negative values
            // change, to 0.
            int max = pictureData == null ? frameTimeSpan : pictureData.GetFrameTimeSpan;
            return System.Math.Max(0, System.Math.Min(frameTimeSpan, max));
        }

        /// <summary>
        /// 時間軸の位置の車カメラのフレーム(その位置以前で最後のフレーム)
        /// </summary>
        public static VideoFrame GetCameraFrame(List<ChapterData> chapterDataList, int sumFrameTimeSpan)
        {
            if (chapterDataList == null || chapterDataList.Count == 0)
            {
                return null;
            }
            int chapterIndex, frameTimeSpan;
            GetPictureIndex(chapterDataList, sumFrameTimeSpan, out chapterIndex, out frameTimeSpan);
            PictureData pd = chapterDataList[chapterIndex].GetPictureData(true);
            // Null when the chosen chapter has no picture data. Out-of-range positions were
            // already clipped to the first or last chapter.
            return pd == null ? null : pd.Video.GetCameraFrames(0, frameTimeSpan, true);
        }
    }
}
