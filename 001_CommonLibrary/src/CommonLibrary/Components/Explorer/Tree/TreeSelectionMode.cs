/*
 * Tree selection modes: one node, many nodes, or many nodes sharing one parent.
 */
namespace CommonLibrary.Components.Explorer.Tree
{
    public enum TreeSelectionMode
    {
        Single = 0,
        Multi = 1,
        MultiSameParent = 2
    }
}
