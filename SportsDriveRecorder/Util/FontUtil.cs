/*
 * Loads four embedded Eurostile font resources into one shared PrivateFontCollection and hands out
 * Font objects from it by family name. The static constructor runs before any getter. It writes
 * each resource to a new randomly named file under CommonConst.DIR_PATH_FONT and adds that file to
 * the collection. Each getter scans the collection for an exact family name and returns a new Font
 * sized in points, or null when no family matches.
 */
using System.IO;
using System.Drawing;
using System.Drawing.Text;

using SportsDriveRecorder.Const;

namespace SportsDriveRecorder.Util
{
    class FontUtil
    {
        #region メンバ (1) プライベート メンバ

        /// <summary>
        /// Filled only by the static constructor; every getter reads from it.
        /// </summary>
        private static PrivateFontCollection pfc;

        #endregion

        #region コンストラクタ

        /// <summary>
        /// コンストラクタ
        /// 埋め込みのフォントを読み込む
        /// </summary>
        static FontUtil()
        {
            pfc = new PrivateFontCollection();

            // Add Font
            AddFontCollection(Properties.Resources.Eurostile);
            AddFontCollection(Properties.Resources.Eurostile_Bold);
            AddFontCollection(Properties.Resources.Eurostile_Extended);
            AddFontCollection(Properties.Resources.Eurostile_Normal);

        }

        #endregion

        #region メソッド (4) パブリック メソッド

        public static Font GetFontEurostile(float emSize)
        {
            return GetFontEurostile(emSize, FontStyle.Regular);
        }

        public static Font GetFontEurostile(float emSize, FontStyle fontStyle)
        {
            Font font = null;
            // The family name must match the name stored in the font file exactly; the returned
            // Font is new on each call and belongs to the caller.
            foreach (FontFamily ff in pfc.Families)
            {
                if (ff.Name == "Eurostile")
                {
                    font = new Font(ff, emSize, fontStyle, GraphicsUnit.Point);
                    break;
                }
            }

            return font;
        }

        public static Font GetFontEurostileBold(float emSize)
        {
            return GetFontEurostileBold(emSize, FontStyle.Regular);
        }

        public static Font GetFontEurostileBold(float emSize, FontStyle fontStyle)
        {
            Font font = null;
            foreach (FontFamily ff in pfc.Families)
            {
                if (ff.Name == "Eurostile-Bold")
                {
                    font = new Font(ff, emSize, fontStyle, GraphicsUnit.Point);
                    break;
                }
            }

            return font;
        }

        public static Font GetFontEurostileBoldItalic(float emSize)
        {
            // Uses the same Eurostile-Bold family as GetFontEurostileBold; only the default style
            // differs, Italic instead of Regular.
            return GetFontEurostileBoldItalic(emSize, FontStyle.Italic);
        }

        public static Font GetFontEurostileBoldItalic(float emSize, FontStyle fontStyle)
        {
            Font font = null;
            foreach (FontFamily ff in pfc.Families)
            {
                if (ff.Name == "Eurostile-Bold")
                {
                    font = new Font(ff, emSize, fontStyle, GraphicsUnit.Point);
                    break;
                }
            }

            return font;
        }

        public static Font GetFontEurostileExtended(float emSize)
        {
            return GetFontEurostileExtended(emSize, FontStyle.Regular);
        }

        public static Font GetFontEurostileExtended(float emSize, FontStyle fontStyle)
        {
            Font font = null;
            foreach (FontFamily ff in pfc.Families)
            {
                if (ff.Name == "Eurostile Extended")
                {
                    font = new Font(ff, emSize, fontStyle, GraphicsUnit.Point);
                    break;
                }
            }

            return font;
        }

        public static Font GetFontEurostileNormal(float emSize)
        {
            return GetFontEurostileNormal(emSize, FontStyle.Regular);
        }

        public static Font GetFontEurostileNormal(float emSize, FontStyle fontStyle)
        {
            Font font = null;
            foreach (FontFamily ff in pfc.Families)
            {
                if (ff.Name == "Eurostile-Normal")
                {
                    font = new Font(ff, emSize, fontStyle, GraphicsUnit.Point);
                    break;
                }
            }

            return font;
        }

        /// <summary>
        /// フォントデータをフォント用フォルダに書き出し、コレクションに追加する
        /// </summary>
        private static void AddFontCollection(byte[] fontBuf)
        {
            // CreateDirectory does nothing if the folder exists; the random file name keeps each
            // write apart from files written by earlier runs.
            System.IO.Directory.CreateDirectory(CommonConst.DIR_PATH_FONT);

            string path = FileUtil.CombinePath(CommonConst.DIR_PATH_FONT, Path.GetRandomFileName());
            File.WriteAllBytes(path, fontBuf);
            // AddFontFile loads from a file on disk, which is why the resource bytes are written
            // out first.
            pfc.AddFontFile(path);
        }

        #endregion

    }

}
