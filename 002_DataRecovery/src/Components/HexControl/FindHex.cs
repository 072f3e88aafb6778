/*
 * Collects a byte pattern, either hex pairs or text in the default code page, and searches the
 * owner's hex box forward from a chosen offset on a background thread. The constructor fills the
 * controls from owner.fp. A Find click checks the input, stores it back into owner.fp and calls
 * StartFind; in find-next mode the Load handler repeats the stored search at once instead.
 * StartFind disables the inputs and records the thread in worker. FindDone runs on the UI thread
 * through BeginInvoke, clears worker and enables the inputs again, and while worker is set both
 * Cancel and closing call owner.AbortFind.
 */
using System;
using System.Globalization;
using System.Text;
using System.Threading;
using System.Windows.Forms;

using Be.Windows.Forms;

namespace DataRecovery.Components.HexControl
{
    /// <summary>
    /// Find dialog of the hex viewer. The search runs forward on a worker thread; a hit is selected and
    /// scrolled into view and the dialog closes. The last search is kept in the owner's fp, so Find
    /// next (findNext) repeats it from the byte after the caret without asking again.
    /// </summary>
    public class FindHex : Form
    {
        /// <summary>
        /// What the last search looked for.
        /// </summary>
        public class FindParameters
        {
            /// <summary>
            /// Empty by default, so a fresh instance makes GetBytes return null and cannot start a
            /// search.
            /// </summary>
            public string Text = "";
            public bool IsHex;
            public bool MatchCase;
            /// <summary>
            /// Only a new search reads this; a repeated search ignores it and starts after the
            /// caret.
            /// </summary>
            public bool FromStart;

            /// <summary>
            /// The bytes to look for: hex pairs (blanks ignored) or the text in the ANSI code page.
            /// Null when there is nothing to search or the hex is not valid.
            /// </summary>
            public byte[] GetBytes()
            {
                if (string.IsNullOrEmpty(Text))
                    return null;
                if (!IsHex)
                    return Encoding.Default.GetBytes(Text);
                // Blanks and dashes are dropped first, so "4D 5A", "4D-5A" and "4D5A" all give the
                // two bytes 0x4D, 0x5A.
                string hex = Text.Replace(" ", "").Replace("-", "");
                // An odd count such as "ABC" leaves half a byte, so the pattern is rejected rather
                // than padded.
                if (hex.Length == 0 || hex.Length % 2 != 0)
                    return null;
                byte[] bytes = new byte[hex.Length / 2];
                for (int i = 0; i < bytes.Length; i++)
                {
                    // Each pair is parsed on its own; a pair like "G1" fails TryParse and the
                    // whole pattern is rejected.
                    if (!byte.TryParse(hex.Substring(i * 2, 2), NumberStyles.HexNumber, CultureInfo.InvariantCulture, out bytes[i]))
                        return null;
                }
                return bytes;
            }
        }

        /// <summary>
        /// Holds both the box being searched (hexBoxView) and the shared fp, so the last search
        /// outlives this dialog.
        /// </summary>
        readonly ucHexBox owner;
        /// <summary>
        /// True when the dialog was opened as Find next: Load may search at once, and a miss closes
        /// the dialog.
        /// </summary>
        readonly bool findNext;
        /// <summary>
        /// Set while a search runs and cleared in FindDone; Cancel and closing use it to tell a
        /// running search from an idle dialog.
        /// </summary>
        Thread worker;

