/*
 * Shows an ITreeModel as a scrollable tree with optional columns, painted entirely in OnPaint.
 * TreeNodeAdv objects mirror the model: LoadChildren asks the model for the children of a node's
 * path and caches them under that node. UpdateRows flattens every expanded branch into the rows
 * list, and painting, hit testing, scrolling and keyboard moves all index into that list. firstRow
 * is the index of the top visible row, and UpdateScrollBar keeps it in range. Model events are
 * moved onto the UI thread; they reload the affected branch and restore expansion and selection by
 * matching Tag objects. Between BeginUpdate and EndUpdate, rows are not rebuilt.
 */
namespace CommonLibrary.Components.Explorer.Tree
{
    using System;
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.Drawing;
    using System.Windows.Forms;
    using CommonLibrary.Components.Explorer.Tree.NodeControls;

    /// <summary>
    /// Tree with columns over an ITreeModel, drawn with GDI+ only. The top-level nodes are the
    /// model's children of the empty path; other children are read when a node is first expanded
    /// (LoadOnDemand) or all at once when the model is set. Each row shows an expander (+/-) and
    /// the NodeControls, placed in their columns when UseColumns is on.
    /// </summary>
    public class TreeExplorer : Control
    {
        /// <summary>
        /// Horizontal step per level, and also the width of the expander cell. A level-0 node has
        /// its expander at the row's left edge and its controls start 16 pixels in.
        /// </summary>
        private const int Indent = 16;

        /// <summary>
        /// Visible nodes in display order. Row i is drawn (i - firstRow) * rowHeight below RowsTop,
        /// so every index here must match what is on screen.
        /// </summary>
        private readonly List<TreeNodeAdv> rows = new List<TreeNodeAdv>();
        /// <summary>
        /// A child control on the right edge whose Value mirrors firstRow.
        /// </summary>
        private readonly VScrollBar scrollBar = new VScrollBar();
        private readonly Collection<TreeColumn> columns;
        private readonly Collection<NodeControl> nodeControls;
        private ITreeModel model;
        /// <summary>
        /// Replaced on Clear and on a new Model, so TreeNodeAdv references held from before then
        /// point at a detached tree.
        /// </summary>
        private TreeNodeAdv root;
        private TreeNodeAdv selectedNode;
        private BorderStyle borderStyle;
        private bool useColumns;
        private int rowHeight = 16;
        private int firstRow;
        /// <summary>
        /// Nesting depth of BeginUpdate calls. UpdateRows does nothing while it is above zero.
        /// </summary>
        private int updateCount;
        /// <summary>
        /// Set while UpdateScrollBar writes Value, so the ValueChanged handler does not feed the
        /// value back into firstRow.
        /// </summary>
        private bool updatingScrollBar;
        /// <summary>
        /// Column being dragged by its header border, or null.
        /// </summary>
        private TreeColumn resizeColumn;
        /// <summary>
        /// Mouse X minus the column width at the press, so the width follows the pointer without
        /// jumping. A press at X 103 on a column 100 wide gives 3, and moving to 150 makes the
        /// width 147.
        /// </summary>
        private int resizeOffset;
        /// <summary>
        /// Letters typed so far for incremental search, and the time of the last one. Together they
        /// decide when a new search starts.
        /// </summary>
        private string searchText = "";
        private DateTime searchTime;

        public TreeExplorer()
        {
            // User painting with double buffering avoids flicker. ResizeRedraw repaints everything
            // after a resize, since row widths follow the client width. Selectable lets the
            // control take focus for keyboard use.
            this.SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.UserPaint
                | ControlStyles.ResizeRedraw | ControlStyles.Selectable, true);
            // Each inserted column gets this tree as Owner, so later Header or Width changes
            // repaint it, and rows are rebuilt. Only insertion runs this callback.
            this.columns = new OwnedCollection<TreeColumn>(delegate(TreeColumn c) { c.Owner = this; this.UpdateRows(); });
            // Node controls need Parent: NodeTextBox measures with its Font, and NodeCheckBox
            // invalidates it after a click.
            this.nodeControls = new OwnedCollection<NodeControl>(delegate(NodeControl c) { c.Parent = this; this.Invalidate(); });
            this.root = this.NewRoot();
            this.LineColor = SystemColors.ControlDark;
            this.DragDropMarkColor = Color.Black;
            this.scrollBar.Visible = false;
            // User scrolling moves firstRow. Changes made by UpdateScrollBar itself are skipped
            // through updatingScrollBar.
            this.scrollBar.ValueChanged += delegate
            {
                if (this.updatingScrollBar)
                    return;
                this.firstRow = this.scrollBar.Value;
                this.Invalidate();
            };
            this.Controls.Add(this.scrollBar);
        }

        public event EventHandler SelectionChanged;

        public event EventHandler<TreeExplorerEventArgs> Expanding;

