namespace SportsDriveRecorder.Dialogs
{
    partial class StopWatchDialog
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
            this.lblTotal = new System.Windows.Forms.Label();
            this.lblLap = new System.Windows.Forms.Label();
            this.btnStart = new System.Windows.Forms.Button();
            this.btnLap = new System.Windows.Forms.Button();
            this.btnReset = new System.Windows.Forms.Button();
            this.lvLap = new System.Windows.Forms.ListView();
            this.colName = new System.Windows.Forms.ColumnHeader();
            this.colSplit = new System.Windows.Forms.ColumnHeader();
            this.colTotal = new System.Windows.Forms.ColumnHeader();
            this.colTime = new System.Windows.Forms.ColumnHeader();
            this.pnlMain.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlMain
            // 
            this.pnlMain.Controls.Add(this.lvLap);
            this.pnlMain.Controls.Add(this.btnReset);
            this.pnlMain.Controls.Add(this.btnLap);
            this.pnlMain.Controls.Add(this.btnStart);
            this.pnlMain.Controls.Add(this.lblLap);
            this.pnlMain.Controls.Add(this.lblTotal);
            // 
            // lblTotal
            // 
            this.lblTotal.Font = new System.Drawing.Font(System.Drawing.FontFamily.GenericMonospace, 20F, System.Drawing.FontStyle.Bold);
            this.lblTotal.Location = new System.Drawing.Point(6, 4);
            this.lblTotal.Name = "lblTotal";
            this.lblTotal.Size = new System.Drawing.Size(288, 34);
            this.lblTotal.TabIndex = 0;
            this.lblTotal.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblLap
            // 
            this.lblLap.Location = new System.Drawing.Point(6, 38);
            this.lblLap.Name = "lblLap";
            this.lblLap.Size = new System.Drawing.Size(288, 18);
            this.lblLap.TabIndex = 1;
            this.lblLap.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // btnStart
            // 
            this.btnStart.Location = new System.Drawing.Point(6, 60);
            this.btnStart.Name = "btnStart";
            this.btnStart.Size = new System.Drawing.Size(92, 26);
            this.btnStart.TabIndex = 2;
            this.btnStart.Text = "Start";
            this.btnStart.UseVisualStyleBackColor = true;
            this.btnStart.Click += new System.EventHandler(this.btnStart_Click);
            // 
            // btnLap
            // 
            this.btnLap.Location = new System.Drawing.Point(104, 60);
            this.btnLap.Name = "btnLap";
            this.btnLap.Size = new System.Drawing.Size(92, 26);
            this.btnLap.TabIndex = 3;
            this.btnLap.Text = "Lap";
            this.btnLap.UseVisualStyleBackColor = true;
            this.btnLap.Click += new System.EventHandler(this.btnLap_Click);
            // 
            // btnReset
            // 
            this.btnReset.Location = new System.Drawing.Point(202, 60);
            this.btnReset.Name = "btnReset";
            this.btnReset.Size = new System.Drawing.Size(92, 26);
            this.btnReset.TabIndex = 4;
            this.btnReset.Text = "Reset";
            this.btnReset.UseVisualStyleBackColor = true;
            this.btnReset.Click += new System.EventHandler(this.btnReset_Click);
            // 
            // lvLap
            // 
            this.lvLap.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lvLap.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.colName,
            this.colSplit,
            this.colTotal,
            this.colTime});
            this.lvLap.FullRowSelect = true;
            this.lvLap.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
            this.lvLap.HideSelection = false;
            this.lvLap.Location = new System.Drawing.Point(6, 92);
            this.lvLap.MultiSelect = false;
            this.lvLap.Name = "lvLap";
            this.lvLap.Size = new System.Drawing.Size(288, 150);
            this.lvLap.TabIndex = 5;
            this.lvLap.UseCompatibleStateImageBehavior = false;
            this.lvLap.View = System.Windows.Forms.View.Details;
            // 
            // colName
            // 
            this.colName.Text = "";
            this.colName.Width = 44;
            // 
            // colSplit
            // 
            this.colSplit.Text = "Split";
            this.colSplit.Width = 68;
            // 
            // colTotal
            // 
            this.colTotal.Text = "Total";
            this.colTotal.Width = 68;
            // 
            // colTime
            // 
            this.colTime.Text = "Time";
            this.colTime.Width = 84;
            // 
            // StopWatchDialog
            // 
            this.BtnPopupVisible = false;
            this.ClientSize = new System.Drawing.Size(300, 272);
            this.Name = "StopWatchDialog";
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.pnlMain.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.Label lblTotal;
        private System.Windows.Forms.Label lblLap;
        private System.Windows.Forms.Button btnStart;
        private System.Windows.Forms.Button btnLap;
        private System.Windows.Forms.Button btnReset;
        private System.Windows.Forms.ListView lvLap;
        private System.Windows.Forms.ColumnHeader colName;
        private System.Windows.Forms.ColumnHeader colSplit;
        private System.Windows.Forms.ColumnHeader colTotal;
        private System.Windows.Forms.ColumnHeader colTime;
    }
}
