/*
 * Ways a tree selection is drawn, from none to full row.
 */
namespace CommonLibrary.Components.Explorer.Tree
{
    public enum DrawSelectionMode
    {
        None = 0,
        Active = 1,
        Inactive = 2,
        FullRowSelect = 3
    }
}
