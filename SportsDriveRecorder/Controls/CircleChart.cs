/*
 * Draws the G circle chart. SetContents rebuilds a ChartSeries from the chapters, and
 * SetMarkerValue moves the current axis position. OnPaint draws the background image, the gray
 * rings and cross, and the maxG label. It then looks up the frame at the current position and
 * plots its GValue on the vertical axis, clamped to the circle. It also draws a short trail of the
 * frames in the preceding TrailMs. Only GValue is plotted, so every point lies on the vertical
 * line through CircleCenter.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using SportsDriveRecorder.Const;
using SportsDriveRecorder.Types;

namespace SportsDriveRecorder.Controls
{
    /// <summary>
    /// G サークルチャート。ChartImage の円 (CircleCenter, CircleSize) の半径を MaxG として、
    /// 現在位置のフレームの G を縦軸(加速は上、減速は下)のマーカーで、直前 2 秒の軌跡を線で描く。
    /// </summary>
    public class CircleChart : Control
    {
        /// <summary>
        /// Length of the trail behind the marker, in ms of the time axis.
        /// </summary>
        private const int TrailMs = 2000;
        private ChartSeries series = new ChartSeries();
        private int value;
        /// <summary>
        /// Scale of the circle's radius, used by ToPoint and shown as the label.
        /// </summary>
        private double maxG = 0.5;

        /// <summary>円の半径にあたる G (0.5～3.0)</summary>
        public double MaxG
        {
            get { return maxG; }
            // A value of zero or less falls back to 0.5; any positive value is kept as given and
            // repaints the control.
            set { maxG = value > 0 ? value : 0.5; Invalidate(); }
        }

        public Image ChartImage { get; set; }
        public Point CircleCenter { get; set; } = new Point(71, 72);
        public Size CircleSize { get; set; } = new Size(95, 95);
        public bool LineVisible { get; set; } = true;
        public Color MarkerColor { get; set; } = Color.Yellow;
        public bool MarkerVisible { get; set; } = true;

        public CircleChart()
        {
            // Mono's buffered painting drops images drawn from 24-bit PNGs, so no OptimizedDoubleBuffer.
            SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.ResizeRedraw
                | ControlStyles.UserPaint | ControlStyles.SupportsTransparentBackColor, true);
        }

        /// <summary>チャプタ一覧を表示する(null でクリア)</summary>
        public void SetContents(List<ChapterData> chapterDataList)
        {
            series = ChartSeries.Build(chapterDataList);
            value = 0;
            Invalidate();
        }

        /// <summary>イベント・監視録画の区間を表示する</summary>
        public void SetContents(CardData cardData, MoveProtectInfo protectInfo)
        {
            SetContents(LineChart.EventChapters(cardData, protectInfo));
        }

        /// <summary>マーカーを時間軸の位置 (ms) に移す(何も開いていなければ消す)</summary>
        public void SetMarkerValue(int value, CommonConst.PlayStatus playStatus)
        {
            // -1 is the "nothing open" marker that OnPaint checks before looking up a frame.
            this.value = playStatus == CommonConst.PlayStatus.None ? -1 : value;
            Invalidate();
        }

        /// <summary>現在の G が指す点</summary>
        private PointF ToPoint(double g)
        {
            double r = CircleSize.Height / 2.0;
            // The ratio is clamped to ±1 so the point never leaves the circle. With maxG 0.5 and a
            // height of 95, r is 47.5, so g 0.25 sits 23.75 px above the centre and g 1.0 sits on
            // the rim.
            double y = Math.Max(-1, Math.Min(1, g / maxG)) * r;
            return new PointF(CircleCenter.X, (float)(CircleCenter.Y - y));
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            Graphics g = e.Graphics;
            g.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;
            if (ChartImage != null)
            {
                g.DrawImage(ChartImage, 0, 0, ChartImage.Width, ChartImage.Height);
            }
            // Bounding box of the outer ring, centred on CircleCenter; integer halving can shift
            // it by a pixel for odd sizes.
            Rectangle c = new Rectangle(CircleCenter.X - CircleSize.Width / 2, CircleCenter.Y - CircleSize.Height / 2, CircleSize.Width, CircleSize.Height);
            using (Pen pen = new Pen(Color.Gray))
            {
                g.DrawEllipse(pen, c);
                // The inner ring has half the outer diameter, so it marks maxG / 2.
                g.DrawEllipse(pen, c.X + c.Width / 4, c.Y + c.Height / 4, c.Width / 2, c.Height / 2);
                g.DrawLine(pen, c.Left, CircleCenter.Y, c.Right, CircleCenter.Y);
                g.DrawLine(pen, CircleCenter.X, c.Top, CircleCenter.X, c.Bottom);
            }
            // The same label is drawn twice, one pixel apart in black then white, to give the text
            // a drop shadow.
            g.DrawString(maxG.ToString("0.0") + "G", Font, Brushes.Black, c.Right - 23, c.Bottom - 9);
            g.DrawString(maxG.ToString("0.0") + "G", Font, Brushes.White, c.Right - 24, c.Bottom - 10);
            // A negative value (from SetMarkerValue with PlayStatus.None) skips the lookup, and
            // IndexAt can also return -1 before the first frame.
            int idx = value < 0 ? -1 : series.IndexAt(value);
            if (idx >= 0)
            {
                if (LineVisible)
                {
                    using (Pen pen = new Pen(Color.FromArgb(180, MarkerColor)))
                    {
                        // Walks backwards from the current frame while the previous frame lies
                        // within TrailMs of the position, drawing one segment per step.
                        for (int i = idx; i > 0 && series.Times[i - 1] >= value - TrailMs; i--)
                        {
                            PointF a = ToPoint(series.Frames[i - 1].GValue);
                            PointF b = ToPoint(series.Frames[i].GValue);
                            // Each older segment is shifted one more pixel to the left, so the
                            // trail spreads sideways instead of overlapping on the vertical axis.
                            g.DrawLine(pen, a.X - (idx - i + 1), a.Y, b.X - (idx - i), b.Y);
                        }
                    }
                }
                if (MarkerVisible)
                {
                    PointF p = ToPoint(series.Frames[idx].GValue);
                    using (SolidBrush b = new SolidBrush(MarkerColor))
                    {
                        g.FillEllipse(b, p.X - 4, p.Y - 4, 8, 8);
                        g.DrawEllipse(Pens.Black, p.X - 4, p.Y - 4, 8, 8);
                    }
                }
            }
            base.OnPaint(e);
        }
    }
}
