namespace SportsDriveRecorder.Types
{
    /// <summary>
    /// ストップウォッチの状態
    /// </summary>
    public enum StopWatchStatus
    {
        /// <summary>停止</summary>
        Stop,
        /// <summary>計測中</summary>
        Start,
    }
}
