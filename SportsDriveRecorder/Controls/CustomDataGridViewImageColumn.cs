/*
 * Image column whose header picture survives cloning: base.Clone copies the standard column
 * settings, and the override copies the ImageHeader reference onto the copy.
 */
using System.Drawing;
using System.Windows.Forms;

namespace SportsDriveRecorder.Controls
{
    /// <summary>
    /// 見出しを画像で描く画像列(Controls.DataGridView が ImageHeader を描く)
    /// </summary>
    public class CustomDataGridViewImageColumn : DataGridViewImageColumn
    {
        /// <summary>見出しの画像</summary>
        public Image ImageHeader { get; set; }

        public override object Clone()
        {
            CustomDataGridViewImageColumn col = (CustomDataGridViewImageColumn)base.Clone();
            col.ImageHeader = ImageHeader;
            return col;
        }
    }
}
