/*
 * Showing the step resets every record and starts a BackgroundWorker, which runs
 * CopyDamagedEngine.Copy over Files on another thread. The engine updates the shared record
 * objects while a 250 ms UI timer reads them to refresh the totals and repaint the virtual list.
 * On completion the timer stops, the final totals and status text are written, a note is added if
 * the limit skipped any files, and the wizard buttons are re-enabled. The copied flag decides
 * whether showing the step starts a new copy or only re-shows the last one. Cancel and
 * DisposeResources both go through engine.Stop.
 */
using CommonLibrary.BaseClasses;
using CommonLibrary.Classes;
using CommonLibrary.Components.Steps;
using DataRecovery.Classes;
using DataRecovery.Classes.Enums;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;

namespace DataRecovery.Steps
{
    /// <summary>
    /// Copies Files with Preset into TargetFolder when shown, listing each record's progress.
    /// Back and Next stay disabled until the copy ends or is cancelled. Going back lets the next
    /// show copy again; coming back from the finish step only shows the result.
    /// </summary>
    public partial class StepCopyDamagedProgress : ucStep
    {
        /// <summary>
        /// Set before the step is shown, e.g. from the source step's Files.
        /// </summary>
        public List<CopyDamagedFileRecord> Files;

        /// <summary>
        /// Set before the step is shown, from StepCopyDamagedSettings.GetPreset().
        /// </summary>
        public CopyDamagedPreset Preset;

        /// <summary>
        /// The folder the target folder step last saved, the same one the finish step opens.
        /// </summary>
        public string TargetFolder
        {
            // The value is read fresh on each access, but StartCopy reads it only once into the
            // engine, so a later settings change does not affect a running copy.
            get { return BaseSettings<TargetFolderSettings>.GetSettings().TargetFolder; }
        }

        /// <summary>
        /// A new engine is made for each copy and kept for Stop and for its SkippedByLimit count.
        /// </summary>
        private CopyDamagedEngine engine;
        private BackgroundWorker worker;
        /// <summary>
        /// The flag is set when a copy starts and cleared only when the user leaves this step
        /// backwards.
        /// </summary>
        private bool copied;

        public StepCopyDamagedProgress()
        {
            InitializeComponent();
            clmName.Text = Strings.STEPCOPYDAMAGED_PROG_CLMNAME;
            clmPath.Text = Strings.STEPCOPYDAMAGED_PROG_CLMPATH;
            clmSize.Text = Strings.STEPCOPYDAMAGED_PROG_CLMSIZE;
            clmStatus.Text = Strings.STEPCOPYDAMAGED_PROG_CLMSTATUS;
            clmProgress.Text = Strings.STEPCOPYDAMAGED_PROG_CLMPROGRESS;
            clmBadSectors.Text = Strings.STEPCOPYDAMAGED_PROG_CLMBADSECTORS;
            btnCancel.Text = Strings.BUTTON_CANCEL;
            // Cancel stays disabled until a copy is actually running.
            btnCancel.Enabled = false;

            lvFiles.RetrieveVirtualItem += new RetrieveVirtualItemEventHandler(lvFiles_RetrieveVirtualItem);
            btnCancel.Click += new EventHandler(btnCancel_Click);
            timer.Tick += new EventHandler(timer_Tick);
            BeforeStepChange += new BeforeStepChangeEventHandler(StepCopyDamagedProgress_BeforeStepChange);
        }

        public override void ShowStep()
        {
            if (!copied)
            {
                StartCopy();
            }
            else
            {
                // With copied already set, no copy starts, and both wizard buttons are simply
                // enabled again.
                BtnsEnableChange(true, true);
            }
            base.ShowStep();
        }

        private void StepCopyDamagedProgress_BeforeStepChange(ucStep step, bool next, ref bool cancel)
        {
            if (!next)
            {
                // Clearing the flag means the next ShowStep resets every record and copies from
                // scratch.
                copied = false;
            }
        }

        private void StartCopy()
        {
            copied = true;
            // A null list becomes an empty one, so the loops and the list still work. With no
            // files, UpdateStatistic shows 100 percent.
            if (Files == null)
            {
                Files = new List<CopyDamagedFileRecord>();
            }
            foreach (CopyDamagedFileRecord file in Files)
            {
                // Status, progress and error are cleared so a repeated copy does not show the last
                // run's results.
                file.Status = CopyDamagedFileStatus.Wait;
                file.CopyedLength = 0;
                file.Percent = 0;
                file.BadSectors = 0;
                file.Error = null;
            }
            // This sets the row count, and rows are built on demand in
            // lvFiles_RetrieveVirtualItem.
            lvFiles.VirtualListSize = Files.Count;
            StepBottomText = Strings.STEPCOPYDAMAGED_STEP4_BOTTOMTEXT;
            UpdateStatistic();

            engine = new CopyDamagedEngine
                         {
                             Preset = Preset,
                             TargetFolder = TargetFolder
                         };
            // A new worker is made for each run, so its handlers are attached exactly once.
            worker = new BackgroundWorker();
            worker.DoWork += new DoWorkEventHandler(worker_DoWork);
            worker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(worker_RunWorkerCompleted);

            // Back and Next are disabled before the work begins, so the user cannot leave
            // mid-copy.
            BtnsEnableChange(false, false);
            btnCancel.Enabled = true;
            timer.Start();
            // The engine travels as the worker argument, and DoWork takes it from e.Argument.
            worker.RunWorkerAsync(engine);
        }

