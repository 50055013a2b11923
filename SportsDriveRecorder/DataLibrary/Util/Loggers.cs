/*
 * Appends lines with a timestamp and a level tag to one log file per day, in a Logs folder under
 * the user's local application data, named after the entry executable. Instances keep no state:
 * each Debug, Warn and Error call goes to the static Write, which serializes writes on one shared
 * lock and swallows any exception. GetMethodName is a separate helper that callers can use to
 * build their messages.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Reflection;

namespace DataLibrary.Util
{
    /// <summary>
    /// ログ出力。ユーザーのローカルアプリケーションデータの &lt;実行ファイル名&gt;\Logs\yyyyMMdd.log に1行ずつ追記する。
    /// 書けないときは何もしない（ログの失敗で処理を止めない）。
    /// </summary>
    public class Loggers
    {
        /// <summary>
        /// This is static, so one lock is shared by every instance in the process, and lines from
        /// different threads cannot interleave in the same file.
        /// </summary>
        private static readonly object lockObj = new object();

        /// <summary>ログフォルダ</summary>
        public static string LogDirectory { get; } = Path.Combine(
            Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData),
            Path.GetFileNameWithoutExtension((Assembly.GetEntryAssembly() ?? typeof(Loggers).Assembly).Location),
            "Logs");

        /// <summary>
        /// 呼び出し元のメソッド名（クラス名.メソッド名）
        /// </summary>
        public static string GetMethodName()
        {
            // Frame 1 is the method that called GetMethodName, so a call from MainForm.OnLoad
            // gives "MainForm.OnLoad".
            MethodBase method = new StackFrame(1).GetMethod();
            return method == null ? string.Empty : method.DeclaringType?.Name + "." + method.Name;
        }

        public void Debug(string message)
        {
            Write("DEBUG", message);
        }

        public void Debug(Exception exception)
        {
            // A null exception logs an empty message instead of throwing.
            Write("DEBUG", exception == null ? string.Empty : exception.ToString());
        }

        public void Warn(string message)
        {
            Write("WARN", message);
        }

        public void Error(string message)
        {
            Write("ERROR", message);
        }

        private static void Write(string level, string message)
        {
            try
            {
                lock (lockObj)
                {
                    // The folder is created on every write, so logging continues even if the
                    // folder is deleted while the program runs. If the folder already exists, the
                    // call does nothing.
                    Directory.CreateDirectory(LogDirectory);
                    // Now is read only once, for both the file name and the line stamp, so a line
                    // written at midnight goes into the file whose date matches its stamp.
                    DateTime now = DateTime.Now;
                    // Each line is "<time to the millisecond> [LEVEL] message", followed by a
                    // newline.
                    File.AppendAllText(Path.Combine(LogDirectory, now.ToString("yyyyMMdd") + ".log"),
                        string.Format("{0:yyyy-MM-dd HH:mm:ss.fff} [{1}] {2}{3}", now, level, message, Environment.NewLine));
                }
            }
            catch (Exception) { }
        }
    }
}
