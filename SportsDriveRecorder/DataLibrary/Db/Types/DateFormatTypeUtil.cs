using System.Collections.Generic;

namespace DataLibrary.Db.Types
{
    /// <summary>
    /// 日付の表示形式ごとの書式
    /// </summary>
    public static class DateFormatTypeUtil
    {
        /// <summary>日時ラベル・字幕の書式（区切りはドット）</summary>
        public static Dictionary<DateFormatType, string> DateTimeFormatDotList { get; } = new Dictionary<DateFormatType, string>
        {
            { DateFormatType.Type1, "yyyy.MM.dd HH:mm:ss" },
            { DateFormatType.Type2, "MM.dd.yyyy HH:mm:ss" },
            { DateFormatType.Type3, "dd.MM.yyyy HH:mm:ss" },
        };

        /// <summary>一覧の日時の書式（日付と時刻を2行に）</summary>
        public static Dictionary<DateFormatType, string> TabDateFormatList { get; } = new Dictionary<DateFormatType, string>
        {
            { DateFormatType.Type1, "yyyy.MM.dd\r\nHH:mm:ss" },
            { DateFormatType.Type2, "MM.dd.yyyy\r\nHH:mm:ss" },
            { DateFormatType.Type3, "dd.MM.yyyy\r\nHH:mm:ss" },
        };

        /// <summary>再生していないときの日時ラベル</summary>
        public static Dictionary<DateFormatType, string> NoDataDateFormatList { get; } = new Dictionary<DateFormatType, string>
        {
            { DateFormatType.Type1, "----.--.-- --:--:--" },
            { DateFormatType.Type2, "--.--.---- --:--:--" },
            { DateFormatType.Type3, "--.--.---- --:--:--" },
        };
    }
}