        public FindHex(ucHexBox owner, bool findNext)
        {
            this.owner = owner;
            this.findNext = findNext;
            InitializeComponent();

            Text = Strings.HEXVIEWER_TITLE;
            lblSearchFor.Text = Strings.HEXVIEWER_LBLSEARCHFOR;
            rbAnsi.Text = Strings.HEXVIEWER_LBLANSI;
            rbHex.Text = Strings.HEXVIEWER_LBLHEX;
            cbMatchCase.Text = Strings.HEXVIEWER_LBLMATHCASE;
            gbArea.Text = Strings.HEXVIEWER_LBLSEARCHAREA;
            rbCurrent.Text = Strings.HEXVIEWER_LBLCURRENTPOSITION;
            rbStart.Text = Strings.HEXVIEWER_LBLSTARTPOSITION;
            btnFind.Text = Strings.HEXVIEWER_BTNFIND;
            btnCancel.Text = Strings.HEXVIEWER_BTNCANCEL;

            // With no earlier search the controls take the FindParameters defaults: empty text,
            // ANSI, no match case, from the caret.
            FindParameters fp = owner.fp ?? new FindParameters();
            tbFind.Text = fp.Text;
            rbHex.Checked = fp.IsHex;
            rbAnsi.Checked = !fp.IsHex;
            cbMatchCase.Checked = fp.MatchCase;
            rbStart.Checked = fp.FromStart;
            rbCurrent.Checked = !fp.FromStart;

            btnFind.Click += new EventHandler(btnFind_Click);
            btnCancel.Click += new EventHandler(btnCancel_Click);
            // Match case only means something for ANSI text; StartFind also forces a
            // case-sensitive compare for hex.
            rbHex.CheckedChanged += delegate { cbMatchCase.Enabled = rbAnsi.Checked; };
            Load += new EventHandler(FindHex_Load);
            FormClosing += new FormClosingEventHandler(FindHex_FormClosing);
        }

        void FindHex_Load(object sender, EventArgs e)
        {
            // The CheckedChanged handler only fires on a change, so the state set in the
            // constructor is applied here.
            cbMatchCase.Enabled = rbAnsi.Checked;
            // Find next with a previous search runs it straight away.
            if (findNext && owner.fp != null && owner.fp.GetBytes() != null)
                StartFind(owner.fp, true);
        }

