// STAND-IN. The program was built against a modified copy of a third-party hex box control
// (Be.Windows.Forms.HexBox) that no package registry serves. This file is a small replacement written
// for this build from the program's own calls only: a read-only view that draws the offsets, hex and
// text columns of an IByteProvider, with a caret, a selection, scrolling and a byte-pattern find. It
// carries only the members the program uses, including the ones the program added to its copy
// (IsHex, SectorSize, CurrentLineM, CurrentLineChangedM, _codeSymbol, AbortFind).
using System;
using System.Drawing;
using System.Text;
using System.Windows.Forms;

namespace Be.Windows.Forms
{
    /// <summary>
    /// Read-only source of the bytes shown by a HexBox.
    /// </summary>
    public interface IByteProvider
    {
        /// <summary>
        /// The library's IByteProvider also declares members for writing, inserting and deleting
        /// bytes and for change events. This stub offers only Length and ReadByte, so nothing shown
        /// through it can be edited.
        /// </summary>
        long Length { get; }
        byte ReadByte(long index);
    }

    public class HexBox : Control
    {
        /// <summary>
        /// Code page of the text column; the order matches the hex viewer's code page combo box.
        /// </summary>
        public enum EncodingSimbol { ASCII, UTF8, UTF7 }

        public EncodingSimbol _codeSymbol = EncodingSimbol.ASCII;

        IByteProvider byteProvider;
        int bytesPerLine = 16;
        bool isHex;
        bool lineInfoVisible = true;
        bool stringViewVisible = true;
        BorderStyle borderStyle = BorderStyle.Fixed3D;
        readonly VScrollBar vScroll = new VScrollBar();
        long topLine;
        long scrollFactor = 1;
        long caret;
        long selStart, selLength;
        long anchor = -1;
        bool textColumnActive;
        volatile bool abortFind;
        Font cellFont;

        public event EventHandler CurrentLineChanged;
        public event EventHandler CurrentPositionInLineChanged;
        /// <summary>
        /// Raised when the first visible line changes (see CurrentLineM).
        /// </summary>
        public event EventHandler CurrentLineChangedM;

        public HexBox()
        {
            SetStyle(ControlStyles.OptimizedDoubleBuffer | ControlStyles.AllPaintingInWmPaint | ControlStyles.UserPaint
                | ControlStyles.ResizeRedraw | ControlStyles.Selectable, true);
            LineInfoForeColor = SystemColors.ControlText;
            SelectionBackColor = SystemColors.Highlight;
            ShadowSelectionColor = SystemColors.ControlDark;
            vScroll.Dock = DockStyle.Right;
            vScroll.Visible = false;
            vScroll.ValueChanged += delegate { SetTopLine(vScroll.Value * scrollFactor, false); };
            Controls.Add(vScroll);
        }

        #region Properties
        public BorderStyle BorderStyle { get { return borderStyle; } set { borderStyle = value; Invalidate(); } }
        /// <summary>
        /// ReadOnly is stored but never read in this stub, which never edits bytes either way. In
        /// the library, a HexBox that is not read-only lets typed keys change the bytes through its
        /// provider.
        /// </summary>
        public bool ReadOnly { get; set; }
        public Color LineInfoForeColor { get; set; }
        public Color SelectionBackColor { get; set; }
        public Color ShadowSelectionColor { get; set; }
        /// <summary>
        /// UseFixedBytesPerLine is stored but never read here, so BytesPerLine always holds. In the
        /// library, leaving it false makes the control fit as many bytes per line as its width
        /// allows instead of using BytesPerLine.
        /// </summary>
        public bool UseFixedBytesPerLine { get; set; }
        public bool LineInfoVisible { get { return lineInfoVisible; } set { lineInfoVisible = value; Invalidate(); } }
        public bool StringViewVisible { get { return stringViewVisible; } set { stringViewVisible = value; Invalidate(); } }
        public bool VScrollBarVisible { get { return vScroll.Visible; } set { vScroll.Visible = value; UpdateScrollBar(); } }

        /// <summary>
        /// Line offsets in hexadecimal (true) or decimal (false).
        /// </summary>
        public bool IsHex { get { return isHex; } set { isHex = value; Invalidate(); } }

        public IByteProvider ByteProvider
        {
            get { return byteProvider; }
            set
            {
                byteProvider = value;
                topLine = caret = selStart = selLength = 0;
                UpdateScrollBar();
                RaiseCaretEvents(-1, -1);
                OnCurrentLineChangedM();
                Invalidate();
            }
        }

        public int BytesPerLine
        {
            get { return bytesPerLine; }
            set
            {
                if (value < 1 || value == bytesPerLine) return;
                long line = CurrentLine, pos = CurrentPositionInLine, top = CurrentLineM;
                bytesPerLine = value;
                topLine = top / bytesPerLine;
                UpdateScrollBar();
                RaiseCaretEvents(line, pos);
                OnCurrentLineChangedM();
                Invalidate();
            }
        }

