using System.Drawing;
using System.Windows.Forms;

namespace SportsDriveRecorder.Controls
{
    /// <summary>
    /// タブの画像を持つタブページ(Controls.TabControl が描く)
    /// </summary>
    public class CustomTabPage : TabPage
    {
        /// <summary>未選択時のタブ画像</summary>
        public Image Image { get; set; }

        /// <summary>選択時のタブ画像</summary>
        public Image ImageSelected { get; set; }
    }
}
