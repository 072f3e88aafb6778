/*
 * Modal progress dialog that collects files from a list of checked paths on a BackgroundWorker
 * thread. The constructor starts the scan at once. worker_DoWork adds each existing file directly
 * and walks every other path recursively, filling Files and Directories and summing sizes into
 * FilesSize. Progress reports carry the current path, which the UI thread shows along with the
 * running file count. When the worker finishes, the form closes with DialogResult OK unless it was
 * cancelled, in which case the preset Cancel result stands.
 */
using System;
using System.IO;
using System.Windows.Forms;
using System.Collections.Generic;
using System.ComponentModel;

namespace CommonLibrary.Forms
{
    public partial class PopulateForm<T> : Form
    {
        /// <summary>
        /// Keyed by full file path; the key check before each add keeps a file that is found twice,
        /// e.g. under overlapping masks, to one entry.
        /// </summary>
        public Dictionary<string, T> Files { get; set; }
        public Dictionary<string, DirectoryInfo> Directories { get; set; }
        public long FilesSize = 0;
        private string foundText = Strings.POPULATEFORM_FOUND;
        /// <summary>
        /// Set by FormClosing, whether the close comes from the Cancel button, the window's close
        /// box or the worker's own Close; the scanning loops poll it and stop early.
        /// </summary>
        private bool cancel;

        private List<string> CheckedNodes = new List<string>();
        private BackgroundWorker worker = new BackgroundWorker();
        private string FileMask = "*.*";

        public PopulateForm(List<string> checkedNodes, string fileMask)
        {
            InitializeComponent();
            Text = Strings.POPULATEFORM_TITLE;
            btnCancel.Text = Strings.BUTTON_CANCEL;
            lblSearchText.Text = "...";
            lblFound.Text = string.Format(foundText, 0);
            // Preset result, so any close that does not pass through the completion handler's OK
            // reports Cancel.
            DialogResult = DialogResult.Cancel;
            FormClosing += PopulateForm_FormClosing;
            FileMask = fileMask;
            CheckedNodes = checkedNodes;
            GetFiles(fileMask);
        }

        private void PopulateForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Disabling the button keeps it from being pressed again while the worker winds down.
            cancel = true;
            btnCancel.Enabled = false;
        }

        public List<string> GetFiles(string fileMask)
        {
            FilesSize = 0;
            Files = new Dictionary<string, T>();
            Directories = new Dictionary<string, DirectoryInfo>();
            worker.RunWorkerCompleted += worker_RunWorkerCompleted;
            worker.DoWork += worker_DoWork;
            worker.WorkerReportsProgress = true;
            worker.ProgressChanged += worker_ProgressChanged;
            worker.RunWorkerAsync();
            return new List<string>(Files.Keys);
        }

        void worker_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            lblSearchText.Text = e.UserState.ToString();
            lblFound.Text = string.Format(foundText, Files.Count);
        }

        void worker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // cancel is set only when the form starts closing, so a normal completion still sees
            // false here and reports OK.
            if(!cancel)
                DialogResult = DialogResult.OK;
            Close();
        }

        private void AddFile(string key, FileInfo fileInfo)
        {
            FilesSize += fileInfo.Length;
            // T needs a parameterless constructor and must derive from FileRecordBase, whose
            // fields are filled from the FileInfo.
            T file = (T)Activator.CreateInstance(typeof (T));
            BaseClasses.FileRecordBase f = (object)file as BaseClasses.FileRecordBase;
            f.Extension = fileInfo.Extension;
            f.Length = fileInfo.Length;
            f.Name = fileInfo.Name;
            f.Path = fileInfo.DirectoryName;
            Files.Add(key, file);
        }

        private void worker_DoWork(object sender, DoWorkEventArgs e)
        {
            lock (Files)
            {
                foreach (string path in CheckedNodes)
                {
                    if (cancel)
                        break;
                    // Anything that is not an existing file goes to the recursive walk, which
                    // ignores paths that are not directories.
                    if (File.Exists(path))
                    {
                        if (!Files.ContainsKey(path)) AddFile(path, new FileInfo(path));
                    }
                    else
                    {
                        // The percentage is unused; only the path in UserState is displayed.
                        worker.ReportProgress(0, path);
                        RecursiveFindFiles(path);
                    }
                }
            }
        }

        private void RecursiveFindFiles(string path)
        {
            if (Directory.Exists(path))
            {
                // Any exception here, such as access denied or a path already in Directories,
                // drops the rest of this directory and its subdirectories while the walk continues
                // with sibling paths.
                try
                {
                    Directories.Add(path, new DirectoryInfo(path));
                    // FileMask holds '|'-separated patterns: "*.mp3|*.wav" runs two GetFiles
                    // passes per directory, and empty pieces, such as the trailing one in
                    // "*.mp3|", are skipped.
                    foreach (string mask in FileMask.Split('|'))
                    {
                        if (string.IsNullOrEmpty(mask)) continue;
                        foreach (string file in Directory.GetFiles(path, mask))
                        {
                            if (cancel) break;
                            if (!Files.ContainsKey(file)) AddFile(file, new FileInfo(file));
                        }
                    }
                    foreach (string directory in Directory.GetDirectories(path))
                    {
                        if (cancel) break;
                        worker.ReportProgress(0, directory);
                        RecursiveFindFiles(directory);
                    }
                }
                catch
                {
                }
            }
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            Close();
        }
    }
}
