/*
 * A panel that enables double buffering in its constructor, drawing through an off-screen buffer.
 */
using System.Windows.Forms;

namespace CommonLibrary.Components
{
  public class ucBufferedPanel : Panel
  {
    public ucBufferedPanel()
      : base()
    {
      DoubleBuffered = true;
    }
  }
}
