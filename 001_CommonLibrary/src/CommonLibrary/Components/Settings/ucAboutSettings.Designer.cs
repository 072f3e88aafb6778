using System.Windows.Forms;
using System.Drawing;
namespace CommonLibrary.Components.Settings
{
    partial class ucAboutSettings
    {
        private System.ComponentModel.IContainer components = null;

        private ucLabel lblProductVersion;
        private ucLabel lblExpiredDate;
        private ucLabel lblExpired;
        private ucLabel lblCopiesCount;
        private ucLabel lblCopies;
        private ucLabel lblRegName;
        private ucLabel lblLicensedTo;
   
        private Button btnRegistration;
        private ucBufferedPanel ucBufferedPanel1;
        private ucWrapLabel lblCopiright;
        private Label lblSeparetor;
        private ucWrapLabel lblProductDescription;
        private ucLabel lblProductCopiright;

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
            this.lblProductVersion = new CommonLibrary.Components.ucLabel();
            this.lblExpiredDate = new CommonLibrary.Components.ucLabel();
            this.lblExpired = new CommonLibrary.Components.ucLabel();
            this.lblCopiesCount = new CommonLibrary.Components.ucLabel();
            this.lblCopies = new CommonLibrary.Components.ucLabel();
            this.lblRegName = new CommonLibrary.Components.ucLabel();
            this.lblLicensedTo = new CommonLibrary.Components.ucLabel();
            this.btnRegistration = new System.Windows.Forms.Button();
            this.ucBufferedPanel1 = new CommonLibrary.Components.ucBufferedPanel();
            this.lblCopiright = new CommonLibrary.Components.ucWrapLabel();
            this.lblSeparetor = new System.Windows.Forms.Label();
            this.lblProductDescription = new CommonLibrary.Components.ucWrapLabel();
            this.lblProductCopiright = new CommonLibrary.Components.ucLabel();
            this.ucBufferedPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // lblProductVersion
            // 
            this.lblProductVersion.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left))));
            this.lblProductVersion.AutoSize = true;
            this.lblProductVersion.BackColor = System.Drawing.Color.Transparent;
            this.lblProductVersion.Location = new System.Drawing.Point(103, 183);
            this.lblProductVersion.Name = "lblProductVersion";
            this.lblProductVersion.Size = new System.Drawing.Size(86, 13);
            this.lblProductVersion.TabIndex = 4;
            this.lblProductVersion.Text = "#ProductVersion";
            this.lblProductVersion.Click += new System.EventHandler(this.lblProductVersion_Click);
            // 
            // lblExpiredDate
            // 
            this.lblExpiredDate.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left))));
            this.lblExpiredDate.BackColor = System.Drawing.Color.Transparent;
            this.lblExpiredDate.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.lblExpiredDate.Location = new System.Drawing.Point(231, 235);
            this.lblExpiredDate.Name = "lblExpiredDate";
            this.lblExpiredDate.Size = new System.Drawing.Size(359, 13);
            this.lblExpiredDate.TabIndex = 27;
            this.lblExpiredDate.Text = "0";
            // 
            // lblExpired
            // 
            this.lblExpired.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left))));
            this.lblExpired.BackColor = System.Drawing.Color.Transparent;
            this.lblExpired.Location = new System.Drawing.Point(103, 235);
            this.lblExpired.Name = "lblExpired";
            this.lblExpired.Size = new System.Drawing.Size(115, 13);
            this.lblExpired.TabIndex = 26;
            this.lblExpired.Text = "Expired:";
            // 
            // lblCopiesCount
            // 
            this.lblCopiesCount.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left))));
            this.lblCopiesCount.BackColor = System.Drawing.Color.Transparent;
            this.lblCopiesCount.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204))); 
            this.lblCopiesCount.Location = new System.Drawing.Point(231, 222);
            this.lblCopiesCount.Name = "lblCopiesCount";
            this.lblCopiesCount.Size = new System.Drawing.Size(359, 13);
            this.lblCopiesCount.TabIndex = 23;
            this.lblCopiesCount.Text = "0";
            // 
            // lblCopies
            // 
            this.lblCopies.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left))));
            this.lblCopies.BackColor = System.Drawing.Color.Transparent;
            this.lblCopies.Location = new System.Drawing.Point(103, 222);
            this.lblCopies.Name = "lblCopies";
            this.lblCopies.Size = new System.Drawing.Size(115, 13);
            this.lblCopies.TabIndex = 22;
            this.lblCopies.Text = "Copies licensed:";
            // 
            // lblRegName
            // 
            this.lblRegName.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left))));
            this.lblRegName.BackColor = System.Drawing.Color.Transparent;
            this.lblRegName.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.lblRegName.Location = new System.Drawing.Point(231, 209);
            this.lblRegName.Margin = new Padding(10, 0, 10, 0);
            this.lblRegName.Name = "lblRegName";
            this.lblRegName.Size = new System.Drawing.Size(359, 13);
            this.lblRegName.TabIndex = 15;
            this.lblRegName.Text = "Unregistered";
            // 
            // lblLicensedTo
            // 
            this.lblLicensedTo.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left))));
            this.lblLicensedTo.BackColor = System.Drawing.Color.Transparent;
            this.lblLicensedTo.Location = new System.Drawing.Point(103, 209);
            this.lblLicensedTo.Name = "lblLicensedTo";
            this.lblLicensedTo.Size = new System.Drawing.Size(115, 13);
            this.lblLicensedTo.TabIndex = 14;
            this.lblLicensedTo.Text = "Licensed to:";
            // 
            // btnRegistration
            // 
            this.btnRegistration.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left))));
            this.btnRegistration.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnRegistration.Location = new System.Drawing.Point(106, 262);
            this.btnRegistration.Name = "btnRegistration";
            this.btnRegistration.Size = new System.Drawing.Size(155, 23);
            this.btnRegistration.TabIndex = 33;
            this.btnRegistration.Text = "&Registration...";
            // 
            // ucBufferedPanel1
            // 
            this.ucBufferedPanel1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.ucBufferedPanel1.Controls.Add(this.lblCopiright);
            this.ucBufferedPanel1.Controls.Add(this.lblSeparetor);
            this.ucBufferedPanel1.Controls.Add(this.lblProductDescription);
            this.ucBufferedPanel1.Location = new System.Drawing.Point(103, 51);
            this.ucBufferedPanel1.Name = "ucBufferedPanel1";
            this.ucBufferedPanel1.Size = new System.Drawing.Size(487, 116);
            this.ucBufferedPanel1.TabIndex = 35;
            // 
            // lblCopiright
            // 
            this.lblCopiright.Dock = System.Windows.Forms.DockStyle.Top;
            this.lblCopiright.Location = new System.Drawing.Point(0, 26);
            this.lblCopiright.Name = "lblCopiright";
            this.lblCopiright.Size = new System.Drawing.Size(487, 13);
            this.lblCopiright.TabIndex = 2;
            this.lblCopiright.Text = "This program is protected by copyright law and international agreements.";
            // 
            // lblSeparetor
            // 
            this.lblSeparetor.AutoSize = true;
            this.lblSeparetor.Dock = System.Windows.Forms.DockStyle.Top;
            this.lblSeparetor.Location = new System.Drawing.Point(0, 13);
            this.lblSeparetor.Name = "lblSeparetor";
            this.lblSeparetor.Size = new System.Drawing.Size(0, 13);
            this.lblSeparetor.TabIndex = 1;
            // 
            // lblProductDescription
            // 
            this.lblProductDescription.Dock = System.Windows.Forms.DockStyle.Top;
            this.lblProductDescription.Location = new System.Drawing.Point(0, 0);
            this.lblProductDescription.Name = "lblProductDescription";
            this.lblProductDescription.Size = new System.Drawing.Size(487, 13);
            this.lblProductDescription.TabIndex = 0;
            this.lblProductDescription.Text = "-";
            // 
            // lblProductCopiright
            // 
            this.lblProductCopiright.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left))));
            this.lblProductCopiright.AutoEllipsis = true;
            this.lblProductCopiright.AutoSize = true;
            this.lblProductCopiright.BackColor = System.Drawing.Color.Transparent;
            this.lblProductCopiright.Location = new System.Drawing.Point(103, 170);
            this.lblProductCopiright.Name = "lblProductCopiright";
            this.lblProductCopiright.Size = new System.Drawing.Size(92, 13);
            this.lblProductCopiright.TabIndex = 36;
            this.lblProductCopiright.Text = "#ProductCopiright";
            this.lblProductCopiright.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // ucAboutSettings
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.lblProductCopiright);
            this.Controls.Add(this.ucBufferedPanel1);
            this.Controls.Add(this.lblExpiredDate);
            this.Controls.Add(this.lblCopiesCount);
            this.Controls.Add(this.lblExpired);
            this.Controls.Add(this.lblRegName);
            this.Controls.Add(this.lblCopies);
            this.Controls.Add(this.lblLicensedTo);
            this.Controls.Add(this.btnRegistration);
            this.Controls.Add(this.lblProductVersion);
            this.Name = "ucAboutSettings";
            this.Size = new System.Drawing.Size(671, 368);
            this.Controls.SetChildIndex(this.lblProductVersion, 0);
            this.Controls.SetChildIndex(this.btnRegistration, 0);
            this.Controls.SetChildIndex(this.lblLicensedTo, 0);
            this.Controls.SetChildIndex(this.lblCopies, 0);
            this.Controls.SetChildIndex(this.lblRegName, 0);
            this.Controls.SetChildIndex(this.lblExpired, 0);
            this.Controls.SetChildIndex(this.lblCopiesCount, 0);
            this.Controls.SetChildIndex(this.lblExpiredDate, 0);
            this.Controls.SetChildIndex(this.ucBufferedPanel1, 0);
            this.Controls.SetChildIndex(this.lblProductCopiright, 0);
            this.ucBufferedPanel1.ResumeLayout(false);
            this.ucBufferedPanel1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
