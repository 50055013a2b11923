namespace SportsDriveRecorder.Dialogs
{
    partial class MovieTypeSelectDialog
    {
        /// <summary>
        /// 必要なデザイナー変数です。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 使用中のリソースをすべてクリーンアップします。
        /// </summary>
        /// <param name="disposing">マネージド リソースを破棄する場合は true を指定し、その他の場合は false を指定します。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows フォーム デザイナーで生成されたコード

        /// <summary>
        /// デザイナー サポートに必要なメソッドです。
        /// </summary>
        private void InitializeComponent()
        {
            this.rdoPC = new System.Windows.Forms.RadioButton();
            this.txtPC = new System.Windows.Forms.TextBox();
            this.btnPC = new System.Windows.Forms.Button();
            this.rdoCard = new System.Windows.Forms.RadioButton();
            this.txtCard = new System.Windows.Forms.TextBox();
            this.btnCard = new System.Windows.Forms.Button();
            this.rdoBackup = new System.Windows.Forms.RadioButton();
            this.lstBackup = new System.Windows.Forms.ListBox();
            this.btnOk = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.openFileDialog = new System.Windows.Forms.OpenFileDialog();
            this.folderBrowserDialog = new System.Windows.Forms.FolderBrowserDialog();
            this.SuspendLayout();
            // 
            // rdoPC
            // 
            this.rdoPC.Checked = true;
            this.rdoPC.Location = new System.Drawing.Point(12, 10);
            this.rdoPC.Name = "rdoPC";
            this.rdoPC.Size = new System.Drawing.Size(376, 20);
            this.rdoPC.TabIndex = 0;
            this.rdoPC.TabStop = true;
            this.rdoPC.Text = "File on this PC (.MP4, .DAT)";
            this.rdoPC.UseVisualStyleBackColor = true;
            // 
            // txtPC
            // 
            this.txtPC.Location = new System.Drawing.Point(30, 32);
            this.txtPC.Name = "txtPC";
            this.txtPC.Size = new System.Drawing.Size(318, 20);
            this.txtPC.TabIndex = 1;
            this.txtPC.Enter += new System.EventHandler(this.txtPC_Enter);
            // 
            // btnPC
            // 
            this.btnPC.Location = new System.Drawing.Point(352, 30);
            this.btnPC.Name = "btnPC";
            this.btnPC.Size = new System.Drawing.Size(36, 24);
            this.btnPC.TabIndex = 2;
            this.btnPC.Text = "...";
            this.btnPC.UseVisualStyleBackColor = true;
            this.btnPC.Click += new System.EventHandler(this.btnPC_Click);
            // 
            // rdoCard
            // 
            this.rdoCard.Location = new System.Drawing.Point(12, 62);
            this.rdoCard.Name = "rdoCard";
            this.rdoCard.Size = new System.Drawing.Size(376, 20);
            this.rdoCard.TabIndex = 3;
            this.rdoCard.Text = "Memory card (root folder)";
            this.rdoCard.UseVisualStyleBackColor = true;
            // 
            // txtCard
            // 
            this.txtCard.Location = new System.Drawing.Point(30, 84);
            this.txtCard.Name = "txtCard";
            this.txtCard.Size = new System.Drawing.Size(318, 20);
            this.txtCard.TabIndex = 4;
            this.txtCard.Enter += new System.EventHandler(this.txtCard_Enter);
            // 
            // btnCard
            // 
            this.btnCard.Location = new System.Drawing.Point(352, 82);
            this.btnCard.Name = "btnCard";
            this.btnCard.Size = new System.Drawing.Size(36, 24);
            this.btnCard.TabIndex = 5;
            this.btnCard.Text = "...";
            this.btnCard.UseVisualStyleBackColor = true;
            this.btnCard.Click += new System.EventHandler(this.btnCard_Click);
            // 
            // rdoBackup
            // 
            this.rdoBackup.Location = new System.Drawing.Point(12, 114);
            this.rdoBackup.Name = "rdoBackup";
            this.rdoBackup.Size = new System.Drawing.Size(376, 20);
            this.rdoBackup.TabIndex = 6;
            this.rdoBackup.Text = "Backup";
            this.rdoBackup.UseVisualStyleBackColor = true;
            this.rdoBackup.CheckedChanged += new System.EventHandler(this.rdoBackup_CheckedChanged);
            // 
            // lstBackup
            // 
            this.lstBackup.IntegralHeight = false;
            this.lstBackup.Location = new System.Drawing.Point(30, 136);
            this.lstBackup.Name = "lstBackup";
            this.lstBackup.Size = new System.Drawing.Size(358, 110);
            this.lstBackup.TabIndex = 7;
            this.lstBackup.SelectedIndexChanged += new System.EventHandler(this.lstBackup_SelectedIndexChanged);
            this.lstBackup.DoubleClick += new System.EventHandler(this.lstBackup_DoubleClick);
            // 
            // btnOk
            // 
            this.btnOk.Location = new System.Drawing.Point(232, 256);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new System.Drawing.Size(75, 25);
            this.btnOk.TabIndex = 8;
            this.btnOk.Text = "OK";
            this.btnOk.UseVisualStyleBackColor = true;
            this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(313, 256);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 25);
            this.btnCancel.TabIndex = 9;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            // 
            // openFileDialog
            // 
            this.openFileDialog.Filter = "Recordings (*.MP4;*.DAT)|*.MP4;*.mp4;*.DAT;*.dat|All files (*.*)|*.*";
            // 
            // folderBrowserDialog
            // 
            this.folderBrowserDialog.ShowNewFolderButton = false;
            // 
            // MovieTypeSelectDialog
            // 
            this.AcceptButton = this.btnOk;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(400, 291);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOk);
            this.Controls.Add(this.lstBackup);
            this.Controls.Add(this.rdoBackup);
            this.Controls.Add(this.btnCard);
            this.Controls.Add(this.txtCard);
            this.Controls.Add(this.rdoCard);
            this.Controls.Add(this.btnPC);
            this.Controls.Add(this.txtPC);
            this.Controls.Add(this.rdoPC);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "MovieTypeSelectDialog";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "Open";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.RadioButton rdoPC;
        private System.Windows.Forms.TextBox txtPC;
        private System.Windows.Forms.Button btnPC;
        private System.Windows.Forms.RadioButton rdoCard;
        private System.Windows.Forms.TextBox txtCard;
        private System.Windows.Forms.Button btnCard;
        private System.Windows.Forms.RadioButton rdoBackup;
        private System.Windows.Forms.ListBox lstBackup;
        private System.Windows.Forms.Button btnOk;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.OpenFileDialog openFileDialog;
        private System.Windows.Forms.FolderBrowserDialog folderBrowserDialog;
    }
}
