/*
 * Provides a form whose title bar is a panel holding a label, an optional image and popup and
 * close buttons, with content placed in pnlMain. Mouse down, move and up on any part of the title
 * bar share the drag fields to move the form. A double click toggles the maximized state when
 * CanMaximize is set.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace SportsDriveRecorder.Dialogs
{
    /// <summary>
    /// 独自のタイトルバー（タイトル画像・背景画像・ポップアップボタン・閉じるボタン）を持つフォーム。
    /// 派生クラスは pnlMain に内容を置く。タイトルバーのドラッグで移動し、
    /// CanMaximize のときはダブルクリックで最大化／元に戻す。
    /// </summary>
    public partial class CustomDialog : Form
    {
        /// <summary>ポップアップボタンのクリック</summary>
        public event EventHandler BtnPopupClick;

        /// <summary>ドラッグ開始時のマウス位置（スクリーン座標）とフォーム位置</summary>
        private Point dragStart;
        /// <summary>
        /// dragFormLocation and dragging are set together in Title_MouseDown and read in
        /// Title_MouseMove; dragging is cleared on mouse up.
        /// </summary>
        private Point dragFormLocation;
        private bool dragging;

        public CustomDialog()
        {
            InitializeComponent();
        }

        /// <summary>タイトル文字列</summary>
        public string Title
        {
            get { return lblTitle.Text; }
            set { lblTitle.Text = value; }
        }

        /// <summary>タイトル画像（タイトルバー左端）</summary>
        public Image TitleImage
        {
            get { return picTitle.Image; }
            set
            {
                picTitle.Image = value;
                picTitle.Visible = value != null;
                // The title bar grows to fit a taller image but is never shrunk back, even when
                // the image is removed or replaced by a smaller one.
                if (value != null && value.Height > pnlTitle.Height)
                {
                    pnlTitle.Height = value.Height;
                }
            }
        }

        /// <summary>タイトルバーの背景画像</summary>
        public Image TitleBackgroundImage
        {
            get { return pnlTitle.BackgroundImage; }
            set { pnlTitle.BackgroundImage = value; }
        }

        /// <summary>閉じるボタンの表示</summary>
        public bool BtnCloseVisible
        {
            get { return btnClose.Visible; }
            set { btnClose.Visible = value; }
        }

        /// <summary>ポップアップボタンの表示</summary>
        public bool BtnPopupVisible
        {
            get { return btnPopup.Visible; }
            set { btnPopup.Visible = value; }
        }

        /// <summary>タイトルバーのダブルクリックで最大化できるか</summary>
        public bool CanMaximize { get; set; }

        private void btnPopup_Click(object sender, EventArgs e)
        {
            // The sender passed on is the dialog, not the button.
            BtnPopupClick?.Invoke(this, e);
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void Title_MouseDown(object sender, MouseEventArgs e)
        {
            // Dragging starts only with the left button in the normal state, so a maximized form
            // cannot be dragged.
            if (e.Button == MouseButtons.Left && WindowState == FormWindowState.Normal)
            {
                dragging = true;
                // Screen coordinates are used because the panel, label and picture share these
                // handlers, and each reports e.Location in its own client coordinates.
                dragStart = Control.MousePosition;
                dragFormLocation = Location;
            }
        }

        private void Title_MouseMove(object sender, MouseEventArgs e)
        {
            if (dragging)
            {
                Point p = Control.MousePosition;
                // The form moves by the mouse offset since mouse down. For a form at (100, 50)
                // with the mouse pressed at (300, 10), moving the mouse to (320, 25) puts the form
                // at (120, 65).
                Location = new Point(dragFormLocation.X + p.X - dragStart.X, dragFormLocation.Y + p.Y - dragStart.Y);
            }
        }

        private void Title_MouseUp(object sender, MouseEventArgs e)
        {
            dragging = false;
        }

        private void Title_DoubleClick(object sender, EventArgs e)
        {
            if (CanMaximize)
            {
                WindowState = WindowState == FormWindowState.Maximized ? FormWindowState.Normal : FormWindowState.Maximized;
            }
        }
    }
}
