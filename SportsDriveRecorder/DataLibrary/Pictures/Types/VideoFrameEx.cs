namespace DataLibrary.Pictures.Types
{
    /// <summary>
    /// フレームの付加情報（位置の有効/無効と進行方向のアイコン）
    /// </summary>
    public class VideoFrameEx
    {
        /// <summary>
        /// 位置情報が有効なフレームかどうか
        /// </summary>
        public bool IsFrameEnable { get; set; }

        /// <summary>
        /// 進行方向（地図の自車アイコン）
        /// </summary>
        public global::WebMapControl.IconId Direction { get; set; }
    }
}
