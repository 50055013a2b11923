using System.Drawing;
using System.Windows.Forms;

namespace SportsDriveRecorder.Controls
{
    /// <summary>
    /// 画像で描くボタン。通常は Image、押下中は ImagePushed、無効時は ImageInactive を描く。
    /// (The images are drawn over the plain button, so a transparent image leaves its look.)
    /// </summary>
    public class PictureButton : Button
    {
        private bool pushed;

        /// <summary>無効時の画像</summary>
        public Image ImageInactive { get; set; }

        /// <summary>押下中の画像</summary>
        public Image ImagePushed { get; set; }

        public PictureButton()
        {
            FlatStyle = FlatStyle.Flat;
            FlatAppearance.BorderSize = 0;
            // Mono's buffered painting drops images drawn from 24-bit PNGs: draw straight to the window.
            SetStyle(ControlStyles.OptimizedDoubleBuffer, false);
            SetStyle(ControlStyles.Selectable, false);
        }

        protected override void OnMouseDown(MouseEventArgs mevent)
        {
            pushed = mevent.Button == MouseButtons.Left;
            Invalidate();
            base.OnMouseDown(mevent);
        }

        protected override void OnMouseUp(MouseEventArgs mevent)
        {
            pushed = false;
            Invalidate();
            base.OnMouseUp(mevent);
        }

        protected override void OnEnabledChanged(System.EventArgs e)
        {
            Invalidate();
            base.OnEnabledChanged(e);
        }

        protected override void OnPaint(PaintEventArgs pevent)
        {
            base.OnPaint(pevent);
            Image img = !Enabled ? (ImageInactive ?? Image) : (pushed ? (ImagePushed ?? Image) : Image);
            if (img != null)
            {
                pevent.Graphics.DrawImage(img, ClientRectangle);
            }
        }
    }
}