        public event EventHandler<TreeExplorerEventArgs> Expanded;

        public BorderStyle BorderStyle
        {
            get { return this.borderStyle; }
            // The border width moves RowsArea and changes the page size, so rows and the scroll
            // bar are recalculated.
            set { this.borderStyle = value; this.UpdateRows(); }
        }

        public IToolTipProvider DefaultToolTipProvider { get; set; }

        public Color DragDropMarkColor { get; set; }

        public bool FullRowSelect { get; set; }

        public GridLineStyle GridLineStyle { get; set; }

        public Color LineColor { get; set; }

        /// <summary>
        /// When off, the whole tree is read from the model as soon as Model is set.
        /// </summary>
        public bool LoadOnDemand { get; set; }

        public int RowHeight
        {
            get { return this.rowHeight; }
            // Kept at 1 or more, because PageRows and GetNodeAt divide by it.
            set { this.rowHeight = Math.Max(value, 1); this.UpdateRows(); }
        }

        /// <summary>
        /// Kept for the designer, as is DefaultToolTipProvider: rows show no tool tips.
        /// </summary>
        public bool ShowNodeToolTips { get; set; }

        public bool UseColumns
        {
            get { return this.useColumns; }
            // UseColumns switches the header band on or off, which moves RowsTop.
            set { this.useColumns = value; this.UpdateRows(); }
        }

        public Collection<TreeColumn> Columns
        {
            get { return this.columns; }
        }

        public Collection<NodeControl> NodeControls
        {
            get { return this.nodeControls; }
        }

        /// <summary>
        /// Setting a model (or null) drops all rows and the selection and reads the top level anew.
        /// </summary>
        public ITreeModel Model
        {
            get { return this.model; }
            set
            {
                // The old model is unhooked so its events no longer reach this tree. Inserts,
                // removals and structure changes are all handled by reloading the branch at the
                // event's path.
                if (this.model != null)
                {
                    this.model.NodesChanged -= this.OnModelNodesChanged;
                    this.model.NodesInserted -= this.OnModelStructureChanged;
                    this.model.NodesRemoved -= this.OnModelStructureChanged;
                    this.model.StructureChanged -= this.OnModelStructureChanged;
                }
                this.model = value;
                if (this.model != null)
                {
                    this.model.NodesChanged += this.OnModelNodesChanged;
                    this.model.NodesInserted += this.OnModelStructureChanged;
                    this.model.NodesRemoved += this.OnModelStructureChanged;
                    this.model.StructureChanged += this.OnModelStructureChanged;
                }
                // Clear gives a fresh root. LoadChildren then reads the top level, or the whole
                // tree when LoadOnDemand is off, and UpdateRows flattens the result.
                this.Clear();
                this.LoadChildren(this.root);
                this.UpdateRows();
            }
        }

        /// <summary>
        /// Invisible node above the top level; its Children are the top-level rows.
        /// </summary>
        public TreeNodeAdv Root
        {
            get { return this.root; }
        }

