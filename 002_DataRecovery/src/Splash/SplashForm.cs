using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using CommonLibrary.Classes;
using DataRecovery.Classes;
using DataRecovery.Properties;

namespace DataRecovery.Splash
{
    /// <summary>
    /// Start-up splash, shown modally from the MainForm constructor. Once it is on screen it loads
    /// the signatures, then builds the signature list and the wizard steps of the main form on the
    /// UI thread, and closes.
    /// </summary>
    public class SplashForm : Form
    {
        private MainForm mainForm;
        private Timer timer;
        private Label lblTitle;
        private Label lblDescription;
        private Label lblLoading;
        private Label lblCopyright;

        public SplashForm(MainForm mainForm)
        {
            this.mainForm = mainForm;
            InitializeComponent();

            BackgroundImage = Resources.BigSplash_PRO;
            Text = ProgrammInfo.Instance.Title;
            lblTitle.Text = ProgrammInfo.Instance.Title;
            lblDescription.Text = Strings.FORMLOADING_LBLDESCRIPTION;
            lblLoading.Text = Strings.FORMLOADING_LBLLOADING;
            lblCopyright.Text = string.Format(Strings.FORMLOADING_LBLCOPYRIGHT, ProgrammInfo.Instance.CreatedTime.Year, ProgrammInfo.Instance.Company);
            timer.Tick += new EventHandler(timer_Tick);
        }

        /// <summary>
        /// The work starts from a timer so the splash is painted before it.
        /// </summary>
        protected override void OnShown(EventArgs e)
        {
            base.OnShown(e);
            timer.Start();
        }

        /// <summary>
        /// The signatures are loaded with the "*.*" filter, so a fast scan keeps every extension,
        /// before CreateSignatureList and Init read them.
        /// </summary>
        private void timer_Tick(object sender, EventArgs e)
        {
            // The timer is stopped first so the work runs only once, even if the message box pumps
            // messages and another tick arrives.
            timer.Stop();
            try
            {
                // Splitting on ';' turns the single filter into a list with one entry.
                Signatures.LoadSignatures(new List<string>("*.*".Split(';')));
                mainForm.CreateSignatureList();
                mainForm.Init();
            }
            catch (Exception ex)
            {
                // The first failure skips the remaining calls, so the main form may be only partly
                // set up.
                MessageBox.Show(this, ex.Message, CommonLibrary.Strings.MESSAGE_TITLE_ERROR, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            // Close runs on both success and failure, which ends the modal ShowDialog call in the
            // caller.
            Close();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // The timer was created without a container, so it has to be disposed here.
                timer.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.timer = new Timer();
            this.lblTitle = new Label();
            this.lblDescription = new Label();
            this.lblLoading = new Label();
            this.lblCopyright = new Label();
            this.SuspendLayout();
            // 
            // timer
            // 
            this.timer.Interval = 100;
            // 
            // lblTitle
            // 
            this.lblTitle.BackColor = Color.Transparent;
            this.lblTitle.Font = new Font("Microsoft Sans Serif", 18F, FontStyle.Bold);
            this.lblTitle.Location = new Point(20, 20);
            this.lblTitle.Size = new Size(440, 40);
            // 
            // lblDescription
            // 
            this.lblDescription.BackColor = Color.Transparent;
            this.lblDescription.Location = new Point(20, 75);
            this.lblDescription.Size = new Size(440, 90);
            // 
            // lblLoading
            // 
            this.lblLoading.BackColor = Color.Transparent;
            this.lblLoading.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Bold);
            this.lblLoading.Location = new Point(20, 185);
            this.lblLoading.Size = new Size(440, 20);
            // 
            // lblCopyright
            // 
            this.lblCopyright.BackColor = Color.Transparent;
            this.lblCopyright.Location = new Point(20, 250);
            this.lblCopyright.Size = new Size(440, 20);
            // 
            // SplashForm
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = Color.White;
            this.BackgroundImageLayout = ImageLayout.Stretch;
            this.ClientSize = new Size(480, 280);
            this.Controls.Add(this.lblTitle);
            this.Controls.Add(this.lblDescription);
            this.Controls.Add(this.lblLoading);
            this.Controls.Add(this.lblCopyright);
            this.FormBorderStyle = FormBorderStyle.None;
            this.Name = "SplashForm";
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.ResumeLayout(false);
        }
    }
}
