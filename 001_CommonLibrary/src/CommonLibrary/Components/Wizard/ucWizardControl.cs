using System;
using System.Drawing;
using System.Windows.Forms;

namespace CommonLibrary.Components.Wizard
{
    /// <summary>
    /// Bottom bar of the wizard with the Back, Next and Close buttons. ucWizard handles Back and
    /// Next; Close closes the form that holds the bar.
    /// </summary>
    public class ucWizardControl : UserControl
    {
        private const int buttonSpacing = 6;
        private const int buttonMargin = 12;

        public Button btnBack;
        public Button btnNext;
        public Button btnClose;

        private Color _borderTopColorLight = SystemColors.ControlLightLight;
        private Color _borderTopColorDark = SystemColors.ControlDark;
        private Image _backgroundImage;
        private Color _lnkColor = SystemColors.HotTrack;

        public ucWizardControl()
        {
            DoubleBuffered = true;
            TabStop = false;
            Height = 48;

            btnBack = CreateButton(Strings.BUTTON_BACK);
            btnNext = CreateButton(Strings.BUTTON_NEXT);
            btnClose = CreateButton(Strings.BUTTON_CLOSE);
            btnClose.Click += new EventHandler(btnClose_Click);

            Controls.Add(btnBack);
            Controls.Add(btnNext);
            Controls.Add(btnClose);
            ArrangeButtons();
        }

        private Button CreateButton(string text)
        {
            Button button = new Button();
            button.Text = text;
            button.Size = new Size(85, 25);
            button.UseVisualStyleBackColor = true;
            button.Anchor = AnchorStyles.Right | AnchorStyles.Bottom;
            return button;
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            Form form = FindForm();
            if (form != null)
            {
                form.Close();
            }
        }

        /// <summary>
        /// Lines the buttons up from the right edge: Back, Next, a gap, then Close.
        /// </summary>
        private void ArrangeButtons()
        {
            if (btnClose == null) return;
            int top = (Height - btnClose.Height) / 2 + 1;
            btnClose.Location = new Point(Width - buttonMargin - btnClose.Width, top);
            btnNext.Location = new Point(btnClose.Left - 2 * buttonSpacing - btnNext.Width, top);
            btnBack.Location = new Point(btnNext.Left - buttonSpacing - btnBack.Width, top);
        }

        protected override void OnResize(EventArgs e)
        {
            base.OnResize(e);
            ArrangeButtons();
            Invalidate();
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            if (_backgroundImage != null)
            {
                using (TextureBrush brush = new TextureBrush(_backgroundImage))
                {
                    e.Graphics.FillRectangle(brush, ClientRectangle);
                }
            }
            // Two lines along the top edge separate the bar from the step area.
            using (Pen dark = new Pen(_borderTopColorDark))
            using (Pen light = new Pen(_borderTopColorLight))
            {
                e.Graphics.DrawLine(dark, 0, 0, Width, 0);
                e.Graphics.DrawLine(light, 0, 1, Width, 1);
            }
            base.OnPaint(e);
        }

        public Color borderTopColorLight
        {
            get { return _borderTopColorLight; }
            set { _borderTopColorLight = value; Invalidate(); }
        }

        public Color borderTopColorDark
        {
            get { return _borderTopColorDark; }
            set { _borderTopColorDark = value; Invalidate(); }
        }

        /// <summary>
        /// Tiled over the bar behind the buttons.
        /// </summary>
        public Image _BackgroundImage
        {
            get { return _backgroundImage; }
            set { _backgroundImage = value; Invalidate(); }
        }

        /// <summary>
        /// Colour for link labels placed on the bar; applied to those present and to ones added
        /// later.
        /// </summary>
        public Color lnkColor
        {
            get { return _lnkColor; }
            set
            {
                _lnkColor = value;
                foreach (Control control in Controls)
                {
                    if (control is LinkLabel) (control as LinkLabel).LinkColor = value;
                }
            }
        }

        protected override void OnControlAdded(ControlEventArgs e)
        {
            if (e.Control is LinkLabel) (e.Control as LinkLabel).LinkColor = _lnkColor;
            base.OnControlAdded(e);
        }
    }
}
