/*
 * Builds a report window for one drive. Each file of the drive's file system whose size is known
 * is fed into a Statistic. The Statistic's totals fill the header label, and ucStatistic shows the
 * rest. The controls are created in code, with the list filling the space between the header and a
 * bottom bar that holds the close button.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

using DataRecovery.Classes;

namespace DataRecovery.Components.Statistic
{
    /// <summary>
    /// Statistic of one scanned drive: deleted and existing file counts and sizes, and the
    /// per-extension list of ucStatistic.
    /// </summary>
    public class frmStatistic : Form
    {
        /// <summary>
        /// Filled once in the constructor; nothing in this form adds to it later.
        /// </summary>
        public Classes.Statistic statistic = new Classes.Statistic();

        public frmStatistic(Drive drive)
        {
            Text = Strings.FORMSTATISTIC_TITLE + " - " + drive.GetDriveName();
            ClientSize = new Size(900, 480);
            MinimizeBox = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;

            foreach (FileSystemElement el in drive.fileSystem.GetFileSystemElements().Values)
            {
                // Raw hits have no known size (long.MaxValue) and would overflow the totals.
                if (el.IsFile && el.Size != long.MaxValue)
                    statistic.AddExtension(el);
            }

            Label lblStatistic = new Label();
            lblStatistic.Dock = DockStyle.Top;
            lblStatistic.Padding = new Padding(8);
            lblStatistic.Height = 32;
            lblStatistic.Text = string.Format(Strings.FORMSTATISTIC_LBLSTATISTIC, statistic.totalDeletedCount, Utils.SizeToStr(statistic.totalDeletedSize), statistic.totalExistsCount, Utils.SizeToStr(statistic.totalExistsSize));

            ucStatistic stat = new ucStatistic();
            stat.Dock = DockStyle.Fill;

            Button btnClose = new Button();
            btnClose.Text = Strings.FORMSTATISTIC_BTNCLOSE;
            // Cancel as DialogResult closes a modal window without a click handler, and
            // CancelButton below adds Esc.
            btnClose.DialogResult = DialogResult.Cancel;
            FlowLayoutPanel pnlBottom = new FlowLayoutPanel();
            pnlBottom.FlowDirection = FlowDirection.RightToLeft;
            pnlBottom.Dock = DockStyle.Bottom;
            pnlBottom.Padding = new Padding(6);
            pnlBottom.Height = 40;
            pnlBottom.Controls.Add(btnClose);

            // The Fill control is added before the Top and Bottom ones; WinForms docks in reverse
            // order of adding, so the list gets only the space those two leave.
            Controls.Add(stat);
            Controls.Add(lblStatistic);
            Controls.Add(pnlBottom);
            CancelButton = btnClose;

            stat.Update(statistic);
        }
    }
}
