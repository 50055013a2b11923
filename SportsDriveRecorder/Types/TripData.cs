/*
 * Groups a card's chapters into one play list and answers questions about it from its first
 * chapter. The constructor starts with an empty chapter list, which is filled in play order after
 * construction. TerminalType and IsParking look only at the first chapter's picture data.
 */
using System.Collections.Generic;
using DataLibrary.Db.Types;

namespace SportsDriveRecorder.Types
{
    /// <summary>
    /// トリップ（同じトリップ名の動画を枝番順に並べたもの）、またはアドベンチャー1件の再生リスト
    /// </summary>
    public class TripData
    {
        /// <summary>
        /// コンストラクタ
        /// </summary>
        internal TripData(CardData parent, string tripName)
        {
            Parent = parent;
            TripName = tripName;
            ChapterDataList = new List<ChapterData>();
        }

        /// <summary>カードデータ</summary>
        public CardData Parent { get; private set; }

        /// <summary>トリップ名</summary>
        public string TripName { get; private set; }

        /// <summary>チャプター（再生順）</summary>
        public List<ChapterData> ChapterDataList { get; private set; }

        /// <summary>端末種別（最初のチャプターの動画から）</summary>
        public TerminalType TerminalType
        {
            get
            {
                // An empty list, or a first chapter without picture data, falls back to
                // WithoutCyro instead of throwing.
                var pic = ChapterDataList.Count > 0 ? ChapterDataList[0].GetPictureData(true) : null;
                return pic == null ? TerminalType.WithoutCyro : pic.Video.TerminalType;
            }
        }

        /// <summary>駐車監視のトリップかどうか（最初のチャプターの録画モードが 1）</summary>
        public bool IsParking
        {
            get
            {
                // Without picture data the trip counts as not parking; later chapters are never
                // checked.
                var pic = ChapterDataList.Count > 0 ? ChapterDataList[0].GetPictureData(true) : null;
                return pic != null && pic.Video.RecMode == 1;
            }
        }
    }
}
