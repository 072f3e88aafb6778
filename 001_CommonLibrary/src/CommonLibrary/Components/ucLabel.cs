using System.Windows.Forms;

namespace CommonLibrary.Components
{
  /// <summary>
  /// Label whose paint override only calls the base painting.
  /// </summary>
  public class ucLabel : Label
  {
    protected override void OnPaint(PaintEventArgs e)
    {
      base.OnPaint(e);
    }
  }
}
