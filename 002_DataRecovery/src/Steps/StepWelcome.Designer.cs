namespace DataRecovery.Steps
{
    partial class StepWelcome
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
            this.lblDescription = new System.Windows.Forms.Label();
            this.clAct1 = new AntiRecovery.Components.ucCommandLink();
            this.clAct2 = new AntiRecovery.Components.ucCommandLink();
            this.clAct3 = new AntiRecovery.Components.ucCommandLink();
            this.clAct4 = new AntiRecovery.Components.ucCommandLink();
            this.SuspendLayout();
            // 
            // lblDescription
            // 
            this.lblDescription.AutoSize = true;
            this.lblDescription.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold);
            this.lblDescription.Location = new System.Drawing.Point(20, 15);
            this.lblDescription.Name = "lblDescription";
            this.lblDescription.TabIndex = 0;
            // 
            // clAct1
            // 
            this.clAct1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.clAct1.Location = new System.Drawing.Point(20, 40);
            this.clAct1.Name = "clAct1";
            this.clAct1.Size = new System.Drawing.Size(560, 70);
            this.clAct1.TabIndex = 1;
            // 
            // clAct2
            // 
            this.clAct2.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.clAct2.Location = new System.Drawing.Point(20, 115);
            this.clAct2.Name = "clAct2";
            this.clAct2.Size = new System.Drawing.Size(560, 70);
            this.clAct2.TabIndex = 2;
            // 
            // clAct3
            // 
            this.clAct3.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.clAct3.Location = new System.Drawing.Point(20, 190);
            this.clAct3.Name = "clAct3";
            this.clAct3.Size = new System.Drawing.Size(560, 70);
            this.clAct3.TabIndex = 3;
            // 
            // clAct4
            // 
            this.clAct4.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.clAct4.Location = new System.Drawing.Point(20, 265);
            this.clAct4.Name = "clAct4";
            this.clAct4.Size = new System.Drawing.Size(560, 85);
            this.clAct4.TabIndex = 4;
            // 
            // StepWelcome
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.lblDescription);
            this.Controls.Add(this.clAct1);
            this.Controls.Add(this.clAct2);
            this.Controls.Add(this.clAct3);
            this.Controls.Add(this.clAct4);
            this.Size = new System.Drawing.Size(600, 400);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.Label lblDescription;
        private AntiRecovery.Components.ucCommandLink clAct1;
        private AntiRecovery.Components.ucCommandLink clAct2;
        private AntiRecovery.Components.ucCommandLink clAct3;
        private AntiRecovery.Components.ucCommandLink clAct4;
    }
}
