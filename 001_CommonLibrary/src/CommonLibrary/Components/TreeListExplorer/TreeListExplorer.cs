using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows.Forms;

namespace CommonLibrary.Components.TreeListExplorer
{
    /// <summary>
    /// An entry of ucTreeListExplorer: its list text, the folder path it is filed under in the
    /// tree, and the texts of its further list columns.
    /// </summary>
    public interface IListItem
    {
        string Name { get; }
        string Path { get; }
        string[] GetSubItems();
    }

    /// <summary>
    /// One list row for an item.
    /// </summary>
    public class ListNode<T> where T : IListItem
    {
        public ListNode(T item)
        {
            Item = item;
        }

        public T Item { get; private set; }

        public string Text
        {
            get { return Item.Name; }
        }

        public bool Checked { get; set; }

        public string[] GetListSubItems()
        {
            return Item.GetSubItems() ?? new string[0];
        }
    }

    /// <summary>
    /// A folder of the tree; ListNodes are the items filed directly in it.
    /// </summary>
    public class TreeNode<T> : TreeNode where T : IListItem
    {
        public TreeNode(string text) : base(text)
        {
            ListNodes = new List<ListNode<T>>();
        }

        public List<ListNode<T>> ListNodes { get; private set; }

        /// <summary>
        /// Files the items by the parts of their Path ('\' or '/' separated): one node per folder,
        /// nested as in the path. Items with an empty Path go to a top node with empty text.
        /// </summary>
        public static List<TreeNode<T>> GetTree(List<T> items)
        {
            List<TreeNode<T>> roots = new List<TreeNode<T>>();
            foreach (T item in items)
            {
                string[] parts = (item.Path ?? "").Split(new char[] { '\\', '/' }, StringSplitOptions.RemoveEmptyEntries);
                if (parts.Length == 0)
                    parts = new string[] { "" };
                TreeNode<T> node = null;
                foreach (string part in parts)
                {
                    TreeNode<T> next = null;
                    foreach (TreeNode<T> sibling in node == null ? (IEnumerable)roots : node.Nodes)
                    {
                        if (sibling.Text == part)
                        {
                            next = sibling;
                            break;
                        }
                    }
                    if (next == null)
                    {
                        next = new TreeNode<T>(part);
                        if (node == null)
                            roots.Add(next);
                        else
                            node.Nodes.Add(next);
                    }
                    node = next;
                }
                node.ListNodes.Add(new ListNode<T>(item));
            }
            return roots;
        }
    }
}
