/*
 * Runs ffmpeg and ffprobe from the command line to cut video with burnt-in subtitles, join files,
 * wrap raw H.264 into MP4, grab a thumbnail and read a duration. Every public method builds an
 * argument string and goes through Run. Run starts one process at a time per instance, records it
 * under a lock so KillProcess on another thread can stop it, and returns the exit code, or -1 once
 * the process is killed. Most methods count success as a zero exit plus an existing output file.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Text;

namespace SportsDriveRecorder.Util
{
    /// <summary>
    /// ffmpeg（Windows ではプログラムの横、ここでは PATH 上）で動画を切り出し・結合・変換する。
    /// 時刻はすべて元の動画上の[ms]。実行中の ffmpeg は KillProcess で止められる。
    /// </summary>
    public class FfmpegUtil
    {
        private const string FFMPEG = "ffmpeg";
        private const string FFPROBE = "ffprobe";

        private readonly object lockObj = new object();
        private Process process;
        /// <summary>
        /// Set by KillProcess and reset at the start of each Run, so a kill requested while nothing
        /// is running does not affect the next run.
        /// </summary>
        private bool isKilled;

        /// <summary>
        /// 字幕（ASS）を焼き込んで、timeStart～timeEnd を切り出す（null は先頭/末尾）。
        /// 字幕の時刻は元の動画の時刻のまま合う。
        /// </summary>
        public bool SaveAssSubtitleMovie(string pathMp4, string pathAssSubtitle, int? timeStart, int? timeEnd, string pathOut)
        {
            List<string> args = new List<string> { "-i", Quote(pathMp4) };
            if (timeStart.HasValue)
            {
                // These come after -i, so they are output options: ffmpeg decodes from the start
                // and drops frames outside the range, and the subtitle filter still sees the
                // original timestamps.
                args.Add("-ss " + Seconds(timeStart.Value));
            }
            if (timeEnd.HasValue)
            {
                args.Add("-to " + Seconds(timeEnd.Value));
            }
            if (!string.IsNullOrEmpty(pathAssSubtitle))
            {
                // Escapes the path for the filter-graph parser. Backslashes become slashes, and
                // colons and single quotes get an escaped backslash, so a path like C:\a.ass is
                // not split at the drive colon.
                string escaped = pathAssSubtitle.Replace("\\", "/").Replace(":", "\\\\:").Replace("'", "\\\\'");
                args.Add("-vf " + Quote("ass=" + escaped));
            }
            // The question mark on the audio map lets sources without audio still succeed.
            args.Add("-map 0:v:0 -map 0:a? -c:v libx264 -preset veryfast -pix_fmt yuv420p -c:a aac -f mp4");
            args.Add(Quote(pathOut));
            return Run(FFMPEG, string.Join(" ", args)) == 0 && File.Exists(pathOut);
        }

        /// <summary>
        /// 動画を順に結合する
        /// </summary>
        public bool MargeMovie(string[] pathMovies, string pathOut)
        {
            string pathList = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName() + ".txt");
            try
            {
                StringBuilder sb = new StringBuilder();
                foreach (string path in pathMovies)
                {
                    // Each line follows the concat list syntax, with a single quote written as
                    // '\'' so it survives inside the quoted name. The -safe 0 option below allows
                    // these absolute paths.
                    sb.Append("file '").Append(Path.GetFullPath(path).Replace("'", "'\\''")).Append("'\n");
                }
                File.WriteAllText(pathList, sb.ToString());
                return Run(FFMPEG, "-f concat -safe 0 -i " + Quote(pathList) + " -map 0 -c copy -f mp4 " + Quote(pathOut)) == 0 && File.Exists(pathOut);
            }
            finally
            {
                // Runs even when ffmpeg fails or is killed, so no list file is left in the temp
                // folder.
                File.Delete(pathList);
            }
        }

        /// <summary>
        /// .DAT から取り出した映像（H.264 エレメンタリストリーム）と音声（ffmpeg が判別できる形式、null なら無し）を MP4 にする
        /// </summary>
        public void CopyDatToMovie(string pathVideo, string pathSound, int framePerSecond, string pathOut)
        {
            // A raw H.264 stream carries no timing, so -framerate before the input gives the
            // copied video its frame rate.
            string args = "-framerate " + framePerSecond + " -f h264 -i " + Quote(pathVideo);
            if (!string.IsNullOrEmpty(pathSound))
            {
                args += " -i " + Quote(pathSound) + " -map 0:v:0 -map 1:a:0 -c:a aac";
            }
            // Unlike the other methods, this one throws, and a kill (-1) also counts as failure.
            if (Run(FFMPEG, args + " -c:v copy -f mp4 " + Quote(pathOut)) != 0)
            {
                throw new IOException("ffmpeg: " + pathVideo);
            }
        }

        /// <summary>
        /// 動画の time[ms] のフレームを幅 width の JPEG にする
        /// </summary>
        public bool SaveThumbnail(string pathMp4, int time, int width, string pathOut)
        {
            // -ss before -i seeks the input directly. scale=width:-2 keeps the aspect ratio with
            // an even height, so 1280x720 at width 320 gives 320x180.
            return Run(FFMPEG, "-ss " + Seconds(time) + " -i " + Quote(pathMp4) + " -frames:v 1 -vf scale=" + width + ":-2 -f image2 " + Quote(pathOut)) == 0
                && File.Exists(pathOut);
        }

        /// <summary>
        /// 動画の長さ[ms]（読めなければ 0）
        /// </summary>
        public int GetDuration(string pathMp4)
        {
            string output;
            if (Run(FFPROBE, "-v error -show_entries format=duration -of default=nw=1:nk=1 " + Quote(pathMp4), out output) == 0)
            {
                double sec;
                if (double.TryParse(output.Trim(), NumberStyles.Float, CultureInfo.InvariantCulture, out sec))
                {
                    // ffprobe prints seconds, so 12.3456 becomes 12346 ms.
                    return (int)Math.Round(sec * 1000);
                }
            }
            return 0;
        }

        /// <summary>
        /// 実行中の ffmpeg を終了させる
        /// </summary>
        public void KillProcess()
        {
            lock (lockObj)
            {
                isKilled = true;
                try
                {
                    if (process != null && !process.HasExited)
                    {
                        process.Kill();
                    }
                }
                catch (InvalidOperationException)
                {
                }
            }
        }

        private int Run(string program, string args)
        {
            string output;
            // ffmpeg runs get -y, so an existing output is overwritten without a prompt, and -v
            // error keeps stderr short. GetDuration calls the other overload directly, so ffprobe
            // gets neither option.
            return Run(program, "-y -v error " + args, out output);
        }

        private int Run(string program, string args, out string output)
        {
            ProcessStartInfo info = new ProcessStartInfo(program, args)
            {
                UseShellExecute = false,
                CreateNoWindow = true,
                RedirectStandardOutput = true,
                RedirectStandardError = true,
                RedirectStandardInput = true,
            };
            using (Process p = new Process { StartInfo = info })
            {
                // Start and publication happen under one lock, so KillProcess never sees a started
                // process that is missing from the field.
                lock (lockObj)
                {
                    isKilled = false;
                    p.Start();
                    process = p;
                }
                p.StandardInput.Close();
                StringBuilder error = new StringBuilder();
                p.ErrorDataReceived += (s, e) => { if (e.Data != null) { lock (error) { error.AppendLine(e.Data); } } };
                // stderr is drained asynchronously while stdout is read to the end here, so
                // neither pipe can fill up and stall the child process.
                p.BeginErrorReadLine();
                output = p.StandardOutput.ReadToEnd();
                p.WaitForExit();
                lock (lockObj)
                {
                    process = null;
                    // A killed run reports -1 even if the process had already exited normally, so
                    // callers treat it as failed.
                    if (isKilled)
                    {
                        return -1;
                    }
                }
                if (p.ExitCode != 0)
                {
                    Trace.WriteLine(program + " " + args + Environment.NewLine + error);
                }
                return p.ExitCode;
            }
        }

        private static string Seconds(int ms)
        {
            // The invariant culture keeps a dot as the decimal separator; 1500 gives 1.500.
            return (ms / 1000.0).ToString("0.000", CultureInfo.InvariantCulture);
        }

        private static string Quote(string path)
        {
            return "\"" + path.Replace("\"", "\\\"") + "\"";
        }
    }
}
