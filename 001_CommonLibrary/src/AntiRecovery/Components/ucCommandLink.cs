using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Text;
using System.Windows.Forms;

namespace AntiRecovery.Components
{
    /// <summary>
    /// A command-link style button that draws a larger action text with an optional image, and a
    /// smaller explanation text below it.
    /// </summary>
    public class ucCommandLink : ButtonBase
    {
        #region Variables

        /// <summary>
        /// The action text of the ucCommandLink.
        /// This is the primary text in the larger font.
        /// </summary>
        private string actionText;

        /// <summary>
        /// should be the font of the action text
        /// </summary>
        private Font actionTextFont;

        /// <summary>
        /// The action image of the ucCommandLink.
        /// This is the image drawn to the left of the action text.
        /// </summary>
        private Image actionImage;

        /// <summary>
        /// Disabled version of the action image
        /// </summary>
        private Image actionImageDisabled;

        /// <summary>
        /// The explanation text of the ucCommandLink.
        /// This is the secondary text drawn underneath the action text.
        /// </summary>
        private string explanationText;

        /// <summary>
        /// should be the font of the explanation text
        /// </summary>
        private Font explanationTextFont;

        /// <summary>
        /// color of the text color is focused
        /// </summary>
        private Color focusedTextColor;

        /// <summary>
        /// color of the text when the mouse enters the control
        /// </summary>
        private Color enterTextColor;

        /// <summary>
        /// color of the text when the mouse leaves the control
        /// </summary>
        private Color leaveTextColor;

        /// <summary>
        /// flagn if the control have focus
        /// </summary>
        private bool thisFocus;

        /// <summary>
        /// flag if the control lost focus
        /// </summary>
        private bool lostFocus;

        /// <summary>
        /// Mouse state y variable
        /// </summary>
        private int y;

        #endregion

        /// <summary>
        /// Constructor
        /// </summary>
        public ucCommandLink() {
            actionText = "Action text";
            explanationText = "Explanation text";
            thisFocus = false;
            lostFocus = false;
            enterTextColor = Color.FromArgb(0, 0, 255);
            focusedTextColor = SystemColors.ControlText;
            leaveTextColor = SystemColors.ControlText;
            y = 0;
            InitializeComponent();
            // Must run after InitializeComponent, so the fonts derive from the control's Font at
            // that point. Example: a 8.25pt base font gives a 10.3125pt action font.
            actionTextFont = new Font(Font.FontFamily, Font.Size * 1.25f, Font.Style);
            // The explanation font is shared with the control Font, not copied.
            explanationTextFont = Font;
        }

        /// <summary>
        /// Double buffering avoids flicker because every paint redraws the whole client area.
        /// </summary>
        private void InitializeComponent()
        {
            AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            TabStop = true;
            DoubleBuffered = true;
            Name = "CommandLink";
            PerformLayout();
        }

