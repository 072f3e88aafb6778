/*
 * Paints a nested map of one physical disk. The disk box holds one box per partition, and each
 * partition holds one box per logical drive, with widths roughly in proportion to size. Setting
 * SelectedElement finds the disk above the chosen drive, stores it as Root and repaints; OnPaint
 * then draws Root, or a prompt box when none is chosen. Each Draw method writes its layout into
 * the Drive's Rectangle, and the next level reads its parent's Rectangle, so levels must be drawn
 * top-down. The selected drive is drawn with the active pen, brush and white text.
 */
namespace DataRecovery.Components.DriveMap
{
    using DataRecovery;
    using DataRecovery.Classes;
    using DataRecovery.Properties;
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Drawing.Drawing2D;
    using System.Windows.Forms;

    public class ucDriveMap : UserControl
    {
        private PhysicalDrive Root;
        /// <summary>
        /// Gap between the control edge and the disk box; it is zero, so the disk box fills the
        /// control.
        /// </summary>
        private int root_padding;
        /// <summary>
        /// Inset of partition boxes inside the disk box; it also sets the vertical offset of
        /// logical boxes.
        /// </summary>
        private int part_padding = 4;
        /// <summary>
        /// Horizontal gap and height inset for logical drive boxes inside a partition.
        /// </summary>
        private int disk_padding = 4;
        private Pen borderPen = new Pen(System.Drawing.Color.Silver);
        /// <summary>
        /// Tiled textures: the inactive fill and the used-space fill, with active counterparts
        /// further down.
        /// </summary>
        private System.Drawing.Brush backgroundBrush = new TextureBrush(Resources.deactive_bg, WrapMode.Tile);
        private System.Drawing.Brush backgroundDataBrush = new TextureBrush(Resources.data_bg, WrapMode.Tile);
        private Pen borderActivePen = new Pen(System.Drawing.Color.Gray);
        private System.Drawing.Brush backgroundActiveBrush = new TextureBrush(Resources.widget_bg, WrapMode.Tile);
        private System.Drawing.Brush backgroundActiveDataBrush = new TextureBrush(Resources.data_bg, WrapMode.Tile);
        private System.Drawing.Font textFont = new System.Drawing.Font(SystemFonts.DefaultFont.FontFamily, 8f);
        /// <summary>
        /// Changed while painting: reset to ControlText for each box and switched to White for the
        /// selected one.
        /// </summary>
        private System.Drawing.Brush textFontBrush = SystemBrushes.ControlText;
        private System.Drawing.StringFormat textFontFormat = new System.Drawing.StringFormat { Alignment = StringAlignment.Center, LineAlignment = StringAlignment.Center };
        /// <summary>
        /// Drive that the Draw methods highlight; it is set only through SelectedElement, which
        /// also sets Root.
        /// </summary>
        private Drive selectedElement;
        private IContainer components = null;

        public ucDriveMap()
        {
            this.InitializeComponent();
            // Painting to an off-screen buffer avoids flicker on repaint.
            base.DoubleBuffered = true;
        }

        /// <summary>
        /// Fallback when no disk is chosen: an empty box with the prompt text centred.
        /// </summary>
        public void DrawComputer(Graphics g)
        {
            Pen p = this.borderPen;
            System.Drawing.Brush brush = this.backgroundBrush;
            // Width and height lose one pixel because DrawRectangle outlines one pixel past the
            // given size. Math.Max keeps both at least 1 when the control is tiny.
            System.Drawing.Rectangle rect = new System.Drawing.Rectangle(this.root_padding, this.root_padding, Math.Max(1, (int) ((base.Width - 1) - (2 * this.root_padding))), Math.Max(1, (int) ((base.Height - 1) - (2 * this.root_padding))));
            g.FillRectangle(brush, rect);
            g.DrawRectangle(p, rect);
            g.DrawString(Strings.DRIVEMAP_SELECT, this.textFont, this.textFontBrush, rect, this.textFontFormat);
        }

