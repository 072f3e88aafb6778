/*
 * Pairs a checkbox tree with a virtual-mode details list. Selecting a tree node points the list at
 * that node's ListNodes, and the list builds each visible row on demand from that collection.
 * Checking a tree node copies its state to its list rows and refreshes the list. InitNodes builds
 * the tree from the items through TreeNode<T>.GetTree.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using CommonLibrary.Components.TreeListExplorer;

namespace CommonLibrary.Components
{
  public partial class ucTreeListExplorer<T> : UserControl where T:IListItem
  {
    /// <summary>
    /// Holds the rows shown by the list. It is null until a tree node is selected or checked, and
    /// it is the selected node's own collection, not a copy.
    /// </summary>
    List<ListNode<T>> listItems;

    public ucTreeListExplorer()
    {
      InitializeComponent();
      listView.VirtualMode = true;
      listView.RetrieveVirtualItem += new RetrieveVirtualItemEventHandler(onListViewRetrieveVirtualItem);

    }

    public ListView.ColumnHeaderCollection Columns
    {
      get
      {
        return listView.Columns;
      }
    }

    public bool ListViewCheckBoxes
    {
      get
      {
        return listView.CheckBoxes;
      }
      set
      {
        listView.CheckBoxes = value;
      }
    }

    public bool TreeViewCheckBoxes
    {
      get
      {
        return treeView.CheckBoxes;
      }
      set
      {
        treeView.CheckBoxes = value;
      }
    }

    void onListViewRetrieveVirtualItem(object sender, RetrieveVirtualItemEventArgs e)
    {
      e.Item = new ListViewItem();
      ListNode<T> listNode = null;
      // An index at or past Count yields an empty-text row instead of an exception.
      if (e.ItemIndex < listItems.Count)
      {
        lock (listItems)
        {
          listNode = listItems[e.ItemIndex];
        }
      }
      if (listNode != null)
      {
        e.Item.Text = listNode.Text;
        e.Item.SubItems.AddRange(listNode.GetListSubItems());
        e.Item.Checked = listNode.Checked;
      }
      else
      {
        e.Item.Text = "";
      }
    }

    public void InitNodes(List<T> items)
    {
      // Adds to any existing root nodes rather than replacing them.
      treeView.Nodes.AddRange(TreeNode<T>
          .GetTree(items).ToArray());      
    }

    public void onAfterSelectTreeView(object sender, TreeViewEventArgs e)
    {

      ReInitVirtualList(e.Node as TreeNode<T>);
    }

    /// <summary>
    /// Copies the tree node's check state onto all of its list rows, then rebuilds the list of the
    /// selected node (of this one while none is selected) so the new marks are drawn.
    /// </summary>
    void onAfterCheckTreeView(object sender, TreeViewEventArgs e)
    {
      foreach (var node in (e.Node as TreeNode<T>).ListNodes)
      {
        node.Checked = e.Node.Checked;
      }
      ReInitVirtualList((treeView.SelectedNode ?? e.Node) as TreeNode<T>);
    }

  
    void ReInitVirtualList(TreeNode<T> node)
    {
      listItems = node.ListNodes;
      // Setting the new count and invalidating makes the list request every visible row again from
      // the new collection.
      listView.VirtualListSize = listItems.Count;
      listView.Invalidate();
    }
  }
}
