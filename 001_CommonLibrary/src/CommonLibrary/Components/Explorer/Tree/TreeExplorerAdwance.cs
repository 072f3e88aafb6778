namespace CommonLibrary.Components.Explorer.Tree
{
    using System;
    using CommonLibrary.Components.Explorer.Tree.NodeControls;

    /// <summary>
    /// TreeExplorer over ExplorerModel: a check box, icon and name in clmName and the size or
    /// note in clmAdditional. Each click on a check box updates the states above and below the
    /// item and raises CheckChanged.
    /// </summary>
    public class TreeExplorerAdwance : TreeExplorer
    {
        public TreeColumn clmName;
        public TreeColumn clmAdditional;
        private readonly NodeCheckBox checkBox;

        public TreeExplorerAdwance()
        {
            this.clmName = new TreeColumn();
            this.clmName.Header = Strings.EXPLORER_CLMNAME;
            this.clmName.Width = 450;
            this.clmName.MinColumnWidth = 100;
            this.clmAdditional = new TreeColumn();
            this.clmAdditional.Header = Strings.EXPLORER_ADDITIONAL;
            this.clmAdditional.Width = 200;
            this.clmAdditional.MinColumnWidth = 50;
            this.Columns.Add(this.clmName);
            this.Columns.Add(this.clmAdditional);
            this.checkBox = new NodeCheckBox();
            this.checkBox.DataPropertyName = "CheckState";
            this.checkBox.ThreeState = true;
            this.checkBox.ParentColumn = this.clmName;
            this.checkBox.CheckStateChanged += this.OnCheckStateChanged;
            NodeIcon icon = new NodeIcon();
            icon.DataPropertyName = "Image";
            icon.LeftMargin = 3;
            icon.ParentColumn = this.clmName;
            NodeTextBox name = new NodeTextBox();
            name.DataPropertyName = "Text";
            name.LeftMargin = 3;
            name.IncrementalSearchEnabled = true;
            name.ParentColumn = this.clmName;
            NodeTextBox additional = new NodeTextBox();
            additional.DataPropertyName = "Additional";
            additional.LeftMargin = 3;
            additional.ParentColumn = this.clmAdditional;
            this.NodeControls.Add(this.checkBox);
            this.NodeControls.Add(icon);
            this.NodeControls.Add(name);
            this.NodeControls.Add(additional);
            this.UseColumns = true;
            this.LoadOnDemand = true;
        }

        public event EventHandler CheckChanged;

        /// <summary>
        /// Kept for the designer; folders are listed on the UI thread when expanded.
        /// </summary>
        public bool AsyncExpanding { get; set; }

        /// <summary>
        /// Shows this machine's drives afresh, all unchecked. The third argument has no effect.
        /// </summary>
        public void InitExplorer(bool showFiles, bool showSystemIcons, bool flag, string fileMask, bool onlyDrives)
        {
            this.Model = new ExplorerModel(showFiles, showSystemIcons, fileMask, onlyDrives);
            if (this.CheckChanged != null)
                this.CheckChanged(this, EventArgs.Empty);
        }

        private void OnCheckStateChanged(object sender, TreePathEventArgs e)
        {
            ExplorerModel model = this.Model as ExplorerModel;
            ExplorerItem item = e.Path.LastNode as ExplorerItem;
            if (model == null || item == null)
                return;
            model.ChangeCheck(item);
            this.Invalidate();
            if (this.CheckChanged != null)
                this.CheckChanged(this, EventArgs.Empty);
        }
    }
}
