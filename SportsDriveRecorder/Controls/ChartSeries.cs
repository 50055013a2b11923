/*
 * Flattens a list of chapters onto one time axis for the chart controls. Build walks the chapters
 * in list order and takes camera 0's frames from each chapter's picture data, sorted by timestamp.
 * Each timestamp is shifted by the running Total of the earlier chapters' FrameTimeSpan. IndexAt
 * then maps an axis position back to a frame index by binary search over Times.
 */
using System.Collections.Generic;
using DataLibrary.Pictures.Types;
using SportsDriveRecorder.Types;

namespace SportsDriveRecorder.Controls
{
    /// <summary>
    /// グラフ用の時系列: 再生中チャプタの車カメラのフレームを、時間軸(先頭チャプタの先頭からの ms)の順に並べたもの
    /// </summary>
    internal class ChartSeries
    {
        /// <summary>各フレームの時間軸上の位置 (ms)</summary>
        public readonly List<int> Times = new List<int>();

        /// <summary>各フレーム</summary>
        public readonly List<VideoFrame> Frames = new List<VideoFrame>();

        /// <summary>全チャプタの長さの合計 (ms)</summary>
        public int Total { get; private set; }

        /// <summary>
        /// チャプタ一覧から作る(null・空なら空の系列)
        /// </summary>
        public static ChartSeries Build(List<ChapterData> chapterDataList)
        {
            ChartSeries s = new ChartSeries();
            if (chapterDataList == null)
            {
                return s;
            }
            foreach (ChapterData chapter in chapterDataList)
            {
                PictureData pd = chapter.GetPictureData(true);
                if (pd != null)
                {
                    Dictionary<int, VideoFrame> frames = pd.Video.GetCameraFrames(0);
                    List<int> keys = new List<int>(frames.Keys);
                    keys.Sort();
                    foreach (int ts in keys)
                    {
                        // With a first chapter whose FrameTimeSpan is 60000, a frame at 500 ms in
                        // the second chapter is placed at 60500.
                        s.Times.Add(s.Total + ts);
                        s.Frames.Add(frames[ts]);
                    }
                }
                // Total grows even when a chapter has no picture data, so that chapter leaves a
                // gap on the axis rather than being skipped.
                s.Total += chapter.FrameTimeSpan;
            }
            return s;
        }

        /// <summary>
        /// 時間軸上の位置にあたるフレームの番号(その位置以前で最後のフレーム、無ければ -1)
        /// </summary>
        public int IndexAt(int value)
        {
            int i = Times.BinarySearch(value);
            // A miss returns the complement of the insertion point. For Times [0, 100, 200], a
            // value of 150 gives ~2, so the result is index 1. A value of -5 gives ~0, so the
            // result is -1.
            return i >= 0 ? i : ~i - 1;
        }
    }
}
