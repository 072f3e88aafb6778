/*
 * Flags for the grid lines a tree draws. HorizontalAndVertical combines both bits, and
 * HorizontalLine aliases Horizontal.
 */
namespace CommonLibrary.Components.Explorer.Tree
{
    using System;

    [Flags]
    public enum GridLineStyle
    {
        None = 0,
        Horizontal = 1,
        Vertical = 2,
        HorizontalAndVertical = 3,
        HorizontalLine = Horizontal
    }
}
