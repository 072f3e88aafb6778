/*
 * Draws a check box for a CheckState property and changes that state on click. The value is read
 * and written by reflection through NodeControl's GetValue and SetValue on the row's model object.
 * TreeExplorer calls Click on a left mouse press inside the control's bounds, or on Space for the
 * selected row. Subscribers to CheckStateChanged get the row's model path, and the whole tree is
 * then repainted.
 */
namespace CommonLibrary.Components.Explorer.Tree.NodeControls
{
    using System;
    using System.Drawing;
    using System.Drawing.Drawing2D;
    using System.Windows.Forms;

    /// <summary>
    /// Check box bound to a CheckState property. A click moves Unchecked to Checked, Checked to
    /// Indeterminate (Unchecked when not ThreeState) and Indeterminate to Unchecked, writes the
    /// state back and raises CheckStateChanged with the row's path.
    /// </summary>
    public class NodeCheckBox : NodeControl
    {
        /// <summary>
        /// Edge length of the drawn box in pixels. GetWidth reserves 16 pixels, the box plus 3
        /// pixels of gap.
        /// </summary>
        private const int BoxSize = 13;

        public NodeCheckBox()
        {
            // Editing is on by default. When it is off, the box is filled with the Control colour
            // and clicks are ignored.
            this.EditEnabled = true;
        }

        public bool EditEnabled { get; set; }

        public bool ThreeState { get; set; }

        public event EventHandler<TreePathEventArgs> CheckStateChanged;

        internal CheckState GetCheckState(TreeNodeAdv node)
        {
            object value = this.GetValue(node);
            // Any value that is not a CheckState, including null when the property is missing, is
            // drawn and cycled as Unchecked.
            return value is CheckState ? (CheckState)value : CheckState.Unchecked;
        }

        internal override int GetWidth(TreeNodeAdv node, Graphics g, int rowHeight)
        {
            return BoxSize + 3;
        }

        internal override void Draw(TreeNodeAdv node, Graphics g, Rectangle bounds, Color textColor)
        {
            // The 12-pixel rectangle is centred vertically. For a 16-pixel row the offset is (16 -
            // 13) / 2 = 1. DrawRectangle covers one pixel past the width, so the outline spans the
            // full 13 pixels.
            Rectangle box = new Rectangle(bounds.X + 1, bounds.Y + (bounds.Height - BoxSize) / 2, BoxSize - 1, BoxSize - 1);
            g.FillRectangle(this.EditEnabled ? SystemBrushes.Window : SystemBrushes.Control, box);
            g.DrawRectangle(SystemPens.ControlDarkDark, box);
            CheckState state = this.GetCheckState(node);
            if (state == CheckState.Checked)
            {
                // The smoothing mode is saved and restored so that only the tick is anti-aliased,
                // not the rest of the row.
                SmoothingMode mode = g.SmoothingMode;
                g.SmoothingMode = SmoothingMode.AntiAlias;
                using (Pen pen = new Pen(SystemColors.WindowText, 2))
                    g.DrawLines(pen, new Point[] { new Point(box.X + 3, box.Y + 6), new Point(box.X + 5, box.Y + 9), new Point(box.X + 9, box.Y + 3) });
                g.SmoothingMode = mode;
            }
            else if (state == CheckState.Indeterminate)
            {
                // The inner square for Indeterminate is 12 - 5 = 7 pixels wide, inset 3 pixels
                // from the box.
                g.FillRectangle(SystemBrushes.ControlDark, box.X + 3, box.Y + 3, box.Width - 5, box.Height - 5);
            }
        }

        internal override void Click(TreeNodeAdv node)
        {
            if (!this.EditEnabled)
                return;
            CheckState state = this.GetCheckState(node);
            // Without ThreeState a Checked box goes back to Unchecked, and Indeterminate always
            // goes to Unchecked.
            if (state == CheckState.Unchecked)
                state = CheckState.Checked;
            else if (state == CheckState.Checked && this.ThreeState)
                state = CheckState.Indeterminate;
            else
                state = CheckState.Unchecked;
            // Nothing is written when the property is missing or read-only, but the event is still
            // raised.
            this.SetValue(node, state);
            if (this.CheckStateChanged != null)
                this.CheckStateChanged(this, new TreePathEventArgs(node.Path));
            // The whole tree is invalidated rather than one row, since handlers may change the
            // states of other rows as well.
            if (this.Parent != null)
                this.Parent.Invalidate();
        }
    }
}
