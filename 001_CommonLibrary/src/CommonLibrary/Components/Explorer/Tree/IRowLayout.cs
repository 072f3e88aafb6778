/*
 * Row geometry for a tree: row height, rows per page, the bounds of a row, finding the row at a
 * point, and clearing a cache.
 */
namespace CommonLibrary.Components.Explorer.Tree
{
    using System.Drawing;

    internal interface IRowLayout
    {
        int PreferredRowHeight { get; set; }

        int PageRowCount { get; }

        int CurrentPageSize { get; }

        Rectangle GetRowBounds(int rowNo);

        int GetRowAt(Point point);

        int GetFirstRow(int lastPageRow);

        void ClearCache();
    }
}
