namespace DataLibrary.Db.Types
{
    /// <summary>
    /// 速度の単位（Settings.iniSpeedMeter の値）
    /// </summary>
    public enum SpeedMeterType
    {
        /// <summary>km/h</summary>
        KM = 0,
        /// <summary>MPH</summary>
        MPH = 1,
    }
}
