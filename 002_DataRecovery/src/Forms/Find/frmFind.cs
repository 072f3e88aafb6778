/*
 * Runs a file search over a drive's file system on a background worker, filtering its elements by
 * name, size, date, attributes and deleted state, and collecting the matches in resultList.
 * FindStart copies the combo and radio choices into fields, sizes the progress bar to the element
 * count and starts the worker. FindFiles walks the elements and ANDs each enabled filter, while a
 * 50 ms timer copies the shared progress counter into the bar. The Cancel button's Tag switches it
 * between closing the form and stopping a running search through the shared isCanceled flag. When
 * the worker completes, the form closes if matches were found, shows a message if none were, and
 * empties the list after a stop.
 */
using System;
using System.Windows.Forms;
using System.ComponentModel;
using DataRecovery.Classes;
using CommonLibrary;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using Enums = DataRecovery.Classes.Enums;


namespace DataRecovery.Forms.Find
{
    public partial class frmFind : Form
    {
        #region Variables Declaration
        /// <summary>
        /// Filled by FindFiles during a search, replaced by a new list at each start and emptied
        /// again when a search is stopped.
        /// </summary>
        public List<FileSystemElement> resultList = new List<FileSystemElement>();
        public Drive selectedDrive;
        /// <summary>
        /// Shared between the UI thread and the worker: set by the Cancel/Stop button, read by
        /// FindFiles after each element and by the completion handler to decide whether the results
        /// are kept.
        /// </summary>
        bool isCanceled;
        /// <summary>
        /// width, comparer and dateUse hold the SelectedIndex of comboBoxWidth, comboBoxCompare and
        /// comboBoxDateUse taken at search start; IsSize and IsDate switch on these indices, so
        /// they depend on item order.
        /// </summary>
        int width;
        int comparer;
        int dateUse;
        /// <summary>
        /// Count of elements visited so far, incremented by the worker and read by timerF_Tick.
        /// </summary>
        int progress;
        /// <summary>
        /// lastperiod and hoursL choose the relative date mode and its period index; both are
        /// overwritten from the controls in FindStart.
        /// </summary>
        bool lastperiod = true;
        int hoursL = 3;
        private BackgroundWorker finding;    
        /// <summary>
        /// Bounds for the fixed period date mode, copied from the pickers at search start.
        /// </summary>
        DateTime Tstart = DateTime.Now;
        DateTime Tend = DateTime.Now;
        private Timer timerF;
        #endregion
                                          
