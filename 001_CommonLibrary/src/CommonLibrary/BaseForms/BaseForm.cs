/*
 * Base window that restores and saves its size, position and maximized state through
 * BaseFormSettings keyed by the form's Name, and asks for confirmation before closing. The shared
 * CommonSettings instance switches both behaviours. OnLoad calls _Load before base.OnLoad, so the
 * saved geometry is applied before Load handlers run. OnClosed calls _Save after the window has
 * closed.
 */
namespace CommonLibrary.BaseForms
{
    using CommonLibrary;
    using CommonLibrary.Classes;
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;

    public class BaseForm : Form
    {
        private BaseFormSettings settings { get; set; }
        private ApplicationContext context { get; set; }

        private string CloseConfirmationTitle = Strings.MESSAGE_TITLE_CONFIRMATION;
        private string CloseConfirmationText = Strings.MESSAGE_APPCLOSE;

        public BaseForm(bool showSplash = true)
        {
        }

        /// <summary>
        /// Passing false for setSize keeps the designed size and restores only the position and the
        /// state.
        /// </summary>
        public void _Load(bool setSize = true)
        {
            if (CommonSettings.GetSettings().FormSavePositionSize)
            {
                // Each form uses a registry subkey named after its Name, so two forms with the
                // same Name share one saved layout.
                BaseFormSettings settings = new BaseFormSettings(Name);

                Screen myScreen = Screen.FromControl(this);

                int maxX = 0;
                int maxY = 0;

                // maxX and maxY are the sums of all screens' widths and heights, a rough bound of
                // the desktop; e.g. two 1920x1080 monitors give 3840 and 2160.
                foreach (var item in Screen.AllScreens)
                {
                    maxY += item.Bounds.Height;
                    maxX += item.Bounds.Width;
                }

                // Width and height are clipped to the working area of the screen the form is on.
                if (settings.FormWidth > myScreen.WorkingArea.Width)
                    settings.FormWidth = myScreen.WorkingArea.Width;
                if (settings.FormHeight > myScreen.WorkingArea.Height)
                    settings.FormHeight = myScreen.WorkingArea.Height;

                // A position beyond the summed bounds is pulled back by one working-area width or
                // height.
                if (settings.FormX > maxX)
                    settings.FormX -= myScreen.WorkingArea.Width;
                if (settings.FormY > maxY)
                    settings.FormY -= myScreen.WorkingArea.Height;

                if (setSize) Size = new Size(settings.FormWidth, settings.FormHeight);
                if (setSize) MinimumSize = new Size(settings.FormMinWidth, settings.FormMinHeight);

                // Negative coordinates, including the -1 defaults, become 0, which below counts as
                // never saved.
                if (settings.FormX < 0) settings.FormX = 0;
                if (settings.FormY < 0) settings.FormY = 0;

                StartPosition = FormStartPosition.Manual;
                if (!DesignMode)
                {
                    // A form saved exactly at (0,0) is also centred, because that pair cannot be
                    // told apart from the default.
                    if (settings.FormX == 0 && settings.FormY == 0)
                    {
                        this.CenterToScreen();
                    }
                    else
                    {
                        Location = new Point(settings.FormX, settings.FormY);
                    }
                }

                // Only 2 restores maximized. Any other stored state opens normal, so a form closed
                // while minimized reopens normal.
                switch (settings.FormState)
                {
                    case 2: WindowState = FormWindowState.Maximized; break;
                    default: WindowState = FormWindowState.Normal; break;
                }
            }
            else
            {
                CenterToScreen();
            }

            Activate();
        }

        public void _Save()
        {
            if (CommonSettings.GetSettings().FormSavePositionSize)
            {
                BaseFormSettings settings = new BaseFormSettings(this.Name);

                // Bounds are recorded only in the normal state, so a maximized or minimized form
                // keeps the normal bounds saved earlier and restores to them.
                switch (WindowState)
                {
                    case FormWindowState.Normal:
                        settings.FormState = 0;
                        settings.FormX = Location.X;
                        settings.FormY = Location.Y;

                        settings.FormWidth = Size.Width;
                        settings.FormHeight = Size.Height;
                        break;
                    case FormWindowState.Minimized: settings.FormState = 0; break;
                    case FormWindowState.Maximized: settings.FormState = 2; break;
                }
                settings.Save();
            }
        }

        protected override void OnClosing(CancelEventArgs e)
        {
       
            if (CommonSettings.GetSettings().FormCloseConfirmation)

                if (MessageBox.Show(this, CloseConfirmationText, CloseConfirmationTitle, MessageBoxButtons.OKCancel) != DialogResult.OK)
                {
                    // A cancelled close never reaches OnClosed, so no layout is saved.
                    e.Cancel = true;
                }
            
            base.OnClosing(e);
        }

        protected override void OnClosed(EventArgs e)
        {
            _Save();
            base.OnClosed(e);
        }

        protected override void OnLoad(EventArgs e)
        {
            _Load();
            base.OnLoad(e);

        }

        protected override void OnLocationChanged(EventArgs e)
        {
            Invalidate();
            base.OnLocationChanged(e);
        }

        #region Component Designer generated code
        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // BaseForm
            // 
            this.ClientSize = new System.Drawing.Size(284, 262);
            this.Name = "BaseForm";
            this.ResumeLayout(false);
        }
        #endregion
    }
}
