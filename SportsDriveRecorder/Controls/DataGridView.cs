/*
 * Grid for the list screens that replaces the built-in scroll bars with a child Panel. The panel
 * is painted from images with fallback shapes and driven by mouse hit tests, and every scroll goes
 * through ScrollTo, which clamps the target row. Size, row-count and scroll changes call
 * updateScrollBar or invalidate the panel, so it stays in step with the rows. Cell painting adds
 * gradients for selected cells and headers, and images for CustomDataGridViewImageColumn headers.
 * BeforeRowIndex tracks the last selected row so a selection can be undone with SelectBeforeRow.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace SportsDriveRecorder.Controls
{
    /// <summary>
    /// 一覧表示用の DataGridView。
    /// 縦スクロールバーを画像(矢印・つまみ)で描き、選択行・見出しをグラデーションで描く。
    /// 選択変更を取り消す時のために直前の行(BeforeRowIndex)を覚える。
    /// </summary>
    public class DataGridView : System.Windows.Forms.DataGridView
    {
        /// <summary>
        /// Width of the bar, also used as the height of each arrow button and as the inset of the
        /// thumb track.
        /// </summary>
        private const int BarWidth = 17;
        private readonly Panel scrollBar = new Panel();
        /// <summary>
        /// -1 means no drag is in progress; otherwise it is the distance from the thumb's top to
        /// the pointer when the drag began.
        /// </summary>
        private int dragOffset = -1;

        /// <summary>選択を戻す先の行(選択が確定するたびに現在行で更新)</summary>
        public int BeforeRowIndex { get; set; } = -1;

        /// <summary>背景のグラデーション色(Empty なら無し)</summary>
        public Color BackgroundGradation { get; set; }

        /// <summary>選択行のグラデーション色(Empty なら無し)</summary>
        public Color CellGradation { get; set; }

        /// <summary>スクロールバーの溝の色</summary>
        public Color ChannelColor { get; set; } = Color.Black;

        /// <summary>見出しのグラデーション色(Empty なら無し)</summary>
        public Color ColumnHeadersGradation { get; set; }

        public Image DownArrowImage { get; set; }
        public Image UpArrowImage { get; set; }
        public Image ThumbBottomImage { get; set; }
        public Image ThumbBottomSpanImage { get; set; }
        public Image ThumbMiddleImage { get; set; }
        public Image ThumbTopImage { get; set; }
        public Image ThumbTopSpanImage { get; set; }

        public DataGridView()
        {
            // The native bars are turned off and the child panel is shown in their place.
            ScrollBars = ScrollBars.None;
            scrollBar.Visible = false;
            scrollBar.Paint += ScrollBar_Paint;
            scrollBar.MouseDown += ScrollBar_MouseDown;
            scrollBar.MouseMove += ScrollBar_MouseMove;
            scrollBar.MouseUp += (s, e) => dragOffset = -1;
            Controls.Add(scrollBar);
        }

        /// <summary>
        /// 直前の行を選択し直す
        /// </summary>
        public void SelectBeforeRow()
        {
            // The index may point past the end if the rows were rebuilt since it was recorded, so
            // out-of-range values do nothing.
            if (BeforeRowIndex >= 0 && BeforeRowIndex < Rows.Count)
            {
                CurrentCell = Rows[BeforeRowIndex].Cells[0];
                Rows[BeforeRowIndex].Selected = true;
            }
        }

        /// <summary>
        /// スクロールバーの表示と位置を行数・表示位置に合わせる
        /// </summary>
        public void updateScrollBar()
        {
            scrollBar.SetBounds(Width - BarWidth, 0, BarWidth, Height);
            // The bar shows only when there are more rows than fit fully in view.
            scrollBar.Visible = Rows.Count > 0 && Rows.Count > DisplayedRowCount(false);
            scrollBar.Invalidate();
        }

        protected override void OnSelectionChanged(EventArgs e)
        {
            base.OnSelectionChanged(e);
            if (CurrentRow != null)
            {
                // The base call raises SelectionChanged first, so handlers still see the previous
                // row here and can call SelectBeforeRow to undo the change; only afterwards is the
                // index moved to the new row.
                BeforeRowIndex = CurrentRow.Index;
            }
        }

        /// <summary>
        /// Mono enters the clicked cell after SelectionChanged has run: a handler that rebuilt the rows (the chapter
        /// list of a newly chosen trip) has taken that cell out of the grid, so there is nothing to enter.
        /// </summary>
        protected override void OnCellEnter(DataGridViewCellEventArgs e)
        {
            // Header cells (index -1) and rows that no longer exist skip the base handler.
            if (e.ColumnIndex >= 0 && e.RowIndex >= 0 && e.RowIndex < Rows.Count)
            {
                base.OnCellEnter(e);
            }
        }

        protected override void OnSizeChanged(EventArgs e)
        {
            base.OnSizeChanged(e);
            updateScrollBar();
        }

        protected override void OnRowsAdded(DataGridViewRowsAddedEventArgs e)
        {
            base.OnRowsAdded(e);
            updateScrollBar();
        }

        protected override void OnRowsRemoved(DataGridViewRowsRemovedEventArgs e)
        {
            base.OnRowsRemoved(e);
            updateScrollBar();
        }

        protected override void OnScroll(ScrollEventArgs e)
        {
            base.OnScroll(e);
            scrollBar.Invalidate();
        }

        protected override void OnMouseWheel(MouseEventArgs e)
        {
            // Each wheel event moves exactly one row in the wheel's direction, whatever the size
            // of Delta, and the base wheel scrolling is not run.
            ScrollTo(FirstDisplayedScrollingRowIndex - Math.Sign(e.Delta));
        }

        protected override void OnPaintBackground(PaintEventArgs pevent)
        {
            base.OnPaintBackground(pevent);
            // The gradient is skipped for a zero-sized control, because a LinearGradientBrush
            // cannot be built on an empty rectangle.
            if (!BackgroundGradation.IsEmpty && Width > 0 && Height > 0)
            {
                using (LinearGradientBrush b = new LinearGradientBrush(ClientRectangle, BackgroundColor, BackgroundGradation, LinearGradientMode.Vertical))
                {
                    pevent.Graphics.FillRectangle(b, ClientRectangle);
                }
            }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            // 既定セルスタイルのフォント null は「継承」: Mono は継承しないのでグリッドのフォントを入れる
            DefaultCellStyle.Font = DefaultCellStyle.Font ?? Font;
            base.OnPaint(e);
        }

        protected override void OnCellFormatting(DataGridViewCellFormattingEventArgs e)
        {
            // 未設定の画像セル（DBNull）は空欄: Mono は DBNull を画像に変換しようとして例外になる
            if (e.Value is DBNull && e.DesiredType == typeof(Image))
            {
                e.Value = null;
                e.FormattingApplied = true;
            }
            base.OnCellFormatting(e);
        }

        protected override void OnCellPainting(DataGridViewCellPaintingEventArgs e)
        {
            base.OnCellPainting(e);
            // Cells already painted by a handler, or with no area, are left alone.
            if (e.Handled || e.CellBounds.Width <= 0 || e.CellBounds.Height <= 0)
            {
                return;
            }
            // A row index of -1 is the column header row.
            if (e.RowIndex < 0)
            {
                CustomDataGridViewImageColumn col = e.ColumnIndex >= 0 ? Columns[e.ColumnIndex] as CustomDataGridViewImageColumn : null;
                if (col != null && col.ImageHeader != null)
                {
                    // The background is painted first, then the header image is stretched over the
                    // whole cell.
                    e.PaintBackground(e.CellBounds, false);
                    e.Graphics.DrawImage(col.ImageHeader, e.CellBounds);
                    e.Handled = true;
                }
                else if (!ColumnHeadersGradation.IsEmpty)
                {
                    PaintGradation(e, e.CellStyle.BackColor, ColumnHeadersGradation);
                }
            }
            else if (!CellGradation.IsEmpty && (e.State & DataGridViewElementStates.Selected) != 0)
            {
                PaintGradation(e, e.CellStyle.BackColor, CellGradation);
            }
        }

        private void PaintGradation(DataGridViewCellPaintingEventArgs e, Color from, Color to)
        {
            using (LinearGradientBrush b = new LinearGradientBrush(e.CellBounds, from, to, LinearGradientMode.Vertical))
            {
                e.Graphics.FillRectangle(b, e.CellBounds);
            }
            // The content is painted with the grid's font when the cell style has none.
            if (e.CellStyle.Font == null)
            {
                e.CellStyle.Font = Font;
            }
            e.PaintContent(e.CellBounds);
            e.Handled = true;
        }

        private void ScrollTo(int row)
        {
            int max = Rows.Count - DisplayedRowCount(false);
            // With 30 rows and 10 displayed, max is 20: a request for 25 becomes 20 and a request
            // for -1 becomes 0.
            row = Math.Max(0, Math.Min(row, max));
            // The assignment is skipped for an empty grid or when the row is already at the top.
            if (Rows.Count > 0 && row != FirstDisplayedScrollingRowIndex)
            {
                FirstDisplayedScrollingRowIndex = row;
            }
            scrollBar.Invalidate();
        }

        /// <summary>つまみの位置(スクロールバー座標)</summary>
        private Rectangle ThumbRect()
        {
            // The track is the space between the two arrow buttons.
            int track = Math.Max(1, scrollBar.Height - BarWidth * 2);
            int visible = Math.Max(1, DisplayedRowCount(false));
            int total = Math.Max(visible, Rows.Count);
            // Example: with a height of 200, track is 166; with 10 visible rows out of 30, h is 55
            // and never less than 20. With the first row at 10, y = 17 + 111 * 10 / 20 = 72.
            int h = Math.Max(20, track * visible / total);
            int y = BarWidth + (total == visible ? 0 : (track - h) * Math.Max(0, FirstDisplayedScrollingRowIndex) / (total - visible));
            return new Rectangle(0, y, BarWidth, h);
        }

        private void ScrollBar_Paint(object sender, PaintEventArgs e)
        {
            Graphics g = e.Graphics;
            using (SolidBrush b = new SolidBrush(ChannelColor))
            {
                g.FillRectangle(b, scrollBar.ClientRectangle);
            }
            Rectangle up = new Rectangle(0, 0, BarWidth, BarWidth);
            Rectangle down = new Rectangle(0, scrollBar.Height - BarWidth, BarWidth, BarWidth);
            Rectangle t = ThumbRect();
            g.FillRectangle(Brushes.DimGray, up);
            g.FillRectangle(Brushes.DimGray, down);
            g.FillRectangle(Brushes.Gray, t);
            // White triangles are drawn under the arrow images, so they show when UpArrowImage or
            // DownArrowImage is null.
            g.FillPolygon(Brushes.White, new[] { new Point(4, 11), new Point(13, 11), new Point(8, 5) });
            int by = down.Y;
            g.FillPolygon(Brushes.White, new[] { new Point(4, by + 6), new Point(13, by + 6), new Point(8, by + 12) });
            DrawImage(g, UpArrowImage, up);
            DrawImage(g, DownArrowImage, down);
            // The thumb is built from a top cap, a span, a 6 px middle piece, a span and a bottom
            // cap. On short thumbs a span's height can drop to zero or below, and DrawImage then
            // skips it.
            int cap = Math.Min(6, t.Height / 3);
            int mid = t.Y + t.Height / 2;
            DrawImage(g, ThumbTopImage, new Rectangle(0, t.Y, BarWidth, cap));
            DrawImage(g, ThumbTopSpanImage, new Rectangle(0, t.Y + cap, BarWidth, mid - cap - t.Y - 3));
            DrawImage(g, ThumbMiddleImage, new Rectangle(0, mid - 3, BarWidth, 6));
            DrawImage(g, ThumbBottomSpanImage, new Rectangle(0, mid + 3, BarWidth, t.Bottom - cap - mid - 3));
            DrawImage(g, ThumbBottomImage, new Rectangle(0, t.Bottom - cap, BarWidth, cap));
        }

        private static void DrawImage(Graphics g, Image img, Rectangle r)
        {
            if (img != null && r.Width > 0 && r.Height > 0)
            {
                g.DrawImage(img, r);
            }
        }

        private void ScrollBar_MouseDown(object sender, MouseEventArgs e)
        {
            Rectangle t = ThumbRect();
            int visible = Math.Max(1, DisplayedRowCount(false));
            // The hit test is checked in this order: arrows scroll one row, clicks above or below
            // the thumb scroll one page, and a click on the thumb starts a drag.
            if (e.Y < BarWidth)
            {
                ScrollTo(FirstDisplayedScrollingRowIndex - 1);
            }
            else if (e.Y >= scrollBar.Height - BarWidth)
            {
                ScrollTo(FirstDisplayedScrollingRowIndex + 1);
            }
            else if (e.Y < t.Y)
            {
                ScrollTo(FirstDisplayedScrollingRowIndex - visible);
            }
            else if (e.Y >= t.Bottom)
            {
                ScrollTo(FirstDisplayedScrollingRowIndex + visible);
            }
            else
            {
                dragOffset = e.Y - t.Y;
            }
        }

        private void ScrollBar_MouseMove(object sender, MouseEventArgs e)
        {
            if (dragOffset < 0)
            {
                return;
            }
            Rectangle t = ThumbRect();
            // This is how far the thumb can travel, which is the track minus the thumb's own
            // height.
            int track = scrollBar.Height - BarWidth * 2 - t.Height;
            int max = Rows.Count - Math.Max(1, DisplayedRowCount(false));
            if (track > 0)
            {
                // The thumb's top is mapped proportionally onto rows 0 to max, using integer
                // division. With the numbers above, track is 111 and max is 20, so a top at y 72
                // gives (72 - 17) * 20 / 111 = 9.
                ScrollTo((e.Y - dragOffset - BarWidth) * max / track);
            }
        }
    }
}