        public frmFind(Drive _drive)
        {
            InitializeComponent();
            #region Strings.FORM
            Text = Strings.FORMFIND_TITLE;
            checkBoxName.Text = Strings.FORMFIND_CHECKBOXNAME;
            UseRegex.Text = Strings.FORMFIND_USEREGEX;
            checkBoxSize.Text = Strings.FORMFIND_CHECKBOXSIZE;
            checkBoxDate.Text = Strings.FORMFIND_CHECKBOXDATE;
            // The order of these items matters: IsDate maps index 0, 1 and 2 to DateCreated,
            // LastAccess and DateWrite.
            comboBoxDateUse.Items.Clear();
            comboBoxDateUse.Items.Add(Strings.FORMFIND_COMBOBOXDATEUSE1);
            comboBoxDateUse.Items.Add(Strings.FORMFIND_COMBOBOXDATEUSE2);
            comboBoxDateUse.Items.Add(Strings.FORMFIND_COMBOBOXDATEUSE3);
            radioButtonLast.Text = Strings.FORMFIND_RADIOBUTTONLAST;
            // IsDate maps indices 0 to 9 of this list to fixed tick offsets, so adding or
            // reordering items changes which period is searched.
            comboBoxLastDate.Items.Clear();
            comboBoxLastDate.Items.Add(Strings.FORMFIND_COMBOBOXLASTDATE1);
            comboBoxLastDate.Items.Add(Strings.FORMFIND_COMBOBOXLASTDATE2);
            comboBoxLastDate.Items.Add(Strings.FORMFIND_COMBOBOXLASTDATE3);
            comboBoxLastDate.Items.Add(Strings.FORMFIND_COMBOBOXLASTDATE4);
            comboBoxLastDate.Items.Add(Strings.FORMFIND_COMBOBOXLASTDATE5);
            comboBoxLastDate.Items.Add(Strings.FORMFIND_COMBOBOXLASTDATE6);
            comboBoxLastDate.Items.Add(Strings.FORMFIND_COMBOBOXLASTDATE7);
            comboBoxLastDate.Items.Add(Strings.FORMFIND_COMBOBOXLASTDATE8);
            comboBoxLastDate.Items.Add(Strings.FORMFIND_COMBOBOXLASTDATE9);
            comboBoxLastDate.Items.Add(Strings.FORMFIND_COMBOBOXLASTDATE10);
            radioButtonPeriod.Text = Strings.FORMFIND_RADIOBUTTONPERIOD;
            lblFrom.Text = Strings.FORMFIND_LBLFROM;
            lblTo.Text = Strings.FORMFIND_LBLTO;
            checkBoxAttr.Text = Strings.FORMFIND_CHECKBOXATTR;
            checkBoxHidden.Text = Strings.FORMFIND_CHECKBOXHIDDEN;
            checkBoxSystem.Text = Strings.FORMFIND_CHECKBOXSYSTEM;
            checkBoxArch.Text = Strings.FORMFIND_CHECKBOXARCH;
            checkBoxOnlyread.Text = Strings.FORMFIND_CHECKBOXONLYREAD;
            checkBoxDeleted.Text = Strings.FORMFIND_CHECKBOXDELETED;
            btnFind.Text = Strings.FORMFIND_BTNFIND;
            btnCancel.Text = Strings.FORMFIND_BTNCANCEL;
            #endregion

            // Defaults are ">", bytes, the first date kind and the relative mode with index 3,
            // which IsDate treats as the last 24 hours.
            comboBoxCompare.SelectedIndex = 0;
            comboBoxWidth.SelectedIndex = 0;
            comboBoxDateUse.SelectedIndex = 0;
            radioButtonLast.Checked = true;
            comboBoxLastDate.SelectedIndex = 3;
            dateTimePickerStart.Value = DateTime.Now;
            dateTimePickerEnd.Value = DateTime.Now;
            isCanceled = false;
            // The Tag is the button's mode: "cancel" closes the form and "stop" halts a running
            // search. FindStart, the stop branch and the completion handler switch it.
            btnCancel.Tag = "cancel";

            #region Events
            btnCancel.Click += new EventHandler(btnCancel_Click);
            btnFind.Click += new EventHandler(FindStart);

            progress = 0;
            timerF = new Timer();
            // Every 50 ms the tick copies the worker's progress count to the bar.
            timerF.Interval = 50;
            timerF.Tick += timerF_Tick;

            checkBoxAttr.CheckedChanged += new EventHandler(checkBoxAttr_CheckedChanged);
            checkBoxDate.CheckedChanged += new EventHandler(checkBoxDate_CheckedChanged);
            dateTimePickerEnd.ValueChanged += new EventHandler(dateTimePickerEnd_ValueChanged);
            dateTimePickerStart.ValueChanged += new EventHandler(dateTimePickerStart_ValueChanged);
            checkBoxSize.CheckedChanged += new EventHandler(checkBoxSize_CheckedChanged);
            checkBoxName.CheckedChanged += new EventHandler(checkBoxName_CheckedChanged);
            #endregion

            // A drive with its own file system is offered alone; otherwise each partition that has
            // a file system is offered. If none qualifies, the combo stays empty with no selection
            // and FindStart does nothing.
            if (_drive.fileSystem != null)
            {
                cbDrives.Items.Add(_drive);
            }
            else
            {
                foreach (PartitionDrive partition in _drive.GetPartitions())
                {
                    if (partition.fileSystem != null)
                    {
                        cbDrives.Items.Add(partition);
                    }
                }
            }

            if (cbDrives.Items.Count > 0)
            {
                cbDrives.SelectedIndex = 0;
            }
        }

        void btnCancel_Click(object sender, EventArgs e)
        {
            isCanceled = true;
            // isCanceled is set in both modes. In "cancel" mode the form closes. In "stop" mode
            // the worker sees the flag after its current element and returns, and the UI is
            // restored here at once.
            if (btnCancel.Tag.Equals("cancel"))
            {
                this.Close();
            }
            else
            {
                timerF.Stop();
                progressBar.Visible = false;
                btnFind.Enabled = true;
                btnCancel.Text = Strings.FORMFIND_BTNCANCEL;
                btnCancel.Tag = "cancel";
            }
        }

