/*
 * Shows a speed as right-aligned bold digits and counts between readings with a 50 ms timer.
 * SetContents sets the target and either jumps to it or starts the animation; each tick
 * interpolates shown over Duration milliseconds, and the Text getter rounds shown for OnPaint to
 * draw. Until a non-null frame arrives, or after ClearContents, hasData is false and the text is
 * three dashes.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using DataLibrary.Pictures.Types;

namespace SportsDriveRecorder.Controls
{
    /// <summary>
    /// デジタル速度計の共通部分: 速度を数字で右寄せに描く。アニメーション指定時は Duration (ms) かけて数字を変える。
    /// </summary>
    public abstract class SMeterDigitalBase : Control
    {
        private readonly Timer timer = new Timer { Interval = 50 };
        private double shown;
        private double from;
        private double target;
        private DateTime animStart;
        /// <summary>
        /// Chooses between the number and the dashes in Text.
        /// </summary>
        private bool hasData;

        /// <summary>数字のアニメーション時間 (ms)</summary>
        public int Duration { get; set; } = 700;

        /// <summary>フレームの速度(この計器の単位)</summary>
        protected abstract double SpeedOf(VideoFrame frame);

        protected SMeterDigitalBase()
        {
            SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.ResizeRedraw
                | ControlStyles.UserPaint | ControlStyles.SupportsTransparentBackColor, true);
            ForeColor = Color.White;
            timer.Tick += Timer_Tick;
        }

        /// <summary>速度を表示する</summary>
        public void SetContents(VideoFrame frame, bool isAnimation)
        {
            if (frame == null)
            {
                ClearContents();
                return;
            }
            hasData = true;
            // Negative readings are clamped so the readout never shows a minus sign.
            target = Math.Max(0, SpeedOf(frame));
            if (isAnimation && Duration > 0)
            {
                // Continuing from the value now shown keeps the count smooth when readings arrive
                // faster than Duration.
                from = shown;
                animStart = DateTime.Now;
                timer.Start();
            }
            else
            {
                timer.Stop();
                shown = target;
            }
            Invalidate();
        }

        /// <summary>表示を消す("---")</summary>
        public void ClearContents()
        {
            timer.Stop();
            hasData = false;
            shown = target = 0;
            Invalidate();
        }

        /// <summary>表示中の文字列</summary>
        public override string Text
        {
            // Rounding happens only here, so the animation itself runs on fractional values;
            // Math.Round rounds halves to even, so 42.5 shows 42 and 43.5 shows 44.
            get { return hasData ? ((int)Math.Round(shown)).ToString() : "---"; }
            // Assignments are dropped, so the drawn text comes only from the speed state.
            set { }
        }

        private void Timer_Tick(object sender, EventArgs e)
        {
            // Same linear step as the analog gauge: with Duration 700 and a move from 0 to 100, a
            // tick 140 ms in shows 20.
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
            // Font size follows the control height: 60 % of Height in pixels, at least 8, so a 40
            // px tall control draws 24 px digits.
            using (Font font = new Font(Font.FontFamily, Math.Max(8, Height * 0.6f), FontStyle.Bold, GraphicsUnit.Pixel))
            {
                TextFormatFlags flags = TextFormatFlags.Right | TextFormatFlags.VerticalCenter | TextFormatFlags.SingleLine;
                // The black copy is drawn one pixel down and right first, so the ForeColor text on
                // top gets a drop shadow.
                Rectangle shadow = ClientRectangle;
                shadow.Offset(1, 1);
                TextRenderer.DrawText(e.Graphics, Text, font, shadow, Color.Black, flags);
                TextRenderer.DrawText(e.Graphics, Text, font, ClientRectangle, ForeColor, flags);
            }
            base.OnPaint(e);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                timer.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
