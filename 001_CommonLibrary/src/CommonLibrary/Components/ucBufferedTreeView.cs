using System.Windows.Forms;

namespace CommonLibrary.Components
{
    /// <summary>
    /// TreeView with double buffering switched on to cut flicker during redraws.
    /// </summary>
    public class ucBufferedTreeView : TreeView
    {
        public ucBufferedTreeView()
        {
            DoubleBuffered = true;
        }
    }
}