        void FindStart(object sender, EventArgs e)
        {
            // A search starts only when the selected item is a Drive; otherwise the click does
            // nothing.
            if (cbDrives.Items.Count > 0 && cbDrives.SelectedItem is Drive)
            {
                selectedDrive = cbDrives.SelectedItem as Drive;
                //get count file system elements in file system
                int count = selectedDrive.fileSystem.GetFileSystemElements().Count;
                // A fresh list each time, so results from an earlier search never mix with this
                // one.
                resultList = new List<FileSystemElement>();

                progressBar.Visible = true;
                // The range is the number of all elements, files or not, because FindFiles counts
                // every element it visits.
                progressBar.Maximum = count;
                progressBar.Value = 0;

                progress = progressBar.Value;

                btnFind.Enabled = false;
                btnCancel.Text = Strings.FORMFIND_BTNSTOP;
                btnCancel.Tag = "stop";
                // A search stopped earlier must not stop this one.
                isCanceled = false;

                // Choices are copied to fields before the worker starts; IsDate and IsSize read
                // these fields, not the combos.
                lastperiod = radioButtonLast.Checked;
                hoursL = comboBoxLastDate.SelectedIndex;
                width = comboBoxWidth.SelectedIndex;
                comparer = comboBoxCompare.SelectedIndex;
                dateUse = comboBoxDateUse.SelectedIndex;

                Tstart = dateTimePickerStart.Value;
                Tend = dateTimePickerEnd.Value;

                // A new worker for each search. Stopping goes through isCanceled, which FindFiles
                // polls, and not through the worker's own cancellation.
                finding = new BackgroundWorker();
                finding.DoWork += new DoWorkEventHandler(finding_DoWork);
                finding.RunWorkerCompleted += new RunWorkerCompletedEventHandler(finding_RunWorkerCompleted);
                finding.WorkerSupportsCancellation = true;
                // The drive is the worker argument; finding_DoWork reads its fileSystem.
                finding.RunWorkerAsync(selectedDrive);

                timerF.Start();
            }
        }

        void finding_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            timerF.Stop();
            progressBar.Visible = false;
            btnFind.Enabled = true;
            btnCancel.Text = Strings.FORMFIND_BTNCANCEL;
            btnCancel.Tag = "cancel";

            // The UI is restored in both cases. Without a stop, an empty result shows a message
            // and keeps the form open for another try, and any match closes the form with
            // resultList filled. After a stop, the partial results are thrown away.
            if (!isCanceled)
            {
                if (resultList.Count == 0)
                {
                    MessageBox.Show(this, CommonLibrary.Strings.MESSAGE_NOMATCHING, CommonLibrary.Strings.MESSAGE_TITLE_ATTENTION);
                }
                else
                {
                    this.Close();
                }
            }
            else 
            { 
                resultList = new List<FileSystemElement>(); 
            }
        }

        void finding_DoWork(object sender, DoWorkEventArgs e)
        {
            FindFiles((e.Argument as Drive).fileSystem);
        }
        
        /// <summary>
        /// Non-files are skipped, then come the deleted check and the name, size, date and
        /// attribute filters. Each filter applies only when its box is checked, and they combine
        /// with AND, so an element passes when every filter is off.
        /// </summary>
        private void FindFiles(FileSystem fileSystem) 
        {
            foreach (FileSystemElement element in fileSystem.GetFileSystemElements().Values)
            {
                if (element.IsFile)
                {
                    // With the box unchecked every file passes; with it checked, only files whose
                    // IsDeleted is true pass.
                    if (!checkBoxDeleted.Checked || (checkBoxDeleted.Checked && element.IsDeleted))
                    {
                        bool b_return = true;
                        #region IsRegex
                        // An empty name box turns the name filter off even when its box is
                        // checked.
                        if (checkBoxName.Checked && !String.IsNullOrEmpty(BoxNameRegex.Text))
                        {
                            if (UseRegex.Checked)
                            {
                                // An invalid pattern throws inside the match. The exception is
                                // swallowed, and the element fails the name filter.
                                try
                                {
                                    b_return = IsRegex(element.Name);
                                }
                                catch
                                {
                                    b_return = false;
                                }
                            }
                            else
                            {
                                try
                                {
                                    b_return = IsName(element.Name);
                                }
                                catch
                                {
                                }
                            }

                        }
                        #endregion

                        #region IsSize
                        if (checkBoxSize.Checked)
                        {
                            // &= keeps an earlier failure: once a filter gives false the element
                            // cannot match, though the later checks still run.
                            b_return &= IsSize(element.Size);
                        }
                        #endregion

                        #region IsDate
                        if (checkBoxDate.Checked)
                        {
                            b_return &= IsDate(element);
                        }
                        #endregion
                        #region IsAttr
                        if (checkBoxAttr.Checked)
                        {
                            b_return &= IsAttr(element.Attribute);
                        }
                        #endregion
                        if (b_return)
                            resultList.Add(element);
                    }
                }
                //если был запрос на отмену
                if (isCanceled) return;
                // progress grows for every element, file or not, matching the bar's Maximum. A
                // stop returns before this increment.
                progress++;
            }
        }
        #region IsRegex
        /// <summary>
        /// Matches the trimmed text as a case-insensitive regex anywhere in the name, so "log"
        /// matches "catalog.txt" unless the pattern uses ^ or $.
        /// </summary>
        private bool IsRegex(string name)
        {
            string regex = BoxNameRegex.Text.Trim();
            if (System.Text.RegularExpressions.Regex.IsMatch(name, regex, System.Text.RegularExpressions.RegexOptions.IgnoreCase))
                return true;
            return false;
        }
        
        
        #endregion
        #region IsName
        private bool IsName(string name)
        {
            string mask = BoxNameRegex.Text.Trim();
            if(FitsMask(name,mask))
                return true;
            return false;
        }
        
