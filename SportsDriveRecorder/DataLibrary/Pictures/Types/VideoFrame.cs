using System;

namespace DataLibrary.Pictures.Types
{
    /// <summary>
    /// 1フレーム分の走行データ（記録時刻、位置、速度、G、GPS受信）。
    /// 位置は度×10^6 の整数（KmlUtil.ConvS2D(value, 6) で度に戻す）。
    /// </summary>
    public class VideoFrame
    {
        /// <summary>カメラ番号（0 = 車カメラ）</summary>
        public int Camera { get; set; }

        /// <summary>動画上の時刻[ms]（チャプター先頭から）</summary>
        public int TimeStamp { get; set; }

        /// <summary>記録日時</summary>
        public DateTime Time { get; set; }

        /// <summary>緯度（度×10^6）</summary>
        public int Latitude { get; set; }

        /// <summary>経度（度×10^6）</summary>
        public int Longitude { get; set; }

        /// <summary>速度[km/h]</summary>
        public int Speed { get; set; }

        /// <summary>速度[MPH]</summary>
        public int SpeedMPH { get; set; }

        /// <summary>加速度[G]</summary>
        public double GValue { get; set; }

        /// <summary>GPS受信中かどうか</summary>
        public bool GPS { get; set; }

        /// <summary>付加情報</summary>
        public VideoFrameEx Ex { get; set; } = new VideoFrameEx();
    }
}
