namespace CommonLibrary.Components.Explorer.Tree
{
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.ComponentModel;
    using System.Windows.Forms;

    /// <summary>
    /// A column of the tree: header caption and width. Node controls name their column through
    /// ParentColumn.
    /// </summary>
    [ToolboxItem(false)]
    public class TreeColumn : Component
    {
        private string header = "";
        private int width = 50;

        internal TreeExplorer Owner { get; set; }

        public string Header
        {
            get { return this.header; }
            set { this.header = value ?? ""; this.Changed(); }
        }

        /// <summary>
        /// Dragging the header border never makes the column narrower than this.
        /// </summary>
        public int MinColumnWidth { get; set; }

        public SortOrder SortOrder { get; set; }

        /// <summary>
        /// Alignment of the header caption.
        /// </summary>
        public HorizontalAlignment TextAlign { get; set; }

        public string TooltipText { get; set; }

        public int Width
        {
            get { return this.width; }
            set { this.width = System.Math.Max(value, 0); this.Changed(); }
        }

        private void Changed()
        {
            if (this.Owner != null)
                this.Owner.Invalidate();
        }
    }

    /// <summary>
    /// A row of the tree. Tag is the model object; Children are loaded from the model when the
    /// node is first expanded (or at once when the tree's LoadOnDemand is off).
    /// </summary>
    public class TreeNodeAdv
    {
        internal readonly List<TreeNodeAdv> children = new List<TreeNodeAdv>();
        private readonly TreeExplorer tree;

        internal TreeNodeAdv(TreeExplorer tree, TreeNodeAdv parent, object tag)
        {
            this.tree = tree;
            this.Parent = parent;
            this.Tag = tag;
            this.Children = new ReadOnlyCollection<TreeNodeAdv>(this.children);
            this.Level = parent == null ? -1 : parent.Level + 1;
        }

        public object Tag { get; private set; }

        internal TreeNodeAdv Parent { get; private set; }

        public ReadOnlyCollection<TreeNodeAdv> Children { get; private set; }

        internal bool IsExpanded { get; set; }

        internal bool IsLeaf { get; set; }

        public bool IsSelected
        {
            get { return this.tree.SelectedNode == this; }
        }

        internal bool IsLoaded { get; set; }

        /// <summary>
        /// Depth below the invisible root: top-level nodes are 0, the root is -1.
        /// </summary>
        internal int Level { get; private set; }

        /// <summary>
        /// The model objects from the top level down to this node.
        /// </summary>
        internal TreePath Path
        {
            get
            {
                List<object> path = new List<object>();
                for (TreeNodeAdv node = this; node.Parent != null; node = node.Parent)
                    path.Insert(0, node.Tag);
                return new TreePath(path.ToArray());
            }
        }

        public void Expand()
        {
            this.tree.SetExpanded(this, true);
        }
    }
}
