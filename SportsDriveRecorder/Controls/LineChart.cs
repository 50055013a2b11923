/*
 * Draws speed and G as polylines over a shared time axis built by ChartSeries, with a white cursor
 * line at Value. Each paint rescans all frames to find the vertical scales. Speed runs from the
 * bottom up to maxV, and G is centred on the midline with ±maxG at the top and bottom edges.
 * GetLocationToX and GetLocationToXMarume map mouse positions back to axis ms using the same
 * WorkRect as painting, so clicks and the drawn lines stay aligned. EventChapters picks the event
 * or surveillance chapter lookup for the CardData overload of SetContents, and CircleChart uses it
 * too.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using SportsDriveRecorder.Types;

namespace SportsDriveRecorder.Controls
{
    /// <summary>
    /// 速度(V)と加速度(G)の折れ線グラフ。横軸は再生中チャプタの時間軸 (ms)、Value の位置に縦線を引く。
    /// GPS の無い区間の速度は LineVColorGpsOff で描く。
    /// </summary>
    public class LineChart : Control
    {
        /// <summary>
        /// Inset in px between the control's edge and the plotted area.
        /// </summary>
        private const int MarginLeft = 4, MarginRight = 4, MarginTop = 4, MarginBottom = 4;
        private ChartSeries series = new ChartSeries();
        private int value;

        public Color LegendBackColor { get; set; } = Color.FromArgb(24, 24, 24);
        public Color LegendBorderColor { get; set; } = Color.Transparent;
        public Color LineGColor { get; set; } = Color.DarkOrange;
        /// <summary>速度の線の色(GPS あり)</summary>
        public Color LineVColor { get; set; } = Color.DeepSkyBlue;
        /// <summary>
        /// Colour of the speed segments whose later frame has no GPS fix.
        /// </summary>
        public Color LineVColorGpsOff { get; set; } = Color.Gray;
        /// <summary>速度軸の最大値の下限 (km/h)</summary>
        public float MinimumSpeed { get; set; }
        public bool VisibleG { get; set; } = true;
        public bool VisibleV { get; set; } = true;
        public Color WorkBackColor { get; set; } = Color.FromArgb(64, 64, 64);

        /// <summary>現在位置 (時間軸 ms)</summary>
        public int Value
        {
            get { return value; }
            // The setter does not clamp the value; OnPaint limits the cursor to the range 0 to
            // Total when drawing.
            set { this.value = value; Invalidate(); }
        }

        public LineChart()
        {
            SetStyle(ControlStyles.OptimizedDoubleBuffer | ControlStyles.AllPaintingInWmPaint | ControlStyles.ResizeRedraw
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
            SetContents(EventChapters(cardData, protectInfo));
        }

        /// <summary>
        /// 位置にあたる時間軸の値 (ms)。グラフの外やデータ無しは -1
        /// </summary>
        public int GetLocationToX(Point location)
        {
            Rectangle w = WorkRect();
            // Only X is tested, so a point above or below the plot still maps to a time.
            if (series.Total <= 0 || location.X < w.Left || location.X > w.Right)
            {
                return -1;
            }
            // The long product avoids int overflow. For a width of 200 and a Total of 60000, X 104
            // gives 100 * 60000 / 200 = 30000.
            return (int)((long)(location.X - w.Left) * series.Total / Math.Max(1, w.Width));
        }

        /// <summary>
        /// ドラッグ用: 位置をグラフの範囲に収め、100 ms 単位に丸めた時間軸の値。データ無しは -1
        /// </summary>
        public int GetLocationToXMarume(Point location)
        {
            Rectangle w = WorkRect();
            if (series.Total <= 0)
            {
                return -1;
            }
            // Clamping to the plot makes a drag past either end stick to 0 or Total instead of
            // returning -1.
            int x = Math.Max(w.Left, Math.Min(w.Right, location.X));
            int v = GetLocationToX(new Point(x, location.Y));
            // Math.Round rounds halves to even, so 30049 and 30050 both become 30000. The Min
            // keeps rounding from passing the end, so a Total of 59980 rounded to 60000 is cut
            // back to 59980.
            return Math.Min(series.Total, (int)Math.Round(v / 100.0) * 100);
        }

        /// <summary>イベント・監視録画のチャプタ一覧</summary>
        internal static List<ChapterData> EventChapters(CardData cardData, MoveProtectInfo protectInfo)
        {
            if (cardData == null || protectInfo == null)
            {
                return null;
            }
            List<ChapterData> list;
            int eventSum, startSum, endSum;
            // Surveillance entries use the surveillance chapter lookup, and every other Detect
            // value uses the event lookup; the three sum outputs are ignored.
            if (protectInfo.Detect == MoveProtectInfo.DetectStatus.SURV)
            {
                cardData.GetSurveillanceChapter(protectInfo, out list, out eventSum, out startSum, out endSum);
            }
            else
            {
                cardData.GetEventChapter(protectInfo, out list, out eventSum, out startSum, out endSum);
            }
            return list;
        }

        private Rectangle WorkRect()
        {
            // Each side is at least 1 px, so the scaling divisions stay non-zero on a tiny
            // control.
            return new Rectangle(MarginLeft, MarginTop, Math.Max(1, Width - MarginLeft - MarginRight), Math.Max(1, Height - MarginTop - MarginBottom));
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            Graphics g = e.Graphics;
            Rectangle w = WorkRect();
            using (SolidBrush b = new SolidBrush(WorkBackColor))
            {
                g.FillRectangle(b, w);
            }
            using (Pen grid = new Pen(Color.FromArgb(90, 90, 90)))
            {
                g.DrawLine(grid, w.Left, w.Top + w.Height / 2, w.Right, w.Top + w.Height / 2);
            }
            int n = series.Times.Count;
            if (n > 0 && series.Total > 0)
            {
                // The scales start at MinimumSpeed and 0.5 G and grow to the largest speed and
                // largest absolute G in the series.
                float maxV = MinimumSpeed;
                double maxG = 0.5;
                foreach (DataLibrary.Pictures.Types.VideoFrame f in series.Frames)
                {
                    maxV = Math.Max(maxV, f.Speed);
                    maxG = Math.Max(maxG, Math.Abs(f.GValue));
                }
                // This adds 10% headroom with a floor of 10, so a top speed of 80 gives an axis
                // maximum of 88.
                maxV = Math.Max(10, maxV * 1.1f);
                PointF prevV = PointF.Empty, prevG = PointF.Empty;
                using (Pen penV = new Pen(LineVColor, 1.5f))
                using (Pen penOff = new Pen(LineVColorGpsOff, 1.5f))
                using (Pen penG = new Pen(LineGColor, 1.5f))
                {
                    for (int i = 0; i < n; i++)
                    {
                        DataLibrary.Pictures.Types.VideoFrame f = series.Frames[i];
                        // The axis ms is scaled to the plot width, so a frame at Total / 2 lands
                        // at the horizontal centre.
                        float x = w.Left + (float)series.Times[i] * w.Width / series.Total;
                        PointF pv = new PointF(x, w.Bottom - f.Speed * w.Height / maxV);
                        PointF pg = new PointF(x, (float)(w.Top + w.Height / 2.0 - f.GValue / maxG * w.Height / 2.0));
                        if (i > 0)
                        {
                            if (VisibleV)
                            {
                                // Each segment takes its colour from the GPS flag of the frame it
                                // ends at.
                                g.DrawLine(f.GPS ? penV : penOff, prevV, pv);
                            }
                            if (VisibleG)
                            {
                                g.DrawLine(penG, prevG, pg);
                            }
                        }
                        prevV = pv;
                        prevG = pg;
                    }
                }
                float mx = w.Left + (float)Math.Max(0, Math.Min(series.Total, value)) * w.Width / series.Total;
                g.DrawLine(Pens.White, mx, w.Top, mx, w.Bottom);
            }
            DrawLegend(g, w);
            base.OnPaint(e);
        }

        private void DrawLegend(Graphics g, Rectangle w)
        {
            // The legend is a fixed 56 by 30 box in the top-left of the plot, with sample lines in
            // the V and G colours.
            Rectangle r = new Rectangle(w.Left + 4, w.Top + 4, 56, 30);
            using (SolidBrush b = new SolidBrush(LegendBackColor))
            using (Pen p = new Pen(LegendBorderColor))
            using (Pen pv = new Pen(LineVColor, 2))
            using (Pen pg = new Pen(LineGColor, 2))
            {
                g.FillRectangle(b, r);
                g.DrawRectangle(p, r);
                g.DrawLine(pv, r.Left + 4, r.Top + 8, r.Left + 20, r.Top + 8);
                g.DrawLine(pg, r.Left + 4, r.Top + 22, r.Left + 20, r.Top + 22);
                g.DrawString("V", Font, Brushes.White, r.Left + 24, r.Top + 1);
                g.DrawString("G", Font, Brushes.White, r.Left + 24, r.Top + 15);
            }
        }
    }
}
