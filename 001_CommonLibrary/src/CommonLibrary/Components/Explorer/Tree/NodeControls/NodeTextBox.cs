namespace CommonLibrary.Components.Explorer.Tree.NodeControls
{
    using System;
    using System.Drawing;
    using System.Windows.Forms;

    /// <summary>
    /// Text bound to a property (the tag's own text when DataPropertyName is empty). DrawText is
    /// raised before each row's text is drawn and may change the colour. Typing in the tree jumps
    /// to the next row whose text starts with the typed letters when IncrementalSearchEnabled.
    /// </summary>
    public class NodeTextBox : NodeControl
    {
        public NodeTextBox()
        {
            this.Trimming = StringTrimming.EllipsisCharacter;
        }

        public bool IncrementalSearchEnabled { get; set; }

        public StringTrimming Trimming { get; set; }

        public HorizontalAlignment TextAlign { get; set; }

        public event EventHandler<DrawEventArgs> DrawText;

        internal string GetText(TreeNodeAdv node)
        {
            object value = this.DataPropertyName.Length == 0 ? node.Tag : this.GetValue(node);
            return value == null ? "" : value.ToString();
        }

        internal override int GetWidth(TreeNodeAdv node, Graphics g, int rowHeight)
        {
            return (int)Math.Ceiling(g.MeasureString(this.GetText(node), this.Parent.Font).Width) + 2;
        }

        internal override void Draw(TreeNodeAdv node, Graphics g, Rectangle bounds, Color textColor)
        {
            DrawEventArgs args = new DrawEventArgs(node, textColor);
            if (this.DrawText != null)
                this.DrawText(this, args);
            using (StringFormat format = new StringFormat(StringFormatFlags.NoWrap))
            using (Brush brush = new SolidBrush(args.TextColor))
            {
                format.Trimming = this.Trimming;
                format.LineAlignment = StringAlignment.Center;
                format.Alignment = this.TextAlign == HorizontalAlignment.Right ? StringAlignment.Far
                    : this.TextAlign == HorizontalAlignment.Center ? StringAlignment.Center : StringAlignment.Near;
                g.DrawString(this.GetText(node), this.Parent.Font, brush, new Rectangle(bounds.X, bounds.Y, Math.Max(0, bounds.Width - 2), bounds.Height), format);
            }
        }
    }
}
