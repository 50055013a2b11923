/*
 * Starts the Windows Forms application. It carries settings over from an earlier install once and
 * sets the UI culture from the saved language. It warns about an unreadable or old OS version,
 * removes the temp folder recorded by the previous run, then runs frmMain. Failures in the OS
 * check or folder removal are swallowed so startup goes on, and unhandled UI-thread exceptions go
 * to Application_ThreadException.
 */
using System;
using System.Text;
using System.Windows.Forms;
using SportsDriveRecorder.Const;
using SportsDriveRecorder.Controls;
using SportsDriveRecorder.Properties;
using SportsDriveRecorder.Util;
using System.IO;
using System.Diagnostics;
using DataLibrary.Util;
using DataLibrary.Db.Types;
using System.Globalization;
using System.Threading;

namespace SportsDriveRecorder
{
	static class Program
	{  
        [STAThread]
		static void Main()
		{
			Application.EnableVisualStyles();
			Application.SetCompatibleTextRenderingDefault(false);

			// IsUpgrade stays false until a first run completes; a failing Upgrade is ignored, so
			// the flag is still set and saved and the settings copy is not tried again.
			if (!SportsDriveRecorder.Properties.Settings.Default.IsUpgrade)
			{
				try
				{
					// アップグレードを実行する
					SportsDriveRecorder.Properties.Settings.Default.Upgrade();
				}
				catch (Exception ) { }

				// Upgradeフラグ
				SportsDriveRecorder.Properties.Settings.Default.IsUpgrade = true;
				SportsDriveRecorder.Properties.Settings.Default.Save();
			}
			// リソースの読込準備
			string language = LanguageTypeUtil.LanguageList[(LanguageType)SportsDriveRecorder.Properties.Settings.Default.iniLanguage];
			Thread.CurrentThread.CurrentUICulture = new CultureInfo(language);
			try
			{
				Version osVer = System.Environment.OSVersion.Version;

				if (osVer == null || osVer.Major < 0)
				{
					StringBuilder sb = new StringBuilder();
					sb.AppendLine(Resources.MessageBoxNotFindOS);
					sb.AppendFormat(Resources.MessageBoxWarningExecution, CommonConst.APP_TITLE);

					MessageBox.Show(sb.ToString(), Resources.MessageBoxWarning, MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
				}
				else if (osVer.Major < 6)
				{
					// A major version below 6 only gets a warning; the application still starts.
					StringBuilder sb = new StringBuilder();
					sb.AppendFormat(Resources.MessageBoxNotExecutionOS, CommonConst.APP_TITLE);
					sb.AppendLine();
					sb.Append(Resources.MessageBoxExecutionOS);

					DialogResult result = MessageBox.Show(sb.ToString(), Resources.MessageBoxWarning, MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
				}

				// debug
				string msg = string.Format("メジャー バージョン : {0}, マイナー バージョン : {1}", osVer.Major, osVer.Minor);

				if (Directory.Exists(Settings.Default.pathPrevTmp))
				{
					// 前回起動時に作成された一時フォルダを削除する
					Directory.Delete(Settings.Default.pathPrevTmp, true);
					Settings.Default.pathPrevTmp = string.Empty;
				}
			}
			catch (Exception) { }

			// Attached before Run so exceptions on the UI thread while the form runs reach the
			// handler.
			Application.ThreadException += new System.Threading.ThreadExceptionEventHandler(Application_ThreadException);
			Application.Run(new frmMain());
		}

		/// <summary>
		/// 例外ハンドル
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="ex"></param>
		private static void Application_ThreadException(object sender, System.Threading.ThreadExceptionEventArgs ex)
		{
			Loggers logger = new Loggers();

			// Null TargetSite or Message becomes an empty string so the log line can still be
			// built.
			string method = ex.Exception.TargetSite == null ? "" : ex.Exception.TargetSite.Name;
			string message = ex.Exception.Message == null ? "" : ex.Exception.Message;
			logger.Error(string.Format("{0} {1}:{2}", method, Resources.ERROR, message));
			logger.Debug(ex.Exception);

			MessageBox.Show(ex.Exception.Message, Resources.TITLE_ERROR, MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);

			// After any such exception the application exits rather than carrying on.
			Application.Exit();
		}
	}
}
