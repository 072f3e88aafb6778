/*
 * Copies the chosen files, grouped by file system, to the target folder from TargetFolderSettings
 * on a BackgroundWorker. A 200 ms timer redraws the two progress bars from fields the worker
 * updates. OnShown starts both. worker_DoWork first builds a queue and the totals, then writes
 * each entry through FileSystem.RecoverFile. RunWorkerCompleted stops the timer, draws once more
 * and swaps Cancel for Close. Cancel sets isCanceled and calls RecoverFileCancel on the file
 * system in use; closing during a run becomes such a cancel, and the form closes once the worker
 * ends.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using CommonLibrary.BaseClasses;
using CommonLibrary.Classes;
using CommonLibrary.Components.Steps;
using DataRecovery.Classes;

namespace DataRecovery.Forms
{
    /// <summary>
    /// Writes the given files into the folder chosen in frmRecoveryPath (with their folders when
    /// asked) on a worker thread and shows the progress. An unregistered copy recovers only files
    /// under Limitation.ls and says how many others it left out.
    /// </summary>
    public class frmRecovery : Form
    {
        /// <summary>
        /// Keyed by the file system through which each list of elements is read.
        /// </summary>
        private Dictionary<FileSystem, List<FileSystemElement>> files;
        private BackgroundWorker worker;
        private Timer timer;
        /// <summary>
        /// Set on the UI thread; the worker checks it before each file and after each RecoverFile
        /// call.
        /// </summary>
        private bool isCanceled;
        /// <summary>
        /// Set when a close was refused because the worker was busy; RunWorkerCompleted then closes
        /// the form.
        /// </summary>
        private bool closeWhenDone;

        /// <summary>
        /// True when the worker stopped on an error; lblLimit shows its message.
        /// </summary>
        public bool Failed { get; private set; }

        // Progress shared with the worker; read by the timer.
        private FileSystem currentFileSystem;
        /// <summary>
        /// Bytes planned for the file being written; it stays 0 until the first file starts.
        /// </summary>
        private long currentSize;
        /// <summary>
        /// skippedCount counts files left out for being at or above the limit, cutCount counts
        /// unknown-size hits capped at it, and doneCount counts finished files.
        /// </summary>
        private int doneCount, totalCount, skippedCount, cutCount;
        /// <summary>
        /// totalSize is fixed before the first file is written, so the total bar measures against a
        /// known end.
        /// </summary>
        private long doneSize, totalSize;

        private Label lblTitleDescription;
        private Label lblTotal;
        private ProgressBar pbTotal;
        private Label lblCurrent;
        private ProgressBar pbCurrent;
        private Label lblLimit;
        private LinkLabel llOpenLocation;
        private Button btnCancel;
        private Button btnClose;

        public frmRecovery(Dictionary<FileSystem, List<FileSystemElement>> files)
        {
            this.files = files;
            InitializeComponent();

            Text = Strings.FORMRECOVERY_TITLE;
            lblTitleDescription.Text = Strings.FORMRECOVERY_LBLTITLEDESCRIPTION;
            llOpenLocation.Text = Strings.FORMRECOVERY_BTNOPENLOCATION;
            btnCancel.Text = Strings.FORMRECOVERY_BTNCANCEL;
            btnClose.Text = Strings.FORMRECOVERY_BTNCLOSE;

            worker.DoWork += new DoWorkEventHandler(worker_DoWork);
            worker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(worker_RunWorkerCompleted);
            timer.Tick += new EventHandler(timer_Tick);
            btnCancel.Click += new EventHandler(btnCancel_Click);
            btnClose.Click += new EventHandler(btnClose_Click);
            llOpenLocation.LinkClicked += new LinkLabelLinkClickedEventHandler(llOpenLocation_LinkClicked);
        }

        protected override void OnShown(EventArgs e)
        {
            base.OnShown(e);
            timer.Start();
            worker.RunWorkerAsync();
        }

        /// <summary>
        /// The number of bytes to write: the file size, or for deep-scan hits (unknown size) the
        /// deep scan's size cap. Unregistered copies cut hits of unknown size at Limitation.ls.
        /// </summary>
        private static long RecoverySize(FileSystem fs, FileSystemElement el, long limit)
        {
            // A known size is returned as it is, even above the limit, because DoWork has already
            // left such files out for unregistered copies.
            if (el.Size != long.MaxValue)
            {
                return el.Size;
            }
            // With maxFileSize 50 MB and a 10 MB limit this gives 10 MB; a registered copy (limit
            // 0) gets the full 50 MB.
            long size = fs.fullScan != null ? fs.fullScan.maxFileSize : el.Size;
            return limit > 0 ? Math.Min(size, limit) : size;
        }

        private void worker_DoWork(object sender, DoWorkEventArgs e)
        {
            TargetFolderSettings settings = BaseSettings<TargetFolderSettings>.GetSettings();
            // 0 means no limit, which is why every check below tests limit > 0.
            long limit = RSA.isRegistered ? 0 : Limitation.ls;

            List<KeyValuePair<FileSystem, FileSystemElement>> queue = new List<KeyValuePair<FileSystem, FileSystemElement>>();
            foreach (KeyValuePair<FileSystem, List<FileSystemElement>> pair in files)
            {
                foreach (FileSystemElement el in pair.Value)
                {
                    // Folders and null entries are dropped, so only files count toward totalCount.
                    if (el == null || !el.IsFile)
                    {
                        continue;
                    }
                    // With a 10 MB limit, a file of exactly 10 MB is skipped too, since the test
                    // is >=.
                    if (limit > 0 && el.Size != long.MaxValue && el.Size >= limit)
                    {
                        skippedCount++;
                        continue;
                    }
                    // Unknown-size hits are still queued and only counted; RecoverySize caps them
                    // at the limit.
                    if (limit > 0 && el.Size == long.MaxValue)
                    {
                        cutCount++;
                    }
                    queue.Add(new KeyValuePair<FileSystem, FileSystemElement>(pair.Key, el));
                    totalSize += RecoverySize(pair.Key, el, limit);
                }
            }
            // Set once before copying, so the timer shows a fixed total while doneCount grows.
            totalCount = queue.Count;

            foreach (KeyValuePair<FileSystem, FileSystemElement> item in queue)
            {
                // Checked before each file, so a cancel between files starts no new one.
                if (isCanceled)
                {
                    break;
                }
                FileSystem fs = item.Key;
                FileSystemElement el = item.Value;
                long size = RecoverySize(fs, el, limit);

                string folder = settings.TargetFolder;
                if (settings.KeepTheFolderStructure)
                {
                    // Each folder name of the element's path is cleaned separately;
                    // RemoveEmptyEntries drops the empty segments from leading or doubled
                    // separators, and a ".." segment becomes "_" rather than naming the parent
                    // folder.
                    foreach (string part in el.GetPath(fs).Split(new char[] { Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar }, StringSplitOptions.RemoveEmptyEntries))
                    {
                        folder = Path.Combine(folder, SafeName(part));
                    }
                }
                // Creates every missing level and does nothing for folders that already exist.
                Directory.CreateDirectory(folder);
                // Cleaned and made unique, so a name already taken gets "name (2).ext" instead of
                // being overwritten.
                string path = UniquePath(Path.Combine(folder, SafeName(el.Name)));

                // The timer reads currentFileSystem first; setting the size and resetting
                // RecoveredProgress before publishing it keeps the timer from mixing the new file
                // system with the previous file's counts.
                currentSize = size;
                fs.RecoveredProgress = 0;
                currentFileSystem = fs;
                MemoryStream ms;
                // size is the most bytes to write; the out MemoryStream is not used here and is
                // disposed if one comes back.
                fs.RecoverFile(el, path, out ms, size);
                if (ms != null)
                {
                    ms.Dispose();
                }
                // The readers write whole clusters or sector runs; the file is cut to its size.
                if (File.Exists(path) && new FileInfo(path).Length > size)
                {
                    // For example, a 1000-byte file written as one 4096-byte cluster is cut back
                    // to 1000 bytes; a file that is not longer than its size is left as it is.
                    using (FileStream stream = new FileStream(path, FileMode.Open, FileAccess.Write))
                    {
                        stream.SetLength(size);
                    }
                }
                // Cleared so the timer stops adding live progress and a later Cancel does not
                // reach this file system.
                currentFileSystem = null;
                // A cancelled file is counted neither in doneCount nor in doneSize.
                if (isCanceled)
                {
                    break;
                }
                doneCount++;
                doneSize += size;
            }
        }

        /// <summary>
        /// Replaces each character the platform forbids in file names with '_'; an empty name, "."
        /// and ".." become "_" because they cannot name a file.
        /// </summary>
        private static string SafeName(string name)
        {
            if (string.IsNullOrEmpty(name))
            {
                return "_";
            }
            foreach (char c in Path.GetInvalidFileNameChars())
            {
                name = name.Replace(c, '_');
            }
            return name == "." || name == ".." ? "_" : name;
        }

        /// <summary>
        /// An existing file is never overwritten: " (2)", " (3)"... is added before the extension.
        /// </summary>
        private static string UniquePath(string path)
        {
            string result = path;
            // Both files and folders count as taken: with a.txt and "a (2).txt" present the result
            // is "a (3).txt", and each try is built from the first path, so suffixes never stack.
            for (int i = 2; File.Exists(result) || Directory.Exists(result); i++)
            {
                result = Path.Combine(Path.GetDirectoryName(path), string.Format("{0} ({1}){2}", Path.GetFileNameWithoutExtension(path), i, Path.GetExtension(path)));
            }
            return result;
        }

        private void timer_Tick(object sender, EventArgs e)
        {
            // Read once into a local, because the worker may set the field to null between the
            // checks below.
            FileSystem fs = currentFileSystem;
            // finished means the worker stopped with every queued file done; after a cancel or an
            // error doneCount falls short and the current bar drops to 0.
            bool finished = !worker.IsBusy && doneCount == totalCount;
            // RecoveredProgress is capped at currentSize, because readers may write whole clusters
            // past the size.
            long current = finished ? currentSize : fs != null ? Math.Min(fs.RecoveredProgress, currentSize) : 0;
            // 3 MB written of a 4 MB file gives 75.
            int currentPercent = currentSize > 0 ? (int)(current * 100 / currentSize) : (finished ? 100 : 0);
            // The running file's bytes count only while it is written, because doneSize already
            // includes them once it is finished.
            long done = doneSize + (fs != null && !finished ? current : 0);
            // Capped at 100; with totalSize 0, for example when nothing was queued, the bar reads
            // 0 while busy and 100 afterwards.
            int totalPercent = totalSize > 0 ? (int)Math.Min(100, done * 100 / totalSize) : (worker.IsBusy ? 0 : 100);

            lblTotal.Text = string.Format(Strings.FORMRECOVERY_LBLTOTAL, doneCount, global::Utils.SizeToStr(done), totalCount, global::Utils.SizeToStr(totalSize), totalPercent);
            lblCurrent.Text = string.Format(Strings.FORMRECOVERY_LBLCURRENT, global::Utils.SizeToStr(current), global::Utils.SizeToStr(currentSize), currentPercent);
            pbTotal.Value = totalPercent;
            // Maximum keeps its default of 100, and a larger Value would throw
            // ArgumentOutOfRangeException.
            pbCurrent.Value = Math.Min(100, currentPercent);
        }

        private void worker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            timer.Stop();
            // One last tick with the worker stopped, so the labels show the final counts;
            // timer_Tick does not use its arguments.
            timer_Tick(null, null);
            lblTitleDescription.Text = Strings.FORMRECOVERY_LBLTITLEDESCRIPTION2;
            // e.Error is the exception thrown out of worker_DoWork; the counts already drawn show
            // how far it got.
            if (e.Error != null)
            {
                Failed = true;
                lblLimit.Text = e.Error.Message;
            }
            else if (skippedCount > 0 || cutCount > 0)
            {
                // Deep-scan hits have no known size: they were cut at the limit rather than left out.
                lblLimit.Text = string.Format(Strings.FORMTRIAL_DES1, global::Utils.SizeToStr(Limitation.ls), Limitation.LeftDays) +
                                (skippedCount > 0 ? " " + string.Format(Strings.FORMRECOVERY_SKIPPED, skippedCount, global::Utils.SizeToStr(Limitation.ls)) : "");
            }
            // Shown only when an error or limit message was set above.
            lblLimit.Visible = lblLimit.Text.Length > 0;
            btnCancel.Visible = false;
            btnClose.Visible = true;
            llOpenLocation.Visible = true;
            AcceptButton = btnClose;
            CancelButton = btnClose;
            // This Close passes OnFormClosing, because the worker is no longer busy.
            if (closeWhenDone)
            {
                Close();
            }
        }

        private void Cancel()
        {
            isCanceled = true;
            // A local copy, because the worker can clear the field at any time; the cancel goes to
            // the file system writing right now.
            FileSystem fs = currentFileSystem;
            if (fs != null)
            {
                fs.RecoverFileCancel();
            }
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            Cancel();
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// Closing while the worker runs cancels it; the form closes once the worker has stopped.
        /// </summary>
        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            // e.Cancel keeps the form open until RunWorkerCompleted sees closeWhenDone and closes
            // it again.
            if (worker.IsBusy)
            {
                Cancel();
                closeWhenDone = true;
                e.Cancel = true;
            }
            base.OnFormClosing(e);
        }

        private void llOpenLocation_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            try
            {
                // As the finish step opens it: Mono has no shell to hand a folder to.
                Process.Start(Environment.OSVersion.Platform == PlatformID.Win32NT ? "explorer" : "xdg-open", BaseSettings<TargetFolderSettings>.GetSettings().TargetFolder);
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, ex.Message, CommonLibrary.Strings.MESSAGE_TITLE_ERROR, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // The timer and worker are created in InitializeComponent without a container, so
                // they are disposed here.
                timer.Dispose();
                worker.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// btnCancel and btnClose share one position; only one is visible at a time, switched in
        /// RunWorkerCompleted.
        /// </summary>
        private void InitializeComponent()
        {
            this.worker = new BackgroundWorker();
            this.timer = new Timer();
            this.lblTitleDescription = new Label();
            this.lblTotal = new Label();
            this.pbTotal = new ProgressBar();
            this.lblCurrent = new Label();
            this.pbCurrent = new ProgressBar();
            this.lblLimit = new Label();
            this.llOpenLocation = new LinkLabel();
            this.btnCancel = new Button();
            this.btnClose = new Button();
            this.SuspendLayout();
            // 
            // timer
            // 
            this.timer.Interval = 200;
            // 
            // lblTitleDescription
            // 
            this.lblTitleDescription.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Bold);
            this.lblTitleDescription.Location = new Point(12, 12);
            this.lblTitleDescription.Name = "lblTitleDescription";
            this.lblTitleDescription.Size = new Size(466, 18);
            // 
            // lblTotal
            // 
            this.lblTotal.Location = new Point(12, 38);
            this.lblTotal.Name = "lblTotal";
            this.lblTotal.Size = new Size(466, 16);
            // 
            // pbTotal
            // 
            this.pbTotal.Location = new Point(12, 56);
            this.pbTotal.Name = "pbTotal";
            this.pbTotal.Size = new Size(466, 16);
            // 
            // lblCurrent
            // 
            this.lblCurrent.Location = new Point(12, 80);
            this.lblCurrent.Name = "lblCurrent";
            this.lblCurrent.Size = new Size(466, 16);
            // 
            // pbCurrent
            // 
            this.pbCurrent.Location = new Point(12, 98);
            this.pbCurrent.Name = "pbCurrent";
            this.pbCurrent.Size = new Size(466, 16);
            // 
            // lblLimit
            // 
            this.lblLimit.ForeColor = Color.FromArgb(203, 3, 1);
            this.lblLimit.Location = new Point(12, 122);
            this.lblLimit.Name = "lblLimit";
            this.lblLimit.Size = new Size(466, 45);
            this.lblLimit.Visible = false;
            // 
            // llOpenLocation
            // 
            this.llOpenLocation.AutoSize = true;
            this.llOpenLocation.Location = new Point(12, 180);
            this.llOpenLocation.Name = "llOpenLocation";
            this.llOpenLocation.Visible = false;
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new Point(393, 175);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new Size(85, 25);
            this.btnCancel.UseVisualStyleBackColor = true;
            // 
            // btnClose
            // 
            this.btnClose.Location = new Point(393, 175);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new Size(85, 25);
            this.btnClose.UseVisualStyleBackColor = true;
            this.btnClose.Visible = false;
            // 
            // frmRecovery
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(490, 212);
            this.Controls.Add(this.lblTitleDescription);
            this.Controls.Add(this.lblTotal);
            this.Controls.Add(this.pbTotal);
            this.Controls.Add(this.lblCurrent);
            this.Controls.Add(this.pbCurrent);
            this.Controls.Add(this.lblLimit);
            this.Controls.Add(this.llOpenLocation);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnClose);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmRecovery";
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.ResumeLayout(false);
        }
    }
}
