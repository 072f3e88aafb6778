namespace CommonLibrary.Components.Explorer.Tree
{
    using System;

    /// <summary>
    /// Address of a model node: the model objects from the top level down to the node. The empty
    /// path stands for the invisible root, whose children are the top-level nodes.
    /// </summary>
    public class TreePath
    {
        public static readonly TreePath Empty = new TreePath(new object[0]);

        private readonly object[] fullPath;

        public TreePath(object[] path)
        {
            this.fullPath = path ?? new object[0];
        }

        public object[] FullPath
        {
            get { return this.fullPath; }
        }

        /// <summary>
        /// The node the path points to, or null for the empty path.
        /// </summary>
        public object LastNode
        {
            get { return this.fullPath.Length > 0 ? this.fullPath[this.fullPath.Length - 1] : null; }
        }
    }

    public class TreePathEventArgs : EventArgs
    {
        public TreePathEventArgs(TreePath path)
        {
            this.Path = path ?? TreePath.Empty;
        }

        public TreePath Path { get; private set; }
    }

    /// <summary>
    /// Raised by a model for changes below the node at Path; the tree reloads that node's children.
    /// </summary>
    public class TreeModelEventArgs : TreePathEventArgs
    {
        public TreeModelEventArgs(TreePath parent) : base(parent)
        {
        }
    }

    public class TreeExplorerEventArgs : EventArgs
    {
        public TreeExplorerEventArgs(TreeNodeAdv node)
        {
            this.Node = node;
        }

        public TreeNodeAdv Node { get; private set; }
    }
}
