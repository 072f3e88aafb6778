namespace CommonLibrary.Forms
{
    partial class RegistrationForm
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
            this.picKey = new System.Windows.Forms.PictureBox();
            this.lblDescription = new CommonLibrary.Components.ucLabel();
            this.lblRegistration = new CommonLibrary.Components.ucLabel();
            this.ucHorizontalSeparator2 = new CommonLibrary.Components.ucHorizontalSeparator();
            this.tbKey = new System.Windows.Forms.TextBox();
            this.ucBufferedPanel1 = new CommonLibrary.Components.ucBufferedPanel();
            this.btnBrowse = new System.Windows.Forms.Button();
            this.btnOrderOnline = new System.Windows.Forms.Button();
            this.btnEnterKey = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.ucBufferedPanel2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picKey)).BeginInit();
            this.ucBufferedPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // ucBufferedPanel2
            // 
            this.ucBufferedPanel2.BackgroundImage = global::CommonLibrary.Properties.Resources.paper_fibers_white;
            this.ucBufferedPanel2.Controls.Add(this.picKey);
            this.ucBufferedPanel2.Controls.Add(this.lblDescription);
            this.ucBufferedPanel2.Controls.Add(this.lblRegistration);
            this.ucBufferedPanel2.Dock = System.Windows.Forms.DockStyle.Top;
            this.ucBufferedPanel2.Location = new System.Drawing.Point(0, 0);
            this.ucBufferedPanel2.Name = "ucBufferedPanel2";
            this.ucBufferedPanel2.Size = new System.Drawing.Size(540, 60);
            this.ucBufferedPanel2.TabIndex = 9;
            // 
            // picKey
            // 
            this.picKey.BackColor = System.Drawing.Color.Transparent;
            this.picKey.Image = global::CommonLibrary.Properties.Resources.Key_32x32;
            this.picKey.Location = new System.Drawing.Point(12, 12);
            this.picKey.Name = "picKey";
            this.picKey.Size = new System.Drawing.Size(32, 32);
            this.picKey.TabIndex = 6;
            this.picKey.TabStop = false;
            // 
            // lblDescription
            // 
            this.lblDescription.AutoSize = true;
            this.lblDescription.BackColor = System.Drawing.Color.Transparent;
            this.lblDescription.ForeColor = System.Drawing.Color.DimGray;
            this.lblDescription.Location = new System.Drawing.Point(52, 38);
            this.lblDescription.Name = "lblDescription";
            this.lblDescription.Size = new System.Drawing.Size(300, 13);
            this.lblDescription.TabIndex = 8;
            this.lblDescription.Text = "Registration key";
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
            this.lblRegistration.Text = "Registration";
            // 
            // ucHorizontalSeparator2
            // 
            this.ucHorizontalSeparator2.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.ucHorizontalSeparator2.Dock = System.Windows.Forms.DockStyle.Top;
            this.ucHorizontalSeparator2.Location = new System.Drawing.Point(0, 60);
            this.ucHorizontalSeparator2.Name = "ucHorizontalSeparator2";
            this.ucHorizontalSeparator2.Size = new System.Drawing.Size(540, 2);
            this.ucHorizontalSeparator2.TabIndex = 10;
            // 
            // tbKey
            // 
            this.tbKey.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tbKey.Font = new System.Drawing.Font("Courier New", 8.25F);
            this.tbKey.Location = new System.Drawing.Point(12, 74);
            this.tbKey.Multiline = true;
            this.tbKey.Name = "tbKey";
            this.tbKey.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.tbKey.Size = new System.Drawing.Size(516, 154);
            this.tbKey.TabIndex = 0;
            this.tbKey.TextChanged += new System.EventHandler(this.tbKey_TextChanged);
            // 
            // ucBufferedPanel1
            // 
            this.ucBufferedPanel1.Controls.Add(this.btnBrowse);
            this.ucBufferedPanel1.Controls.Add(this.btnOrderOnline);
            this.ucBufferedPanel1.Controls.Add(this.btnEnterKey);
            this.ucBufferedPanel1.Controls.Add(this.btnCancel);
            this.ucBufferedPanel1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.ucBufferedPanel1.Location = new System.Drawing.Point(0, 240);
            this.ucBufferedPanel1.Name = "ucBufferedPanel1";
            this.ucBufferedPanel1.Size = new System.Drawing.Size(540, 50);
            this.ucBufferedPanel1.TabIndex = 4;
            // 
            // btnBrowse
            // 
            this.btnBrowse.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnBrowse.Location = new System.Drawing.Point(12, 15);
            this.btnBrowse.Name = "btnBrowse";
            this.btnBrowse.Size = new System.Drawing.Size(88, 23);
            this.btnBrowse.TabIndex = 1;
            this.btnBrowse.Text = "&Browse...";
            this.btnBrowse.UseVisualStyleBackColor = true;
            this.btnBrowse.Click += new System.EventHandler(this.btnBrowse_Click);
            // 
            // btnOrderOnline
            // 
            this.btnOrderOnline.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnOrderOnline.Location = new System.Drawing.Point(106, 15);
            this.btnOrderOnline.Name = "btnOrderOnline";
            this.btnOrderOnline.Size = new System.Drawing.Size(120, 23);
            this.btnOrderOnline.TabIndex = 2;
            this.btnOrderOnline.Text = "&Purchase license...";
            this.btnOrderOnline.UseVisualStyleBackColor = true;
            this.btnOrderOnline.Click += new System.EventHandler(this.btnOrderOnline_Click);
            // 
            // btnEnterKey
            // 
            this.btnEnterKey.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnEnterKey.Location = new System.Drawing.Point(262, 15);
            this.btnEnterKey.Name = "btnEnterKey";
            this.btnEnterKey.Size = new System.Drawing.Size(172, 23);
            this.btnEnterKey.TabIndex = 3;
            this.btnEnterKey.Text = "&Enter Registration Key...";
            this.btnEnterKey.UseVisualStyleBackColor = true;
            this.btnEnterKey.Click += new System.EventHandler(this.btnEnterKey_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(440, 15);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(88, 23);
            this.btnCancel.TabIndex = 4;
            this.btnCancel.Text = "&Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            // 
            // RegistrationForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(540, 290);
            this.Controls.Add(this.tbKey);
            this.Controls.Add(this.ucHorizontalSeparator2);
            this.Controls.Add(this.ucBufferedPanel2);
            this.Controls.Add(this.ucBufferedPanel1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "RegistrationForm";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Registration";
            this.ucBufferedPanel2.ResumeLayout(false);
            this.ucBufferedPanel2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picKey)).EndInit();
            this.ucBufferedPanel1.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private CommonLibrary.Components.ucBufferedPanel ucBufferedPanel2;
        private System.Windows.Forms.PictureBox picKey;
        private CommonLibrary.Components.ucLabel lblDescription;
        private CommonLibrary.Components.ucLabel lblRegistration;
        private CommonLibrary.Components.ucHorizontalSeparator ucHorizontalSeparator2;
        private System.Windows.Forms.TextBox tbKey;
        private CommonLibrary.Components.ucBufferedPanel ucBufferedPanel1;
        private System.Windows.Forms.Button btnBrowse;
        private System.Windows.Forms.Button btnOrderOnline;
        private System.Windows.Forms.Button btnEnterKey;
        private System.Windows.Forms.Button btnCancel;
    }
}
