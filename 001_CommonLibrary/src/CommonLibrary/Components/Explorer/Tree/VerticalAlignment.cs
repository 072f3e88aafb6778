/*
 * Vertical alignment options: top, bottom or centre.
 */
namespace CommonLibrary.Components.Explorer.Tree
{
    public enum VerticalAlignment
    {
        Top = 0,
        Bottom = 1,
        Center = 2
    }
}