        /// <summary>
        /// A mask containing ".", "*" or "?" must match the whole name, while any other text is a
        /// case-insensitive substring test. For example, "a.txt" matches only a name equal to it
        /// ignoring case, while "report" matches "old_report.doc".
        /// </summary>
        private bool FitsMask(string fileName, string fileMask) 
        {
            if (fileMask.Contains(".") || fileMask.Contains("*") || fileMask.Contains("?"))
            {
                // The mask is escaped first, so only "*" and "?" act as wildcards and every other
                // character, such as "." or "(", matches itself. For example, "*.txt" becomes
                // "^.*\.txt$".
                Regex mask = new Regex('^' + Regex.Escape(fileMask).Replace(@"\*", ".*").Replace(@"\?", ".") + '$', RegexOptions.IgnoreCase);
                return mask.IsMatch(fileName);
            }
            else
            {
                // Escape makes every character literal and no anchors are added, so this is a
                // plain substring search.
                Regex mask = new Regex(Regex.Escape(fileMask), RegexOptions.IgnoreCase);
                return mask.IsMatch(fileName);
            }
            
        }
        #endregion
        #region IsAttr
        /// <summary>
        /// Each checked box requires its attribute bit, and the first missing bit returns false.
        /// With none of the four boxes checked every element passes, so a checked Attributes box
        /// with no choices filters nothing.
        /// </summary>
        private bool IsAttr(Enums.Attributes attr)
        {
            bool returned = true;
            if (checkBoxArch.Checked)
            {
                returned = (attr & Enums.Attributes.ATTR_ARCHIVE) != 0;
                if (!returned) return false;
            }
            if (checkBoxHidden.Checked)
            {
                returned = (attr & Enums.Attributes.ATTR_HIDDEN) != 0;
                if (!returned) return false;
            }
            if (checkBoxOnlyread.Checked)
            {
                returned = (attr & Enums.Attributes.ATTR_READ_ONLY) != 0;
                if (!returned) return false;
            }
            if (checkBoxSystem.Checked)
            {
                returned = (attr & Enums.Attributes.ATTR_SYSTEM) != 0;
                if (!returned) return false;
            }
            return returned;
        }
        #endregion
        #region IsDate
        /// <summary>
        /// Two modes: a relative window that ends now, or the fixed range from the pickers. dateUse
        /// picks which timestamp is compared, and an index outside 0 to 2 leaves the result false.
        /// </summary>
        private bool IsDate(FileSystemElement element)
        {
            bool returned = false;
            if (lastperiod)
            {
                DateTime TimeNow = DateTime.Now;
                long CurTicks = TimeNow.Ticks;
                // Offsets are in DateTime ticks of 100 ns, 10,000,000 per second. For example,
                // case 3 subtracts 864,000,000,000 ticks, which is 86,400 seconds or 24 hours. An
                // index outside 0 to 9, such as -1 with no selection, subtracts nothing, so the
                // cutoff is the current moment.
                switch (hoursL)
                {
                    case 0:
                        CurTicks -= 36000000000;
                        break;
                    case 1:
                        CurTicks -= 180000000000;
                        break;
                    case 2:
                        CurTicks -= 360000000000;
                        break;
                    case 3:
                        CurTicks -= 864000000000;
                        break;
                    case 4:
                        CurTicks -= 2592000000000;
                        break;
                    case 5:
                        CurTicks -= 6048000000000;
                        break;
                    case 6:
                        CurTicks -= 12096000000000;
                        break;
                    case 7:
                        CurTicks -= 25920000000000;
                        break;
                    case 8:
                        CurTicks -= 77760000000000;
                        break;
                    case 9:
                        CurTicks -= 155520000000000;
                        break;
                    default:
                        break;
                }
                
                TimeNow = new DateTime(CurTicks);

                // The comparison is strict, so a timestamp equal to the cutoff does not match.
                switch (dateUse)
                {
                    case 0:
                        returned = (element.DateCreated > TimeNow);
                        break;
                    case 1:
                        returned = (element.LastAccess > TimeNow);
                        break;
                    case 2:
                        returned = (element.DateWrite > TimeNow);
                        break;
                    default:
                        break;
                }
            }
            else
            {
                // Both bounds are exclusive, and the time of day held in each picker's Value is
                // part of the bound.
                switch (dateUse)
                {
                    case 0:
                        returned = (element.DateCreated > Tstart && element.DateCreated < Tend);
                        break;
                    case 1:
                        returned = (element.LastAccess > Tstart && element.LastAccess < Tend);
                        break;
                    case 2:
                        returned = (element.DateWrite > Tstart && element.DateWrite < Tend);
                        break;
                    default:
                        break;
                }
            }
           
            return returned;
        }
        #endregion
        #region IsSize
        /// <summary>
        /// The number box value is truncated to a whole long and scaled by the unit index: 0 is
        /// bytes, and 1, 2 and 3 each multiply by one more factor of 1024. For example, 5 with
        /// index 1 gives 5,120 bytes, and with "&lt;" only files under 5,120 bytes match.
        /// </summary>
        private bool IsSize(long size)
        {
            bool returned = false;
            long sizeFile = (long)numericUpDownSize.Value;

            switch (width)
            {
                case 1:
                    sizeFile *= 1024;
                    break;
                case 2:
                    sizeFile *= 1024 * 1024;
                    break;
                case 3:
                    sizeFile *= 1024 * 1024 * 1024;
                    break;
                case 0:
                    break;
                default:
                    break;
            }

            // An index outside 0 to 2 leaves the result false.
            switch (comparer)
            {
                case 0://>
                    returned = size > sizeFile;
                    break;
                case 1://<
                    returned = size < sizeFile;
                    break;
                case 2://=
                    returned = size == sizeFile;
                    break;
                default:
                    break;
            }

            return returned;
        }
        #endregion
        #region Events

