using System.Collections.Generic;

namespace DataLibrary.Db.Types
{
    /// <summary>
    /// 表示言語ごとのカルチャ名
    /// </summary>
    public static class LanguageTypeUtil
    {
        /// <summary>表示言語 → UI カルチャ名</summary>
        public static Dictionary<LanguageType, string> LanguageList { get; } = new Dictionary<LanguageType, string>
        {
            { LanguageType.English, "en-US" },
            { LanguageType.French, "fr-FR" },
            { LanguageType.Spanish, "es-ES" },
        };
    }
}