        /// <summary>
        /// Needs at least one logical drive, because the count is a divisor. It reads
        /// part.Rectangle, so DrawPartition must place the partition first. It uses the same width
        /// scheme as DrawPartition and adds a used-space bar.
        /// </summary>
        public void DrawLogical(PartitionDrive part, Graphics g)
        {
            int width = Math.Max(1, Math.Min(50, (((Drive) part).Rectangle.Width - (part.GetLogicalDrives().Count * this.disk_padding)) / part.GetLogicalDrives().Count));
            int num2 = 0;
            foreach (LogicalDrive drive in part.GetLogicalDrives())
            {
                int num3 = Math.Max(width, ((int) ((((double) ((Drive) part).Rectangle.Width) / ((double) ((Drive) part).Size)) * ((Drive) drive).Size)) + this.disk_padding);
                if (num3 <= width)
                {
                    num2 += num3;
                }
            }
            int num4 = ((Drive) part).Rectangle.Width - num2;
            int x = ((Drive) part).Rectangle.X + this.disk_padding;
            foreach (LogicalDrive drive2 in part.GetLogicalDrives())
            {
                this.textFontBrush = SystemBrushes.ControlText;
                int num5 = Math.Max(width, ((int) ((((double) ((Drive) part).Rectangle.Width) / ((double) ((Drive) part).Size)) * ((Drive) drive2).Size)) - this.disk_padding);
                if (num5 > width)
                {
                    num5 = Math.Max(width, ((int) ((((double) num4) / ((double) ((Drive) part).Size)) * ((Drive) drive2).Size)) - this.disk_padding);
                }
                Pen p = this.borderPen;
                System.Drawing.Brush brush = this.backgroundBrush;
                if (drive2 == this.selectedElement)
                {
                    p = this.borderActivePen;
                    brush = this.backgroundActiveBrush;
                    this.textFontBrush = System.Drawing.Brushes.White;
                }
                ((Drive) drive2).Rectangle = new System.Drawing.Rectangle(x, ((Drive) part).Rectangle.Y + this.part_padding, Math.Max(1, num5 - this.disk_padding), Math.Max(1, (int) ((((Drive) part).Rectangle.Height - (this.disk_padding * 2)))));
                g.FillRectangle(brush, ((Drive) drive2).Rectangle);
                // Used space, which the bar scales to the box width. For example, a 200-pixel box
                // for 100 GB with 25 GB free gives 150 - 2 = 148, drawn 147 wide from the left
                // edge.
                long num7 = (long) (((Drive) drive2).Size - drive2.FreeSpace);
                int num8 = Math.Max(1, ((int) ((((double) ((Drive) drive2).Rectangle.Width) / ((double) ((Drive) drive2).Size)) * num7)) - 2);
                System.Drawing.Rectangle rect = new System.Drawing.Rectangle(((Drive) drive2).Rectangle.X, ((Drive) drive2).Rectangle.Y, Math.Max(1, num8 - 1),Math.Max(1, ((Drive) drive2).Rectangle.Height));
                g.FillRectangle(this.backgroundDataBrush, rect);
                g.DrawRectangle(p, ((Drive) drive2).Rectangle);
                g.DrawString(string.Format("{0} ({1})", ((Drive) drive2).Caption, global::Utils.SizeToStr(new long?((long) ((Drive) drive2).Size), 0)), this.textFont, this.textFontBrush, ((Drive) drive2).Rectangle, this.textFontFormat);
                x += num5;
            }
        }

        /// <summary>
        /// Splits the disk box across partitions. width is the minimum box, at most 50 pixels. The
        /// first pass reserves that minimum for each partition too small to reach it, and num4 is
        /// the width left for larger partitions to share by size. For example, a 1000-pixel box on
        /// a 100 GB disk with 1 and 99 GB partitions gives width 50, num4 950 and slots 50 and 936,
        /// drawn 46 and 932 wide.
        /// </summary>
        public void DrawPartition(PhysicalDrive root, Graphics g)
        {
            int width = Math.Max(1, Math.Min(50, (((Drive) root).Rectangle.Width - (root.GetPartitionDrives().Count * this.part_padding)) / root.GetPartitionDrives().Count));
            int num2 = 0;
            foreach (PartitionDrive drive in root.GetPartitionDrives())
            {
                int num3 = Math.Max(width, ((int) ((((double) ((Drive) root).Rectangle.Width) / ((double) ((Drive) root).Size)) * ((Drive) drive).Size)) + this.part_padding);
                if (num3 <= width)
                {
                    num2 += num3;
                }
            }
            int num4 = ((Drive) root).Rectangle.Width - num2;
            int x = ((Drive) root).Rectangle.X + this.part_padding;
            foreach (PartitionDrive drive2 in root.GetPartitionDrives())
            {
                this.textFontBrush = SystemBrushes.ControlText;
                int num5 = Math.Max(width, ((int) ((((double) ((Drive) root).Rectangle.Width) / ((double) ((Drive) root).Size)) * ((Drive) drive2).Size)) - this.part_padding);
                if (num5 > width)
                {
                    num5 = Math.Max(width, ((int) ((((double) num4) / ((double) ((Drive) root).Size)) * ((Drive) drive2).Size)) - this.part_padding);
                }
                Pen p = this.borderPen;
                System.Drawing.Brush brush = this.backgroundBrush;
                if (drive2 == this.selectedElement)
                {
                    p = this.borderActivePen;
                    brush = this.backgroundActiveBrush;
                    this.textFontBrush = System.Drawing.Brushes.White;
                }
                ((Drive) drive2).Rectangle = new System.Drawing.Rectangle(x, ((Drive) root).Rectangle.Y + this.part_padding, Math.Max(1, num5 - this.part_padding), Math.Max(1, (int) ((((Drive) root).Rectangle.Height - (this.part_padding * 2)))));
                g.FillRectangle(brush, ((Drive) drive2).Rectangle);
                g.DrawRectangle(p, ((Drive) drive2).Rectangle);
                // A partition without logical drives shows only its size; otherwise the logical
                // boxes are drawn over it.
                if (drive2.GetLogicalDrives().Count == 0)
                {
                    g.DrawString(string.Format("{0}", global::Utils.SizeToStr(new long?((long) ((Drive) drive2).Size), 0)), this.textFont, this.textFontBrush, ((Drive) drive2).Rectangle, this.textFontFormat);
                }
                else
                {
                    this.DrawLogical(drive2, g);
                }
                x += num5;
            }
        }

