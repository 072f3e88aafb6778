/*
 * Settings page for the deep-scan mode: a pair of radio buttons over the shared FullScanSectors
 * flag, where true scans every sector and false every cluster. Load checks the button that matches
 * the stored flag. Each CheckedChanged handler writes the flag into the shared settings object at
 * once, and Save writes those settings to storage.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using CommonLibrary.BaseClasses;
using CommonLibrary.Components.Settings;
using DataRecovery.Properties;

namespace DataRecovery
{
    public class ucFullsScanSettings : BaseSettingsControl, IBaseSettingsControl
    {
        private IContainer components = null;
        private Label lblRb2Des;
        private Label lblRb1Des;
        private RadioButton rbEveryClaster;
        private RadioButton rbEverySector;

        /// <summary>
        /// Designer texts are replaced by localised strings. RB1 and its description go with the
        /// sector button, RB2 with the cluster button, matching the label placed under each button.
        /// </summary>
        public ucFullsScanSettings()
        {
            InitializeComponent();
            FormTitle = Strings.STEPRAWFILES_SETTINGS_TITLEDES;
            Title = FormTitle;
            Ico = Resources.RawRecovery;
            Index = 2;

            rbEverySector.Text = Strings.STEPRAWFILES_SETTINGS_RB1;
            rbEveryClaster.Text = Strings.STEPRAWFILES_SETTINGS_RB2;
            lblRb1Des.Text = Strings.STEPRAWFILES_SETTINGS_RB1DES;
            lblRb2Des.Text = Strings.STEPRAWFILES_SETTINGS_RB2DES;

            // The handlers are attached here, so the Checked changes made in Load fire them too
            // and write the same value back.
            rbEveryClaster.CheckedChanged += RbEveryClaster_CheckedChanged;
            rbEverySector.CheckedChanged += RbEverySector_CheckedChanged;
        }

        public override void Load()
        {
            if (!BaseSettings<Settings>.GetSettings().FullScanSectors)
            {
                rbEveryClaster.Checked = true;
            }
            else
            {
                rbEverySector.Checked = true;
            }
            
            base.Load();
        }

        /// <summary>
        /// The buttons write the value at once; OK stores it.
        /// </summary>
        public override void Save()
        {
            BaseSettings<Settings>.GetSettings().Save();
            base.Save();
        }

        /// <summary>
        /// Both handlers fire when the selection switches, and they agree. Choosing sector sets
        /// true here, and the cluster button turning off sets true again in its own handler.
        /// </summary>
        private void RbEverySector_CheckedChanged(object sender, EventArgs e)
        {
            if (rbEverySector.Checked)
            {
                BaseSettings<Settings>.GetSettings().FullScanSectors = true;
            }
            else
            {
                BaseSettings<Settings>.GetSettings().FullScanSectors = false;
            }
        }

        private void RbEveryClaster_CheckedChanged(object sender, EventArgs e)
        {
           if (rbEveryClaster.Checked)
            {
                BaseSettings<Settings>.GetSettings().FullScanSectors = false;
            }
            else
            {
                BaseSettings<Settings>.GetSettings().FullScanSectors = true;
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(ucFullsScanSettings));
            this.lblRb2Des = new Label();
            this.lblRb1Des = new Label();
            this.rbEveryClaster = new RadioButton();
            this.rbEverySector = new RadioButton();
            this.SuspendLayout();
            // 
            // lblRb2Des
            // 
            this.lblRb2Des.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.lblRb2Des.Location = new Point(123, 92);
            this.lblRb2Des.Name = "lblRb2Des";
            this.lblRb2Des.Size = new Size(744, 59);
            this.lblRb2Des.TabIndex = 7;
            this.lblRb2Des.Text = resources.GetString("lblRb2Des.Text");
            // 
            // lblRb1Des
            // 
            this.lblRb1Des.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.lblRb1Des.Location = new Point(123, 174);
            this.lblRb1Des.Name = "lblRb1Des";
            this.lblRb1Des.Size = new Size(744, 59);
            this.lblRb1Des.TabIndex = 5;
            this.lblRb1Des.Text = "Is suitable for any disks. Finds 100% of known files, but works slowly as looks for signatures of files in each sector.";
            // 
            // rbEveryClaster
            // 
            this.rbEveryClaster.AutoSize = true;
            this.rbEveryClaster.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.rbEveryClaster.Location = new Point(103, 72);
            this.rbEveryClaster.Name = "rbEveryClaster";
            this.rbEveryClaster.Size = new Size(240, 17);
            this.rbEveryClaster.TabIndex = 4;
            this.rbEveryClaster.TabStop = true;
            this.rbEveryClaster.Text = "To scan each cluster (Recommended)";
            this.rbEveryClaster.UseVisualStyleBackColor = true;
            // 
            // rbEverySector
            // 
            this.rbEverySector.AutoSize = true;
            this.rbEverySector.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.rbEverySector.Location = new Point(103, 154);
            this.rbEverySector.Name = "rbEverySector";
            this.rbEverySector.Size = new Size(269, 17);
            this.rbEverySector.TabIndex = 6;
            this.rbEverySector.TabStop = true;
            this.rbEverySector.Text = "To check each sector for existence of files";
            this.rbEverySector.UseVisualStyleBackColor = true;
            // 
            // ucFullsScanSettings
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.lblRb2Des);
            this.Controls.Add(this.lblRb1Des);
            this.Controls.Add(this.rbEveryClaster);
            this.Controls.Add(this.rbEverySector);
            this.Name = "ucFullsScanSettings";
            this.Size = new Size(894, 394);
            this.Controls.SetChildIndex(this.rbEverySector, 0);
            this.Controls.SetChildIndex(this.rbEveryClaster, 0);
            this.Controls.SetChildIndex(this.lblRb1Des, 0);
            this.Controls.SetChildIndex(this.lblRb2Des, 0);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
