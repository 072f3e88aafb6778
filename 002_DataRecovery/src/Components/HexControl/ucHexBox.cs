/*
 * Wraps a read-only hex view with a top toolbar (number base, column count, find, code page) and a
 * bottom bar (sector entry, home/back/next/end buttons, cursor readout). Init must run before the
 * view has data: it builds a DynamicFileByteProvider over either the whole drive or one file
 * element, then applies saved settings and fills both combo boxes. Toolbar handlers set hexBoxView
 * properties directly, while navigation handlers turn sector numbers into byte offsets with
 * hexBoxView.SectorSize and pass them to ScrollByteIntoView. Line and position events from the
 * view update the sector box and cursor label. Most handlers swallow exceptions, so a missing
 * provider or bad input ends the action silently.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Log = LogLibrary.Log;

using Be.Windows.Forms;
using CommonLibrary.BaseClasses;
using DataRecovery.Classes;
using DataRecovery.Classes.Enums;

namespace DataRecovery.Components.HexControl
{
    public partial class ucHexBox : UserControl
    {
        #region Class specific properties

        public FindHex.FindParameters fp;
        public bool IsInit;
        private FileSystem fs;


        #endregion

        #region Constructor

        /// <summary>
        /// Events of hexBoxView are wired in InitializeComponent; the toolbar and navigation
        /// controls are wired here instead.
        /// </summary>
        public ucHexBox()
        {
            InitializeComponent();
            DoubleBuffered = true;
            // Designer placeholder texts are blanked or replaced with localized strings; Init and
            // the view events fill in the real values later.
            lblColumns.Text = "";
            lblSector.Text = Strings.HEXVIEWER_LBLSECTOR;
            lblSectorsOf.Text = "";
            btnHexFind.Text = Strings.HEXVIEWER_BTNFINDHEX;
            btnHexNext.Text = Strings.HEXVIEWER_BTNNEXT;
            lblCrsr.Text = "";

            IsHexComboBox.SelectedIndexChanged += IsHexComboBox_SelectedIndexChanged;

            btnColumnsMin.Click += btnColumnsMin_Click;
            btnColumnsMax.Click += btnColumnsMax_Click;
            ComboCodePage.SelectedIndexChanged += ComboCodePage_SelectedIndexChanged;
            btnHexFind.Click += btnHexFind_Click;
            btnHexNext.Click += btnHexNext_Click;
            sectorCount.TextChanged += sectorCount_TextChanged;
            sectorCount.KeyDown += sectorCount_KeyDown;

            btnGoToSector.Click += btnGoToSector_Click;
            btnHome.Click += btnHome_Click;
            btnBack.Click += btnBack_Click;
            btnNext.Click += btnNext_Click;
            btnEnd.Click += btnEnd_Click;
        }

        #endregion

        /// <summary>
        /// Used to abort threaded hex find working
        /// </summary>
        public void AbortFind()
        {
            hexBoxView.AbortFind();
        }

        /// <summary>
        /// Sets the hexbox properties and the combobox controls
        /// </summary>
        /// <param name="_fs">FileSystem</param>
        /// <param name="_fi">FileSystemElement</param>
        /// <param name="isDrive">Bool</param>
        /// <param name="showControls">Bool Give false for MasterBootRecord hexview</param>
        public void Init(FileSystem _fs, FileSystemElement _fi, bool isDrive, bool showControls = true)
        {
            fs = _fs;

            DynamicFileByteProvider dynaByteProvider;

            // A drive view spans fs.Length bytes starting at fs.Offset, and the label shows the
            // last sector index, clamped at zero: for 1,048,576 bytes at 512 per sector it reads
            // "of 2047".
            if (isDrive)
            {
                try
                {
                    dynaByteProvider = new DynamicFileByteProvider(fs.Length, fs.Offset, (int)fs.BytesPerSector, false, fs, null);
                    hexBoxView.ByteProvider = dynaByteProvider;
                    lblSectorsOf.Text = string.Format(Strings.HEXVIEWER_OF, Math.Max(0, fs.Length/fs.BytesPerSector - 1));
                }
                catch (Exception ex)
                {
                    // A failure is logged and empties the view, so bytes of an earlier drive or
                    // file are not shown as these. The rest of Init still runs.
                    hexBoxView.ByteProvider = null;
                    lblSectorsOf.Text = "";
                    Log.Write(ex);
                }
            }
            else
            {
                try
                {
                    // A file view starts at offset 0 and spans the element's Size; the true flag
                    // and _fi tell the provider to read this element rather than a raw range.
                    dynaByteProvider = new DynamicFileByteProvider(_fi.Size, 0, (int)fs.BytesPerSector, true, fs, _fi);
                    hexBoxView.ByteProvider = dynaByteProvider;
                    lblSectorsOf.Text = string.Format(Strings.HEXVIEWER_OF, (_fi.Size/fs.BytesPerSector));
                }
                catch (Exception ex)
                {
                    hexBoxView.ByteProvider = null;
                    lblSectorsOf.Text = "";
                    Log.Write(ex);
                }
            }

            // The stored factor is multiplied by 8, so factor 2 gives 16 columns; the column
            // buttons then halve or double from this value.
            hexBoxView.BytesPerLine = BaseSettings<Settings>.GetSettings().Hexviewer_BytesPerLineFactor*8;
            hexBoxView.IsHex = BaseSettings<Settings>.GetSettings().Hexviewer_LineNumericIsHex;
            lblColumns.Text = string.Format(Strings.HEXVIEWER_COLUMNS, hexBoxView.BytesPerLine);

            // The items are cleared first so repeated Init calls don't stack duplicate entries;
            // index 0 must stay HEX because the selection handler treats index 0 as hex.
            IsHexComboBox.Items.Clear();
            IsHexComboBox.Items.Add(HexViewerLineNumeric.HEX.ToString());
            IsHexComboBox.Items.Add(HexViewerLineNumeric.DEC.ToString());
            IsHexComboBox.SelectedIndex = hexBoxView.IsHex ? 0 : 1;

            // The order ASCII, UTF8, UTF7 must match cases 0, 1 and 2 in
            // ComboCodePage_SelectedIndexChanged, and the stored setting must be 0 to 2, or
            // setting SelectedIndex throws.
            ComboCodePage.Items.Clear();
            ComboCodePage.Items.Add(HexViewerCodePage.ASCII.ToString());
            ComboCodePage.Items.Add(HexViewerCodePage.UTF8.ToString());
            ComboCodePage.Items.Add(HexViewerCodePage.UTF7.ToString());
            ComboCodePage.SelectedIndex = BaseSettings<Settings>.GetSettings().Hexviewer_CodePage;
            IsInit = true;

            hexBoxView.LineInfoVisible = ucHorizontalSeparator1.Visible = ucHorizontalSeparator2.Visible =  ucBufferedPanel1.Visible = ucBufferedPanel2.Visible = showControls;
        }

        #region Private ucControl events

        /// <summary>
        /// Halving stops once the width is 1: 16 goes to 8, 4, 2, 1, and a further click returns
        /// without change.
        /// </summary>
        private void btnColumnsMin_Click(object sender, EventArgs e)
        {
            if (hexBoxView.BytesPerLine < 2)
                return;

            hexBoxView.BytesPerLine /= 2;
            lblColumns.Text = string.Format(Strings.HEXVIEWER_COLUMNS, hexBoxView.BytesPerLine);
        }

        /// <summary>
        /// Doubling is allowed only up to 31 bytes per line, so 16 becomes 32 and stops there,
        /// while 24 would still double to 48.
        /// </summary>
        private void btnColumnsMax_Click(object sender, EventArgs e)
        {
            if (hexBoxView.BytesPerLine > 31)
                return;

            hexBoxView.BytesPerLine *= 2;
            lblColumns.Text = string.Format(Strings.HEXVIEWER_COLUMNS, hexBoxView.BytesPerLine);
        }

        /// <summary>
        /// Tints the box pink whenever its text is not a valid 64-bit integer, such as letters or a
        /// number past Int64 range; the go-to handler falls back to byte 0 in that case.
        /// </summary>
        private void sectorCount_TextChanged(object sender, EventArgs e)
        {
            try
            {
                Convert.ToInt64(sectorCount.Text);
                sectorCount.BackColor = SystemColors.Window;
            }
            catch
            {
                sectorCount.BackColor = Color.LightPink;
            }
        }

        private void sectorCount_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
                btnGoToSector_Click(sender, new EventArgs());
        }

        /// <summary>
        /// Both zero checks keep the division below from failing; the new text also passes through
        /// sectorCount_TextChanged.
        /// </summary>
        private void hexBoxView_CurrentLineChangedM(object sender, EventArgs e)
        {
            if (hexBoxView.BytesPerLine == 0)
                return;

            if (hexBoxView.SectorSize == 0)
                return;

            sectorCount.Text = (hexBoxView.CurrentLineM / hexBoxView.SectorSize).ToString();
        }

        private void btnGoToSector_Click(object sender, EventArgs e)
        {
            //ScrollByteIntoView doesn't work so well on last sector. 
            //Some extra scrolling is necessary. 
            try
            {
                // Read once: the first scroll below rewrites sectorCount through CurrentLineChangedM.
                long sector = Convert.ToInt64(sectorCount.Text);
                // When this comparison holds, the view first scrolls five sectors beyond the
                // target and then back, so the target is reached from below: sector 3 with
                // 512-byte sectors goes to byte 4096, then 1536.
                if (hexBoxView.CurrentLineM / hexBoxView.SectorSize < sector * hexBoxView.SectorSize)
                {
                    hexBoxView.ScrollByteIntoView(sector * hexBoxView.SectorSize + (5 * hexBoxView.SectorSize));
                }
                hexBoxView.ScrollByteIntoView(sector * hexBoxView.SectorSize);
            }
            catch
            {
                // A text that does not parse, or any other failure, sends the view to the first
                // byte.
                hexBoxView.ScrollByteIntoView(0);
            }
        }

        private void ComboCodePage_SelectedIndexChanged(object sender, EventArgs e)
        {
            switch (ComboCodePage.SelectedIndex)
            {
                case 0:
                    hexBoxView._codeSymbol = HexBox.EncodingSimbol.ASCII;
                    hexBoxView.Invalidate();
                    break;
                case 1:
                    hexBoxView._codeSymbol = HexBox.EncodingSimbol.UTF8;
                    hexBoxView.Invalidate();
                    break;
                case 2:
                    hexBoxView._codeSymbol = HexBox.EncodingSimbol.UTF7;
                    hexBoxView.Invalidate();
                    break;
            }
        }

        private void UpdateCursInfo()
        {
            lblCrsr.Text = string.Format(Strings.HEXVIEWER_CURSOR, hexBoxView.CurrentLine, hexBoxView.CurrentPositionInLine, hexBoxView.CurrentLine*hexBoxView.BytesPerLine - (hexBoxView.BytesPerLine - hexBoxView.CurrentPositionInLine));
        }

        private void hexBoxView_CurrentLineChanged(object sender, EventArgs e)
        {
            try
            {
                UpdateCursInfo();
            }
            catch
            {
            }
        }

        private void hexBoxView_CurrentPositionInLineChanged(object sender, EventArgs e)
        {
            try
            {
                UpdateCursInfo();
            }
            catch
            {
            }
        }

        private void IsHexComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                hexBoxView.IsHex = IsHexComboBox.SelectedIndex == 0;
            }
            catch
            {
            }
        }

        private void btnHome_Click(object sender, EventArgs e)
        {
            try
            {
                hexBoxView.ScrollByteIntoView(0);
            }
            catch
            {
            }
        }

        private void btnEnd_Click(object sender, EventArgs e)
        {
            try
            {
                // With no provider, such as after a failed Init, the resulting exception is
                // swallowed and nothing scrolls.
                hexBoxView.ScrollByteIntoView(hexBoxView.ByteProvider.Length);
            }
            catch
            {
            }
        }

        private void btnBack_Click(object sender, EventArgs e)
        {
            try
            {
                // The sector index is clamped at zero so Back on the first sector stays there;
                // CurrentLineM 1024 with 512-byte sectors moves to byte 512.
                var currSector = hexBoxView.CurrentLineM/hexBoxView.SectorSize;
                var prevSector = currSector - 1 < 0 ? 0 : currSector - 1;
                hexBoxView.ScrollByteIntoView(prevSector*hexBoxView.SectorSize);
            }
            catch
            {
            }
        }

        private void btnNext_Click(object sender, EventArgs e)
        {
            try
            {
                // A remainder rounds the current sector up before stepping; the step is skipped if
                // its end would pass the provider length. CurrentLineM 1024, 512-byte sectors and
                // length 4096 scroll to byte 1536, but with length 1200 the view stays at byte
                // 1024.
                var currSectorFloor = hexBoxView.CurrentLineM%hexBoxView.SectorSize > 0 ? hexBoxView.CurrentLineM/hexBoxView.SectorSize + 1 : hexBoxView.CurrentLineM/hexBoxView.SectorSize;
                var nextSector = ((currSectorFloor + 1)*hexBoxView.SectorSize) > hexBoxView.ByteProvider.Length ? currSectorFloor : currSectorFloor + 1;
                hexBoxView.ScrollByteIntoView(nextSector*hexBoxView.SectorSize);
            }
            catch
            {
            }
        }

        private void btnHexFind_Click(object sender, EventArgs e)
        {
            try
            {
                // Any running threaded search is stopped before the dialog starts a new one;
                // ShowDialog blocks until the dialog closes, after which focus returns to the hex
                // view.
                hexBoxView.AbortFind();
                var find = new FindHex(this, false);

                find.ShowDialog(Parent);
                hexBoxView.Focus();
            }
            catch
            {
            }
        }

        private void btnHexNext_Click(object sender, EventArgs e)
        {
            try
            {
                hexBoxView.AbortFind();
                // The true flag is the only difference from btnHexFind_Click.
                var find = new FindHex(this, true);
                find.ShowDialog(Parent);
                hexBoxView.Focus();
            }
            catch
            {
            }
        }

        /// <summary>
        /// Attached to KeyUp of hexBoxView. F3 opens Find and F4 opens Find next.
        /// </summary>
        private void hexBoxView_KeyUp(object sender, KeyEventArgs e)
        {
            try
            {
                // The button handlers are called directly, so the keys get the same
                // abort-then-dialog sequence as the buttons.
                if (e.KeyCode == Keys.F3)
                {
                    btnHexFind_Click(sender, e);
                }
                else if (e.KeyCode == Keys.F4)
                {
                    btnHexNext_Click(sender, e);
                }
            }
            catch
            {
            }
        }
        #endregion
    }
}