        /// <summary>
        /// Method for Draw control
        /// </summary>
        /// <param name="g">Graphics object</param>
        /// <returns>Size</returns>
        private Size MeasureAndDraw(Graphics g)
        {
            Rectangle imageRectangle;
            int explanationLeft;
            int explanationTop;
            int actionWidth;
            int explanationWidth;
            // 0 means normal and 1 means hover; hover needs both the cursor inside the screen
            // bounds and the entered flag y set to 1.
            int mouseState = 0;

            Pen borderPen = new Pen(BackColor, 1);
            Brush BackGradBrush = new LinearGradientBrush(ClientRectangle, SystemColors.ControlLightLight, SystemColors.Control, LinearGradientMode.Vertical);
            Brush fillBrush = new SolidBrush(BackColor);
            Color textColor;
            if (thisFocus)
                textColor = focusedTextColor;
            else
                textColor = leaveTextColor;

            Brush textBrush = new SolidBrush(textColor);

            Brush textpgdown = new SolidBrush(enterTextColor);

            //Fill the background to make TransparentKey option
            g.FillRectangle(fillBrush, ClientRectangle);
            g.PixelOffsetMode = PixelOffsetMode.Half;
            g.CompositingMode = CompositingMode.SourceOver;
            g.InterpolationMode = InterpolationMode.Bilinear;

            #region Mouse state

            Rectangle r = RectangleToScreen(ClientRectangle);
            // The +1 makes the left and top edges inclusive, while the right and bottom edges stay
            // exclusive.
            if (Control.MousePosition.X + 1 > r.X)
            {
                if (Control.MousePosition.X < r.X + Width)
                {
                    if (Control.MousePosition.Y + 1 > r.Y)
                    {
                        if (Control.MousePosition.Y < r.Y + Height)
                        {
                            if (y == 1)
                                mouseState = 1;  //Mouse over
                            else
                                mouseState = 0;  //Mouse up
                        }
                        else
                            mouseState = 0;  //Mouse up
                    }
                    else
                        mouseState = 0;  //Mouse up
                }
                else
                    mouseState = 0;  //Mouse up
            }
            else
                mouseState = 0;  //Mouse up

            #endregion

            using (GraphicsPath borderOuterPath = new GraphicsPath())
            {
                // The outline is inset by 2 at the top left and by 1 at the bottom right, with 2-3
                // pixel corner cuts, so it draws a beveled rectangle.
                int top = ClientRectangle.Top + 2;
                int left = ClientRectangle.Left + 2;
                // These values are used as right and bottom coordinates, not sizes. Example: a
                // width of 200 puts the right edge at x=199.
                int width = ClientRectangle.Width - 1;
                int height = ClientRectangle.Height - 1;

                borderOuterPath.AddLine(left + 1, top, width - 2, top);
                borderOuterPath.AddLine(width - 2, top, width, top + 2);
                borderOuterPath.AddLine(width, top + 2, width, height - 3);
                borderOuterPath.AddLine(width, height - 3, width - 3, height);
                borderOuterPath.AddLine(width - 3, height, left + 2, height);
                borderOuterPath.AddLine(left + 2, height, left, height - 2);
				borderOuterPath.AddLine(left, height - 2, left, top + 1);
                borderOuterPath.AddLine(left, top + 1, left + 1, top);
                
                switch (mouseState)
                {
                    case 0:
                        g.FillPath(fillBrush, borderOuterPath);
                        break;
                    case 1:
                        borderPen.Color = Color.Gray;
                        g.FillPath(BackGradBrush, borderOuterPath);
                        break;
                    default:
                        g.FillPath(fillBrush, borderOuterPath);
                        break;
                }

                //If Focused, close the broder
                if (Focused)
                    thisFocus = true;

                // The LostFocus property can hide the highlight even while thisFocus is set.
                if (thisFocus && !lostFocus)
                {
                    g.FillPath(SystemBrushes.ControlLight, borderOuterPath);
                    borderPen.Color = SystemColors.ControlDarkDark;
                }
                if (Focused)
                    borderPen.Color = SystemColors.ControlDarkDark;
                g.DrawPath(borderPen, borderOuterPath);

            }

            if (actionImage == null)
            {
                //If there is no image draw the text where the image would have been.
                imageRectangle = new Rectangle(0, 8, 0, 0);
            }
            else
            {
                // Paint the image to the left of the action text but inside the border.
                imageRectangle = new Rectangle(9, 8, actionImage.Width, actionImage.Height);
                Rectangle imageSource = new Rectangle(0, 0, actionImage.Width, actionImage.Height);
                // The disabled image is always present whenever an action image is set, because
                // the ActionImage setter creates both together.
                Image drawImage = Enabled ? actionImage : actionImageDisabled;
                
                // The image is drawn 2 pixels lower, but the text is aligned to the unshifted top
                // of 8.
                imageRectangle.Y += 2;
                g.DrawImage(drawImage, imageRectangle, imageSource, GraphicsUnit.Pixel);
                imageRectangle.Y -= 2;
            }

            // Do the actionText measure and position
            explanationLeft = imageRectangle.Right + 8;
            explanationTop = imageRectangle.Top;
            // The 9-pixel right margin matches the image's left inset. A very narrow control can
            // make this width zero or negative.
            actionWidth = ClientSize.Width - explanationLeft - 9;
            var actionSize = g.MeasureString(actionText, actionTextFont, actionWidth);
            var actionRectangle = new Rectangle(explanationLeft, explanationTop, actionWidth, (int)Math.Ceiling(actionSize.Height));

            // Do the explanationText measure and position
            explanationLeft = explanationLeft;
            // The explanation starts 3 pixels below the measured, rounded-up action text height.
            explanationTop = actionRectangle.Bottom + 3;
            explanationWidth = actionWidth;
            var explanationSize = g.MeasureString(explanationText, explanationTextFont, explanationWidth);
            var explanationRectangle = new Rectangle(explanationLeft, explanationTop, explanationWidth, (int)Math.Ceiling(explanationSize.Height));

            // Draw the text
            if (Enabled)
            {
                if (mouseState == 1)
                {
                    g.DrawString(actionText, actionTextFont, textpgdown, actionRectangle);
                    g.DrawString(explanationText, explanationTextFont, textpgdown, explanationRectangle);
                }
                else
                {
                    g.DrawString(actionText, actionTextFont, textBrush, actionRectangle);
                    g.DrawString(explanationText, explanationTextFont, textBrush, explanationRectangle);
                }
            }
            else
            {
                // Disabled text ignores the hover and focus colours.
                ControlPaint.DrawStringDisabled(g, actionText, actionTextFont, SystemColors.Window, actionRectangle, null);
                ControlPaint.DrawStringDisabled(g, explanationText, explanationTextFont, SystemColors.Window, explanationRectangle, null);
            }

            //Free space
            if (textBrush != null)
            {
                textBrush.Dispose();
                textBrush = null;
            }
            if (textpgdown != null)
            {
                textpgdown.Dispose();
                textpgdown = null;
            }
            borderPen.Dispose();
            BackGradBrush.Dispose();
            fillBrush.Dispose();

            // The returned size is always the current client size; the text measurement does not
            // change it.
            return ClientRectangle.Size;

        }

