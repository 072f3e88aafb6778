namespace DataRecovery.Steps
{
    partial class StepRawFileScan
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
            this.lblInfo = new System.Windows.Forms.Label();
            this.pbProgress = new System.Windows.Forms.ProgressBar();
            this.pnlBlocks = new CommonLibrary.Components.ucBufferedPanel();
            this.pbCurrent = new System.Windows.Forms.PictureBox();
            this.lblCurrent = new System.Windows.Forms.Label();
            this.pbEmpty = new System.Windows.Forms.PictureBox();
            this.lblEmpty = new System.Windows.Forms.Label();
            this.pbNoFiles = new System.Windows.Forms.PictureBox();
            this.lblNoFiles = new System.Windows.Forms.Label();
            this.pbWithFiles = new System.Windows.Forms.PictureBox();
            this.lblWithFiles = new System.Windows.Forms.Label();
            this.btnStop = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // timer
            // 
            this.timer.Interval = 250;
            // 
            // lblInfo
            // 
            this.lblInfo.Location = new System.Drawing.Point(20, 10);
            this.lblInfo.Name = "lblInfo";
            this.lblInfo.Size = new System.Drawing.Size(400, 115);
            // 
            // pbProgress
            // 
            this.pbProgress.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.pbProgress.Location = new System.Drawing.Point(20, 130);
            this.pbProgress.Name = "pbProgress";
            this.pbProgress.Size = new System.Drawing.Size(560, 18);
            // 
            // pnlBlocks
            // 
            this.pnlBlocks.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.pnlBlocks.Location = new System.Drawing.Point(20, 155);
            this.pnlBlocks.Name = "pnlBlocks";
            this.pnlBlocks.Size = new System.Drawing.Size(560, 180);
            // 
            // legend
            // 
            this.pbCurrent.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
            this.pbCurrent.Location = new System.Drawing.Point(20, 345);
            this.pbCurrent.Size = new System.Drawing.Size(12, 12);
            this.pbCurrent.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.lblCurrent.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
            this.lblCurrent.AutoSize = true;
            this.lblCurrent.Location = new System.Drawing.Point(36, 344);
            this.pbEmpty.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
            this.pbEmpty.Location = new System.Drawing.Point(130, 345);
            this.pbEmpty.Size = new System.Drawing.Size(12, 12);
            this.pbEmpty.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.lblEmpty.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
            this.lblEmpty.AutoSize = true;
            this.lblEmpty.Location = new System.Drawing.Point(146, 344);
            this.pbNoFiles.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
            this.pbNoFiles.BackColor = System.Drawing.Color.White;
            this.pbNoFiles.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pbNoFiles.Location = new System.Drawing.Point(240, 345);
            this.pbNoFiles.Size = new System.Drawing.Size(12, 12);
            this.lblNoFiles.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
            this.lblNoFiles.AutoSize = true;
            this.lblNoFiles.Location = new System.Drawing.Point(256, 344);
            this.pbWithFiles.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
            this.pbWithFiles.Location = new System.Drawing.Point(370, 345);
            this.pbWithFiles.Size = new System.Drawing.Size(12, 12);
            this.pbWithFiles.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.lblWithFiles.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
            this.lblWithFiles.AutoSize = true;
            this.lblWithFiles.Location = new System.Drawing.Point(386, 344);
            // 
            // btnStop
            // 
            this.btnStop.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            this.btnStop.Location = new System.Drawing.Point(470, 10);
            this.btnStop.Name = "btnStop";
            this.btnStop.Size = new System.Drawing.Size(110, 25);
            this.btnStop.TabIndex = 0;
            this.btnStop.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnStop.UseVisualStyleBackColor = true;
            // 
            // StepRawFileScan
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.lblInfo);
            this.Controls.Add(this.pbProgress);
            this.Controls.Add(this.pnlBlocks);
            this.Controls.Add(this.pbCurrent);
            this.Controls.Add(this.lblCurrent);
            this.Controls.Add(this.pbEmpty);
            this.Controls.Add(this.lblEmpty);
            this.Controls.Add(this.pbNoFiles);
            this.Controls.Add(this.lblNoFiles);
            this.Controls.Add(this.pbWithFiles);
            this.Controls.Add(this.lblWithFiles);
            this.Controls.Add(this.btnStop);
            this.Size = new System.Drawing.Size(600, 365);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.ComponentModel.BackgroundWorker worker;
        private System.Windows.Forms.Timer timer;
        private System.Windows.Forms.Label lblInfo;
        private System.Windows.Forms.ProgressBar pbProgress;
        private CommonLibrary.Components.ucBufferedPanel pnlBlocks;
        private System.Windows.Forms.PictureBox pbCurrent;
        private System.Windows.Forms.Label lblCurrent;
        private System.Windows.Forms.PictureBox pbEmpty;
        private System.Windows.Forms.Label lblEmpty;
        private System.Windows.Forms.PictureBox pbNoFiles;
        private System.Windows.Forms.Label lblNoFiles;
        private System.Windows.Forms.PictureBox pbWithFiles;
        private System.Windows.Forms.Label lblWithFiles;
        private System.Windows.Forms.Button btnStop;
    }
}