        /// <summary>
        /// This runs on a worker thread. An exception thrown by Copy arrives in RunWorkerCompleted
        /// as e.Error instead of crashing the app.
        /// </summary>
        private void worker_DoWork(object sender, DoWorkEventArgs e)
        {
            ((CopyDamagedEngine) e.Argument).Copy(Files);
        }

        private void worker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // Stopping the timer first keeps a later tick from overwriting the final text,
            // including the limit note added below.
            timer.Stop();
            btnCancel.Enabled = false;
            if (isDisposed)
            {
                return;
            }
            // The totals are refreshed once more, because the last tick may be up to 250 ms old.
            UpdateStatistic();
            lvFiles.Invalidate();
            StepBottomText = e.Error != null
                                 ? Strings.STEPCOPYDAMAGED_PROG_ERROR + " " + e.Error.Message
                                 : Strings.STEPCOPYDAMAGED_PROG_COMPLETED;
            // The limit note is appended after UpdateStatistic, because that method replaces the
            // whole label text.
            if (engine.SkippedByLimit > 0)
            {
                // Under the totals, as frmRecovery says it: why, then how many were left out.
                lblStatistic.Text += Environment.NewLine + string.Format(Strings.FORMTRIAL_DES1, Utils.SizeToStr(Limitation.ls), Limitation.LeftDays) +
                                     " " + string.Format(Strings.FORMRECOVERY_SKIPPED, engine.SkippedByLimit, Utils.SizeToStr(Limitation.ls));
            }
            // The buttons come back after success, error or cancel alike.
            BtnsEnableChange(true, true);
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            // Disabling Cancel blocks repeated Stop calls. The worker still finishes on its own
            // and then RunWorkerCompleted runs.
            btnCancel.Enabled = false;
            if (engine != null)
            {
                engine.Stop();
            }
        }

        private void timer_Tick(object sender, EventArgs e)
        {
            UpdateStatistic();
            lvFiles.Invalidate();
        }

        /// <summary>
        /// Percent, bytes copied, total bytes (also as a size) and bad sectors over all files.
        /// </summary>
        private void UpdateStatistic()
        {
            long total = 0;
            long copyed = 0;
            int badSectors = 0;
            foreach (CopyDamagedFileRecord file in Files)
            {
                total += file.Length;
                copyed += file.CopyedLength;
                badSectors += file.BadSectors;
            }
            // For example, 500 of 2000 bytes gives 500*100/2000 = 25. Math.Min caps the result at
            // 100 if the copied bytes exceed the total.
            int percent = total == 0 ? 100 : (int) Math.Min(100, copyed * 100 / total);
            lblStatistic.Text = string.Format(Strings.STEPCOPYDAMAGED_PROG_STATISTIC, percent, copyed, total, Utils.SizeToStr(total), badSectors);
        }

        private void lvFiles_RetrieveVirtualItem(object sender, RetrieveVirtualItemEventArgs e)
        {
            // Subitems follow the column order: name, path, size, status, percent, bad sectors.
            CopyDamagedFileRecord file = Files[e.ItemIndex];
            // e.ItemIndex ranges over 0 to Files.Count-1, because StartCopy set VirtualListSize to
            // that count.
            e.Item = new ListViewItem(file.Name);
            e.Item.SubItems.Add(file.Path);
            e.Item.SubItems.Add(Utils.SizeToStr(file.Length));
            // An Error status is followed by the record's error text, and any other status shows
            // its enum name.
            e.Item.SubItems.Add(file.Status == CopyDamagedFileStatus.Error
                                    ? Strings.STEPCOPYDAMAGED_PROG_ERROR + " " + file.Error
                                    : file.Status.ToString());
            e.Item.SubItems.Add(file.Percent + "%");
            e.Item.SubItems.Add(file.BadSectors.ToString());
        }

        public override void DisposeResources()
        {
            // The engine is asked to stop only while a run is in progress, and this returns
            // without waiting for the worker.
            if (engine != null && worker != null && worker.IsBusy)
            {
                engine.Stop();
            }
        }
    }
}