        /// <summary>
        /// OnEnabledChancged event
        /// </summary>
        /// <param name="e">EventArgs</param>
        protected override void OnEnabledChanged(EventArgs e)
        {
            //This is to properly repaint whenever the Enabled state changes.
            Update();
            // Update only processes paint that is already pending and does not invalidate on its
            // own.
            base.OnEnabledChanged(e);
        }

        /// <summary>
        /// OnGotFocus event
        /// </summary>
        protected override void OnGotFocus(EventArgs e)
        {
            // Clears the focus flag on every sibling of this type, this one included, so the flag
            // is false again after the loop. A missing Parent throws.
            thisFocus = true;
            Control panel = Parent;
            for (int i = 0; i < panel.Controls.Count; i++)
            {
                if (
                    panel.Controls[i].GetType() == this.GetType()
                )
                {
                    ucCommandLink BP = (ucCommandLink)panel.Controls[i];
                    BP.thisFocus = false;
                    BP.Refresh();
                }
            }
            base.OnGotFocus(e);
        }

        /// <summary>
        /// OnLostFocus event
        /// </summary>
        /// <param name="e">EventArgs</param>
        protected override void OnLostFocus(EventArgs e)
        {
            Control panel = Parent;
            for (int i = 0; i < panel.Controls.Count; i++)
            {
                if (
                    panel.Controls[i].Focused && panel.Controls[i].GetType() == this.GetType()
                )
                {
                    // Focus is cleared only if another sibling of this type has taken focus;
                    // moving focus elsewhere keeps the highlight.
                    thisFocus = false;
                    break;
                }
            }
            base.OnLostFocus(e);
        }

        /// <summary>
        /// OnMouseClick event
        /// </summary>
        /// <param name="e">MouseEventArgs</param>
        protected override void OnMouseClick(MouseEventArgs e)
        {
            // Unlike OnGotFocus, this skips itself, so the clicked control keeps its flag while
            // its siblings are cleared.
            thisFocus = true;
            Control panel = Parent;
            for (int i = 0; i < panel.Controls.Count; i++)
            {
                if (
                    thisFocus && panel.Controls[i].GetType() == this.GetType() && panel.Controls[i] != this
                )
                {
                    ucCommandLink BP = (ucCommandLink)panel.Controls[i];
                    BP.thisFocus = false;
                    BP.Refresh();
                }
            }
            base.OnMouseClick(e);
        }

