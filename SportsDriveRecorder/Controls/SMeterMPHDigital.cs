using DataLibrary.Pictures.Types;

namespace SportsDriveRecorder.Controls
{
    /// <summary>
    /// デジタル速度計 (MPH)
    /// </summary>
    public class SMeterMPHDigital : SMeterDigitalBase
    {
        /// <summary>
        /// Shows MPH, rounded to a whole number by the base class Text.
        /// </summary>
        protected override double SpeedOf(VideoFrame frame) => frame.SpeedMPH;
    }
}
