/*
 * Gives process-wide facts: the running executable's file version, and whether DirectShow's VMR9
 * renderer can be set up in windowless mode.
 */
using System;
using System.Diagnostics;
using System.Reflection;
using DirectShowLib;

namespace SportsDriveRecorder.Util
{
    /// <summary>
    /// アプリケーション全体の情報
    /// </summary>
    public static class AppUtil
    {
        /// <summary>
        /// 実行ファイルのファイルバージョン情報
        /// </summary>
        public static FileVersionInfo FileVerInfo
        {
            // Read anew on each access; nothing is cached.
            get { return FileVersionInfo.GetVersionInfo(Assembly.GetExecutingAssembly().Location); }
        }

        /// <summary>
        /// VMR9 (ウィンドウレス) で再生できるか
        /// </summary>
        public static bool CheckVMR9Supported()
        {
            try
            {
                VideoMixingRenderer9 vmr9 = new VideoMixingRenderer9();
                try
                {
                    FilterGraph graph = new FilterGraph();
                    // Both calls return HRESULTs, where a non-negative value means success.
                    // AddFilter runs only if the mode was accepted, and any COM exception while
                    // creating either object ends in the catch as false.
                    return vmr9.SetRenderingMode(VMR9Mode.Windowless) >= 0 && graph.AddFilter(vmr9, "VMR9") >= 0;
                }
                finally
                {
                    vmr9.Dispose();
                }
            }
            catch (Exception)
            {
                return false;
            }
        }
    }
}
