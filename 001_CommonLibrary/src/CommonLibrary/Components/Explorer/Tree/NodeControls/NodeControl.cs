namespace CommonLibrary.Components.Explorer.Tree.NodeControls
{
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Reflection;

    /// <summary>
    /// Draws one value of a row. The value is the property named DataPropertyName of the model
    /// object in the row's Tag, read by reflection. With columns on, the control sits in its
    /// ParentColumn (the first column when null); otherwise all controls share one line.
    /// </summary>
    [ToolboxItem(false)]
    public abstract class NodeControl : Component
    {
        private string dataPropertyName = "";

        public string DataPropertyName
        {
            get { return this.dataPropertyName; }
            set { this.dataPropertyName = value ?? ""; }
        }

        /// <summary>
        /// Gap in pixels before the control.
        /// </summary>
        public int LeftMargin { get; set; }

        public TreeColumn ParentColumn { get; set; }

        internal TreeExplorer Parent { get; set; }

        /// <summary>
        /// Null when the tag is null or has no readable property of that name.
        /// </summary>
        protected object GetValue(TreeNodeAdv node)
        {
            PropertyInfo property = this.GetProperty(node);
            return property != null && property.CanRead ? property.GetValue(node.Tag, null) : null;
        }

        protected void SetValue(TreeNodeAdv node, object value)
        {
            PropertyInfo property = this.GetProperty(node);
            if (property != null && property.CanWrite)
                property.SetValue(node.Tag, value, null);
        }

        private PropertyInfo GetProperty(TreeNodeAdv node)
        {
            if (node == null || node.Tag == null || this.dataPropertyName.Length == 0)
                return null;
            return node.Tag.GetType().GetProperty(this.dataPropertyName);
        }

        internal abstract int GetWidth(TreeNodeAdv node, Graphics g, int rowHeight);

        internal abstract void Draw(TreeNodeAdv node, Graphics g, Rectangle bounds, Color textColor);

        /// <summary>
        /// A left click inside the control's bounds, or Space on the selected row.
        /// </summary>
        internal virtual void Click(TreeNodeAdv node)
        {
        }
    }

    public class DrawEventArgs : EventArgs
    {
        public DrawEventArgs(TreeNodeAdv node, Color textColor)
        {
            this.Node = node;
            this.TextColor = textColor;
        }

        public TreeNodeAdv Node { get; private set; }

        public Color TextColor { get; set; }
    }
}
