using System.Windows.Forms;
using System.Drawing;

namespace CommonLibrary.Components.Settings
{
    partial class BaseSettingsControl
    {
        private Label lblTitle;
        private PictureBox pIco;

        private void InitializeComponent()
        {
            this.pIco = new System.Windows.Forms.PictureBox();
            this.lblTitle = new CommonLibrary.Components.ucLabel();

            ((System.ComponentModel.ISupportInitialize)(this.pIco)).BeginInit();
            this.SuspendLayout();

            this.pIco.BackColor = System.Drawing.Color.Transparent;
            this.pIco.Location = new System.Drawing.Point(29, 28);
            this.pIco.Name = "pIco";
            this.pIco.Size = new System.Drawing.Size(48, 48);
            this.pIco.TabIndex = 1;
            this.pIco.TabStop = false;
       
            this.lblTitle.AutoSize = true;
            this.lblTitle.BackColor = System.Drawing.Color.Transparent;
            this.lblTitle.Font = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblTitle.Location = new System.Drawing.Point(99, 24);
            this.lblTitle.Name = "lblTitle";
            this.lblTitle.Size = new System.Drawing.Size(45, 24);
            this.lblTitle.TabIndex = 2;
            this.lblTitle.Text = "Title";

            this.Controls.Add(this.lblTitle);
            this.Controls.Add(this.pIco);
            this.Name = "BaseSettingsControl";
            this.Size = new System.Drawing.Size(559, 150);

            ((System.ComponentModel.ISupportInitialize)(this.pIco)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
        }
    }
}
