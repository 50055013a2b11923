/*
 * Holds one map position as an integer longitude and latitude pair, set by the constructor and
 * changeable afterwards through the public setters.
 */
namespace SportsDriveRecorder.Entity
{
    /// <summary>
    /// 地図に置く位置（VideoFrame の緯度・経度と同じ整数。0,0 は位置なし）
    /// </summary>
    public class Location
    {
        public Location(int longitude, int latitude)
        {
            this.Longitude = longitude;
            this.Latitude = latitude;
        }

        /// <summary>経度</summary>
        public int Longitude { get; set; }

        /// <summary>緯度</summary>
        public int Latitude { get; set; }
    }
}