        /// <summary>
        /// One-based line of the caret.
        /// </summary>
        public long CurrentLine { get { return caret / bytesPerLine + 1; } }

        /// <summary>
        /// One-based column of the caret within its line.
        /// </summary>
        public long CurrentPositionInLine { get { return caret % bytesPerLine + 1; } }

        /// <summary>
        /// Byte offset of the first visible line.
        /// </summary>
        public long CurrentLineM { get { return topLine * bytesPerLine; } }

        /// <summary>
        /// Sector size used for sector navigation: 512 bytes once a provider is set, 0 without one.
        /// </summary>
        public long SectorSize { get { return byteProvider == null ? 0 : 512; } }
        #endregion

        #region Scrolling, caret and selection
        long Length { get { return byteProvider == null ? 0 : byteProvider.Length; } }
        long TotalLines { get { return (Length + bytesPerLine - 1) / bytesPerLine; } }
        int LineHeight { get { return Math.Max(1, CellFont.Height); } }

        /// <summary>
        /// The control's font size in a fixed-pitch face, so the columns line up.
        /// </summary>
        Font CellFont
        {
            get
            {
                if (cellFont == null) cellFont = new Font(FontFamily.GenericMonospace, Font.Size);
                return cellFont;
            }
        }
        int VisibleLines { get { return Math.Max(1, ClientSize.Height / LineHeight); } }

        void UpdateScrollBar()
        {
            long max = Math.Max(0, TotalLines - VisibleLines);
            scrollFactor = max / 1000000000 + 1;
            vScroll.Minimum = 0;
            vScroll.LargeChange = Math.Max(1, (int)Math.Min(VisibleLines, int.MaxValue / 4));
            vScroll.SmallChange = 1;
            vScroll.Maximum = (int)(max / scrollFactor) + vScroll.LargeChange - 1;
            vScroll.Enabled = max > 0;
            SetTopLine(topLine, true);
        }

        void SetTopLine(long line, bool moveScrollBar)
        {
            line = Math.Max(0, Math.Min(line, Math.Max(0, TotalLines - VisibleLines)));
            bool changed = line != topLine;
            topLine = line;
            if (moveScrollBar)
            {
                int v = (int)(topLine / scrollFactor);
                if (vScroll.Value != v && v >= vScroll.Minimum && v <= vScroll.Maximum) vScroll.Value = v;
            }
            if (changed)
            {
                OnCurrentLineChangedM();
                Invalidate();
            }
        }

        void OnCurrentLineChangedM()
        {
            if (CurrentLineChangedM != null) CurrentLineChangedM(this, EventArgs.Empty);
        }

        void RaiseCaretEvents(long oldLine, long oldPos)
        {
            if (oldLine != CurrentLine && CurrentLineChanged != null) CurrentLineChanged(this, EventArgs.Empty);
            if (oldPos != CurrentPositionInLine && CurrentPositionInLineChanged != null) CurrentPositionInLineChanged(this, EventArgs.Empty);
        }

        /// <summary>
        /// Scrolls as little as needed for the byte's line to be visible: a byte above the view
        /// becomes the first line, a byte below it the last line.
        /// </summary>
        public void ScrollByteIntoView(long index)
        {
            index = Math.Max(0, Math.Min(index, Length - 1));
            long line = index / bytesPerLine;
            if (line < topLine) SetTopLine(line, true);
            else if (line >= topLine + VisibleLines) SetTopLine(line - VisibleLines + 1, true);
        }

        /// <summary>
        /// Puts the caret on start and selects length bytes from there.
        /// </summary>
        public void Select(long start, long length)
        {
            long line = CurrentLine, pos = CurrentPositionInLine;
            caret = Math.Max(0, Math.Min(start, Math.Max(0, Length - 1)));
            selStart = caret;
            selLength = Math.Max(0, length);
            ScrollByteIntoView(start + Math.Max(0, length - 1));
            ScrollByteIntoView(start);
            RaiseCaretEvents(line, pos);
            Invalidate();
        }

        void MoveCaret(long index, bool extend)
        {
            if (Length == 0) return;
            index = Math.Max(0, Math.Min(index, Length - 1));
            if (!extend || anchor < 0) anchor = index;
            long line = CurrentLine, pos = CurrentPositionInLine;
            caret = index;
            selStart = Math.Min(anchor, index);
            selLength = extend ? Math.Abs(index - anchor) + 1 : 0;
            ScrollByteIntoView(index);
            RaiseCaretEvents(line, pos);
            Invalidate();
        }
        #endregion

