namespace DataLibrary.Db.Types
{
    /// <summary>
    /// 表示言語（Settings.iniLanguage の値。地図の言語コード 0=英 1=仏 2=西 と同じ順）
    /// </summary>
    public enum LanguageType
    {
        English = 0,
        French = 1,
        Spanish = 2,
    }
}