        void btnFind_Click(object sender, EventArgs e)
        {
            FindParameters fp = new FindParameters
            {
                Text = tbFind.Text,
                IsHex = rbHex.Checked,
                MatchCase = cbMatchCase.Checked,
                FromStart = rbStart.Checked
            };
            // Empty text, odd-length hex and non-hex digits all end here, and owner.fp is left
            // alone so a bad entry does not replace the last good search.
            if (fp.GetBytes() == null)
            {
                MessageBox.Show(this, Strings.HEXVIEWER_NOTCHARTOFIND, Text, MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            // Stored before the search starts, so Find next can repeat it even if this search
            // finds nothing.
            owner.fp = fp;
            StartFind(fp, false);
        }

        /// <summary>
        /// A new search starts at 0 or at the caret; a repeated one at the byte after the caret.
        /// </summary>
        void StartFind(FindParameters fp, bool next)
        {
            HexBox box = owner.hexBoxView;
            long caret = (box.CurrentLine - 1) * box.BytesPerLine + box.CurrentPositionInLine - 1;
            // With the caret at 36, a new search from the caret starts at 36, from the start at 0,
            // and a repeated one at 37, so it moves past the byte at the caret.
            long start = next ? caret + 1 : (fp.FromStart ? 0 : caret);
            // Both callers check GetBytes for null first, so pattern is not null here.
            byte[] pattern = fp.GetBytes();
            // Hex patterns are raw bytes, so they are always compared exactly.
            bool matchCase = fp.MatchCase || fp.IsHex;

            // The inputs stay disabled until FindDone, so a second search cannot start while one
            // runs.
            btnFind.Enabled = tbFind.Enabled = gbArea.Enabled = false;
            UseWaitCursor = true;
            worker = new Thread(delegate()
            {
                long hit = box.Find(pattern, start, matchCase);
                // BeginInvoke posts FindDone to the UI thread; when the form has no handle any
                // more it throws InvalidOperationException and the result is dropped.
                try { BeginInvoke(new Action<long, int>(FindDone), hit, pattern.Length); }
                catch (InvalidOperationException) { }
            });
            // A background thread does not keep the process alive if the application exits during
            // a search.
            worker.IsBackground = true;
            worker.Start();
        }

        void FindDone(long hit, int length)
        {
            // Cleared first, so Cancel and FormClosing, including the Close below, no longer call
            // AbortFind.
            worker = null;
            UseWaitCursor = false;
            btnFind.Enabled = tbFind.Enabled = gbArea.Enabled = true;
            // A 2-byte pattern 4D 5A found at 36 selects bytes 36 and 37.
            if (hit >= 0)
            {
                owner.hexBoxView.Select(hit, length);
                DialogResult = DialogResult.OK;
                Close();
            }
            else if (hit == -1)
            {
                // Nothing more after the start point: the caret stays where it is.
                System.Media.SystemSounds.Beep.Play();
                // A plain Find stays open after a miss so the search can be changed; Find next
                // closes.
                if (findNext) Close();
            }
        }

        void btnCancel_Click(object sender, EventArgs e)
        {
            // During a search Cancel only stops the search and the dialog stays open; when idle it
            // closes the dialog.
            if (worker != null)
                owner.AbortFind();
            else
                Close();
        }

        void FindHex_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Closing is not held up: the search is only asked to stop, and a result that comes
            // after the handle is gone is dropped by the catch in StartFind.
            if (worker != null)
                owner.AbortFind();
        }

        #region Windows Form Designer generated code
        private Label lblSearchFor;
        private TextBox tbFind;
        private RadioButton rbAnsi;
        private RadioButton rbHex;
        private CheckBox cbMatchCase;
        private GroupBox gbArea;
        private RadioButton rbCurrent;
        private RadioButton rbStart;
        private Button btnFind;
        private Button btnCancel;
        /// <summary>
        /// pnlType keeps rbAnsi and rbHex apart from rbCurrent and rbStart in gbArea, so each pair
        /// is exclusive on its own.
        /// </summary>
        private Panel pnlType;

        /// <summary>
        /// AcceptButton maps Enter to Find and CancelButton maps Esc to btnCancel, so Esc during a
        /// search goes through btnCancel_Click.
        /// </summary>
        private void InitializeComponent()
        {
            this.lblSearchFor = new Label();
            this.tbFind = new TextBox();
            this.pnlType = new Panel();
            this.rbAnsi = new RadioButton();
            this.rbHex = new RadioButton();
            this.cbMatchCase = new CheckBox();
            this.gbArea = new GroupBox();
            this.rbCurrent = new RadioButton();
            this.rbStart = new RadioButton();
            this.btnFind = new Button();
            this.btnCancel = new Button();
            this.SuspendLayout();
            this.lblSearchFor.AutoSize = true;
            this.lblSearchFor.Location = new System.Drawing.Point(12, 15);
            this.tbFind.Location = new System.Drawing.Point(100, 12);
            this.tbFind.Size = new System.Drawing.Size(260, 20);
            this.pnlType.Location = new System.Drawing.Point(100, 38);
            this.pnlType.Size = new System.Drawing.Size(260, 24);
            this.rbAnsi.Location = new System.Drawing.Point(0, 2);
            this.rbAnsi.Size = new System.Drawing.Size(110, 20);
            this.rbHex.Location = new System.Drawing.Point(120, 2);
            this.rbHex.Size = new System.Drawing.Size(110, 20);
            this.pnlType.Controls.Add(this.rbAnsi);
            this.pnlType.Controls.Add(this.rbHex);
            this.cbMatchCase.AutoSize = true;
            this.cbMatchCase.Location = new System.Drawing.Point(100, 66);
            this.gbArea.Location = new System.Drawing.Point(12, 92);
            this.gbArea.Size = new System.Drawing.Size(348, 70);
            this.rbCurrent.AutoSize = true;
            this.rbCurrent.Location = new System.Drawing.Point(12, 20);
            this.rbStart.AutoSize = true;
            this.rbStart.Location = new System.Drawing.Point(12, 43);
            this.gbArea.Controls.Add(this.rbCurrent);
            this.gbArea.Controls.Add(this.rbStart);
            this.btnFind.Location = new System.Drawing.Point(204, 172);
            this.btnFind.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.Location = new System.Drawing.Point(285, 172);
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.AcceptButton = this.btnFind;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(372, 207);
            this.Controls.Add(this.lblSearchFor);
            this.Controls.Add(this.tbFind);
            this.Controls.Add(this.pnlType);
            this.Controls.Add(this.cbMatchCase);
            this.Controls.Add(this.gbArea);
            this.Controls.Add(this.btnFind);
            this.Controls.Add(this.btnCancel);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion
    }
}
