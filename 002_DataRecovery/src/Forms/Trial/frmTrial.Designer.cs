namespace DataRecovery.Forms.Trial
{
    partial class frmTrial
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.ucBufferedPanel2 = new CommonLibrary.Components.ucBufferedPanel();
            this.lblTrialDescription = new CommonLibrary.Components.ucWrapLabel();
            this.ucHorizontalSeparator2 = new CommonLibrary.Components.ucHorizontalSeparator();
            this.ucBufferedPanel3 = new CommonLibrary.Components.ucBufferedPanel();
            this.llHomePage = new CommonLibrary.Components.ucLinkLabel();
            this.wlFeedback = new CommonLibrary.Components.ucWrapLabel();
            this.label1 = new System.Windows.Forms.Label();
            this.wlActivationNote = new CommonLibrary.Components.ucWrapLabel();
            this.llPurchasePage = new CommonLibrary.Components.ucLinkLabel();
            this.wlActivation = new CommonLibrary.Components.ucWrapLabel();
            this.ucHorizontalSeparator3 = new CommonLibrary.Components.ucHorizontalSeparator();
            this.ucHorizontalSeparator1 = new CommonLibrary.Components.ucHorizontalSeparator();
            this.ucBufferedPanel1 = new CommonLibrary.Components.ucBufferedPanel();
            this.ucBufferedPanel4 = new CommonLibrary.Components.ucBufferedPanel();
            this.btnClose = new System.Windows.Forms.Button();
            this.btnPurchase = new System.Windows.Forms.Button();
            this.btnEnterCode = new System.Windows.Forms.Button();
            this.ucBufferedPanel2.SuspendLayout();
            this.ucBufferedPanel3.SuspendLayout();
            this.ucBufferedPanel4.SuspendLayout();
            this.SuspendLayout();
            // 
            // ucBufferedPanel2
            // 
            this.ucBufferedPanel2.Controls.Add(this.lblTrialDescription);
            this.ucBufferedPanel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ucBufferedPanel2.Location = new System.Drawing.Point(0, 62);
            this.ucBufferedPanel2.Name = "ucBufferedPanel2";
            this.ucBufferedPanel2.Padding = new System.Windows.Forms.Padding(12);
            this.ucBufferedPanel2.Size = new System.Drawing.Size(464, 181);
            this.ucBufferedPanel2.TabIndex = 2;
            // 
            // lblTrialDescription
            // 
            this.lblTrialDescription.Dock = System.Windows.Forms.DockStyle.Top;
            this.lblTrialDescription.Location = new System.Drawing.Point(12, 12);
            this.lblTrialDescription.Name = "lblTrialDescription";
            this.lblTrialDescription.Size = new System.Drawing.Size(440, 13);
            this.lblTrialDescription.TabIndex = 27;
            this.lblTrialDescription.Text = "-";
            // 
            // ucHorizontalSeparator2
            // 
            this.ucHorizontalSeparator2.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.ucHorizontalSeparator2.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.ucHorizontalSeparator2.Location = new System.Drawing.Point(0, 243);
            this.ucHorizontalSeparator2.Name = "ucHorizontalSeparator2";
            this.ucHorizontalSeparator2.Size = new System.Drawing.Size(464, 2);
            this.ucHorizontalSeparator2.TabIndex = 3;
            // 
            // ucBufferedPanel3
            // 
            this.ucBufferedPanel3.AutoSize = true;
            this.ucBufferedPanel3.Controls.Add(this.llHomePage);
            this.ucBufferedPanel3.Controls.Add(this.wlFeedback);
            this.ucBufferedPanel3.Controls.Add(this.label1);
            this.ucBufferedPanel3.Controls.Add(this.wlActivationNote);
            this.ucBufferedPanel3.Controls.Add(this.llPurchasePage);
            this.ucBufferedPanel3.Controls.Add(this.wlActivation);
            this.ucBufferedPanel3.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.ucBufferedPanel3.Location = new System.Drawing.Point(0, 245);
            this.ucBufferedPanel3.Name = "ucBufferedPanel3";
            this.ucBufferedPanel3.Padding = new System.Windows.Forms.Padding(12);
            this.ucBufferedPanel3.Size = new System.Drawing.Size(464, 150);
            this.ucBufferedPanel3.TabIndex = 4;
            // 
            // llHomePage
            // 
            this.llHomePage.Dock = System.Windows.Forms.DockStyle.Top;
            this.llHomePage.ForeColor = System.Drawing.Color.FromArgb(0, 0, 255);
            this.llHomePage.Location = new System.Drawing.Point(12, 114);
            this.llHomePage.Name = "llHomePage";
            this.llHomePage.Size = new System.Drawing.Size(440, 24);
            this.llHomePage.TabIndex = 29;
            this.llHomePage.Text = "Home page";
            this.llHomePage.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.llHomePage.Url = null;
            // 
            // wlFeedback
            // 
            this.wlFeedback.Dock = System.Windows.Forms.DockStyle.Top;
            this.wlFeedback.Location = new System.Drawing.Point(12, 88);
            this.wlFeedback.Name = "wlFeedback";
            this.wlFeedback.Size = new System.Drawing.Size(440, 26);
            this.wlFeedback.TabIndex = 30;
            this.wlFeedback.Text = "Your feedback is welcome. Please send any comments, error messages, reports or suggestions to our support team. We will be happy to hear from you:";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Dock = System.Windows.Forms.DockStyle.Top;
            this.label1.Location = new System.Drawing.Point(12, 75);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(0, 13);
            this.label1.TabIndex = 31;
            // 
            // wlActivationNote
            // 
            this.wlActivationNote.Dock = System.Windows.Forms.DockStyle.Top;
            this.wlActivationNote.Location = new System.Drawing.Point(12, 62);
            this.wlActivationNote.Name = "wlActivationNote";
            this.wlActivationNote.Size = new System.Drawing.Size(440, 13);
            this.wlActivationNote.TabIndex = 28;
            this.wlActivationNote.Text = "* Activation code will be emailed to you within minutes.";
            // 
            // llPurchasePage
            // 
            this.llPurchasePage.Dock = System.Windows.Forms.DockStyle.Top;
            this.llPurchasePage.ForeColor = System.Drawing.Color.FromArgb(0, 0, 255);
            this.llPurchasePage.Location = new System.Drawing.Point(12, 38);
            this.llPurchasePage.Name = "llPurchasePage";
            this.llPurchasePage.Size = new System.Drawing.Size(440, 24);
            this.llPurchasePage.TabIndex = 27;
            this.llPurchasePage.Text = "Home page";
            this.llPurchasePage.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.llPurchasePage.Url = null;
            // 
            // wlActivation
            // 
            this.wlActivation.Dock = System.Windows.Forms.DockStyle.Top;
            this.wlActivation.Location = new System.Drawing.Point(12, 12);
            this.wlActivation.Name = "wlActivation";
            this.wlActivation.Size = new System.Drawing.Size(440, 26);
            this.wlActivation.TabIndex = 26;
            this.wlActivation.Text = "Activation code can be ordered online, over the phone, or by email. Please visit this page to see the available options:";
            // 
            // ucHorizontalSeparator3
            // 
            this.ucHorizontalSeparator3.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.ucHorizontalSeparator3.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.ucHorizontalSeparator3.Location = new System.Drawing.Point(0, 395);
            this.ucHorizontalSeparator3.Name = "ucHorizontalSeparator3";
            this.ucHorizontalSeparator3.Size = new System.Drawing.Size(464, 2);
            this.ucHorizontalSeparator3.TabIndex = 5;
            // 
            // ucHorizontalSeparator1
            // 
            this.ucHorizontalSeparator1.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.ucHorizontalSeparator1.Dock = System.Windows.Forms.DockStyle.Top;
            this.ucHorizontalSeparator1.Location = new System.Drawing.Point(0, 60);
            this.ucHorizontalSeparator1.Name = "ucHorizontalSeparator1";
            this.ucHorizontalSeparator1.Size = new System.Drawing.Size(464, 2);
            this.ucHorizontalSeparator1.TabIndex = 1;
            // 
            // ucBufferedPanel1
            // 
            this.ucBufferedPanel1.BackgroundImage = global::DataRecovery.Properties.Resources.TopSplash_PRO;
            this.ucBufferedPanel1.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.ucBufferedPanel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.ucBufferedPanel1.Location = new System.Drawing.Point(0, 0);
            this.ucBufferedPanel1.Name = "ucBufferedPanel1";
            this.ucBufferedPanel1.Size = new System.Drawing.Size(464, 60);
            this.ucBufferedPanel1.TabIndex = 0;
            // 
            // ucBufferedPanel4
            // 
            this.ucBufferedPanel4.Controls.Add(this.btnClose);
            this.ucBufferedPanel4.Controls.Add(this.btnPurchase);
            this.ucBufferedPanel4.Controls.Add(this.btnEnterCode);
            this.ucBufferedPanel4.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.ucBufferedPanel4.Location = new System.Drawing.Point(0, 397);
            this.ucBufferedPanel4.Name = "ucBufferedPanel4";
            this.ucBufferedPanel4.Size = new System.Drawing.Size(464, 45);
            this.ucBufferedPanel4.TabIndex = 6;
            // 
            // btnClose
            // 
            this.btnClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnClose.Location = new System.Drawing.Point(312, 9);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(140, 24);
            this.btnClose.TabIndex = 9;
            this.btnClose.Text = "&Continue";
            this.btnClose.UseVisualStyleBackColor = true;
            // 
            // btnPurchase
            // 
            this.btnPurchase.Location = new System.Drawing.Point(12, 9);
            this.btnPurchase.Name = "btnPurchase";
            this.btnPurchase.Size = new System.Drawing.Size(136, 24);
            this.btnPurchase.TabIndex = 7;
            this.btnPurchase.Text = "&Purchase license...";
            this.btnPurchase.UseVisualStyleBackColor = true;
            // 
            // btnEnterCode
            // 
            this.btnEnterCode.Location = new System.Drawing.Point(154, 9);
            this.btnEnterCode.Name = "btnEnterCode";
            this.btnEnterCode.Size = new System.Drawing.Size(124, 24);
            this.btnEnterCode.TabIndex = 8;
            this.btnEnterCode.Text = "&Enter code...";
            this.btnEnterCode.UseVisualStyleBackColor = true;
            // 
            // frmTrial
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(464, 442);
            this.Controls.Add(this.ucBufferedPanel2);
            this.Controls.Add(this.ucHorizontalSeparator2);
            this.Controls.Add(this.ucBufferedPanel3);
            this.Controls.Add(this.ucHorizontalSeparator3);
            this.Controls.Add(this.ucHorizontalSeparator1);
            this.Controls.Add(this.ucBufferedPanel1);
            this.Controls.Add(this.ucBufferedPanel4);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = global::DataRecovery.Properties.Resources.app_PRO;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(480, 480);
            this.Name = "frmTrial";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "#";
            this.ucBufferedPanel2.ResumeLayout(false);
            this.ucBufferedPanel3.ResumeLayout(false);
            this.ucBufferedPanel3.PerformLayout();
            this.ucBufferedPanel4.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private CommonLibrary.Components.ucBufferedPanel ucBufferedPanel1;
        private CommonLibrary.Components.ucHorizontalSeparator ucHorizontalSeparator1;
        private CommonLibrary.Components.ucBufferedPanel ucBufferedPanel2;
        private CommonLibrary.Components.ucHorizontalSeparator ucHorizontalSeparator2;
        private CommonLibrary.Components.ucBufferedPanel ucBufferedPanel3;
        private CommonLibrary.Components.ucHorizontalSeparator ucHorizontalSeparator3;
        private CommonLibrary.Components.ucBufferedPanel ucBufferedPanel4;
        private System.Windows.Forms.Button btnClose;
        private System.Windows.Forms.Button btnPurchase;
        private System.Windows.Forms.Button btnEnterCode;
        private CommonLibrary.Components.ucLinkLabel llHomePage;
        private CommonLibrary.Components.ucWrapLabel wlFeedback;
        private System.Windows.Forms.Label label1;
        private CommonLibrary.Components.ucWrapLabel wlActivationNote;
        private CommonLibrary.Components.ucLinkLabel llPurchasePage;
        private CommonLibrary.Components.ucWrapLabel wlActivation;
        private CommonLibrary.Components.ucWrapLabel lblTrialDescription;
    }
}
