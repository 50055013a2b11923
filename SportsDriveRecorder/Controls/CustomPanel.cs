/*
 * Panel that draws its own border. The BorderStyle property hides Panel's own BorderStyle with
 * this namespace's enum, and both setters invalidate so the frame is redrawn at once. OnPaint
 * draws a one-pixel rectangle in BorderColor only for Solid.
 */
using System.Drawing;
using System.Windows.Forms;

namespace SportsDriveRecorder.Controls
{
    /// <summary>
    /// 枠線の色と種類を指定できるパネル
    /// </summary>
    public class CustomPanel : Panel
    {
        private Color borderColor = SystemColors.ControlDarkDark;
        private BorderStyle borderStyle = BorderStyle.None;

        /// <summary>枠線の色</summary>
        public Color BorderColor
        {
            get { return borderColor; }
            set { borderColor = value; Invalidate(); }
        }

        /// <summary>枠線の種類</summary>
        public new BorderStyle BorderStyle
        {
            get { return borderStyle; }
            set { borderStyle = value; Invalidate(); }
        }

        public CustomPanel()
        {
            SetStyle(ControlStyles.ResizeRedraw, true);
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            if (borderStyle == BorderStyle.Solid)
            {
                using (Pen pen = new Pen(borderColor))
                {
                    // Width - 1 and Height - 1 keep the right and bottom edges inside the client
                    // area, where they would otherwise be clipped.
                    e.Graphics.DrawRectangle(pen, 0, 0, Width - 1, Height - 1);
                }
            }
        }
    }
}
