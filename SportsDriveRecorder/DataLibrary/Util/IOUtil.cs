/*
 * Lists the subfolders directly under a path, and returns an empty array instead of throwing when
 * the path is null, empty, missing or cannot be read.
 */
using System.IO;

namespace DataLibrary.Util
{
    /// <summary>
    /// ファイル・フォルダ操作
    /// </summary>
    public static class IOUtil
    {
        /// <summary>
        /// 直下のフォルダの一覧（フォルダが無い、または読めなければ空）
        /// </summary>
        public static string[] GetDirectories(string path)
        {
            try
            {
                // The existence check lets a missing folder give an empty array without an
                // exception.
                if (!string.IsNullOrEmpty(path) && Directory.Exists(path))
                {
                    return Directory.GetDirectories(path);
                }
            }
            catch (IOException) { }
            catch (System.UnauthorizedAccessException) { }

            return new string[0];
        }
    }
}
