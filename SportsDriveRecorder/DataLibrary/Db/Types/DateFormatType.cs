namespace DataLibrary.Db.Types
{
    /// <summary>
    /// 日付の表示形式（Settings.iniDateFormat の値）
    /// </summary>
    public enum DateFormatType
    {
        /// <summary>年/月/日</summary>
        Type1 = 0,
        /// <summary>月/日/年</summary>
        Type2 = 1,
        /// <summary>日/月/年</summary>
        Type3 = 2,
    }
}
