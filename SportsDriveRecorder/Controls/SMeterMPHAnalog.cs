using DataLibrary.Pictures.Types;

namespace SportsDriveRecorder.Controls
{
    /// <summary>
    /// アナログ速度計 (MPH、0～110)
    /// </summary>
    public class SMeterMPHAnalog : SMeterAnalogBase
    {
        /// <summary>0 mile/h の針の角度</summary>
        public double RevisionAngleHand_0mile { get; set; } = -109;

        /// <summary>110 mile/h の針の角度</summary>
        public double RevisionAngleHand_110mile { get; set; } = 109;

        /// <summary>
        /// Same scaling over 110. With the default ±109° angles, 55 MPH points straight up.
        /// </summary>
        protected override double MaxSpeed => 110;
        protected override double AngleZero => RevisionAngleHand_0mile;
        protected override double AngleMax => RevisionAngleHand_110mile;
        protected override double SpeedOf(VideoFrame frame) => frame.SpeedMPH;
    }
}
