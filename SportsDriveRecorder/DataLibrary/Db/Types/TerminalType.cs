namespace DataLibrary.Db.Types
{
    /// <summary>
    /// 記録した端末の種類（WithoutCyro は DispMode.Separate、WithCyro は DispMode.AllInOne）
    /// </summary>
    public enum TerminalType
    {
        /// <summary>ジャイロなし</summary>
        WithoutCyro = 0,
        /// <summary>ジャイロあり</summary>
        WithCyro = 1,
    }
}
