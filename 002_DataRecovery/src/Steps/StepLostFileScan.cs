/*
 * Runs the fast scan of the chosen drive's file system on a BackgroundWorker and reports its
 * progress from the UI thread. StartScan clears the cancel flag, starts the 250 ms timer and hands
 * the file system to the worker, which calls GetFiles. Each tick reads the file system's Files and
 * FilesSize counters into the labels. The completion handler stops the timer, shows the final
 * counts and any error, and re-enables the wizard buttons. Stop only sets isCanceled after
 * confirmation; the scan ends when GetFiles returns.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using CommonLibrary.Components.Steps;
using DataRecovery.Classes;
using DataRecovery.Properties;

namespace DataRecovery.Steps
{
    /// <summary>
    /// Fast scan: reads the file system records of the drive on a worker thread. A timer shows
    /// the found records and their size; Stop asks and then sets the file system's isCanceled.
    /// </summary>
    public partial class StepLostFileScan : ucStep
    {
        /// <summary>
        /// Set by MainForm when leaving the drive step; its fileSystem is already open.
        /// </summary>
        public Drive drive;

        public StepLostFileScan()
        {
            InitializeComponent();

            lblPartitionTitle.Text = Strings.STEPLOSTFILES_STEP2_LBLPARTITION;
            lblRecordsTitle.Text = Strings.STEPLOSTFILES_STEP2_LBLRECORDS;
            lblTotalSizeTitle.Text = Strings.STEPLOSTFILES_STEP2_LBLTOTALSIZE;
            btnStop.Text = Strings.STEPLOSTFILES_STEP2_BTNSTOP;
            btnStop.Image = Resources.media_stop_red;

            worker.DoWork += new DoWorkEventHandler(worker_DoWork);
            worker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(worker_RunWorkerCompleted);
            timer.Tick += new EventHandler(timer_Tick);
            btnStop.Click += new EventHandler(btnStop_Click);
        }

        /// <summary>
        /// A forward move starts a new scan; coming back shows the last result.
        /// </summary>
        public override void ShowStep()
        {
            base.ShowStep();
            // The IsBusy check keeps a second RunWorkerAsync from being started while a scan is
            // still running. Coming back during a scan leaves the buttons as they are.
            if (GetWizard().IsNextStep && !worker.IsBusy)
            {
                StartScan();
            }
            else if (!worker.IsBusy)
            {
                BtnsEnableChange(true, true);
            }
        }

        private void StartScan()
        {
            // The flag is cleared first so that a Stop from an earlier scan does not end this one
            // at once.
            drive.fileSystem.isCanceled = false;
            BtnsEnableChange(false, false);
            btnStop.Enabled = true;
            lblProgress.Text = Strings.STEPLOSTFILES_STEP2_LBLPROGRESS;
            pbProgress.Style = ProgressBarStyle.Marquee;
            // This shows the drive name and counters at once instead of after the first tick.
            UpdateInfo();
            timer.Start();
            worker.RunWorkerAsync(drive.fileSystem);
        }

        private void worker_DoWork(object sender, DoWorkEventArgs e)
        {
            ((FileSystem)e.Argument).GetFiles();
        }

        private void worker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            timer.Stop();
            // The timer is stopped before this check so it no longer ticks; after disposal no
            // control is touched.
            if (isDisposed)
            {
                return;
            }
            UpdateInfo();
            pbProgress.Style = ProgressBarStyle.Blocks;
            pbProgress.Value = pbProgress.Maximum;
            btnStop.Enabled = false;
            lblProgress.Text = Strings.STEPLOSTFILES_STEP2_CLICKNEXT;
            if (e.Error != null)
            {
                MessageBox.Show(this, e.Error.Message, CommonLibrary.Strings.MESSAGE_TITLE_ERROR, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            BtnsEnableChange(true, true);
        }

        private void timer_Tick(object sender, EventArgs e)
        {
            UpdateInfo();
        }

        private void UpdateInfo()
        {
            lblPartition.Text = drive.GetDriveName();
            lblRecords.Text = drive.fileSystem.Files.ToString();
            lblTotalSize.Text = global::Utils.SizeToStr(drive.fileSystem.FilesSize);
        }

        private void btnStop_Click(object sender, EventArgs e)
        {
            // Confirmation is asked only while a scan runs. Answering Yes only raises the flag,
            // and the completion handler does the rest once GetFiles returns.
            if (worker.IsBusy && MessageBox.Show(this, CommonLibrary.Strings.MESSAGE_STOPPROGRESS, CommonLibrary.Strings.MESSAGE_TITLE_CONFIRMATION, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
            {
                drive.fileSystem.isCanceled = true;
            }
        }
    }
}
