using System;
using System.Drawing;
using System.Windows.Forms;

namespace SportsDriveRecorder.Controls
{
    /// <summary>
    /// 画像で描くトグルボタン。クリックで Checked が反転し CheckedChanged を通知する。
    /// ON は ImageOn、OFF は ImageOff、無効時は ImageInactive を描く。
    /// Being a Button it is an IButtonControl, so a form can take it as CancelButton.
    /// </summary>
    public class PictureToggleButton : Button
    {
        private bool isChecked;

        /// <summary>チェック状態が変わった</summary>
        public event EventHandler CheckedChanged;

        /// <summary>チェック状態</summary>
        public bool Checked
        {
            get { return isChecked; }
            set
            {
                if (isChecked == value)
                {
                    return;
                }
                isChecked = value;
                Invalidate();
                CheckedChanged?.Invoke(this, EventArgs.Empty);
            }
        }

        /// <summary>無効時の画像</summary>
        public Image ImageInactive { get; set; }

        /// <summary>OFF 時の画像</summary>
        public Image ImageOff { get; set; }

        /// <summary>ON 時の画像</summary>
        public Image ImageOn { get; set; }

        public PictureToggleButton()
        {
            FlatStyle = FlatStyle.Flat;
            FlatAppearance.BorderSize = 0;
            // Mono's buffered painting drops images drawn from 24-bit PNGs: draw straight to the window.
            SetStyle(ControlStyles.OptimizedDoubleBuffer, false);
        }

        /// <summary>
        /// Always None: the toggle never closes its form by itself, its Click handler decides. (Mono gives
        /// a form's CancelButton the Cancel result, which would close the form before the handler runs.)
        /// </summary>
        public override DialogResult DialogResult
        {
            get { return DialogResult.None; }
            set { }
        }

        /// <summary>
        /// Toggles before the Click handlers run, so a handler sees the new state.
        /// </summary>
        protected override void OnClick(EventArgs e)
        {
            Checked = !Checked;
            base.OnClick(e);
        }

        protected override void OnEnabledChanged(EventArgs e)
        {
            Invalidate();
            base.OnEnabledChanged(e);
        }

        protected override void OnPaint(PaintEventArgs pevent)
        {
            base.OnPaint(pevent);
            Image img = !Enabled ? (ImageInactive ?? ImageOff) : (isChecked ? (ImageOn ?? ImageOff) : ImageOff);
            if (img != null)
            {
                pevent.Graphics.DrawImage(img, ClientRectangle);
            }
            if (isChecked && Enabled)
            {
                using (Pen pen = new Pen(Color.DeepSkyBlue, 2))
                {
                    pevent.Graphics.DrawRectangle(pen, 1, 1, Width - 2, Height - 2);
                }
            }
        }
    }
}
