namespace DataRecovery.Steps
{
    partial class StepLostFileScan
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.worker = new System.ComponentModel.BackgroundWorker();
            this.timer = new System.Windows.Forms.Timer(this.components);
            this.lblProgress = new System.Windows.Forms.Label();
            this.pbProgress = new System.Windows.Forms.ProgressBar();
            this.lblPartitionTitle = new System.Windows.Forms.Label();
            this.lblPartition = new System.Windows.Forms.Label();
            this.lblRecordsTitle = new System.Windows.Forms.Label();
            this.lblRecords = new System.Windows.Forms.Label();
            this.lblTotalSizeTitle = new System.Windows.Forms.Label();
            this.lblTotalSize = new System.Windows.Forms.Label();
            this.btnStop = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // timer
            // 
            this.timer.Interval = 250;
            // 
            // lblProgress
            // 
            this.lblProgress.AutoSize = true;
            this.lblProgress.Location = new System.Drawing.Point(30, 20);
            this.lblProgress.Name = "lblProgress";
            // 
            // pbProgress
            // 
            this.pbProgress.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.pbProgress.Location = new System.Drawing.Point(30, 40);
            this.pbProgress.MarqueeAnimationSpeed = 30;
            this.pbProgress.Name = "pbProgress";
            this.pbProgress.Size = new System.Drawing.Size(540, 20);
            // 
            // lblPartitionTitle
            // 
            this.lblPartitionTitle.AutoSize = true;
            this.lblPartitionTitle.Location = new System.Drawing.Point(30, 80);
            this.lblPartitionTitle.Name = "lblPartitionTitle";
            // 
            // lblPartition
            // 
            this.lblPartition.AutoSize = true;
            this.lblPartition.Location = new System.Drawing.Point(160, 80);
            this.lblPartition.Name = "lblPartition";
            // 
            // lblRecordsTitle
            // 
            this.lblRecordsTitle.AutoSize = true;
            this.lblRecordsTitle.Location = new System.Drawing.Point(30, 105);
            this.lblRecordsTitle.Name = "lblRecordsTitle";
            // 
            // lblRecords
            // 
            this.lblRecords.AutoSize = true;
            this.lblRecords.Location = new System.Drawing.Point(160, 105);
            this.lblRecords.Name = "lblRecords";
            // 
            // lblTotalSizeTitle
            // 
            this.lblTotalSizeTitle.AutoSize = true;
            this.lblTotalSizeTitle.Location = new System.Drawing.Point(30, 130);
            this.lblTotalSizeTitle.Name = "lblTotalSizeTitle";
            // 
            // lblTotalSize
            // 
            this.lblTotalSize.AutoSize = true;
            this.lblTotalSize.Location = new System.Drawing.Point(160, 130);
            this.lblTotalSize.Name = "lblTotalSize";
            // 
            // btnStop
            // 
            this.btnStop.Location = new System.Drawing.Point(30, 165);
            this.btnStop.Name = "btnStop";
            this.btnStop.Size = new System.Drawing.Size(100, 25);
            this.btnStop.TabIndex = 0;
            this.btnStop.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnStop.UseVisualStyleBackColor = true;
            // 
            // StepLostFileScan
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.lblProgress);
            this.Controls.Add(this.pbProgress);
            this.Controls.Add(this.lblPartitionTitle);
            this.Controls.Add(this.lblPartition);
            this.Controls.Add(this.lblRecordsTitle);
            this.Controls.Add(this.lblRecords);
            this.Controls.Add(this.lblTotalSizeTitle);
            this.Controls.Add(this.lblTotalSize);
            this.Controls.Add(this.btnStop);
            this.Size = new System.Drawing.Size(600, 400);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.ComponentModel.BackgroundWorker worker;
        private System.Windows.Forms.Timer timer;
        private System.Windows.Forms.Label lblProgress;
        private System.Windows.Forms.ProgressBar pbProgress;
        private System.Windows.Forms.Label lblPartitionTitle;
        private System.Windows.Forms.Label lblPartition;
        private System.Windows.Forms.Label lblRecordsTitle;
        private System.Windows.Forms.Label lblRecords;
        private System.Windows.Forms.Label lblTotalSizeTitle;
        private System.Windows.Forms.Label lblTotalSize;
        private System.Windows.Forms.Button btnStop;
    }
}