        public TreeNodeAdv SelectedNode
        {
            get { return this.selectedNode; }
            set
            {
                // Assigning the node already selected raises no event. A new node is scrolled into
                // view when it is one of the rows.
                if (this.selectedNode == value)
                    return;
                this.selectedNode = value;
                if (value != null)
                    this.EnsureVisible(value);
                this.Invalidate();
                if (this.SelectionChanged != null)
                    this.SelectionChanged(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// Every node read so far, parents before children.
        /// </summary>
        public IEnumerable<TreeNodeAdv> AllNodes
        {
            // Depth-first, parents before children, over loaded nodes only. Children are pushed in
            // reverse so they are popped in their own order, for example A, A's children, then B.
            get
            {
                Stack<TreeNodeAdv> stack = new Stack<TreeNodeAdv>();
                for (int i = this.root.children.Count - 1; i >= 0; i--)
                    stack.Push(this.root.children[i]);
                while (stack.Count > 0)
                {
                    TreeNodeAdv node = stack.Pop();
                    yield return node;
                    for (int i = node.children.Count - 1; i >= 0; i--)
                        stack.Push(node.children[i]);
                }
            }
        }

        private int BorderWidth
        {
            // Pixels taken by the border on each side: 1 for FixedSingle, 2 for Fixed3D, 0
            // otherwise.
            get { return this.borderStyle == BorderStyle.FixedSingle ? 1 : this.borderStyle == BorderStyle.Fixed3D ? 2 : 0; }
        }

        private int HeaderHeight
        {
            // The header band is the font height plus 8 pixels of padding, and only exists with
            // columns on.
            get { return this.useColumns ? this.Font.Height + 8 : 0; }
        }

        private int RowsTop
        {
            get { return this.BorderWidth + this.HeaderHeight; }
        }

        private int PageRows
        {
            // Number of whole rows that fit, at least 1. A 200-pixel-high client with no border or
            // header and 16-pixel rows gives 12.
            get { return Math.Max(1, (this.ClientSize.Height - this.RowsTop - this.BorderWidth) / this.rowHeight); }
        }

        private Rectangle RowsArea
        {
            get
            {
                int b = this.BorderWidth;
                // The scroll bar's strip is excluded only while it is visible, so rows use the
                // full width otherwise.
                int right = this.ClientSize.Width - b - (this.scrollBar.Visible ? this.scrollBar.Width : 0);
                return new Rectangle(b, this.RowsTop, Math.Max(0, right - b), Math.Max(0, this.ClientSize.Height - this.RowsTop - b));
            }
        }

        public void BeginUpdate()
        {
            this.updateCount++;
        }

        public void EndUpdate()
        {
            // An EndUpdate without a matching BeginUpdate changes nothing. After two BeginUpdate
            // calls, only the second EndUpdate rebuilds the rows.
            if (this.updateCount > 0 && --this.updateCount == 0)
                this.UpdateRows();
        }

        /// <summary>
        /// Removes all rows and the selection; the model stays set.
        /// </summary>
        public void Clear()
        {
            // Resetting firstRow before clearing the selection keeps the new, empty view at its
            // top.
            this.root = this.NewRoot();
            this.firstRow = 0;
            this.SelectedNode = null;
            this.UpdateRows();
        }

        /// <summary>
        /// The node whose model objects match the path, reading children on the way; null when
        /// absent. The empty path gives Root.
        /// </summary>
        public TreeNodeAdv FindNode(TreePath path)
        {
            // Walks down tag by tag with object.Equals, loading any node not yet read, so the call
            // may query the model. The empty path returns the root.
            if (path == null)
                return null;
            TreeNodeAdv node = this.root;
            foreach (object tag in path.FullPath)
            {
                if (!node.IsLoaded)
                    this.LoadChildren(node);
                node = node.children.Find(delegate(TreeNodeAdv c) { return object.Equals(c.Tag, tag); });
                if (node == null)
                    return null;
            }
            return node;
        }

        /// <summary>
        /// Searches only nodes already loaded and returns the first match in AllNodes order.
        /// </summary>
        public TreeNodeAdv FindNodeByTag(object tag)
        {
            foreach (TreeNodeAdv node in this.AllNodes)
            {
                if (object.Equals(node.Tag, tag))
                    return node;
            }
            return null;
        }

        internal void SetExpanded(TreeNodeAdv node, bool expand)
        {
            // Expanding a leaf and repeating the current state are both ignored.
            if (node.IsExpanded == expand || expand && node.IsLeaf)
                return;
            if (!expand)
            {
                node.IsExpanded = false;
                // When the selection lies inside the branch being collapsed, the collapsed node
                // itself is selected, so the selection stays on a visible row.
                for (TreeNodeAdv n = this.selectedNode; n != null; n = n.Parent)
                {
                    if (n.Parent == node)
                        this.SelectedNode = node;
                }
                this.UpdateRows();
                return;
            }
            // Expanding is raised before the children are read, and Expanded after the rows are
            // rebuilt.
            if (this.Expanding != null)
                this.Expanding(this, new TreeExplorerEventArgs(node));
            if (!node.IsLoaded)
                this.LoadChildren(node);
            node.IsExpanded = true;
            this.UpdateRows();
            if (this.Expanded != null)
                this.Expanded(this, new TreeExplorerEventArgs(node));
        }

        /// <summary>
        /// The root counts as expanded and loaded, so AddRows always walks its children. Its Level
        /// of -1 makes the top-level nodes Level 0.
        /// </summary>
        private TreeNodeAdv NewRoot()
        {
            TreeNodeAdv node = new TreeNodeAdv(this, null, null);
            node.IsExpanded = true;
            node.IsLoaded = true;
            return node;
        }

        private void LoadChildren(TreeNodeAdv node)
        {
            // Old children are dropped first, so a reload replaces them. IsLoaded is set even
            // without a model, so the node is not read again on each expand.
            node.children.Clear();
            node.IsLoaded = true;
            if (this.model == null)
                return;
            foreach (object tag in this.model.GetChildren(node.Path))
            {
                TreeNodeAdv child = new TreeNodeAdv(this, node, tag);
                // Whether the child is a leaf is asked with the child's own path, which decides
                // whether it gets an expander.
                child.IsLeaf = this.model.IsLeaf(child.Path);
                node.children.Add(child);
                // With LoadOnDemand off, every non-leaf branch is read at once, depth first.
                if (!this.LoadOnDemand && !child.IsLeaf)
                    this.LoadChildren(child);
            }
        }

        private void OnModelNodesChanged(object sender, TreeModelEventArgs e)
        {
            // A change of node values only needs a repaint, because values are read while drawing.
            // Calls from other threads are sent to the UI thread with BeginInvoke.
            if (this.InvokeRequired)
                this.BeginInvoke(new EventHandler<TreeModelEventArgs>(this.OnModelNodesChanged), sender, e);
            else
                this.Invalidate();
        }

        /// <summary>
        /// Reads the children of the node at e.Path again, keeping the expanded nodes and the
        /// selection where their model objects are still present.
        /// </summary>
        private void OnModelStructureChanged(object sender, TreePathEventArgs e)
        {
            if (this.InvokeRequired)
            {
                this.BeginInvoke(new EventHandler<TreePathEventArgs>(this.OnModelStructureChanged), sender, e);
                return;
            }
            // FindNode may load branches on the way to the path. A path that is not present is
            // ignored.
            TreeNodeAdv node = this.FindNode(e.Path);
            if (node == null || this.model == null)
                return;
            // The root's leaf flag is never used, so it is only refreshed for real nodes.
            if (node != this.root)
                node.IsLeaf = this.model.IsLeaf(node.Path);
            // An unloaded node keeps no children; it is read when it is first expanded.
            if (node.IsLoaded)
            {
                // The old children are copied before LoadChildren clears the list, so their
                // expanded state can be carried over.
                List<TreeNodeAdv> old = new List<TreeNodeAdv>(node.children);
                this.LoadChildren(node);
                this.RestoreExpanded(node.children, old);
            }
            // Reselects by path among the new nodes, or clears the selection when the object is
            // gone. Reloaded nodes are new objects, so SelectionChanged fires even when the same
            // model object stays selected.
            if (this.selectedNode != null)
                this.SelectedNode = this.FindNode(this.selectedNode.Path);
            this.UpdateRows();
        }

        /// <summary>
        /// Pairs each fresh node with the old node holding an equal Tag. When the old one was
        /// expanded, the fresh one is loaded, expanded and handled the same way one level down.
        /// Nodes with no counterpart stay collapsed.
        /// </summary>
        private void RestoreExpanded(List<TreeNodeAdv> fresh, List<TreeNodeAdv> old)
        {
            foreach (TreeNodeAdv node in fresh)
            {
                TreeNodeAdv former = old.Find(delegate(TreeNodeAdv o) { return object.Equals(o.Tag, node.Tag); });
                if (former == null || !former.IsExpanded || node.IsLeaf)
                    continue;
                if (!node.IsLoaded)
                    this.LoadChildren(node);
                node.IsExpanded = true;
                this.RestoreExpanded(node.children, former.children);
            }
        }

        private void UpdateRows()
        {
            // Skipped while inside BeginUpdate. The outermost EndUpdate calls it again.
            if (this.updateCount > 0)
                return;
            this.rows.Clear();
            this.AddRows(this.root);
            this.UpdateScrollBar();
            this.Invalidate();
        }

        /// <summary>
        /// Pre-order walk that leaves out the children of collapsed nodes. This order is the
        /// on-screen order.
        /// </summary>
        private void AddRows(TreeNodeAdv node)
        {
            foreach (TreeNodeAdv child in node.children)
            {
                this.rows.Add(child);
                if (child.IsExpanded)
                    this.AddRows(child);
            }
        }

        private void UpdateScrollBar()
        {
            int page = this.PageRows;
            // Keeps a full page in view. With 30 rows and a page of 12, firstRow stays between 0
            // and 18; with fewer rows than a page it is 0.
            this.firstRow = Math.Max(0, Math.Min(this.firstRow, this.rows.Count - page));
            this.updatingScrollBar = true;
            int b = this.BorderWidth, width = SystemInformation.VerticalScrollBarWidth;
            this.scrollBar.Bounds = new Rectangle(this.ClientSize.Width - b - width, this.RowsTop, width, Math.Max(0, this.ClientSize.Height - this.RowsTop - b));
            // A WinForms scroll bar's highest reachable Value is Maximum - LargeChange + 1. For 30
            // rows and a page of 12 that is 29 - 12 + 1 = 18, the same limit firstRow is clamped
            // to above.
            this.scrollBar.Maximum = Math.Max(0, this.rows.Count - 1);
            this.scrollBar.LargeChange = page;
            this.scrollBar.SmallChange = 1;
            this.scrollBar.Value = Math.Min(this.firstRow, this.scrollBar.Maximum);
            // The bar is shown only when the rows overflow one page. Visibility changes the width
            // of RowsArea.
            this.scrollBar.Visible = this.rows.Count > page;
            this.updatingScrollBar = false;
        }

        /// <summary>
        /// Scrolls as little as possible: a row above the view becomes the top row, and one below
        /// becomes the bottom row. Nodes under a collapsed parent are not in rows and cause no
        /// scroll. With firstRow 0, a page of 12 and index 15, firstRow becomes 4.
        /// </summary>
        private void EnsureVisible(TreeNodeAdv node)
        {
            int index = this.rows.IndexOf(node);
            if (index < 0)
                return;
            if (index < this.firstRow)
                this.firstRow = index;
            else if (index >= this.firstRow + this.PageRows)
                this.firstRow = index - this.PageRows + 1;
            this.UpdateScrollBar();
        }

        private Rectangle GetRowBounds(int index)
        {
            Rectangle area = this.RowsArea;
            // Rows above firstRow get negative offsets and fall outside the clip.
            return new Rectangle(area.X, area.Y + (index - this.firstRow) * this.rowHeight, area.Width, this.rowHeight);
        }

        private TreeNodeAdv GetNodeAt(Point point, out Rectangle bounds)
        {
            bounds = Rectangle.Empty;
            if (!this.RowsArea.Contains(point))
                return null;
            // Row index from the Y offset below RowsTop. A point below the last row, or outside
            // the rows area, gives null with empty bounds.
            int index = this.firstRow + (point.Y - this.RowsTop) / this.rowHeight;
            if (index >= this.rows.Count)
                return null;
            bounds = this.GetRowBounds(index);
            return this.rows[index];
        }

        private bool HasExpander(TreeNodeAdv node)
        {
            // No expander for leaves, or for branches already read that turned out empty. An
            // unread branch shows one until it is expanded.
            return !node.IsLeaf && !(node.IsLoaded && node.children.Count == 0);
        }

        private Rectangle GetExpanderBounds(TreeNodeAdv node, Rectangle row)
        {
            // The expander cell is Indent wide and starts at Level * Indent, for example 32 pixels
            // in at level 2.
            return new Rectangle(row.X + node.Level * Indent, row.Y, Indent, row.Height);
        }

        /// <summary>
        /// Bounds of each node control in a row. In each column the controls follow one another
        /// after their LeftMargin; a text box that comes last takes the rest of its column.
        /// </summary>
        private List<KeyValuePair<NodeControl, Rectangle>> GetLayout(TreeNodeAdv node, Rectangle row, Graphics g)
        {
            List<KeyValuePair<NodeControl, Rectangle>> result = new List<KeyValuePair<NodeControl, Rectangle>>();
            // Controls begin one indent past the expander cell.
            int treeX = row.X + (node.Level + 1) * Indent;
            if (!this.useColumns || this.columns.Count == 0)
            {
                // Without columns, all controls share the row from the indent to the right edge.
                this.Place(node, row, g, treeX, row.Right, new List<NodeControl>(this.nodeControls), result);
                return result;
            }
            int x = row.X;
            for (int i = 0; i < this.columns.Count; i++)
            {
                TreeColumn column = this.columns[i];
                List<NodeControl> controls = new List<NodeControl>();
                foreach (NodeControl control in this.nodeControls)
                {
                    // Controls whose ParentColumn is null or not in Columns fall into the first
                    // column. Only the first column starts at the indent, so only it shows the
                    // tree's nesting.
                    if (control.ParentColumn == column || i == 0 && (control.ParentColumn == null || !this.columns.Contains(control.ParentColumn)))
                        controls.Add(control);
                }
                this.Place(node, row, g, i == 0 ? treeX : x, x + column.Width, controls, result);
                x += column.Width;
            }
            return result;
        }

        private void Place(TreeNodeAdv node, Rectangle row, Graphics g, int x, int right, List<NodeControl> controls, List<KeyValuePair<NodeControl, Rectangle>> result)
        {
            for (int i = 0; i < controls.Count; i++)
            {
                NodeControl control = controls[i];
                x += control.LeftMargin;
                // The last control, when it is a NodeTextBox, takes the rest of its column. Every
                // width is then cut to the space left, so nothing spills into the next column.
                // With the column's right edge at 200 and x at 150, a 16-pixel icon keeps 16 and a
                // final text box gets the remaining 34.
                int width = i == controls.Count - 1 && control is NodeTextBox ? right - x : control.GetWidth(node, g, row.Height);
                width = Math.Max(0, Math.Min(width, right - x));
                result.Add(new KeyValuePair<NodeControl, Rectangle>(control, new Rectangle(x, row.Y, width, row.Height)));
                x += width;
            }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            Graphics g = e.Graphics;
            Rectangle area = this.RowsArea;
            using (Brush back = new SolidBrush(this.BackColor))
                g.FillRectangle(back, this.ClientRectangle);
            using (Pen line = new Pen(this.LineColor))
            {
                // Clipping to the rows area keeps rows off the header, the border and the scroll
                // bar.
                g.SetClip(area);
                // One extra row is drawn so a partly visible row at the bottom is not left blank.
                int last = Math.Min(this.rows.Count, this.firstRow + this.PageRows + 1);
                for (int i = this.firstRow; i < last; i++)
                    this.DrawRow(g, this.rows[i], this.GetRowBounds(i), line);
                if (this.useColumns && (this.GridLineStyle & GridLineStyle.Vertical) != 0)
                {
                    int x = area.X;
                    foreach (TreeColumn column in this.columns)
                    {
                        x += column.Width;
                        // Each vertical grid line sits on the last pixel of its column.
                        g.DrawLine(line, x - 1, area.Top, x - 1, area.Bottom);
                    }
                }
                g.ResetClip();
            }
            // The header is drawn after the rows, and the border after both, so each lies on top.
            if (this.useColumns)
                this.DrawHeader(g);
            if (this.borderStyle == BorderStyle.FixedSingle)
                g.DrawRectangle(SystemPens.ControlDark, 0, 0, this.ClientSize.Width - 1, this.ClientSize.Height - 1);
            else if (this.borderStyle == BorderStyle.Fixed3D)
                ControlPaint.DrawBorder3D(g, this.ClientRectangle, Border3DStyle.Sunken);
            base.OnPaint(e);
        }

        private void DrawRow(Graphics g, TreeNodeAdv node, Rectangle row, Pen line)
        {
            List<KeyValuePair<NodeControl, Rectangle>> layout = this.GetLayout(node, row, g);
            Color textColor = this.ForeColor;
            // Without FullRowSelect, the highlight spans from the first control's left edge to the
            // last control's right edge. Without focus it uses the Control colour and the text
            // keeps ForeColor.
            if (node == this.selectedNode && layout.Count > 0)
            {
                Rectangle selection = row;
                if (!this.FullRowSelect)
                {
                    Rectangle lastBounds = layout[layout.Count - 1].Value;
                    selection = Rectangle.FromLTRB(layout[0].Value.Left, row.Top, lastBounds.Right, row.Bottom);
                }
                g.FillRectangle(this.Focused ? SystemBrushes.Highlight : SystemBrushes.Control, selection);
                if (this.Focused)
                    textColor = SystemColors.HighlightText;
            }
            if ((this.GridLineStyle & GridLineStyle.Horizontal) != 0)
                g.DrawLine(line, row.Left, row.Bottom - 1, row.Right, row.Bottom - 1);
            if (this.HasExpander(node))
            {
                Rectangle bounds = this.GetExpanderBounds(node, row);
                // A 9-pixel box centred in the cell: with Indent 16 and a 16-pixel row it starts 3
                // pixels in. The horizontal stroke is always drawn, and the vertical one only when
                // collapsed, making a plus.
                Rectangle box = new Rectangle(bounds.X + (bounds.Width - 9) / 2, bounds.Y + (bounds.Height - 9) / 2, 8, 8);
                g.FillRectangle(SystemBrushes.Window, box);
                g.DrawRectangle(SystemPens.ControlDark, box);
                g.DrawLine(SystemPens.WindowText, box.X + 2, box.Y + 4, box.X + 6, box.Y + 4);
                if (!node.IsExpanded)
                    g.DrawLine(SystemPens.WindowText, box.X + 4, box.Y + 2, box.X + 4, box.Y + 6);
            }
            Rectangle area = this.RowsArea;
            foreach (KeyValuePair<NodeControl, Rectangle> pair in layout)
            {
                // Zero-width controls have no room and are skipped. Each control is clipped to its
                // own bounds, so long text stops at the next control.
                if (pair.Value.Width == 0)
                    continue;
                g.SetClip(Rectangle.Intersect(pair.Value, area));
                pair.Key.Draw(node, g, pair.Value, textColor);
            }
            // Restores the rows-area clip that the rest of OnPaint relies on.
            g.SetClip(area);
        }

        private void DrawHeader(Graphics g)
        {
            int b = this.BorderWidth;
            // The header spans the full inner width, behind the scroll bar strip as well.
            Rectangle header = new Rectangle(b, b, this.ClientSize.Width - 2 * b, this.HeaderHeight);
            g.SetClip(header);
            g.FillRectangle(SystemBrushes.Control, header);
            using (StringFormat format = new StringFormat(StringFormatFlags.NoWrap))
            {
                format.LineAlignment = StringAlignment.Center;
                format.Trimming = StringTrimming.EllipsisCharacter;
                int x = b;
                foreach (TreeColumn column in this.columns)
                {
                    format.Alignment = column.TextAlign == HorizontalAlignment.Right ? StringAlignment.Far
                        : column.TextAlign == HorizontalAlignment.Center ? StringAlignment.Center : StringAlignment.Near;
                    // Captions sit 4 pixels inside each column side and are trimmed with an
                    // ellipsis when too long.
                    g.DrawString(column.Header, this.Font, SystemBrushes.ControlText, new Rectangle(x + 4, b, Math.Max(0, column.Width - 8), header.Height), format);
                    x += column.Width;
                    g.DrawLine(SystemPens.ControlDark, x - 1, header.Top + 3, x - 1, header.Bottom - 4);
                }
            }
            g.DrawLine(SystemPens.ControlDark, header.Left, header.Bottom - 1, header.Right, header.Bottom - 1);
            g.ResetClip();
        }

        private TreeColumn GetColumnBorderAt(Point point)
        {
            // A hit counts only in the header band, within 3 pixels of a column's right edge. The
            // first column that matches wins.
            if (!this.useColumns || point.Y < this.BorderWidth || point.Y >= this.RowsTop)
                return null;
            int x = this.BorderWidth;
            foreach (TreeColumn column in this.columns)
            {
                x += column.Width;
                if (Math.Abs(point.X - x) <= 3)
                    return column;
            }
            return null;
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            this.Focus();
            // A press on a column border starts a resize and skips row handling.
            this.resizeColumn = this.GetColumnBorderAt(e.Location);
            if (this.resizeColumn != null)
            {
                this.resizeOffset = e.X - this.resizeColumn.Width;
                return;
            }
            Rectangle row;
            TreeNodeAdv node = this.GetNodeAt(e.Location, out row);
            if (node == null)
                return;
            // A left click on the expander toggles the node without changing the selection.
            if (e.Button == MouseButtons.Left && this.HasExpander(node) && this.GetExpanderBounds(node, row).Contains(e.Location))
            {
                this.SetExpanded(node, !node.IsExpanded);
                return;
            }
            // Any button selects the row, but only a left click activates the control under the
            // pointer.
            this.SelectedNode = node;
            NodeControl control = e.Button == MouseButtons.Left ? this.GetControlAt(node, row, e.Location) : null;
            if (control != null)
                control.Click(node);
        }

        private NodeControl GetControlAt(TreeNodeAdv node, Rectangle row, Point point)
        {
            // The layout is rebuilt with a fresh Graphics, because text widths come from
            // measuring.
            using (Graphics g = this.CreateGraphics())
            {
                foreach (KeyValuePair<NodeControl, Rectangle> pair in this.GetLayout(node, row, g))
                {
                    if (pair.Value.Contains(point))
                        return pair.Key;
                }
            }
            return null;
        }

        /// <summary>
        /// A double click on a row (not on its expander or check box) expands or collapses it.
        /// </summary>
        protected override void OnMouseDoubleClick(MouseEventArgs e)
        {
            base.OnMouseDoubleClick(e);
            Rectangle row;
            TreeNodeAdv node = this.GetNodeAt(e.Location, out row);
            // Double clicks on the expander or a check box are left alone, since the mouse-down
            // already toggled them.
            if (node == null || e.Button != MouseButtons.Left || this.GetExpanderBounds(node, row).Contains(e.Location)
                || this.GetControlAt(node, row, e.Location) is NodeCheckBox)
                return;
            if (this.HasExpander(node))
                this.SetExpanded(node, !node.IsExpanded);
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            if (this.resizeColumn != null && e.Button == MouseButtons.Left)
            {
                // The width follows the pointer but never drops below MinColumnWidth. The Width
                // setter then repaints.
                this.resizeColumn.Width = Math.Max(this.resizeColumn.MinColumnWidth, e.X - this.resizeOffset);
                return;
            }
            // The split cursor shows where a press would start a resize.
            this.Cursor = this.GetColumnBorderAt(e.Location) != null ? Cursors.VSplit : Cursors.Default;
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);
            this.resizeColumn = null;
        }

        protected override void OnMouseWheel(MouseEventArgs e)
        {
            base.OnMouseWheel(e);
            // Three rows per 120-unit notch. Integer division makes smaller deltas move nothing; a
            // Delta of -240 moves down 6 rows. UpdateScrollBar then clamps the result.
            this.firstRow -= e.Delta / 120 * 3;
            this.UpdateScrollBar();
            this.Invalidate();
        }

        protected override bool IsInputKey(Keys keyData)
        {
            // Without this, the form would use the arrows and page keys to move focus, and
            // OnKeyDown would not see them.
            switch (keyData & Keys.KeyCode)
            {
                case Keys.Up:
                case Keys.Down:
                case Keys.Left:
                case Keys.Right:
                case Keys.Home:
                case Keys.End:
                case Keys.PageUp:
                case Keys.PageDown:
                    return true;
            }
            return base.IsInputKey(keyData);
        }

        /// <summary>
        /// Arrows, Home, End and the page keys move the selection; Left and Right collapse and
        /// expand; Space clicks the first check box of the selected row.
        /// </summary>
        protected override void OnKeyDown(KeyEventArgs e)
        {
            base.OnKeyDown(e);
            TreeNodeAdv node = this.selectedNode;
            // With no selection the index is -1, so Down selects the first row and Up clamps to
            // it.
            int index = node == null ? -1 : this.rows.IndexOf(node);
            switch (e.KeyCode)
            {
                case Keys.Up: index--; break;
                case Keys.Down: index++; break;
                case Keys.PageUp: index -= this.PageRows; break;
                case Keys.PageDown: index += this.PageRows; break;
                case Keys.Home: index = 0; break;
                case Keys.End: index = this.rows.Count - 1; break;
                // Left collapses an expanded node, otherwise it moves to the parent. Top-level
                // nodes stay put, since their parent is the root.
                case Keys.Left:
                    if (node != null && node.IsExpanded)
                        this.SetExpanded(node, false);
                    else if (node != null && node.Parent != this.root)
                        this.SelectedNode = node.Parent;
                    return;
                // Right expands a collapsed branch, and on an already expanded node it moves to
                // the first child.
                case Keys.Right:
                    if (node != null && this.HasExpander(node) && !node.IsExpanded)
                        this.SetExpanded(node, true);
                    else if (node != null && node.IsExpanded && node.children.Count > 0)
                        this.SelectedNode = node.children[0];
                    return;
                case Keys.Space:
                    // Only the first NodeCheckBox in NodeControls is clicked.
                    foreach (NodeControl control in this.nodeControls)
                    {
                        if (node != null && control is NodeCheckBox)
                        {
                            control.Click(node);
                            break;
                        }
                    }
                    return;
                default:
                    return;
            }
            if (this.rows.Count > 0)
                this.SelectedNode = this.rows[Math.Max(0, Math.Min(this.rows.Count - 1, index))];
            e.Handled = true;
        }

        /// <summary>
        /// Typed characters come to OnKeyPress instead of pressing the buttons they are mnemonics of.
        /// </summary>
        protected override bool IsInputChar(char charCode)
        {
            // Printable characters count as input, so they reach OnKeyPress.
            return !char.IsControl(charCode) || base.IsInputChar(charCode);
        }

        /// <summary>
        /// Letters typed within a second of each other select the next row whose text starts with
        /// them, read through the first NodeTextBox with IncrementalSearchEnabled.
        /// </summary>
        protected override void OnKeyPress(KeyPressEventArgs e)
        {
            base.OnKeyPress(e);
            NodeTextBox textBox = null;
            foreach (NodeControl control in this.nodeControls)
            {
                // The first text box with search enabled is used; later ones are ignored.
                if (textBox == null && control is NodeTextBox && ((NodeTextBox)control).IncrementalSearchEnabled)
                    textBox = (NodeTextBox)control;
            }
            if (textBox == null || this.rows.Count == 0 || char.IsControl(e.KeyChar))
                return;
            // A pause of more than a second starts a new search.
            if ((DateTime.Now - this.searchTime).TotalSeconds > 1)
                this.searchText = "";
            // A leading space starts no search, leaving Space to the check box handling in
            // OnKeyDown.
            if (e.KeyChar == ' ' && this.searchText.Length == 0)
                return;
            this.searchTime = DateTime.Now;
            this.searchText += e.KeyChar;
            // The first letter searches from the row after the selection, while longer prefixes
            // include the selected row, so it stays selected while it still matches. Indexes wrap:
            // with 5 rows and row 3 selected, the first letter checks rows 4, 0, 1, 2 and 3.
            int start = Math.Max(0, this.rows.IndexOf(this.selectedNode)) + (this.searchText.Length == 1 ? 1 : 0);
            for (int i = 0; i < this.rows.Count; i++)
            {
                TreeNodeAdv node = this.rows[(start + i) % this.rows.Count];
                if (textBox.GetText(node).StartsWith(this.searchText, StringComparison.CurrentCultureIgnoreCase))
                {
                    this.SelectedNode = node;
                    break;
                }
            }
            e.Handled = true;
        }

        protected override void OnGotFocus(EventArgs e)
        {
            base.OnGotFocus(e);
            // The selection colour depends on focus, so gaining or losing focus repaints.
            this.Invalidate();
        }

        protected override void OnLostFocus(EventArgs e)
        {
            base.OnLostFocus(e);
            this.Invalidate();
        }

        protected override void OnResize(EventArgs e)
        {
            base.OnResize(e);
            // A new height changes the page size and the scroll bar's place.
            this.UpdateScrollBar();
        }

        protected override void OnFontChanged(EventArgs e)
        {
            base.OnFontChanged(e);
            // The font sets the header height and the text widths.
            this.UpdateRows();
        }

        /// <summary>
        /// Runs the attach callback after each Add or Insert. Replacing by index or removing an
        /// item runs no callback.
        /// </summary>
        private class OwnedCollection<T> : Collection<T>
        {
            private readonly Action<T> attach;

            public OwnedCollection(Action<T> attach)
            {
                this.attach = attach;
            }

            protected override void InsertItem(int index, T item)
            {
                base.InsertItem(index, item);
                this.attach(item);
            }
        }
    }
}