        /// <summary>
        /// Each filter's panel is enabled only while its check box is checked; the panels start
        /// disabled.
        /// </summary>
        private void checkBoxName_CheckedChanged(object sender, EventArgs e)
        {
            panelName.Enabled = checkBoxName.Checked;
        }

        private void checkBoxSize_CheckedChanged(object sender, EventArgs e)
        {
            panelSize.Enabled = checkBoxSize.Checked;
        }

        private void dateTimePickerStart_ValueChanged(object sender, EventArgs e)
        {
            // The two handlers keep start no later than end: moving one past the other drags the
            // other along. Setting the other picker raises its handler, whose condition is then
            // false, so the pair does not loop.
            if (dateTimePickerStart.Value > dateTimePickerEnd.Value)
                dateTimePickerEnd.Value = dateTimePickerStart.Value;
        }

        private void dateTimePickerEnd_ValueChanged(object sender, EventArgs e)
        {
            if (dateTimePickerEnd.Value < dateTimePickerStart.Value)
                dateTimePickerStart.Value = dateTimePickerEnd.Value;
        }

        private void checkBoxDate_CheckedChanged(object sender, EventArgs e)
        {
            panelDate.Enabled = checkBoxDate.Checked;
        }

        private void checkBoxAttr_CheckedChanged(object sender, EventArgs e)
        {
            panelAttr.Enabled = checkBoxAttr.Checked;
        }

        private void timerF_Tick(object sender, EventArgs e)
        {
            // progress is written by the worker. Clamping keeps Value inside the bar's range,
            // since ProgressBar throws on a value outside Minimum to Maximum.
            progressBar.Value = Math.Max(progressBar.Minimum, Math.Min(progressBar.Maximum, progress));
        }
        #endregion
    }
}
