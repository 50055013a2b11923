/*
 * Lets the user pick one ready removable drive. The drive set in DirPathCard before showing is
 * preselected, and the choice comes back through the same property when OK is pressed.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;

namespace SportsDriveRecorder.Dialogs
{
    /// <summary>
    /// レコーダーの設定を読むカード（リムーバブルドライブ）の選択。
    /// </summary>
    public partial class CardDriveSelectDialog : Form
    {
        private string dirPathCard = string.Empty;

        public CardDriveSelectDialog()
        {
            InitializeComponent();
            lblDrive.Text = Properties.Resources.LabelMemoryCardDrive;
            btnOk.Text = Properties.Resources.ButtonOK;
            btnCancel.Text = Properties.Resources.ButtonCancel;
            Text = Properties.Resources.TitleRecorderSettings;
        }

        /// <summary>選ばれたカードのルート（表示前に設定すると、そのドライブを選んでおく）</summary>
        public string DirPathCard
        {
            get { return dirPathCard; }
            // Null is stored as an empty string so the trimming and comparison in OnLoad never see
            // null.
            set { dirPathCard = value ?? string.Empty; }
        }

        /// <summary>
        /// 使えるリムーバブルドライブのルートの一覧
        /// </summary>
        public string[] GetRemovableDrives()
        {
            return DriveInfo.GetDrives()
                .Where(d => d.DriveType == DriveType.Removable && d.IsReady)
                .Select(d => d.RootDirectory.FullName)
                .ToArray();
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            cmbDrive.Items.AddRange(GetRemovableDrives());
            // Trailing slashes are trimmed on both sides, so E:\ matches a stored E:. With no
            // match the index is -1, and Math.Max falls back to the first drive.
            int index = cmbDrive.Items.Cast<string>().ToList()
                .FindIndex(d => string.Equals(d.TrimEnd('\\', '/'), dirPathCard.TrimEnd('\\', '/'), StringComparison.OrdinalIgnoreCase));
            if (cmbDrive.Items.Count > 0)
            {
                cmbDrive.SelectedIndex = Math.Max(0, index);
            }
            // With no removable drive ready, OK stays disabled and DirPathCard keeps the value it
            // had before the dialog was shown.
            btnOk.Enabled = cmbDrive.Items.Count > 0;
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            dirPathCard = (string)cmbDrive.SelectedItem;
            DialogResult = DialogResult.OK;
        }
    }
}
