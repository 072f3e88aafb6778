using System.Windows.Forms;

namespace CommonLibrary.Components
{
  partial class ucTreeListExplorer<T>
  {
    private System.ComponentModel.IContainer components = null;
    private ucBufferedTreeView treeView;
    private ucBuferedListView listView;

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
      this.listView = new ucBuferedListView();
      this.treeView = new ucBufferedTreeView();
      this.SuspendLayout();
      // 
      // listView
      // 
      this.listView.BorderStyle = System.Windows.Forms.BorderStyle.None;
      this.listView.CheckBoxes = true;
      this.listView.Dock = System.Windows.Forms.DockStyle.Fill;
      this.listView.Location = new System.Drawing.Point(227, 0);
      this.listView.Name = "listView";
      this.listView.Size = new System.Drawing.Size(432, 433);
      this.listView.TabIndex = 1;
      this.listView.UseCompatibleStateImageBehavior = false;
      this.listView.View = System.Windows.Forms.View.Details;
      this.listView.VirtualMode = true;
      // 
      // treeView
      // 
      this.treeView.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
      this.treeView.CheckBoxes = true;
      this.treeView.Dock = System.Windows.Forms.DockStyle.Left;
      this.treeView.Location = new System.Drawing.Point(0, 0);
      this.treeView.Name = "treeView";
      this.treeView.Size = new System.Drawing.Size(227, 433);
      this.treeView.TabIndex = 0;
      this.treeView.AfterCheck += new System.Windows.Forms.TreeViewEventHandler(this.onAfterCheckTreeView);
      this.treeView.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.onAfterSelectTreeView);
      // 
      // ucTreeListExplorer
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.Controls.Add(this.listView);
      this.Controls.Add(this.treeView);
      this.Name = "ucTreeListExplorer";
      this.Size = new System.Drawing.Size(659, 433);
      this.ResumeLayout(false);
    }
  }
}
