namespace CommonLibrary.Forms
{
    partial class PopulateForm<T>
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
            this.lblSearchText = new CommonLibrary.Components.ucLabel();
            this.btnCancel = new System.Windows.Forms.Button();
            this.pbSearch = new System.Windows.Forms.ProgressBar();
            this.lblFound = new CommonLibrary.Components.ucLabel();
            this.SuspendLayout();
            // 
            // lblSearchText
            // 
            this.lblSearchText.AutoEllipsis = true;
            this.lblSearchText.Location = new System.Drawing.Point(12, 38);
            this.lblSearchText.Name = "lblSearchText";
            this.lblSearchText.Size = new System.Drawing.Size(442, 35);
            this.lblSearchText.TabIndex = 0;
            this.lblSearchText.Text = "...";
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(379, 83);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 1;
            this.btnCancel.Text = "&Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // pbSearch
            // 
            this.pbSearch.Location = new System.Drawing.Point(12, 12);
            this.pbSearch.Name = "pbSearch";
            this.pbSearch.Size = new System.Drawing.Size(442, 23);
            this.pbSearch.Style = System.Windows.Forms.ProgressBarStyle.Marquee;
            this.pbSearch.TabIndex = 2;
            this.pbSearch.Value = 100;
            // 
            // lblFound
            // 
            this.lblFound.AutoSize = true;
            this.lblFound.Location = new System.Drawing.Point(12, 88);
            this.lblFound.Name = "lblFound";
            this.lblFound.Size = new System.Drawing.Size(49, 13);
            this.lblFound.TabIndex = 3;
            this.lblFound.Text = "Found: 0";
            // 
            // PopulateForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(466, 118);
            this.Controls.Add(this.lblFound);
            this.Controls.Add(this.pbSearch);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.lblSearchText);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.Name = "PopulateForm";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Search for files";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private CommonLibrary.Components.ucLabel lblSearchText;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.ProgressBar pbSearch;
        private CommonLibrary.Components.ucLabel lblFound;
    }
}
