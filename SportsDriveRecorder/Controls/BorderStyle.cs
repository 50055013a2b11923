namespace SportsDriveRecorder.Controls
{
    /// <summary>
    /// CustomPanel の枠線の種類
    /// </summary>
    public enum BorderStyle
    {
        /// <summary>枠線なし</summary>
        None = 0,
        /// <summary>BorderColor の実線</summary>
        Solid,
    }
}
