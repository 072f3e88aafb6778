using System.Windows.Forms;

namespace CommonLibrary.Components.Settings
{
    partial class ucLanguageSettings
    {
        private System.ComponentModel.IContainer components = null;

        private ComboBox cbLanguages;
        private ucLabel lbUiLanguage;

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
            this.cbLanguages = new System.Windows.Forms.ComboBox();
            this.lbUiLanguage = new CommonLibrary.Components.ucLabel();
            this.SuspendLayout();
            // 
            // cbLanguages
            // 
            this.cbLanguages.FormattingEnabled = true;
            this.cbLanguages.Location = new System.Drawing.Point(103, 85);
            this.cbLanguages.Name = "cbLanguages";
            this.cbLanguages.Size = new System.Drawing.Size(313, 21);
            this.cbLanguages.TabIndex = 6;
            // 
            // lbUiLanguage
            // 
            this.lbUiLanguage.AutoSize = true;
            this.lbUiLanguage.Location = new System.Drawing.Point(100, 48);
            this.lbUiLanguage.Name = "lbUiLanguage";
            this.lbUiLanguage.Size = new System.Drawing.Size(201, 13);
            this.lbUiLanguage.TabIndex = 7;
            this.lbUiLanguage.Text = "Please selct your user interface language";
            // 
            // ucLanguageSettings
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.lbUiLanguage);
            this.Controls.Add(this.cbLanguages);
            this.Name = "ucLanguageSettings";
            this.Size = new System.Drawing.Size(691, 343);
            this.Controls.SetChildIndex(this.cbLanguages, 0);
            this.Controls.SetChildIndex(this.lbUiLanguage, 0);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}
