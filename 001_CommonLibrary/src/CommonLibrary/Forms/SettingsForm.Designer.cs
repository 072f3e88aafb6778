namespace CommonLibrary.Forms
{
    partial class SettingsForm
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
            this.pMenu = new CommonLibrary.Components.ucBufferedPanel();
            this.ucVerticalSeparator1 = new CommonLibrary.Components.ucVerticalSeparator();
            this.pPage = new CommonLibrary.Components.ucBufferedPanel();
            this.ucHorizontalSeparator1 = new CommonLibrary.Components.ucHorizontalSeparator();
            this.pButtons = new CommonLibrary.Components.ucBufferedPanel();
            this.btnOk = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.pButtons.SuspendLayout();
            this.SuspendLayout();
            // 
            // pMenu
            // 
            this.pMenu.BackColor = System.Drawing.Color.White;
            this.pMenu.Dock = System.Windows.Forms.DockStyle.Left;
            this.pMenu.Location = new System.Drawing.Point(0, 0);
            this.pMenu.Name = "pMenu";
            this.pMenu.Size = new System.Drawing.Size(200, 420);
            this.pMenu.TabIndex = 0;
            // 
            // ucVerticalSeparator1
            // 
            this.ucVerticalSeparator1.Dock = System.Windows.Forms.DockStyle.Left;
            this.ucVerticalSeparator1.Location = new System.Drawing.Point(200, 0);
            this.ucVerticalSeparator1.Name = "ucVerticalSeparator1";
            this.ucVerticalSeparator1.Size = new System.Drawing.Size(2, 420);
            this.ucVerticalSeparator1.TabIndex = 1;
            // 
            // pPage
            // 
            this.pPage.AutoScroll = true;
            this.pPage.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pPage.Location = new System.Drawing.Point(202, 0);
            this.pPage.Name = "pPage";
            this.pPage.Size = new System.Drawing.Size(678, 420);
            this.pPage.TabIndex = 2;
            // 
            // ucHorizontalSeparator1
            // 
            this.ucHorizontalSeparator1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.ucHorizontalSeparator1.Location = new System.Drawing.Point(0, 420);
            this.ucHorizontalSeparator1.Name = "ucHorizontalSeparator1";
            this.ucHorizontalSeparator1.Size = new System.Drawing.Size(880, 2);
            this.ucHorizontalSeparator1.TabIndex = 3;
            // 
            // pButtons
            // 
            this.pButtons.Controls.Add(this.btnOk);
            this.pButtons.Controls.Add(this.btnCancel);
            this.pButtons.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pButtons.Location = new System.Drawing.Point(0, 422);
            this.pButtons.Name = "pButtons";
            this.pButtons.Size = new System.Drawing.Size(880, 46);
            this.pButtons.TabIndex = 4;
            // 
            // btnOk
            // 
            this.btnOk.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnOk.Location = new System.Drawing.Point(686, 12);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new System.Drawing.Size(88, 23);
            this.btnOk.TabIndex = 0;
            this.btnOk.Text = "&Ok";
            this.btnOk.UseVisualStyleBackColor = true;
            this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(780, 12);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(88, 23);
            this.btnCancel.TabIndex = 1;
            this.btnCancel.Text = "&Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            // 
            // SettingsForm
            // 
            this.AcceptButton = this.btnOk;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(880, 468);
            this.Controls.Add(this.pPage);
            this.Controls.Add(this.ucVerticalSeparator1);
            this.Controls.Add(this.pMenu);
            this.Controls.Add(this.ucHorizontalSeparator1);
            this.Controls.Add(this.pButtons);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "SettingsForm";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Settings";
            this.pButtons.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        private CommonLibrary.Components.ucBufferedPanel pMenu;
        private CommonLibrary.Components.ucVerticalSeparator ucVerticalSeparator1;
        private CommonLibrary.Components.ucBufferedPanel pPage;
        private CommonLibrary.Components.ucHorizontalSeparator ucHorizontalSeparator1;
        private CommonLibrary.Components.ucBufferedPanel pButtons;
        private System.Windows.Forms.Button btnOk;
        private System.Windows.Forms.Button btnCancel;
    }
}
