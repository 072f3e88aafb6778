/*
 * Supplies tooltip text for a given tree node shown by a given node control.
 */
namespace CommonLibrary.Components.Explorer.Tree
{
    using CommonLibrary.Components.Explorer.Tree.NodeControls;

    public interface IToolTipProvider
    {
        string GetToolTip(TreeNodeAdv node, NodeControl nodeControl);
    }
}
