/*
 * Label that turns on transparent back colour and double-buffered painting through its control
 * styles when constructed.
 */
using System.Windows.Forms;

namespace SportsDriveRecorder.Controls
{
    /// <summary>
    /// 画面共通のラベル(背景を透過して親の画像の上に文字を描く)
    /// </summary>
    public class CustomLabel : Label
    {
        public CustomLabel()
        {
            SetStyle(ControlStyles.SupportsTransparentBackColor | ControlStyles.OptimizedDoubleBuffer, true);
        }
    }
}
