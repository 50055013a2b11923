/*
 * Builds the frame data of one video made by joining clips from several chapters. The constructor
 * copies the first chapter's header, moves StartTime to the clip start and sets the cut and
 * burn-in flags, then appends that chapter's range; Add appends each following chapter from its
 * beginning. AddPiece shifts every frame's TimeStamp by the running Video.Length and then advances
 * that length, so pieces must be added in playback order.
 */
using System.Linq;

namespace DataLibrary.Pictures.Types
{
    /// <summary>
    /// 切り出し動画の基本情報：切り出した範囲のフレームを、結合後の動画の時刻[ms]に並べ直して持つ
    /// </summary>
    public class CutVideoKihonInfo
    {
        /// <summary>
        /// 最初のチャプターから作成する
        /// </summary>
        /// <param name="video">最初のチャプターのフレームデータ</param>
        /// <param name="frameStart">切り出し開始[ms]（チャプターの動画上）</param>
        /// <param name="frameTime">切り出し終了[ms]（チャプターの動画上）</param>
        /// <param name="length">チャプター動画の再生できる長さ[ms]</param>
        public CutVideoKihonInfo(VideoInfo video, int frameStart, int frameTime, int length, bool isDatetime, bool isSpeed, bool isAcceleration, bool isPoint)
        {
            // The new VideoInfo starts with no frames and Length 0, so the first piece is placed
            // at offset 0.
            Video = new VideoInfo
            {
                FileVersion = video.FileVersion,
                TerminalType = video.TerminalType,
                RecMode = video.RecMode,
                StartTime = video.StartTime.AddMilliseconds(frameStart),
                IsCutVideo = true,
                IsDatetime = isDatetime,
                IsSpeed = isSpeed,
                IsAcceleration = isAcceleration,
                IsPoint = isPoint,
            };
            AddPiece(video, frameStart, frameTime, length);
        }

        /// <summary>結合後の動画のフレームデータ</summary>
        public VideoInfo Video { get; private set; }

        /// <summary>
        /// 次のチャプターを先頭から frameTime まで追加する
        /// </summary>
        public void Add(VideoInfo video, int frameTime, int length)
        {
            AddPiece(video, 0, frameTime, length);
        }

        private void AddPiece(VideoInfo video, int start, int end, int length)
        {
            // A length of zero or less leaves the end as given; otherwise the end is cut to the
            // chapter's playable length.
            if (length > 0)
            {
                end = System.Math.Min(end, length);
            }
            int offset = Video.Length;
            // Only cameras 0 to 3 are copied; frames of any other camera number are left out.
            foreach (int camera in new[] { 0, 1, 2, 3 })
            {
                // Both ends of the range are inclusive.
                foreach (VideoFrame f in video.GetCameraFrames(camera).Values.Where(v => v.TimeStamp >= start && v.TimeStamp <= end))
                {
                    // Example: with a first piece from 1000 to 3000 ms, a frame at 1500 gets
                    // TimeStamp 500 and Length becomes 2000; in the next chapter a frame at 100
                    // gets 2100.
                    Video.AddFrame(new VideoFrame
                    {
                        Camera = f.Camera, TimeStamp = offset + f.TimeStamp - start, Time = f.Time, Latitude = f.Latitude,
                        Longitude = f.Longitude, Speed = f.Speed, SpeedMPH = f.SpeedMPH, GValue = f.GValue, GPS = f.GPS, Ex = f.Ex,
                    });
                }
            }
            // A range whose end is before its start adds no length.
            Video.Length = offset + System.Math.Max(0, end - start);
        }
    }
}
