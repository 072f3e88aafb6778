/*
 * Incremental search behaviour for the tree: none, standard or continuous.
 */
namespace CommonLibrary.Components.Explorer.Tree
{
    public enum IncrementalSearchMode
    {
        None = 0,
        Standard = 1,
        Continuous = 2
    }
}