        #region Find
        /// <summary>
        /// Searches forward from start for the pattern. Without matchCase, ASCII letters match either
        /// case. Returns the offset of the hit, -1 when there is none, -2 when AbortFind stopped it.
        /// May run on a worker thread.
        /// </summary>
        public long Find(byte[] pattern, long start, bool matchCase)
        {
            abortFind = false;
            IByteProvider provider = byteProvider;
            if (provider == null || pattern == null || pattern.Length == 0) return -1;
            long last = provider.Length - pattern.Length;
            for (long i = Math.Max(0, start); i <= last; i++)
            {
                if (abortFind) return -2;
                int j = 0;
                while (j < pattern.Length && SameByte(provider.ReadByte(i + j), pattern[j], matchCase)) j++;
                // The hit is only returned here. The library's Find also selects the found bytes
                // and scrolls them into view, so a caller of this stub gets no selection from a
                // successful search.
                if (j == pattern.Length) return i;
            }
            return -1;
        }

        static bool SameByte(byte a, byte b, bool matchCase)
        {
            if (a == b) return true;
            if (matchCase) return false;
            if (a >= 'a' && a <= 'z') a -= 32;
            if (b >= 'a' && b <= 'z') b -= 32;
            return a == b;
        }

        /// <summary>
        /// Stops a running Find.
        /// </summary>
        public void AbortFind()
        {
            abortFind = true;
        }
        #endregion

        #region Drawing
        float CharWidth(Graphics g)
        {
            return g.MeasureString("0000000000", CellFont, int.MaxValue, StringFormat.GenericTypographic).Width / 10f;
        }

        int OffsetDigits { get { return Math.Max(8, (isHex ? Length.ToString("X") : Length.ToString()).Length); } }

        float HexLeft(float cw) { return (lineInfoVisible ? (OffsetDigits + 2) * cw : 0) + cw / 2; }
        float TextLeft(float cw) { return HexLeft(cw) + (bytesPerLine * 3 + 1) * cw; }

        protected override void OnPaint(PaintEventArgs e)
        {
            Graphics g = e.Graphics;
            g.Clear(BackColor);
            float cw = CharWidth(g);
            int lh = LineHeight;
            float hexLeft = HexLeft(cw), textLeft = TextLeft(cw);
            StringFormat sf = StringFormat.GenericTypographic;
            if (lineInfoVisible)
                using (Brush b = new SolidBrush(SystemColors.ControlDarkDark))
                    g.FillRectangle(b, 0, 0, (OffsetDigits + 1) * cw, ClientSize.Height);
            if (byteProvider != null)
            {
                byte[] buf = new byte[bytesPerLine];
                using (Brush fore = new SolidBrush(ForeColor), info = new SolidBrush(LineInfoForeColor),
                    sel = new SolidBrush(SelectionBackColor), shadow = new SolidBrush(ShadowSelectionColor))
                {
                    for (int row = 0; row <= VisibleLines; row++)
                    {
                        long lineStart = (topLine + row) * bytesPerLine;
                        if (lineStart >= Length) break;
                        int n = (int)Math.Min(bytesPerLine, Length - lineStart);
                        for (int i = 0; i < n; i++)
                        {
                            try { buf[i] = byteProvider.ReadByte(lineStart + i); }
                            catch { buf[i] = 0; }
                        }
                        float y = row * lh;
                        if (lineInfoVisible)
                            g.DrawString(isHex ? lineStart.ToString("X" + OffsetDigits) : lineStart.ToString("D" + OffsetDigits), CellFont, info, cw / 2, y, sf);
                        string text = LineText(buf, n);
                        for (int i = 0; i < n; i++)
                        {
                            long index = lineStart + i;
                            bool selected = selLength > 0 ? index >= selStart && index < selStart + selLength : index == caret && Focused;
                            float hx = hexLeft + i * 3 * cw, tx = textLeft + i * cw;
                            if (selected)
                            {
                                g.FillRectangle(textColumnActive ? shadow : sel, hx, y, 2 * cw, lh);
                                if (stringViewVisible) g.FillRectangle(textColumnActive ? sel : shadow, tx, y, cw, lh);
                            }
                            Brush tb = selected ? Brushes.White : fore;
                            g.DrawString(buf[i].ToString("X2"), CellFont, tb, hx, y, sf);
                            if (stringViewVisible) g.DrawString(text[i].ToString(), CellFont, tb, tx, y, sf);
                        }
                    }
                }
            }
            if (borderStyle == BorderStyle.FixedSingle) ControlPaint.DrawBorder(g, ClientRectangle, SystemColors.ControlDark, ButtonBorderStyle.Solid);
            else if (borderStyle == BorderStyle.Fixed3D) ControlPaint.DrawBorder3D(g, ClientRectangle, Border3DStyle.Sunken);
            base.OnPaint(e);
        }

