/*
 * A borderless black form that covers its owner's screen. It closes on a click on its own surface,
 * and also on Esc when no CancelButton is assigned.
 */
using System;
using System.Windows.Forms;

namespace SportsDriveRecorder.Dialogs
{
    /// <summary>
    /// 全画面表示ダイアログ。呼び出し側が再生パネルをこのダイアログに移し、閉じた後に戻す。
    /// Esc (CancelButton)、全画面ボタン、画面のクリックで閉じる。
    /// </summary>
    public partial class FullscreenDialog : Form
    {
        public FullscreenDialog()
        {
            InitializeComponent();
        }

        /// <summary>
        /// 画面全体を覆う(ウィンドウマネージャの無い X では最大化が効かないので位置と大きさも合わせる)
        /// </summary>
        protected override void OnLoad(EventArgs e)
        {
            // With no owner, the screen holding this form is used.
            Bounds = Screen.FromControl(Owner ?? (Control)this).Bounds;
            base.OnLoad(e);
        }

        /// <summary>
        /// Esc は CancelButton があればそれに任せ、無ければ自分で閉じる
        /// </summary>
        private void FullscreenDialog_KeyDown(object sender, KeyEventArgs e)
        {
            // KeyPreview lets the form see Esc first. An assigned CancelButton already handles
            // Esc, so this handler closes the form only when there is none.
            if (e.KeyCode == Keys.Escape && CancelButton == null)
            {
                Close();
            }
        }

        /// <summary>
        /// 再生パネルの外側のクリックで閉じる
        /// </summary>
        private void FullscreenDialog_Click(object sender, EventArgs e)
        {
            // Click fires only for areas of the form not covered by child controls.
            Close();
        }
    }
}
