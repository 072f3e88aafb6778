/*
 * A list view that turns on double buffering when constructed, so redraws are painted off-screen
 * first.
 */
using System.Windows.Forms;

namespace CommonLibrary.Components
{
    public class ucBuferedListView : ListView
    {
        public ucBuferedListView()
        {
            DoubleBuffered = true;  
        }

    }

}
