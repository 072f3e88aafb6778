using CommonLibrary.Components.Explorer.Tree;
using CommonLibrary.Components.Explorer.Tree.NodeControls;

namespace DataRecovery.Steps
{
	public partial class StepRawFileType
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

		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            this.tvadwTypes = new TreeExplorer();
            this.checkbox = new NodeCheckBox();
            this.icon = new NodeIcon();
            this.nodeTextBox1 = new NodeTextBox();
            this.SuspendLayout();
            // 
            // tvadwTypes
            // 
            this.tvadwTypes.BackColor = System.Drawing.SystemColors.Window;
            this.tvadwTypes.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.tvadwTypes.DefaultToolTipProvider = null;
            this.tvadwTypes.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tvadwTypes.DragDropMarkColor = System.Drawing.Color.Black;
            this.tvadwTypes.FullRowSelect = true;
            this.tvadwTypes.GridLineStyle = GridLineStyle.HorizontalLine;
            this.tvadwTypes.LineColor = System.Drawing.SystemColors.ControlDark;
            this.tvadwTypes.Location = new System.Drawing.Point(10, 10);
            this.tvadwTypes.Model = null;
            this.tvadwTypes.Name = "tvadwTypes";
            this.tvadwTypes.NodeControls.Add(this.checkbox);
            this.tvadwTypes.NodeControls.Add(this.icon);
            this.tvadwTypes.NodeControls.Add(this.nodeTextBox1);
            this.tvadwTypes.RowHeight = 18;
            this.tvadwTypes.SelectedNode = null;
            this.tvadwTypes.ShowNodeToolTips = true;
            this.tvadwTypes.Size = new System.Drawing.Size(735, 511);
            this.tvadwTypes.TabIndex = 1;
            this.tvadwTypes.Text = "tvadwTypes";
            // 
            // checkbox
            // 
            this.checkbox.DataPropertyName = "CheckState";
            this.checkbox.EditEnabled = true;
            this.checkbox.LeftMargin = 0;
            this.checkbox.ParentColumn = null;
            this.checkbox.ThreeState = true;
            // 
            // icon
            // 
            this.icon.DataPropertyName = "Image";
            this.icon.LeftMargin = 10;
            this.icon.ParentColumn = null;
            this.icon.ScaleMode = ImageScaleMode.Clip;
            // 
            // nodeTextBox1
            // 
            this.nodeTextBox1.DataPropertyName = "Text";
            this.nodeTextBox1.IncrementalSearchEnabled = true;
            this.nodeTextBox1.LeftMargin = 3;
            this.nodeTextBox1.ParentColumn = null;
            // 
            // StepRawFileType
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tvadwTypes);
            this.Name = "StepRawFileType";
            this.Size = new System.Drawing.Size(755, 526);
            this.ResumeLayout(false);

		}
        private CommonLibrary.Components.Explorer.Tree.TreeExplorer tvadwTypes;

		#endregion
	}
}
