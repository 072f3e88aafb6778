namespace DataRecovery.Steps
{
    partial class StepScanVariantsSettings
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
            this.rbFastScan = new System.Windows.Forms.RadioButton();
            this.lblRb0Des = new System.Windows.Forms.Label();
            this.rbEveryClaster = new System.Windows.Forms.RadioButton();
            this.lblRb2Des = new System.Windows.Forms.Label();
            this.rbEverySector = new System.Windows.Forms.RadioButton();
            this.lblRb1Des = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // rbFastScan
            // 
            this.rbFastScan.AutoSize = true;
            this.rbFastScan.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold);
            this.rbFastScan.Location = new System.Drawing.Point(30, 20);
            this.rbFastScan.Name = "rbFastScan";
            this.rbFastScan.TabIndex = 0;
            this.rbFastScan.UseVisualStyleBackColor = true;
            // 
            // lblRb0Des
            // 
            this.lblRb0Des.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lblRb0Des.Location = new System.Drawing.Point(50, 42);
            this.lblRb0Des.Name = "lblRb0Des";
            this.lblRb0Des.Size = new System.Drawing.Size(530, 45);
            // 
            // rbEveryClaster
            // 
            this.rbEveryClaster.AutoSize = true;
            this.rbEveryClaster.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold);
            this.rbEveryClaster.Location = new System.Drawing.Point(30, 100);
            this.rbEveryClaster.Name = "rbEveryClaster";
            this.rbEveryClaster.TabIndex = 1;
            this.rbEveryClaster.UseVisualStyleBackColor = true;
            // 
            // lblRb2Des
            // 
            this.lblRb2Des.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lblRb2Des.Location = new System.Drawing.Point(50, 122);
            this.lblRb2Des.Name = "lblRb2Des";
            this.lblRb2Des.Size = new System.Drawing.Size(530, 45);
            // 
            // rbEverySector
            // 
            this.rbEverySector.AutoSize = true;
            this.rbEverySector.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold);
            this.rbEverySector.Location = new System.Drawing.Point(30, 180);
            this.rbEverySector.Name = "rbEverySector";
            this.rbEverySector.TabIndex = 2;
            this.rbEverySector.UseVisualStyleBackColor = true;
            // 
            // lblRb1Des
            // 
            this.lblRb1Des.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lblRb1Des.Location = new System.Drawing.Point(50, 202);
            this.lblRb1Des.Name = "lblRb1Des";
            this.lblRb1Des.Size = new System.Drawing.Size(530, 45);
            // 
            // StepScanVariantsSettings
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.rbFastScan);
            this.Controls.Add(this.lblRb0Des);
            this.Controls.Add(this.rbEveryClaster);
            this.Controls.Add(this.lblRb2Des);
            this.Controls.Add(this.rbEverySector);
            this.Controls.Add(this.lblRb1Des);
            this.Size = new System.Drawing.Size(600, 400);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        public System.Windows.Forms.RadioButton rbFastScan;
        private System.Windows.Forms.Label lblRb0Des;
        private System.Windows.Forms.RadioButton rbEveryClaster;
        private System.Windows.Forms.Label lblRb2Des;
        private System.Windows.Forms.RadioButton rbEverySector;
        private System.Windows.Forms.Label lblRb1Des;
    }
}
