using System.Windows.Forms;

namespace SportsDriveRecorder.Controls
{
    /// <summary>
    /// Controls.DataGridView の文字列列(見出しは DataGridView がグラデーションで描く)
    /// </summary>
    public class CustomDataGridViewTextBoxColumn : DataGridViewTextBoxColumn
    {
    }
}
