namespace SportsDriveRecorder.Const
{
    /// <summary>
    /// テンプレート・ファイル形式の識別子
    /// </summary>
    public static class ResTemplId
    {
        /// <summary>このビューワーが読む動画の情報（VideoInfo.FileVersion）の形式のバージョン</summary>
        public const string FILE_VERSION = "1.0.0";
    }
}
