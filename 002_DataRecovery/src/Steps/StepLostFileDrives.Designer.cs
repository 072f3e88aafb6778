namespace DataRecovery.Steps
{
    partial class StepLostFileDrives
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
            this.components = new System.ComponentModel.Container();
            this.tvDrives = new System.Windows.Forms.TreeView();
            this.ilDrives = new System.Windows.Forms.ImageList(this.components);
            this.ucDriveMap = new DataRecovery.Components.DriveMap.ucDriveMap();
            this.pnlButtons = new System.Windows.Forms.Panel();
            this.btnHex = new System.Windows.Forms.Button();
            this.btnRefresh = new System.Windows.Forms.Button();
            this.btnSaveInfo = new System.Windows.Forms.Button();
            this.pnlButtons.SuspendLayout();
            this.SuspendLayout();
            // 
            // tvDrives
            // 
            this.tvDrives.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tvDrives.HideSelection = false;
            this.tvDrives.ImageList = this.ilDrives;
            this.tvDrives.Name = "tvDrives";
            this.tvDrives.TabIndex = 0;
            // 
            // ilDrives
            // 
            this.ilDrives.ColorDepth = System.Windows.Forms.ColorDepth.Depth32Bit;
            this.ilDrives.ImageSize = new System.Drawing.Size(16, 16);
            // 
            // ucDriveMap
            // 
            this.ucDriveMap.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.ucDriveMap.Name = "ucDriveMap";
            this.ucDriveMap.Size = new System.Drawing.Size(600, 70);
            this.ucDriveMap.TabIndex = 2;
            // 
            // pnlButtons
            // 
            this.pnlButtons.Controls.Add(this.btnHex);
            this.pnlButtons.Controls.Add(this.btnRefresh);
            this.pnlButtons.Controls.Add(this.btnSaveInfo);
            this.pnlButtons.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlButtons.Name = "pnlButtons";
            this.pnlButtons.Size = new System.Drawing.Size(600, 34);
            this.pnlButtons.TabIndex = 1;
            // 
            // btnHex
            // 
            this.btnHex.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnHex.Location = new System.Drawing.Point(0, 5);
            this.btnHex.Name = "btnHex";
            this.btnHex.Size = new System.Drawing.Size(120, 25);
            this.btnHex.TabIndex = 0;
            this.btnHex.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnHex.UseVisualStyleBackColor = true;
            // 
            // btnRefresh
            // 
            this.btnRefresh.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnRefresh.Location = new System.Drawing.Point(126, 5);
            this.btnRefresh.Name = "btnRefresh";
            this.btnRefresh.Size = new System.Drawing.Size(100, 25);
            this.btnRefresh.TabIndex = 1;
            this.btnRefresh.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnRefresh.UseVisualStyleBackColor = true;
            // 
            // btnSaveInfo
            // 
            this.btnSaveInfo.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnSaveInfo.Location = new System.Drawing.Point(232, 5);
            this.btnSaveInfo.Name = "btnSaveInfo";
            this.btnSaveInfo.Size = new System.Drawing.Size(190, 25);
            this.btnSaveInfo.TabIndex = 2;
            this.btnSaveInfo.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnSaveInfo.UseVisualStyleBackColor = true;
            // 
            // StepLostFileDrives
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tvDrives);
            this.Controls.Add(this.pnlButtons);
            this.Controls.Add(this.ucDriveMap);
            this.Size = new System.Drawing.Size(600, 400);
            this.pnlButtons.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.TreeView tvDrives;
        private System.Windows.Forms.ImageList ilDrives;
        private DataRecovery.Components.DriveMap.ucDriveMap ucDriveMap;
        private System.Windows.Forms.Panel pnlButtons;
        private System.Windows.Forms.Button btnHex;
        private System.Windows.Forms.Button btnRefresh;
        private System.Windows.Forms.Button btnSaveInfo;
    }
}
