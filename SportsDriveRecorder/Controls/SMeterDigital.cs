/*
 * Makes the digital readout show each frame's Speed value, in km/h.
 */
using DataLibrary.Pictures.Types;

namespace SportsDriveRecorder.Controls
{
    /// <summary>
    /// デジタル速度計 (km/h)
    /// </summary>
    public class SMeterDigital : SMeterDigitalBase
    {
        protected override double SpeedOf(VideoFrame frame) => frame.Speed;
    }
}
