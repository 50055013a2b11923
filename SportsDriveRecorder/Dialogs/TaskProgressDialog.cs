/*
 * Runs a caller-supplied handler on a BackgroundWorker while a modal progress window shows a
 * comment, a message and a bar. The caller subscribes to DoWork and sets Comment before showing
 * the dialog; the work starts only once the window is shown and receives the constructor's
 * argument. Progress reports update the bar and the message. Completion sets Result or Error along
 * with the DialogResult that closes the window.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace SportsDriveRecorder.Dialogs
{
    /// <summary>
    /// 時間のかかる処理を BackgroundWorker で実行し、進捗（ReportProgress の割合と文言）を表示する。
    /// 処理（DoWork）の sender は BackgroundWorker、引数はコンストラクタの argument。
    /// 終了時の DialogResult：完了 OK（Result に e.Result）、例外 Abort（Error）、
    /// 処理側の取り消し（e.Cancel）または取消ボタン Cancel（取消ボタンは処理の終了を待たずに閉じ、Result は null のまま）。
    /// </summary>
    public partial class TaskProgressDialog : Form
    {
        /// <summary>実行する処理</summary>
        public event DoWorkEventHandler DoWork;

        private readonly object argument;

        public TaskProgressDialog(string title, object argument)
        {
            InitializeComponent();
            this.btnCancel.Text = Properties.Resources.ButtonCancel;
            this.Text = title;
            this.argument = argument;
        }

        /// <summary>説明文</summary>
        public string Comment
        {
            get { return lblComment.Text; }
            set { lblComment.Text = value; }
        }

        /// <summary>処理の結果（完了しなかったときは null）</summary>
        public object Result { get; private set; }

        /// <summary>処理で起きた例外</summary>
        public Exception Error { get; private set; }

        protected override void OnShown(EventArgs e)
        {
            base.OnShown(e);
            // Starting only after the window is shown matters because RunWorkerCompleted ignores a
            // completion while the window is not visible.
            backgroundWorker.RunWorkerAsync(argument);
        }

        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            // 閉じるボックスは取消と同じ
            if (e.CloseReason == CloseReason.UserClosing && DialogResult == DialogResult.None)
            {
                CancelWork();
            }
            base.OnFormClosing(e);
        }

        private void backgroundWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            // Runs on the worker thread, so the handler passes progress through the sender's
            // ReportProgress rather than touching controls directly.
            DoWork?.Invoke(sender, e);
        }

        private void backgroundWorker_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            if (IsDisposed)
            {
                return;
            }
            // ProgressBar.Value throws when set outside Minimum to Maximum, so reports are
            // clamped; e.g. 150 becomes Maximum and -5 becomes Minimum.
            progressBar.Value = Math.Max(progressBar.Minimum, Math.Min(progressBar.Maximum, e.ProgressPercentage));
            if (e.UserState != null)
            {
                lblMessage.Text = e.UserState.ToString();
            }
        }

        private void backgroundWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // When the cancel button has already closed the window, the completion is dropped, so
            // Result and Error stay unset.
            if (IsDisposed || !Visible)
            {
                return;
            }
            if (e.Error != null)
            {
                Error = e.Error;
                DialogResult = DialogResult.Abort;
            }
            else if (e.Cancelled)
            {
                DialogResult = DialogResult.Cancel;
            }
            else
            {
                Result = e.Result;
                DialogResult = DialogResult.OK;
            }
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            CancelWork();
            DialogResult = DialogResult.Cancel;
        }

        /// <summary>
        /// 処理に取り消しを求める（処理は CancellationPending を見て終わる）
        /// </summary>
        private void CancelWork()
        {
            // Sends the cancellation request only while the worker is still running.
            if (backgroundWorker.IsBusy)
            {
                backgroundWorker.CancelAsync();
            }
        }
    }
}
