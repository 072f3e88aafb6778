using System.Drawing;
using System.Windows.Forms;

namespace DataRecovery.Forms
{
    /// <summary>
    /// Small borderless "Please wait..." box. LostFileResultModel keeps one while it builds the
    /// tree; the constructor creates no window handle, so it is cheap on any thread.
    /// </summary>
    public class WaitForm : Form
    {
        public WaitForm()
        {
            Label lblWait = new Label();
            lblWait.Dock = DockStyle.Fill;
            lblWait.TextAlign = ContentAlignment.MiddleCenter;
            lblWait.Text = Strings.STEPLOSTFILES_STEP2_BOTTOMTEXT;
            Controls.Add(lblWait);
            ClientSize = new Size(200, 60);
            FormBorderStyle = FormBorderStyle.FixedSingle;
            ControlBox = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
        }
    }
}
