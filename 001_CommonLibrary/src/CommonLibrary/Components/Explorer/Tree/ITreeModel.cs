/*
 * Data source for a tree: the children and leaf test for each TreePath, plus events for changed,
 * inserted or removed nodes and structure changes.
 */
namespace CommonLibrary.Components.Explorer.Tree
{
    using System;
    using System.Collections;

    public interface ITreeModel
    {
        IEnumerable GetChildren(TreePath treePath);

        bool IsLeaf(TreePath treePath);

        event EventHandler<TreeModelEventArgs> NodesChanged;

        event EventHandler<TreeModelEventArgs> NodesInserted;

        event EventHandler<TreeModelEventArgs> NodesRemoved;

        event EventHandler<TreePathEventArgs> StructureChanged;
    }
}
