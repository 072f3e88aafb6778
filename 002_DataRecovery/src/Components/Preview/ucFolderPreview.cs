/*
 * Shows a folder's summary as three labels docked to the top: how many children it has, how many
 * deleted entries it holds, and its FileReference value. The constructor builds the labels first,
 * then fills their texts once, so later changes to the element are not shown.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using Preview = DataRecovery.Classes.Preview;
using DataRecovery.Classes;
using DataRecovery.HexViewer;

namespace DataRecovery.Components.Preview
{
    public class ucFolderPreview : UserControl
    {
        private System.ComponentModel.IContainer components;
        private Label lblID;
        private Label lblDeleted;
        private Label lblElements;

        public ucFolderPreview(FileSystemElement fileSystemElement)
        {
            InitializeComponent();

        	// Files and Folders are added together and deleted entries are counted apart, so 3
        	// files, 2 subfolders and 4 deleted entries show 5 and 4.
        	lblElements.Text = string.Format("Exists Elements: {0}", fileSystemElement.Files.Count + fileSystemElement.Folders.Count);
            lblDeleted.Text = string.Format("Deleted: {0}", fileSystemElement.Deleted.Count);
            lblID.Text = string.Format("Id: {0}", fileSystemElement.FileReference);
        }


        #region Component Designer generated code
        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            if( disposing )
            {
                if(components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose( disposing );
        }
        #endregion

        #region Windows Form Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
			this.lblID = new System.Windows.Forms.Label();
			this.lblDeleted = new System.Windows.Forms.Label();
			this.lblElements = new System.Windows.Forms.Label();
			this.SuspendLayout();
			//
			// lblID
			//
			this.lblID.AutoSize = true;
			this.lblID.Dock = System.Windows.Forms.DockStyle.Top;
			this.lblID.Location = new System.Drawing.Point(0, 26);
			this.lblID.Name = "lblID";
			this.lblID.Size = new System.Drawing.Size(30, 13);
			this.lblID.TabIndex = 8;
			this.lblID.Text = "ID: 0";
			//
			// lblDeleted
			//
			this.lblDeleted.AutoSize = true;
			this.lblDeleted.Dock = System.Windows.Forms.DockStyle.Top;
			this.lblDeleted.Location = new System.Drawing.Point(0, 13);
			this.lblDeleted.Name = "lblDeleted";
			this.lblDeleted.Size = new System.Drawing.Size(56, 13);
			this.lblDeleted.TabIndex = 7;
			this.lblDeleted.Text = "Deleted: 0";
			//
			// lblElements
			//
			this.lblElements.AutoSize = true;
			this.lblElements.Dock = System.Windows.Forms.DockStyle.Top;
			this.lblElements.Location = new System.Drawing.Point(0, 0);
			this.lblElements.Name = "lblElements";
			this.lblElements.Size = new System.Drawing.Size(92, 13);
			this.lblElements.TabIndex = 6;
			this.lblElements.Text = "Exists Elements: 0";
			//
			// ucFolderPreview
			//
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.lblID);
			this.Controls.Add(this.lblDeleted);
			this.Controls.Add(this.lblElements);
			this.Name = "ucFolderPreview";
			this.Size = new System.Drawing.Size(427, 372);
			this.ResumeLayout(false);
			this.PerformLayout();

        }
        #endregion
    }
}
