/*
 * Replaces the standard tab headers with owner-drawn ones. The constructor switches DrawMode to
 * OwnerDrawFixed so OnDrawItem is raised for each tab; that method fills a vertical gradient, lays
 * a CustomTabPage image over it, outlines the tab and draws the caption with a one-pixel black
 * shadow. The gradient and text colours depend on whether the tab being drawn is the selected one.
 */
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace SportsDriveRecorder.Controls
{
    /// <summary>
    /// タブをグラデーション(選択タブは強調色)と CustomTabPage の画像で描くタブコントロール
    /// </summary>
    public class TabControl : System.Windows.Forms.TabControl
    {
        /// <summary>ページの枠線の色</summary>
        public Color BorderColor { get; set; } = SystemColors.ControlDarkDark;

        /// <summary>外枠の色</summary>
        public Color OutBorderColor { get; set; } = Color.Black;

        /// <summary>未選択タブのグラデーション開始色</summary>
        public Color TabFromGradation { get; set; } = Color.DimGray;

        /// <summary>未選択タブのグラデーション終了色</summary>
        public Color TabToGradation { get; set; } = Color.Black;

        /// <summary>選択タブのグラデーション開始色</summary>
        public Color TabHighlightFromGradation { get; set; } = Color.SteelBlue;

        /// <summary>選択タブのグラデーション終了色</summary>
        public Color TabHighlightToGradation { get; set; } = Color.RoyalBlue;

        /// <summary>選択タブの文字色</summary>
        public Color TabHighlightTextColor { get; set; } = Color.White;

        /// <summary>未選択タブの文字色</summary>
        public Color TabTextColor { get; set; } = Color.White;

        public TabControl()
        {
            DrawMode = TabDrawMode.OwnerDrawFixed;
        }

        protected override void OnDrawItem(DrawItemEventArgs e)
        {
            // Indexes outside the page list get nothing drawn.
            if (e.Index < 0 || e.Index >= TabPages.Count)
            {
                return;
            }
            bool selected = e.Index == SelectedIndex;
            Rectangle r = GetTabRect(e.Index);
            // A gradient brush needs a non-empty rectangle, so tabs with no width or height are
            // skipped.
            if (r.Width <= 0 || r.Height <= 0)
            {
                return;
            }
            using (LinearGradientBrush brush = new LinearGradientBrush(r,
                selected ? TabHighlightFromGradation : TabFromGradation,
                selected ? TabHighlightToGradation : TabToGradation, LinearGradientMode.Vertical))
            {
                e.Graphics.FillRectangle(brush, r);
            }
            CustomTabPage page = TabPages[e.Index] as CustomTabPage;
            // Only CustomTabPage pages carry images; a selected tab falls back to Image when
            // ImageSelected is unset, and plain TabPage pages get none.
            Image img = page == null ? null : (selected ? page.ImageSelected ?? page.Image : page.Image);
            if (img != null)
            {
                // The image is stretched to the full tab rectangle, over the gradient.
                e.Graphics.DrawImage(img, r);
            }
            using (Pen pen = new Pen(BorderColor))
            {
                // Subtracting 1 keeps the right and bottom edges of the outline inside the tab
                // rectangle.
                e.Graphics.DrawRectangle(pen, r.X, r.Y, r.Width - 1, r.Height - 1);
            }
            TextFormatFlags flags = TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter | TextFormatFlags.SingleLine;
            Rectangle shadow = r;
            shadow.Offset(1, 1);
            // The shadow copy is drawn first, offset by one pixel, and the coloured caption is
            // drawn over it.
            TextRenderer.DrawText(e.Graphics, TabPages[e.Index].Text, Font, shadow, Color.Black, flags);
            TextRenderer.DrawText(e.Graphics, TabPages[e.Index].Text, Font, r, selected ? TabHighlightTextColor : TabTextColor, flags);
            base.OnDrawItem(e);
        }
    }
}
