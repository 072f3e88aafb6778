/*
 * Paints the wizard header by hand in OnPaint from fields that the public properties set. Each
 * setter stores its value and calls Invalidate, so the change shows on the next paint, and
 * ResizeRedraw repaints on every size change. A paint lays down the background colour, the
 * optional tile, the icon, the bold title and its description, then the bottom line. The icon's
 * place decides how far right the text may run.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace CommonLibrary.Components.Wizard
{
    /// <summary>
    /// Header of the wizard: the step title, its description below, the step icon and a line
    /// along the bottom edge.
    /// </summary>
    public class ucWizardHorizontalSplash : UserControl
    {
        private string title;
        private string titleDescription;
        private Image stepIcon;
        /// <summary>
        /// Point.Empty doubles as "no position set", so a position of exactly (0,0) also falls back
        /// to the right edge.
        /// </summary>
        private Point stepIconPosition = Point.Empty;
        private Color backgroundColor = Color.White;
        private Image backgroundImage;
        private Color textColor = SystemColors.ControlText;
        private Color borderBottomColor = SystemColors.ControlDark;

        public ucWizardHorizontalSplash()
        {
            DoubleBuffered = true;
            TabStop = false;
            Height = 64;
            // Icon place and text widths depend on Width and Height, so the whole control must
            // repaint on resize, not just the newly exposed strip.
            SetStyle(ControlStyles.ResizeRedraw, true);
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            Graphics g = e.Graphics;
            using (SolidBrush brush = new SolidBrush(backgroundColor))
            {
                g.FillRectangle(brush, ClientRectangle);
            }
            if (backgroundImage != null)
            {
                using (TextureBrush brush = new TextureBrush(backgroundImage))
                {
                    g.FillRectangle(brush, ClientRectangle);
                }
            }

            // Without a set position the icon sits at the right edge, centred vertically.
            int textRight = Width - 10;
            if (stepIcon != null)
            {
                Point position = stepIconPosition;
                if (position == Point.Empty)
                {
                    // Example: width 500, height 64 and a 48x48 icon give (442, 8); Math.Max keeps
                    // Y at 0 when the icon is taller than the header.
                    position = new Point(Width - stepIcon.Width - 10, Math.Max(0, (Height - stepIcon.Height) / 2));
                }
                g.DrawImage(stepIcon, position.X, position.Y, stepIcon.Width, stepIcon.Height);
                // The text stops 5 pixels left of the icon, e.g. an icon at 442 gives textRight
                // 437; an icon at X 20 or less leaves the text its full width up to Width - 10.
                if (position.X > 20) textRight = position.X - 5;
            }

            using (Font titleFont = new Font(Font, FontStyle.Bold))
            using (SolidBrush textBrush = new SolidBrush(textColor))
            {
                // Width of the title box starting at x = 15; kept at least 1 so a narrow control
                // never yields an empty or negative rectangle.
                int width = Math.Max(1, textRight - 15);
                if (!string.IsNullOrEmpty(title))
                {
                    g.DrawString(title, titleFont, textBrush, new RectangleF(15, 10, width, titleFont.Height + 2));
                }
                if (!string.IsNullOrEmpty(titleDescription))
                {
                    // Starts just below the title box (10 + title height + 2); indented 10 pixels
                    // and 10 narrower, so its right edge lines up with the title's at 15 + width.
                    int top = 12 + titleFont.Height;
                    g.DrawString(titleDescription, Font, textBrush, new RectangleF(25, top, Math.Max(1, width - 10), Math.Max(1, Height - top - 2)));
                }
            }

            using (Pen pen = new Pen(borderBottomColor))
            {
                // Drawn on the last pixel row, after the text, so the line stays visible.
                g.DrawLine(pen, 0, Height - 1, Width, Height - 1);
            }
            base.OnPaint(e);
        }

        public string Title
        {
            get { return title; }
            set { title = value; Invalidate(); }
        }

        public string TitleDescription
        {
            get { return titleDescription; }
            set { titleDescription = value; Invalidate(); }
        }

        public Image StepIcon
        {
            get { return stepIcon; }
            set { stepIcon = value; Invalidate(); }
        }

        /// <summary>
        /// Top-left corner of the icon; Point.Empty places it at the right edge.
        /// </summary>
        public Point StepIconPosition
        {
            get { return stepIconPosition; }
            set { stepIconPosition = value; Invalidate(); }
        }

        public Color BackgroundColor
        {
            get { return backgroundColor; }
            set { backgroundColor = value; Invalidate(); }
        }

        /// <summary>
        /// Tiled over the background colour.
        /// </summary>
        public Image _BackgroundImage
        {
            get { return backgroundImage; }
            set { backgroundImage = value; Invalidate(); }
        }

        public Color TextColor
        {
            get { return textColor; }
            set { textColor = value; Invalidate(); }
        }

        public Color BorderBottomColor
        {
            get { return borderBottomColor; }
            set { borderBottomColor = value; Invalidate(); }
        }
    }
}