        /// <summary>
        /// One character per byte in the chosen code page; bytes that do not start a printable
        /// character show as '.', the trailing bytes of a multi-byte character as blanks.
        /// </summary>
        string LineText(byte[] buf, int n)
        {
            char[] chars = new char[n];
            for (int i = 0; i < n; i++) chars[i] = Printable(buf[i]);
            if (_codeSymbol == EncodingSimbol.UTF8)
            {
                for (int i = 0; i < n; i++)
                {
                    byte b = buf[i];
                    int len = (b & 0xE0) == 0xC0 ? 2 : (b & 0xF0) == 0xE0 ? 3 : (b & 0xF8) == 0xF0 ? 4 : 1;
                    if (len == 1 || i + len > n) continue;
                    string s = Encoding.UTF8.GetString(buf, i, len);
                    if (s.Length == 0 || s[0] == '\uFFFD') continue;
                    chars[i] = char.IsSurrogate(s[0]) ? '?' : s[0];
                    for (int k = 1; k < len; k++) chars[i + k] = ' ';
                    i += len - 1;
                }
            }
            else if (_codeSymbol == EncodingSimbol.UTF7)
            {
                string s = Encoding.UTF7.GetString(buf, 0, n);
                for (int i = 0; i < n; i++) chars[i] = i < s.Length && !char.IsControl(s[i]) ? s[i] : (i < s.Length ? '.' : ' ');
            }
            return new string(chars);
        }

        static char Printable(byte b)
        {
            return b >= 0x20 && b < 0x7F ? (char)b : '.';
        }
        #endregion

        #region Input
        protected override void OnResize(EventArgs e)
        {
            base.OnResize(e);
            UpdateScrollBar();
        }

        protected override void OnFontChanged(EventArgs e)
        {
            cellFont = null;
            base.OnFontChanged(e);
            UpdateScrollBar();
        }

        protected override void OnGotFocus(EventArgs e) { base.OnGotFocus(e); Invalidate(); }
        protected override void OnLostFocus(EventArgs e) { base.OnLostFocus(e); Invalidate(); }

        long HitTest(Point p, out bool inText)
        {
            inText = false;
            using (Graphics g = CreateGraphics())
            {
                float cw = CharWidth(g);
                float hexLeft = HexLeft(cw), textLeft = TextLeft(cw);
                int col;
                if (stringViewVisible && p.X >= textLeft) { inText = true; col = (int)((p.X - textLeft) / cw); }
                else col = (int)((p.X - hexLeft) / (3 * cw));
                col = Math.Max(0, Math.Min(bytesPerLine - 1, col));
                return (topLine + Math.Max(0, p.Y) / LineHeight) * bytesPerLine + col;
            }
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            Focus();
            if (e.Button != MouseButtons.Left) return;
            bool inText;
            long index = HitTest(e.Location, out inText);
            textColumnActive = inText;
            MoveCaret(index, (ModifierKeys & Keys.Shift) != 0);
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            if (e.Button != MouseButtons.Left) return;
            bool inText;
            MoveCaret(HitTest(e.Location, out inText), true);
        }

        protected override void OnMouseWheel(MouseEventArgs e)
        {
            base.OnMouseWheel(e);
            SetTopLine(topLine - e.Delta / 120 * 3, true);
        }

        protected override bool IsInputKey(Keys keyData)
        {
            switch (keyData & Keys.KeyCode)
            {
                case Keys.Left: case Keys.Right: case Keys.Up: case Keys.Down:
                case Keys.PageUp: case Keys.PageDown: case Keys.Home: case Keys.End:
                    return true;
            }
            return base.IsInputKey(keyData);
        }

        /// <summary>
        /// Only the navigation keys and Tab are handled here; typed characters, Delete and
        /// Backspace do nothing. The library's HexBox, when not read-only, uses them to overwrite
        /// or remove bytes.
        /// </summary>
        protected override void OnKeyDown(KeyEventArgs e)
        {
            base.OnKeyDown(e);
            long page = (long)VisibleLines * bytesPerLine;
            switch (e.KeyCode)
            {
                case Keys.Left: MoveCaret(caret - 1, e.Shift); break;
                case Keys.Right: MoveCaret(caret + 1, e.Shift); break;
                case Keys.Up: MoveCaret(caret - bytesPerLine, e.Shift); break;
                case Keys.Down: MoveCaret(caret + bytesPerLine, e.Shift); break;
                case Keys.PageUp: MoveCaret(caret - page, e.Shift); break;
                case Keys.PageDown: MoveCaret(caret + page, e.Shift); break;
                case Keys.Home: MoveCaret(e.Control ? 0 : caret - caret % bytesPerLine, e.Shift); break;
                case Keys.End: MoveCaret(e.Control ? Length - 1 : caret - caret % bytesPerLine + bytesPerLine - 1, e.Shift); break;
                case Keys.Tab: textColumnActive = !textColumnActive; Invalidate(); break;
            }
        }
        #endregion
    }
}
