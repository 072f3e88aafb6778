/*
 * Placement of a node relative to a target node: inside, before or after.
 */
namespace CommonLibrary.Components.Explorer.Tree
{
    public enum NodePosition
    {
        Inside = 0,
        Before = 1,
        After = 2
    }
}
