/*
 * Fills in the analog gauge base for km/h: a 0–180 scale whose end angles come from the two
 * settable properties, reading each frame's Speed. With the default angles, 90 km/h points the
 * needle straight up.
 */
using DataLibrary.Pictures.Types;

namespace SportsDriveRecorder.Controls
{
    /// <summary>
    /// アナログ速度計 (km/h、0～180)
    /// </summary>
    public class SMeterAnalog : SMeterAnalogBase
    {
        /// <summary>0 km/h の針の角度</summary>
        public double RevisionAngleHand_0km { get; set; } = -109;

        /// <summary>180 km/h の針の角度</summary>
        public double RevisionAngleHand_180km { get; set; } = 109;

        protected override double MaxSpeed => 180;
        protected override double AngleZero => RevisionAngleHand_0km;
        protected override double AngleMax => RevisionAngleHand_180km;
        protected override double SpeedOf(VideoFrame frame) => frame.Speed;
    }
}
