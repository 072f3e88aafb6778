namespace CommonLibrary.Forms
{
    partial class OnlineRegistrationForm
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
            this.lbEmail = new System.Windows.Forms.Label();
            this.tbEmail = new System.Windows.Forms.TextBox();
            this.tbCode = new System.Windows.Forms.TextBox();
            this.lbOnlineCode = new System.Windows.Forms.Label();
            this.btnCancel = new System.Windows.Forms.Button();
            this.ucHorizontalSeparator2 = new CommonLibrary.Components.ucHorizontalSeparator();
            this.ucBufferedPanel2 = new CommonLibrary.Components.ucBufferedPanel();
            this.picWarning = new System.Windows.Forms.PictureBox();
            this.lblDescription = new CommonLibrary.Components.ucLabel();
            this.lblRegistration = new CommonLibrary.Components.ucLabel();
            this.ucBufferedPanel1 = new CommonLibrary.Components.ucBufferedPanel();
            this.btnOfflineRegistration = new System.Windows.Forms.Button();
            this.btnEnterKey = new System.Windows.Forms.Button();
            this.llHomePage = new CommonLibrary.Components.ucLinkLabel();
            this.ucBufferedPanel2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picWarning)).BeginInit();
            this.ucBufferedPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // lbEmail
            // 
            this.lbEmail.Location = new System.Drawing.Point(15, 108);
            this.lbEmail.Name = "lbEmail";
            this.lbEmail.Size = new System.Drawing.Size(101, 13);
            this.lbEmail.TabIndex = 0;
            this.lbEmail.Text = "E-mail";
            this.lbEmail.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // tbEmail
            // 
            this.tbEmail.Location = new System.Drawing.Point(122, 108);
            this.tbEmail.Name = "tbEmail";
            this.tbEmail.Size = new System.Drawing.Size(242, 20);
            this.tbEmail.TabIndex = 1;
            this.tbEmail.TextChanged += new System.EventHandler(this.tbEmail_TextChanged);
            // 
            // tbCode
            // 
            this.tbCode.Location = new System.Drawing.Point(122, 134);
            this.tbCode.MaxLength = 8;
            this.tbCode.Name = "tbCode";
            this.tbCode.Size = new System.Drawing.Size(242, 20);
            this.tbCode.TabIndex = 2;
            this.tbCode.TextChanged += new System.EventHandler(this.tbCode_TextChanged);
            // 
            // lbOnlineCode
            // 
            this.lbOnlineCode.Location = new System.Drawing.Point(12, 137);
            this.lbOnlineCode.Name = "lbOnlineCode";
            this.lbOnlineCode.Size = new System.Drawing.Size(104, 31);
            this.lbOnlineCode.TabIndex = 3;
            this.lbOnlineCode.Text = "Online code";
            this.lbOnlineCode.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(320, 15);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(88, 23);
            this.btnCancel.TabIndex = 4;
            this.btnCancel.Text = "&Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            // 
            // ucHorizontalSeparator2
            // 
            this.ucHorizontalSeparator2.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.ucHorizontalSeparator2.Dock = System.Windows.Forms.DockStyle.Top;
            this.ucHorizontalSeparator2.Location = new System.Drawing.Point(0, 60);
            this.ucHorizontalSeparator2.Name = "ucHorizontalSeparator2";
            this.ucHorizontalSeparator2.Size = new System.Drawing.Size(423, 2);
            this.ucHorizontalSeparator2.TabIndex = 10;
            // 
            // ucBufferedPanel2
            // 
            this.ucBufferedPanel2.BackgroundImage = global::CommonLibrary.Properties.Resources.paper_fibers_white;
            this.ucBufferedPanel2.Controls.Add(this.picWarning);
            this.ucBufferedPanel2.Controls.Add(this.lblDescription);
            this.ucBufferedPanel2.Controls.Add(this.lblRegistration);
            this.ucBufferedPanel2.Dock = System.Windows.Forms.DockStyle.Top;
            this.ucBufferedPanel2.Location = new System.Drawing.Point(0, 0);
            this.ucBufferedPanel2.Name = "ucBufferedPanel2";
            this.ucBufferedPanel2.Size = new System.Drawing.Size(423, 60);
            this.ucBufferedPanel2.TabIndex = 9;
            // 
            // picWarning
            // 
            this.picWarning.BackColor = System.Drawing.Color.Transparent;
            this.picWarning.Image = global::CommonLibrary.Properties.Resources.Key_32x32;
            this.picWarning.Location = new System.Drawing.Point(12, 12);
            this.picWarning.Name = "picWarning";
            this.picWarning.Size = new System.Drawing.Size(32, 32);
            this.picWarning.TabIndex = 6;
            this.picWarning.TabStop = false;
            // 
            // lblDescription
            // 
            this.lblDescription.AutoSize = true;
            this.lblDescription.BackColor = System.Drawing.Color.Transparent;
            this.lblDescription.ForeColor = System.Drawing.Color.DimGray;
            this.lblDescription.Location = new System.Drawing.Point(52, 38);
            this.lblDescription.Name = "lblDescription";
            this.lblDescription.Size = new System.Drawing.Size(252, 13);
            this.lblDescription.TabIndex = 8;
            this.lblDescription.Text = "Please, enter your email and online registration code";
            // 
            // lblRegistration
            // 
            this.lblRegistration.AutoSize = true;
            this.lblRegistration.BackColor = System.Drawing.Color.Transparent;
            this.lblRegistration.Font = new System.Drawing.Font("Microsoft Sans Serif", 16F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblRegistration.ForeColor = System.Drawing.Color.DimGray;
            this.lblRegistration.Location = new System.Drawing.Point(50, 12);
            this.lblRegistration.Name = "lblRegistration";
            this.lblRegistration.Size = new System.Drawing.Size(188, 26);
            this.lblRegistration.TabIndex = 7;
            this.lblRegistration.Text = "Online registration";
            // 
            // ucBufferedPanel1
            // 
            this.ucBufferedPanel1.Controls.Add(this.btnOfflineRegistration);
            this.ucBufferedPanel1.Controls.Add(this.btnCancel);
            this.ucBufferedPanel1.Controls.Add(this.btnEnterKey);
            this.ucBufferedPanel1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.ucBufferedPanel1.Location = new System.Drawing.Point(0, 242);
            this.ucBufferedPanel1.Name = "ucBufferedPanel1";
            this.ucBufferedPanel1.Size = new System.Drawing.Size(423, 50);
            this.ucBufferedPanel1.TabIndex = 4;
            // 
            // btnOfflineRegistration
            // 
            this.btnOfflineRegistration.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnOfflineRegistration.Location = new System.Drawing.Point(9, 15);
            this.btnOfflineRegistration.Name = "btnOfflineRegistration";
            this.btnOfflineRegistration.Size = new System.Drawing.Size(133, 23);
            this.btnOfflineRegistration.TabIndex = 5;
            this.btnOfflineRegistration.Text = "&Offline registration";
            this.btnOfflineRegistration.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnOfflineRegistration.UseVisualStyleBackColor = true;
            this.btnOfflineRegistration.Click += new System.EventHandler(this.btnOfflineRegistration_Click);
            // 
            // btnEnterKey
            // 
            this.btnEnterKey.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnEnterKey.Location = new System.Drawing.Point(226, 15);
            this.btnEnterKey.Name = "btnEnterKey";
            this.btnEnterKey.Size = new System.Drawing.Size(88, 23);
            this.btnEnterKey.TabIndex = 3;
            this.btnEnterKey.Text = "&Enter";
            this.btnEnterKey.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnEnterKey.UseVisualStyleBackColor = true;
            this.btnEnterKey.Click += new System.EventHandler(this.btnEnterKey_Click);
            // 
            // llHomePage
            // 
            this.llHomePage.AutoSize = true;
            this.llHomePage.ForeColor = System.Drawing.Color.FromArgb(0, 0, 255);
            this.llHomePage.Location = new System.Drawing.Point(119, 166);
            this.llHomePage.Name = "llHomePage";
            this.llHomePage.Size = new System.Drawing.Size(111, 13);
            this.llHomePage.TabIndex = 11;
            this.llHomePage.Text = "Get a activation key...";
            this.llHomePage.Url = null;
            // 
            // OnlineRegistrationForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(423, 292);
            this.Controls.Add(this.llHomePage);
            this.Controls.Add(this.ucHorizontalSeparator2);
            this.Controls.Add(this.ucBufferedPanel2);
            this.Controls.Add(this.ucBufferedPanel1);
            this.Controls.Add(this.lbOnlineCode);
            this.Controls.Add(this.tbCode);
            this.Controls.Add(this.tbEmail);
            this.Controls.Add(this.lbEmail);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "OnlineRegistrationForm";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Online Registration";
            this.ucBufferedPanel2.ResumeLayout(false);
            this.ucBufferedPanel2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picWarning)).EndInit();
            this.ucBufferedPanel1.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Label lbEmail;
        private System.Windows.Forms.TextBox tbEmail;
        private System.Windows.Forms.TextBox tbCode;
        private System.Windows.Forms.Label lbOnlineCode;
        private CommonLibrary.Components.ucBufferedPanel ucBufferedPanel1;
        private System.Windows.Forms.Button btnEnterKey;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Button btnOfflineRegistration;
        private System.Windows.Forms.PictureBox picWarning;
        private CommonLibrary.Components.ucLabel lblRegistration;
        private CommonLibrary.Components.ucLabel lblDescription;
        private CommonLibrary.Components.ucBufferedPanel ucBufferedPanel2;
        private CommonLibrary.Components.ucHorizontalSeparator ucHorizontalSeparator2;
        private CommonLibrary.Components.ucLinkLabel llHomePage;
    }
}