        /// <summary>
        /// Lays the disk box over the client area and goes on to partitions only when there are
        /// some, so DrawPartition never divides by a zero count.
        /// </summary>
        public void DrawRoot(PhysicalDrive root, Graphics g)
        {
            this.textFontBrush = SystemBrushes.ControlText;
            Pen p = this.borderPen;
            System.Drawing.Brush brush = this.backgroundBrush;
            // Compares the Root field, not the root argument; OnPaint passes Root, so both are the
            // same there.
            if (this.Root == this.selectedElement)
            {
                p = this.borderActivePen;
                brush = this.backgroundActiveBrush;
                this.textFontBrush = System.Drawing.Brushes.White;
            }
            ((Drive) root).Rectangle = new System.Drawing.Rectangle(this.root_padding, this.root_padding, Math.Max(1, (int) ((base.Width - 1) - (2 * this.root_padding))), Math.Max(1, (int) ((base.Height - 1) - (2 * this.root_padding))));
            g.FillRectangle(brush, ((Drive) root).Rectangle);
            g.DrawRectangle(p, ((Drive) root).Rectangle);
            if (root.GetPartitionDrives().Count == 0)
            {
                g.DrawString(string.Format("{0}, {1}", ((Drive) root).Caption, global::Utils.SizeToStr(new long?((long) ((Drive) root).Size), 0)), this.textFont, this.textFontBrush, ((Drive) root).Rectangle, this.textFontFormat);
            }
            else
            {
                this.DrawPartition(root, g);
            }
        }

        /// <summary>
        /// Any drawing exception is swallowed, leaving whatever was already painted, and
        /// base.OnPaint still runs.
        /// </summary>
        protected override void OnPaint(PaintEventArgs e)
        {
            try
            {
                if (this.Root != null)
                {
                    this.DrawRoot(this.Root, e.Graphics);
                }
                else
                {
                    this.DrawComputer(e.Graphics);
                }
            }
            catch
            {
            }
            base.OnPaint(e);
        }

        private void InitializeComponent()
        {
            this.components = new Container();
            this.AutoScaleMode = AutoScaleMode.Font;
        }

        /// <summary>
        /// Disposes the pens, brushes, font and format this control created. textFontBrush is left
        /// alone because it only ever holds a shared system brush.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            if (disposing)
            {
                this.borderPen.Dispose();
                this.borderActivePen.Dispose();
                this.backgroundBrush.Dispose();
                this.backgroundDataBrush.Dispose();
                this.backgroundActiveBrush.Dispose();
                this.backgroundActiveDataBrush.Dispose();
                this.textFont.Dispose();
                this.textFontFormat.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Setting walks up to the physical disk: a logical drive's grandparent, a partition's
        /// parent, or the disk itself. Any other Drive type leaves Root as it was, and null clears
        /// it. Every set repaints.
        /// </summary>
        public Drive SelectedElement
        {
            get
            {
                return this.selectedElement;
            }
            set
            {
                this.selectedElement = value;
                if (this.selectedElement != null)
                {
                    if (this.selectedElement is LogicalDrive)
                    {
                        this.Root = this.selectedElement.Parent.Parent as PhysicalDrive;
                    }
                    else if (this.selectedElement is PartitionDrive)
                    {
                        this.Root = this.selectedElement.Parent as PhysicalDrive;
                    }
                    else if (this.selectedElement is PhysicalDrive)
                    {
                        this.Root = this.selectedElement as PhysicalDrive;
                    }
                }
                else
                {
                    this.Root = null;
                }
                base.Invalidate();
            }
        }
    }
}
