using System;
using CommonLibrary.BaseClasses;
using CommonLibrary.Components.Steps;

namespace DataRecovery.Steps
{
    /// <summary>
    /// Scan type: the fast scan of the file system (default), or the deep scan of every cluster or
    /// every sector. MainForm routes by rbFastScan; the deep-scan choice is stored in
    /// Settings.FullScanSectors, as the settings page ucFullsScanSettings does.
    /// </summary>
    public partial class StepScanVariantsSettings : ucStep
    {
        public StepScanVariantsSettings()
        {
            InitializeComponent();

            rbFastScan.Text = Strings.STEPRAWFILES_SETTINGS_RB0;
            lblRb0Des.Text = Strings.STEPRAWFILES_SETTINGS_RB0DES;
            rbEverySector.Text = Strings.STEPRAWFILES_SETTINGS_RB1;
            lblRb1Des.Text = Strings.STEPRAWFILES_SETTINGS_RB1DES;
            rbEveryClaster.Text = Strings.STEPRAWFILES_SETTINGS_RB2;
            lblRb2Des.Text = Strings.STEPRAWFILES_SETTINGS_RB2DES;

            rbFastScan.Checked = true;
            rbEveryClaster.CheckedChanged += new EventHandler(rbDeepScan_CheckedChanged);
            rbEverySector.CheckedChanged += new EventHandler(rbDeepScan_CheckedChanged);
        }

        /// <summary>
        /// Only a checked deep-scan button writes the setting, so choosing the fast scan keeps the
        /// last deep-scan choice.
        /// </summary>
        private void rbDeepScan_CheckedChanged(object sender, EventArgs e)
        {
            if (rbEveryClaster.Checked || rbEverySector.Checked)
            {
                BaseSettings<Settings>.GetSettings().FullScanSectors = rbEverySector.Checked;
                BaseSettings<Settings>.GetSettings().Save();
            }
        }

        public override void ShowStep()
        {
            GetWizard().wizardControl.btnBack.Enabled = true;
            GetWizard().wizardControl.btnNext.Enabled = true;
            base.ShowStep();
        }
    }
}
