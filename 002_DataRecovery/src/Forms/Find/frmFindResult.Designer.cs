namespace DataRecovery.Forms.Find
{
    partial class frmFindResult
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

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.ucBufferedPanel1 = new CommonLibrary.Components.ucBufferedPanel();
            this.lblTitleDescription = new System.Windows.Forms.Label();
            this.lblTitle = new System.Windows.Forms.Label();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.ucHorizontalSeparator1 = new CommonLibrary.Components.ucHorizontalSeparator();
            this.ucBufferedPanel2 = new CommonLibrary.Components.ucBufferedPanel();
            this.btnRecovery = new System.Windows.Forms.Button();
            this.btnClose = new System.Windows.Forms.Button();
            this.ucHorizontalSeparator2 = new CommonLibrary.Components.ucHorizontalSeparator();
            this.lvSearchResult = new CommonLibrary.Components.ucBuferedListView();
            this.clmName = new System.Windows.Forms.ColumnHeader();
            this.clmDeleted = new System.Windows.Forms.ColumnHeader();
            this.clmSize = new System.Windows.Forms.ColumnHeader();
            this.clmPath = new System.Windows.Forms.ColumnHeader();
            this.lblSeparator = new System.Windows.Forms.Label();
            this.pnlContent = new CommonLibrary.Components.ucBufferedPanel();
            this.ucPreview = new DataRecovery.Components.Preview.ucPreview();
            this.cmTreeMenu = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.miRecovery = new System.Windows.Forms.ToolStripMenuItem();
            this.btnRecoverySelected = new System.Windows.Forms.Button();
            this.ucBufferedPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.ucBufferedPanel2.SuspendLayout();
            this.pnlContent.SuspendLayout();
            this.cmTreeMenu.SuspendLayout();
            this.SuspendLayout();
            // 
            // ucBufferedPanel1
            // 
            this.ucBufferedPanel1.BackgroundImage = global::DataRecovery.Properties.Resources.paper_fibers_white;
            this.ucBufferedPanel1.Controls.Add(this.lblTitleDescription);
            this.ucBufferedPanel1.Controls.Add(this.lblTitle);
            this.ucBufferedPanel1.Controls.Add(this.pictureBox1);
            this.ucBufferedPanel1.Controls.Add(this.ucHorizontalSeparator1);
            this.ucBufferedPanel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.ucBufferedPanel1.Location = new System.Drawing.Point(0, 0);
            this.ucBufferedPanel1.Name = "ucBufferedPanel1";
            this.ucBufferedPanel1.Size = new System.Drawing.Size(784, 60);
            this.ucBufferedPanel1.TabIndex = 0;
            // 
            // lblTitleDescription
            // 
            this.lblTitleDescription.AutoSize = true;
            this.lblTitleDescription.BackColor = System.Drawing.Color.Transparent;
            this.lblTitleDescription.ForeColor = System.Drawing.Color.DimGray;
            this.lblTitleDescription.Location = new System.Drawing.Point(63, 33);
            this.lblTitleDescription.Name = "lblTitleDescription";
            this.lblTitleDescription.Size = new System.Drawing.Size(10, 13);
            this.lblTitleDescription.TabIndex = 3;
            this.lblTitleDescription.Text = "-";
            // 
            // lblTitle
            // 
            this.lblTitle.AutoSize = true;
            this.lblTitle.BackColor = System.Drawing.Color.Transparent;
            this.lblTitle.Font = new System.Drawing.Font("Microsoft Sans Serif", 16F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblTitle.ForeColor = System.Drawing.Color.DimGray;
            this.lblTitle.Location = new System.Drawing.Point(61, 7);
            this.lblTitle.Name = "lblTitle";
            this.lblTitle.Size = new System.Drawing.Size(122, 26);
            this.lblTitle.TabIndex = 2;
            this.lblTitle.Text = "Find Result";
            // 
            // pictureBox1
            // 
            this.pictureBox1.BackColor = System.Drawing.Color.Transparent;
            this.pictureBox1.Image = global::DataRecovery.Properties.Resources.data_view;
            this.pictureBox1.Location = new System.Drawing.Point(7, 7);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(48, 48);
            this.pictureBox1.TabIndex = 1;
            this.pictureBox1.TabStop = false;
            // 
            // ucHorizontalSeparator1
            // 
            this.ucHorizontalSeparator1.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.ucHorizontalSeparator1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.ucHorizontalSeparator1.Location = new System.Drawing.Point(0, 58);
            this.ucHorizontalSeparator1.Name = "ucHorizontalSeparator1";
            this.ucHorizontalSeparator1.Size = new System.Drawing.Size(784, 2);
            this.ucHorizontalSeparator1.TabIndex = 0;
            // 
            // ucBufferedPanel2
            // 
            this.ucBufferedPanel2.BackgroundImage = global::DataRecovery.Properties.Resources.paper_fibers_white;
            this.ucBufferedPanel2.Controls.Add(this.btnRecoverySelected);
            this.ucBufferedPanel2.Controls.Add(this.btnRecovery);
            this.ucBufferedPanel2.Controls.Add(this.btnClose);
            this.ucBufferedPanel2.Controls.Add(this.ucHorizontalSeparator2);
            this.ucBufferedPanel2.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.ucBufferedPanel2.Location = new System.Drawing.Point(0, 512);
            this.ucBufferedPanel2.Name = "ucBufferedPanel2";
            this.ucBufferedPanel2.Size = new System.Drawing.Size(784, 50);
            this.ucBufferedPanel2.TabIndex = 1;
            // 
            // btnRecovery
            // 
            this.btnRecovery.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnRecovery.Image = global::DataRecovery.Properties.Resources.RawRecovery16;
            this.btnRecovery.Location = new System.Drawing.Point(549, 15);
            this.btnRecovery.Name = "btnRecovery";
            this.btnRecovery.Size = new System.Drawing.Size(142, 23);
            this.btnRecovery.TabIndex = 1;
            this.btnRecovery.Text = "&Recovery All Files...";
            this.btnRecovery.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnRecovery.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnRecovery.UseVisualStyleBackColor = true;
            // 
            // btnClose
            // 
            this.btnClose.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnClose.Location = new System.Drawing.Point(697, 15);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(75, 23);
            this.btnClose.TabIndex = 2;
            this.btnClose.Text = "&Close";
            this.btnClose.UseVisualStyleBackColor = true;
            // 
            // ucHorizontalSeparator2
            // 
            this.ucHorizontalSeparator2.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.ucHorizontalSeparator2.Dock = System.Windows.Forms.DockStyle.Top;
            this.ucHorizontalSeparator2.Location = new System.Drawing.Point(0, 0);
            this.ucHorizontalSeparator2.Name = "ucHorizontalSeparator2";
            this.ucHorizontalSeparator2.Size = new System.Drawing.Size(784, 2);
            this.ucHorizontalSeparator2.TabIndex = 0;
            // 
            // lvSearchResult
            // 
            this.lvSearchResult.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lvSearchResult.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.clmName,
            this.clmDeleted,
            this.clmSize,
            this.clmPath});
            this.lvSearchResult.ContextMenuStrip = this.cmTreeMenu;
            this.lvSearchResult.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lvSearchResult.FullRowSelect = true;
            this.lvSearchResult.GridLines = true;
            this.lvSearchResult.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
            this.lvSearchResult.HideSelection = false;
            this.lvSearchResult.Location = new System.Drawing.Point(10, 10);
            this.lvSearchResult.MultiSelect = false;
            this.lvSearchResult.Name = "lvSearchResult";
            this.lvSearchResult.ShowItemToolTips = true;
            this.lvSearchResult.Size = new System.Drawing.Size(475, 432);
            this.lvSearchResult.TabIndex = 2;
            this.lvSearchResult.UseCompatibleStateImageBehavior = false;
            this.lvSearchResult.View = System.Windows.Forms.View.Details;
            // 
            // clmName
            // 
            this.clmName.Text = "Name";
            this.clmName.Width = 170;
            // 
            // clmDeleted
            // 
            this.clmDeleted.Text = "Deleted";
            this.clmDeleted.Width = 50;
            // 
            // clmSize
            // 
            this.clmSize.Text = "Size";
            this.clmSize.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.clmSize.Width = 90;
            // 
            // clmPath
            // 
            this.clmPath.Text = "Path";
            this.clmPath.Width = 140;
            // 
            // lblSeparator
            // 
            this.lblSeparator.Dock = System.Windows.Forms.DockStyle.Right;
            this.lblSeparator.Location = new System.Drawing.Point(485, 10);
            this.lblSeparator.Name = "lblSeparator";
            this.lblSeparator.Size = new System.Drawing.Size(5, 432);
            this.lblSeparator.TabIndex = 4;
            // 
            // pnlContent
            // 
            this.pnlContent.Controls.Add(this.lvSearchResult);
            this.pnlContent.Controls.Add(this.lblSeparator);
            this.pnlContent.Controls.Add(this.ucPreview);
            this.pnlContent.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlContent.Location = new System.Drawing.Point(0, 60);
            this.pnlContent.Name = "pnlContent";
            this.pnlContent.Padding = new System.Windows.Forms.Padding(10);
            this.pnlContent.Size = new System.Drawing.Size(784, 452);
            this.pnlContent.TabIndex = 5;
            // 
            // ucPreview
            // 
            this.ucPreview.Dock = System.Windows.Forms.DockStyle.Right;
            this.ucPreview.Location = new System.Drawing.Point(490, 10);
            this.ucPreview.Name = "ucPreview";
            this.ucPreview.Size = new System.Drawing.Size(284, 432);
            this.ucPreview.TabIndex = 3;
            // 
            // cmTreeMenu
            // 
            this.cmTreeMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.miRecovery});
            this.cmTreeMenu.Name = "cmTreeMenu";
            this.cmTreeMenu.Size = new System.Drawing.Size(132, 26);
            // 
            // miRecovery
            // 
            this.miRecovery.Name = "miRecovery";
            this.miRecovery.Size = new System.Drawing.Size(131, 22);
            this.miRecovery.Text = "Recovery...";
            // 
            // btnRecoverySelected
            // 
            this.btnRecoverySelected.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnRecoverySelected.Image = global::DataRecovery.Properties.Resources.RawRecovery16;
            this.btnRecoverySelected.Location = new System.Drawing.Point(401, 15);
            this.btnRecoverySelected.Name = "btnRecoverySelected";
            this.btnRecoverySelected.Size = new System.Drawing.Size(142, 23);
            this.btnRecoverySelected.TabIndex = 3;
            this.btnRecoverySelected.Text = "&Recovery...";
            this.btnRecoverySelected.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnRecoverySelected.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnRecoverySelected.UseVisualStyleBackColor = true;
            // 
            // frmFindResult
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(784, 562);
            this.Controls.Add(this.pnlContent);
            this.Controls.Add(this.ucBufferedPanel2);
            this.Controls.Add(this.ucBufferedPanel1);
            this.MinimumSize = new System.Drawing.Size(800, 600);
            this.Name = "frmFindResult";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Find Result";
            this.ucBufferedPanel1.ResumeLayout(false);
            this.ucBufferedPanel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.ucBufferedPanel2.ResumeLayout(false);
            this.pnlContent.ResumeLayout(false);
            this.cmTreeMenu.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion

        private CommonLibrary.Components.ucBufferedPanel ucBufferedPanel1;
        private CommonLibrary.Components.ucBufferedPanel ucBufferedPanel2;
        private CommonLibrary.Components.ucBuferedListView lvSearchResult;
        private System.Windows.Forms.ColumnHeader clmName;
        private System.Windows.Forms.ColumnHeader clmSize;
        private DataRecovery.Components.Preview.ucPreview ucPreview;
        private System.Windows.Forms.Label lblSeparator;
        private System.Windows.Forms.ColumnHeader clmPath;
        private System.Windows.Forms.ColumnHeader clmDeleted;
        private CommonLibrary.Components.ucHorizontalSeparator ucHorizontalSeparator1;
        private CommonLibrary.Components.ucBufferedPanel pnlContent;
        private System.Windows.Forms.PictureBox pictureBox1;
        private System.Windows.Forms.Label lblTitle;
        private System.Windows.Forms.Label lblTitleDescription;
        private CommonLibrary.Components.ucHorizontalSeparator ucHorizontalSeparator2;
        private System.Windows.Forms.Button btnClose;
        private System.Windows.Forms.Button btnRecovery;
        private System.Windows.Forms.ContextMenuStrip cmTreeMenu;
        private System.Windows.Forms.ToolStripMenuItem miRecovery;
        private System.Windows.Forms.Button btnRecoverySelected;
    }
}
