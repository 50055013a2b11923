/*
 * Draws a needle gauge and animates the needle between readings. SetContents records the GPS flag
 * and target speed, then either sets shown to the target at once or starts the 30 ms timer, whose
 * ticks move shown linearly from its previous value to the target over Duration milliseconds.
 * OnPaint reads shown, gps and the subclass's scale (MaxSpeed, AngleZero, AngleMax) on every
 * repaint, so a subclass only supplies those values and SpeedOf. ClearContents stops any animation
 * and parks the needle at zero.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using DataLibrary.Pictures.Types;

namespace SportsDriveRecorder.Controls
{
    /// <summary>
    /// アナログ速度計の共通部分。MeterImage の上に、PosMeterCenter を軸として針(HandImage、
    /// GPS 無しは HandImageGpsOff。軸は画像の PosHandCenter)を 0 の角度から最大速度の角度までの比で回して描く。
    /// アニメーション指定時は Duration (ms) かけて針を動かす。
    /// </summary>
    public abstract class SMeterAnalogBase : UserControl
    {
        private readonly Timer timer = new Timer { Interval = 30 };
        /// <summary>
        /// The speed the needle is drawn at; from and target are the two ends of the running
        /// animation, and animStart is when it began.
        /// </summary>
        private double shown;
        private double from;
        private double target;
        private DateTime animStart;
        /// <summary>
        /// Starts true so the normal hand image and BackColorHand line are used until a frame
        /// reports no GPS.
        /// </summary>
        private bool gps = true;

        public Image HandImage { get; set; }
        public Image HandImageGpsOff { get; set; }
        public Image MeterImage { get; set; }
        /// <summary>針の線の色</summary>
        public Color BackColorHand { get; set; } = Color.White;
        /// <summary>針のアニメーション時間 (ms)</summary>
        public int Duration { get; set; } = 700;
        public int MeterRadius { get; set; } = 61;
        public Point PosHandCenter { get; set; }
        public Point PosMeterCenter { get; set; }

        /// <summary>目盛りの最大速度</summary>
        protected abstract double MaxSpeed { get; }
        /// <summary>速度 0 の針の角度(真上から時計回りの度)</summary>
        protected abstract double AngleZero { get; }
        /// <summary>最大速度の針の角度</summary>
        protected abstract double AngleMax { get; }
        /// <summary>フレームの速度(この計器の単位)</summary>
        protected abstract double SpeedOf(VideoFrame frame);

        protected SMeterAnalogBase()
        {
            // Mono's buffered painting drops images drawn from 24-bit PNGs, so no OptimizedDoubleBuffer.
            SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.ResizeRedraw
                | ControlStyles.UserPaint | ControlStyles.SupportsTransparentBackColor, true);
            timer.Tick += Timer_Tick;
        }

        /// <summary>速度を表示する(isAnimation なら Duration かけて針を動かす)</summary>
        public void SetContents(VideoFrame frame, bool isAnimation)
        {
            if (frame == null)
            {
                ClearContents();
                return;
            }
            gps = frame.GPS;
            // Negative readings are clamped to zero so the needle never swings below the 0 mark;
            // readings above MaxSpeed are capped later, in OnPaint.
            target = Math.Max(0, SpeedOf(frame));
            if (isAnimation && Duration > 0)
            {
                // Starting from shown rather than the previous target lets a reading that arrives
                // mid-animation carry on smoothly from where the needle is now.
                from = shown;
                animStart = DateTime.Now;
                timer.Start();
            }
            else
            {
                // Stopping the timer keeps a tick from an earlier animation from interpolating the
                // needle away from the value just set.
                timer.Stop();
                shown = target;
            }
            Invalidate();
        }

        /// <summary>針を 0 に戻す</summary>
        public void ClearContents()
        {
            timer.Stop();
            shown = target = 0;
            gps = true;
            Invalidate();
        }

        private void Timer_Tick(object sender, EventArgs e)
        {
            // t is the fraction of Duration elapsed. With Duration 700, from 40 and target 80, a
            // tick 350 ms in gives t 0.5 and shown 60; once t reaches 1 it is held at 1 and the
            // timer stops, leaving shown exactly on target.
            double t = (DateTime.Now - animStart).TotalMilliseconds / Duration;
            if (t >= 1)
            {
                t = 1;
                timer.Stop();
            }
            shown = from + (target - from) * t;
            Invalidate();
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            Graphics g = e.Graphics;
            g.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;
            if (MeterImage != null)
            {
                g.DrawImage(MeterImage, 0, 0, MeterImage.Width, MeterImage.Height);
            }
            // Maps shown onto the arc and caps it at the maximum: with the km/h defaults, 45 km/h
            // gives -109 + 218 × 0.25 = -54.5 degrees, and 200 km/h stays at 109.
            double angle = AngleZero + (AngleMax - AngleZero) * Math.Min(1, shown / MaxSpeed);
            // The state saved here is restored after the hand is drawn, so the centre cap is drawn
            // without the translation and rotation.
            var state = g.Save();
            g.TranslateTransform(PosMeterCenter.X, PosMeterCenter.Y);
            // 目盛り(10 等分)
            for (int i = 0; i <= 10; i++)
            {
                // Each mark is drawn in its own saved state so the rotations don't add up; mark i
                // sits i tenths along the arc and runs inward from the rim, 10 px for marks 0, 5
                // and 10 and 5 px for the others.
                var tick = g.Save();
                g.RotateTransform((float)(AngleZero + (AngleMax - AngleZero) * i / 10));
                g.DrawLine(Pens.Gray, 0, -MeterRadius, 0, -MeterRadius + (i % 5 == 0 ? 10 : 5));
                g.Restore(tick);
            }
            g.RotateTransform((float)angle);
            using (Pen outline = new Pen(Color.Black, 5))
            using (Pen pen = new Pen(gps ? BackColorHand : Color.Gray, 3))
            {
                // The 5 px black stroke goes first so the 3 px coloured line on top shows a dark
                // edge; the line turns grey while GPS is off.
                g.DrawLine(outline, 0, 0, 0, -MeterRadius * 0.85f);
                g.DrawLine(pen, 0, 0, 0, -MeterRadius * 0.85f);
            }
            // Without GPS the off image is used when it is set, and otherwise the normal hand
            // image.
            Image hand = gps ? HandImage : (HandImageGpsOff ?? HandImage);
            if (hand != null)
            {
                // Offsetting by PosHandCenter puts that pixel of the hand image on the rotated
                // axis, so the image turns about it.
                g.DrawImage(hand, -PosHandCenter.X, -PosHandCenter.Y, hand.Width, hand.Height);
            }
            g.Restore(state);
            // A 10 px disc is drawn last, over the needle, centred on PosMeterCenter.
            g.FillEllipse(Brushes.DimGray, PosMeterCenter.X - 5, PosMeterCenter.Y - 5, 10, 10);
            base.OnPaint(e);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // The timer is released only on an explicit dispose, not from a finalizer.
                timer.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