        protected override void OnMouseEnter(EventArgs eventargs)
        {
            // Nothing invalidates the control here, so the hover look shows only on the next
            // repaint.
            y = 1;
            base.OnMouseEnter(eventargs);
        }

        protected override void OnMouseLeave(EventArgs eventargs)
        {
            y = 0;
            base.OnMouseLeave(eventargs);
        }

        /// <summary>
        /// OnPaint event
        /// </summary>
        protected override void OnPaint(PaintEventArgs eg)
        {
            // The base paint is not called, so all drawing, including the focus look, comes from
            // MeasureAndDraw.
            MeasureAndDraw(eg.Graphics);
        }

        #region Properties

        /// <summary>
        /// Get or set action image object
        /// </summary>
        public Image ActionImage
        {
            get { return this.actionImage; }
            set
            {
                // The old images are disposed, so an image that is shared elsewhere must not be
                // passed in. Setting the same instance again keeps it and only renews its greyed copy.
                if (this.actionImage != null)
                {
                    this.actionImageDisabled.Dispose();
                    this.actionImageDisabled = null;
                    if (this.actionImage != value)
                        this.actionImage.Dispose();
                    this.actionImage = null;
                }
                if (value != null)
                {
                    this.actionImage = value;
                    // A greyed copy is made once per assignment and used when the control is
                    // disabled.
                    this.actionImageDisabled = ToolStripRenderer.CreateDisabledImage(this.actionImage);
                }
                this.PerformLayout();
                this.Invalidate(true);
            }
        }

        /// <summary>
        /// Get or set action text
        /// </summary>
        public string ActionText
        {
            get { return this.actionText; }
            set
            {
                if (this.actionText != value)
                {
                    this.actionText = value;
                    // Also sets Text, so accessibility and mnemonic handling see the same string.
                    this.Text = value;
                    this.PerformLayout();
                    this.Invalidate(true);
                }
            }
        }

        /// <summary>
        /// Get or set action text font
        /// </summary>
        public Font ActionTextFont
        {
            get { return this.actionTextFont; }
            set
            {
                this.actionTextFont = value;
                // The Graphics object created here is never used and is disposed at once; only the
                // Refresh call redraws the control.
                CreateGraphics().Dispose();
                Refresh();
            }
        }

        /// <summary>
        /// Get or set AutoSize flag
        /// </summary>
        [Browsable(true)]
        [EditorBrowsable(EditorBrowsableState.Always)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public override bool AutoSize
        {
            get { return base.AutoSize; }
            set { base.AutoSize = value; }
        }

        /// <summary>
        /// Get or set enter text color
        /// </summary>
        public Color EnterTextColor
        {
            get { return enterTextColor; }
            set { enterTextColor = value; Refresh(); }
        }

        /// <summary>
        /// Get or set explanation text
        /// </summary>
        public string ExplanationText
        {
            get { return this.explanationText; }
            set
            {
                if (this.explanationText != value)
                {
                    this.explanationText = value;
                    this.PerformLayout();
                    this.Invalidate(true);
                }
            }
        }

        /// <summary>
        /// Get or set explanation text font
        /// </summary>
        public Font ExplanationTextFont
        {
            get { return this.explanationTextFont; }
            set
            {
                // The font is not copied or disposed, so the caller keeps ownership.
                this.explanationTextFont = value;
                CreateGraphics().Dispose();
                Refresh();
            }
        }

        /// <summary>
        /// Get or set lost focus flag
        /// </summary>
        public bool LostFocus
        {
            get { return lostFocus; }
            set { lostFocus = value; Refresh(); }
        }

        /// <summary>
        /// Get or set lost text color
        /// </summary>
        public Color LostTextColor
        {
            get { return leaveTextColor; }
            set { leaveTextColor = value; Refresh(); }
        }

        /// <summary>
        /// Get or set focused flag
        /// </summary>
        public bool ThisFocus
        {
            get { return thisFocus; }
            set { thisFocus = value; Refresh(); }
        }
        #endregion
    }
}
