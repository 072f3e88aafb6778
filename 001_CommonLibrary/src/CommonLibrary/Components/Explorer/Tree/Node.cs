/*
 * Keeps a tree of plain Node objects whose Parent and Nodes never disagree, and exposes it as an
 * ITreeModel. Every link change goes through the private NodeCollection: its insert, remove,
 * replace and clear overrides are the only code that writes the parent field, so assigning Parent
 * and editing Nodes take the same path. TreeModel keeps an invisible root Node whose children are
 * the top level and answers GetChildren and IsLeaf straight from the Nodes collections.
 */
namespace CommonLibrary.Components.Explorer.Tree
{
    using System;
    using System.Collections;
    using System.Collections.ObjectModel;
    using System.Drawing;
    using System.Windows.Forms;

    /// <summary>
    /// Plain model node. Parent and Nodes are kept in step: adding to Nodes sets Parent, and
    /// setting Parent moves the node into the new parent's Nodes.
    /// </summary>
    public class Node
    {
        /// <summary>
        /// Written only by NodeCollection, so it always names the collection that holds this node.
        /// </summary>
        private Node parent;
        private readonly NodeCollection nodes;
        private string text = "";

        public Node()
        {
            this.nodes = new NodeCollection(this);
        }

        public Node(string text) : this()
        {
            this.Text = text;
        }

        /// <summary>
        /// Never null: a null value is stored as an empty string.
        /// </summary>
        public virtual string Text
        {
            get { return this.text; }
            set { this.text = value ?? ""; }
        }

        public Image Image { get; set; }

        public object Tag { get; set; }

        public CheckState CheckState { get; set; }

        public Node Parent
        {
            get { return this.parent; }
            // The setter works through the collections: a new parent's InsertItem detaches the
            // node from its old parent and sets this field, and null makes the current parent's
            // RemoveItem clear it. The early return also covers null on a node with no parent.
            set
            {
                if (value == this.parent)
                    return;
                if (value != null)
                    value.nodes.Add(this);
                else
                    this.parent.nodes.Remove(this);
            }
        }

        public Collection<Node> Nodes
        {
            get { return this.nodes; }
        }

        public override string ToString()
        {
            return this.Text;
        }

        private class NodeCollection : Collection<Node>
        {
            private readonly Node owner;

            public NodeCollection(Node owner)
            {
                this.owner = owner;
            }

            /// <summary>
            /// Adding a node that this owner already holds does nothing, so a node never appears
            /// twice. A node held by another parent is first removed there, which clears its parent
            /// field, and is then attached here.
            /// </summary>
            protected override void InsertItem(int index, Node item)
            {
                if (item.parent == this.owner)
                    return;
                if (item.parent != null)
                    item.parent.nodes.Remove(item);
                item.parent = this.owner;
                base.InsertItem(Math.Min(index, this.Count), item);
            }

            /// <summary>
            /// The parent is cleared before removal, so the removed node reads Parent as null
            /// afterwards.
            /// </summary>
            protected override void RemoveItem(int index)
            {
                this[index].parent = null;
                base.RemoveItem(index);
            }

            /// <summary>
            /// Replacing by index is a remove and then an insert, so the old node is detached and
            /// the new one leaves its former parent. If the new node already sits at another index
            /// here, InsertItem ignores it and the slot is simply removed.
            /// </summary>
            protected override void SetItem(int index, Node item)
            {
                this.RemoveAt(index);
                this.Insert(index, item);
            }

            /// <summary>
            /// Each child is detached before the list empties, so no cleared child still points at
            /// this owner.
            /// </summary>
            protected override void ClearItems()
            {
                foreach (Node node in this)
                    node.parent = null;
                base.ClearItems();
            }
        }
    }

    /// <summary>
    /// Model over Node objects: the top-level nodes are Nodes, a node's children its Nodes, and a
    /// node without children is a leaf.
    /// </summary>
    public class TreeModel : ITreeModel
    {
        /// <summary>
        /// Never shown. Its children are the top-level nodes, and its Level-free links let
        /// top-level nodes report this root as Parent.
        /// </summary>
        private readonly Node root = new Node();

        public Collection<Node> Nodes
        {
            get { return this.root.Nodes; }
        }

        public event EventHandler<TreeModelEventArgs> NodesChanged;

        public event EventHandler<TreeModelEventArgs> NodesInserted;

        public event EventHandler<TreeModelEventArgs> NodesRemoved;

        public event EventHandler<TreePathEventArgs> StructureChanged;

        public IEnumerable GetChildren(TreePath treePath)
        {
            // The empty path asks for the top level. A last object that is not a Node has no
            // children, so an empty array is returned.
            Node node = treePath.FullPath.Length == 0 ? this.root : treePath.LastNode as Node;
            return node != null ? node.Nodes : (IEnumerable)new Node[0];
        }

        public bool IsLeaf(TreePath treePath)
        {
            Node node = treePath.LastNode as Node;
            // A node counts as a leaf as long as it has no children, so it gains an expander only
            // after a child is added.
            return node == null || node.Nodes.Count == 0;
        }
    }
}
