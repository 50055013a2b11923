namespace SportsDriveRecorder.Dialogs
{
    partial class ExportPictureDialog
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
            this.lblSource = new System.Windows.Forms.Label();
            this.lblPath = new System.Windows.Forms.Label();
            this.txtPath = new System.Windows.Forms.TextBox();
            this.btnBrowse = new System.Windows.Forms.Button();
            this.grpCaption = new System.Windows.Forms.GroupBox();
            this.chkDatetime = new System.Windows.Forms.CheckBox();
            this.chkSpeed = new System.Windows.Forms.CheckBox();
            this.chkAcceleration = new System.Windows.Forms.CheckBox();
            this.chkPoint = new System.Windows.Forms.CheckBox();
            this.btnOk = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.saveFileDialog = new System.Windows.Forms.SaveFileDialog();
            this.grpCaption.SuspendLayout();
            this.SuspendLayout();
            // 
            // lblSource
            // 
            this.lblSource.Location = new System.Drawing.Point(12, 9);
            this.lblSource.Name = "lblSource";
            this.lblSource.Size = new System.Drawing.Size(376, 18);
            this.lblSource.TabIndex = 1;
            // 
            // lblPath
            // 
            this.lblPath.Location = new System.Drawing.Point(12, 55);
            this.lblPath.Name = "lblPath";
            this.lblPath.Size = new System.Drawing.Size(376, 16);
            this.lblPath.TabIndex = 2;
            this.lblPath.Text = "Save to:";
            // 
            // txtPath
            // 
            this.txtPath.Location = new System.Drawing.Point(12, 73);
            this.txtPath.Name = "txtPath";
            this.txtPath.Size = new System.Drawing.Size(336, 20);
            this.txtPath.TabIndex = 3;
            // 
            // btnBrowse
            // 
            this.btnBrowse.Location = new System.Drawing.Point(352, 71);
            this.btnBrowse.Name = "btnBrowse";
            this.btnBrowse.Size = new System.Drawing.Size(36, 24);
            this.btnBrowse.TabIndex = 4;
            this.btnBrowse.Text = "...";
            this.btnBrowse.UseVisualStyleBackColor = true;
            this.btnBrowse.Click += new System.EventHandler(this.btnBrowse_Click);
            // 
            // grpCaption
            // 
            this.grpCaption.Controls.Add(this.chkDatetime);
            this.grpCaption.Controls.Add(this.chkSpeed);
            this.grpCaption.Controls.Add(this.chkAcceleration);
            this.grpCaption.Controls.Add(this.chkPoint);
            this.grpCaption.Location = new System.Drawing.Point(12, 103);
            this.grpCaption.Name = "grpCaption";
            this.grpCaption.Size = new System.Drawing.Size(376, 70);
            this.grpCaption.TabIndex = 5;
            this.grpCaption.TabStop = false;
            this.grpCaption.Text = "Caption";
            // 
            // chkDatetime
            // 
            this.chkDatetime.Location = new System.Drawing.Point(12, 18);
            this.chkDatetime.Name = "chkDatetime";
            this.chkDatetime.Size = new System.Drawing.Size(170, 22);
            this.chkDatetime.TabIndex = 0;
            this.chkDatetime.Text = "Date and time";
            this.chkDatetime.UseVisualStyleBackColor = true;
            // 
            // chkSpeed
            // 
            this.chkSpeed.Location = new System.Drawing.Point(190, 18);
            this.chkSpeed.Name = "chkSpeed";
            this.chkSpeed.Size = new System.Drawing.Size(170, 22);
            this.chkSpeed.TabIndex = 1;
            this.chkSpeed.Text = "Speed";
            this.chkSpeed.UseVisualStyleBackColor = true;
            // 
            // chkAcceleration
            // 
            this.chkAcceleration.Location = new System.Drawing.Point(12, 42);
            this.chkAcceleration.Name = "chkAcceleration";
            this.chkAcceleration.Size = new System.Drawing.Size(170, 22);
            this.chkAcceleration.TabIndex = 2;
            this.chkAcceleration.Text = "Acceleration";
            this.chkAcceleration.UseVisualStyleBackColor = true;
            // 
            // chkPoint
            // 
            this.chkPoint.Location = new System.Drawing.Point(190, 42);
            this.chkPoint.Name = "chkPoint";
            this.chkPoint.Size = new System.Drawing.Size(170, 22);
            this.chkPoint.TabIndex = 3;
            this.chkPoint.Text = "Position";
            this.chkPoint.UseVisualStyleBackColor = true;
            // 
            // btnOk
            // 
            this.btnOk.Location = new System.Drawing.Point(232, 183);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new System.Drawing.Size(75, 25);
            this.btnOk.TabIndex = 6;
            this.btnOk.Text = "OK";
            this.btnOk.UseVisualStyleBackColor = true;
            this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(313, 183);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 25);
            this.btnCancel.TabIndex = 7;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            // 
            // saveFileDialog
            // 
            this.saveFileDialog.DefaultExt = "JPG";
            this.saveFileDialog.Filter = "JPEG (*.JPG)|*.JPG;*.jpg;*.jpeg";
            // 
            // ExportPictureDialog
            // 
            this.AcceptButton = this.btnOk;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(400, 218);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOk);
            this.Controls.Add(this.grpCaption);
            this.Controls.Add(this.btnBrowse);
            this.Controls.Add(this.txtPath);
            this.Controls.Add(this.lblPath);
            this.Controls.Add(this.lblSource);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ExportPictureDialog";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "Snapshot";
            this.grpCaption.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.Label lblSource;
        private System.Windows.Forms.Label lblPath;
        private System.Windows.Forms.TextBox txtPath;
        private System.Windows.Forms.Button btnBrowse;
        private System.Windows.Forms.GroupBox grpCaption;
        private System.Windows.Forms.CheckBox chkDatetime;
        private System.Windows.Forms.CheckBox chkSpeed;
        private System.Windows.Forms.CheckBox chkAcceleration;
        private System.Windows.Forms.CheckBox chkPoint;
        private System.Windows.Forms.Button btnOk;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.SaveFileDialog saveFileDialog;
    }
}
