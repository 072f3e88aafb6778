/*
 * Runs a full signature scan of the chosen drive on a BackgroundWorker, opening a file system for
 * the drive first when none is open. Each 250 ms tick and the completion handler call UpdateInfo.
 * It turns the FullScan sector counters and a stopwatch into percent, size, speed, elapsed and
 * remaining time for one multi-line label and the progress bar, then invalidates the block panel.
 * The panel's paint handler copies scan.blocks under a lock and draws one cell per block. The
 * worker thread and the UI thread thus share the FullScan fields and the file system's cancel
 * flag.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;
using CommonLibrary.BaseClasses;
using CommonLibrary.Components.Steps;
using DataRecovery.Classes;
using DataRecovery.Properties;

namespace DataRecovery.Steps
{
    /// <summary>
    /// Deep scan: looks for file signatures sector by sector (or cluster by cluster, after
    /// Settings.FullScanSectors) on a worker thread. A timer shows the FullScan counters and the
    /// block map; Stop asks and then sets the file system's isCanceled.
    /// </summary>
    public partial class StepRawFileScan : ucStep
    {
        /// <summary>
        /// Set by MainForm; a drive without an open file system is opened for a full scan here.
        /// </summary>
        public Drive drive;

        /// <summary>
        /// Times the running scan: reset and started in StartScan, stopped on completion, so
        /// elapsed time and speed stay at their final values afterwards.
        /// </summary>
        private Stopwatch elapsed = new Stopwatch();

        public StepRawFileScan()
        {
            InitializeComponent();

            btnStop.Text = Strings.STEPRAWFILES_STEP2_BTNSTOP;
            btnStop.Image = Resources.media_stop_red;
            lblCurrent.Text = Strings.STEPRAWFILES_STEP2_LBLCURRENT;
            lblEmpty.Text = Strings.STEPRAWFILES_STEP2_LBLEMPTY;
            lblNoFiles.Text = Strings.STEPRAWFILES_STEP2_LBLNOFILES;
            lblWithFiles.Text = Strings.STEPRAWFILES_STEP2_LBLWITHFILES;
            pbCurrent.Image = Resources.focused;
            pbEmpty.Image = Resources.empty;
            pbWithFiles.Image = Resources.files50;

            worker.DoWork += new DoWorkEventHandler(worker_DoWork);
            worker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(worker_RunWorkerCompleted);
            timer.Tick += new EventHandler(timer_Tick);
            btnStop.Click += new EventHandler(btnStop_Click);
            pnlBlocks.Paint += new PaintEventHandler(pnlBlocks_Paint);
        }

        /// <summary>
        /// A forward move starts a new scan; coming back shows the last result.
        /// </summary>
        public override void ShowStep()
        {
            base.ShowStep();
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
            // A drive reached without an open file system is opened over its own range of the
            // disk; if that gives null, the check below reports it.
            if (drive.fileSystem == null)
            {
                drive.fileSystem = FileSystem.GetFileSystem(drive.GetPath(), Convert.ToInt64(drive.StartingOffset), Convert.ToInt64(drive.Size), true);
            }
            if (drive.fileSystem == null)
            {
                // The drive could not be opened: nothing is scanned, Back returns to the drives.
                MessageBox.Show(this, string.Format(Strings.STEPRAWFILES_STEP2_CANNOTOPEN, drive.GetDriveName()), CommonLibrary.Strings.MESSAGE_TITLE_ERROR, MessageBoxButtons.OK, MessageBoxIcon.Error);
                BtnsEnableChange(true, false);
                return;
            }
            // The flag is cleared, the bar is zeroed and the stopwatch is restarted, so nothing
            // from an earlier scan carries over.
            drive.fileSystem.isCanceled = false;
            BtnsEnableChange(false, false);
            btnStop.Enabled = true;
            pbProgress.Value = 0;
            elapsed.Reset();
            elapsed.Start();
            UpdateInfo();
            timer.Start();
            worker.RunWorkerAsync(drive.fileSystem);
        }

        private void worker_DoWork(object sender, DoWorkEventArgs e)
        {
            ((FileSystem)e.Argument).BeginFullScan(BaseSettings<Settings>.GetSettings().FullScanSectors);
        }

        private void worker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            timer.Stop();
            // Stopping the stopwatch before the isDisposed check keeps the final elapsed time even
            // when the control is gone.
            elapsed.Stop();
            if (isDisposed)
            {
                return;
            }
            UpdateInfo();
            btnStop.Enabled = false;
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

        /// <summary>
        /// Fills the one argument array that all STEPRAWFILES_STEP2_INFO* lines share.
        /// </summary>
        private void UpdateInfo()
        {
            FullScan scan = drive.fileSystem != null ? drive.fileSystem.fullScan : null;
            ulong done = 0, total = 0, found = 0;
            // Before any file system is open, all counters stay 0 and sizes are computed with 512
            // bytes per sector.
            long bytesPerSector = drive.fileSystem != null ? drive.fileSystem.BytesPerSector : 512;
            if (scan != null)
            {
                total = scan.totalDiskSectors;
                // Clamping done to total keeps the percent at or below 100 and keeps total - done
                // from wrapping around as an unsigned value.
                done = Math.Min(scan.sectorsDone, total);
                found = scan.totalFullScanFiles;
            }
            // A scan that finished without cancelling shows 100%, even if the last counter update
            // fell short; a cancelled scan keeps the point it reached.
            if (!worker.IsBusy && scan != null && !drive.fileSystem.isCanceled)
            {
                done = total;
            }
            // For example, done 250,000 of total 1,000,000 gives 25,000,000 / 1,000,000 = 25.
            int percent = total > 0 ? (int)(done * 100 / total) : 0;
            // The 1 ms floor avoids dividing by zero on the first update.
            double seconds = Math.Max(0.001, elapsed.Elapsed.TotalSeconds);
            double sectorsPerSecond = done / seconds;
            // For example, 250,000 sectors in 50 s is 5,000 sectors/s, so 750,000 remaining
            // sectors take 150 s, shown as 00:02:30.
            TimeSpan left = sectorsPerSecond > 0 ? TimeSpan.FromSeconds((total - done) / sectorsPerSecond) : TimeSpan.Zero;

            // The position in this array is the placeholder index in the format strings: {0} name,
            // {1} percent, {2}/{3} sectors, {4}/{5} sizes, {6}/{7} speed in bytes and sectors, {8}
            // elapsed, {9} left, {10} found. Reordering the array changes every line.
            object[] info = new object[]
            {
                drive.GetDriveName(),
                percent,
                done,
                total,
                global::Utils.SizeToStr((long)done * bytesPerSector),
                global::Utils.SizeToStr((long)total * bytesPerSector),
                global::Utils.SizeToStr((long)(sectorsPerSecond * bytesPerSector)),
                (long)sectorsPerSecond,
                FormatTime(elapsed.Elapsed),
                FormatTime(left),
                found
            };
            // The lines are joined into one format string, so each line can use any index of the
            // shared array.
            lblInfo.Text = string.Format(string.Join("\n", new string[]
            {
                Strings.STEPRAWFILES_STEP2_INFODRIVE, Strings.STEPRAWFILES_STEP2_INFOSCAN, Strings.STEPRAWFILES_STEP2_INFOSECTOR,
                Strings.STEPRAWFILES_STEP2_INFOSIZE, Strings.STEPRAWFILES_STEP2_INFOSPEED, Strings.STEPRAWFILES_STEP2_INFOELAPSED,
                Strings.STEPRAWFILES_STEP2_INFODLEFT, Strings.STEPRAWFILES_STEP2_INFOFOUND
            }), info);
            // The bar keeps its default 0–100 range, and the value is capped to stay within it.
            pbProgress.Value = Math.Min(100, percent);
            pnlBlocks.Invalidate();
        }

        private static string FormatTime(TimeSpan time)
        {
            // Hours come from TotalHours, so a duration of 1 day 2 h 5 min 9 s shows as 26:05:09
            // rather than wrapping to 02:05:09.
            return string.Format("{0:00}:{1:00}:{2:00}", (int)time.TotalHours, time.Minutes, time.Seconds);
        }

        /// <summary>
        /// One cell per block of the scan: the current block, blocks not read yet, read blocks
        /// without hits, and read blocks with hits shaded by their share of the fullest block.
        /// </summary>
        private void pnlBlocks_Paint(object sender, PaintEventArgs e)
        {
            FullScan scan = drive != null && drive.fileSystem != null ? drive.fileSystem.fullScan : null;
            if (scan == null)
            {
                return;
            }
            Dictionary<int, int> blocks;
            lock (scan.blocks)
            {
                // The dictionary is copied under the lock, so painting reads a snapshot while the
                // worker may still add entries.
                blocks = new Dictionary<int, int>(scan.blocks);
            }
            bool busy = worker.IsBusy;
            // The count is at least currentBlock + 1, so the current block is drawn even when it
            // lies past blockCount.
            int count = (int)Math.Max(scan.blockCount, (ulong)scan.currentBlock + 1);
            int width = pnlBlocks.ClientSize.Width, height = pnlBlocks.ClientSize.Height;
            // The largest cell (from 16 down to 3 pixels, plus a 1-pixel gap) that fits every block.
            int cell = 16;
            // For example, in a 560×180 panel with 1,000 blocks, a 10-pixel cell gives 50 columns
            // and 20 rows × 11 = 220 pixels, which is too tall. A 9-pixel cell gives 56 columns
            // and 18 rows × 10 = 180 pixels, which fits.
            while (cell > 3 && (int)Math.Ceiling(count / (double)Math.Max(1, width / (cell + 1))) * (cell + 1) > height)
            {
                cell--;
            }
            int columns = Math.Max(1, width / (cell + 1));
            // Adding 1 keeps every share below 1 and the divisor above zero. For example, with a
            // fullest block of 8 the divisor is 9, so 2 hits draws files25, 5 draws files50 and 8
            // draws files75.
            int max = Math.Max(1, scan.maxFilesInBlock + 1);
            for (int b = 0; b < count; b++)
            {
                Rectangle rect = new Rectangle((b % columns) * (cell + 1), (b / columns) * (cell + 1), cell, cell);
                Image image = null;
                // The current and unread blocks are marked only while the worker runs. Once it
                // stops, every block is drawn from its hit count, and blocks with no entry are
                // white.
                if (busy && b == scan.currentBlock)
                {
                    image = Resources.focused;
                }
                else if (busy && b > scan.currentBlock)
                {
                    image = Resources.empty;
                }
                else if (blocks.ContainsKey(b))
                {
                    double share = blocks[b] / (double)max;
                    image = share <= 1 / 3.0 ? Resources.files25 : share <= 2 / 3.0 ? Resources.files50 : Resources.files75;
                }
                if (image != null)
                {
                    e.Graphics.DrawImage(image, rect);
                }
                else
                {
                    e.Graphics.FillRectangle(Brushes.White, rect);
                }
                // Every cell gets a silver border, whatever image or fill it has.
                e.Graphics.DrawRectangle(Pens.Silver, rect);
            }
        }

        private void btnStop_Click(object sender, EventArgs e)
        {
            // Confirmation is asked only while a scan runs; Yes only raises the flag, and the scan
            // stops on its own.
            if (worker.IsBusy && MessageBox.Show(this, CommonLibrary.Strings.MESSAGE_STOPPROGRESS, CommonLibrary.Strings.MESSAGE_TITLE_CONFIRMATION, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
            {
                drive.fileSystem.isCanceled = true;
            }
        }
    }
}
