/*
 * Shows a wizard step where the user picks one of three damaged-copy presets and can adjust its
 * retry count and pause. The constructor builds the presets, fills the combo box and restores the
 * saved selection. Selecting an item writes its index back to the shared settings and loads that
 * preset's values into the two spinners. GetPreset then merges the spinner values with the chosen
 * preset's name and skip-block count into a new preset for the caller.
 */
#region

using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using CommonLibrary.Components.Steps;
using DataRecovery.Classes;

#endregion


namespace DataRecovery.Steps
{
    /// <summary>
    ///     CopyingSettings Step
    /// </summary>
    public class StepCopyDamagedSettings : ucStep
    {
        #region Налаштування попереднього встановлення

        /// <summary>
        /// The order in which these are added to the combo box sets their saved indices: 0 is
        /// quality, 1 is optimized and 2 is fast.
        /// </summary>
        private readonly CopyDamagedPreset presetFast;
        private readonly CopyDamagedPreset presetOptimized;
        private readonly CopyDamagedPreset presetQuality;

        #endregion

        #region Controls

        private IContainer components;
        private ComboBox cbPreset;
        private NumericUpDown nudRetryCount;
        private NumericUpDown nudPause;
        private Label lblRetryCount;
        private Label lblPause;
        private Label lblAdjust;

        #endregion

        #region КОНСТРУКТОРИ and DISPOSE та Налаштування попереднього встановлення

        public StepCopyDamagedSettings()
        {
            presetQuality = new CopyDamagedPreset
                                {
                                    Name = Strings.STEPCOPYDAMAGED_PRESETQUALITY,
                                    Pause = 50,
                                    RetryCount = 3,
                                    SkipBlockCount = 1
                                };
            presetOptimized = new CopyDamagedPreset
                                  {
                                      Name = Strings.STEPCOPYDAMAGED_PRESETOPTIMIZED,
                                      Pause = 0,
                                      RetryCount = 3,
                                      SkipBlockCount = 10
                                  };
            presetFast = new CopyDamagedPreset
                             {
                                 Name = Strings.STEPCOPYDAMAGED_PRESETFAST,
                                 Pause = 0,
                                 RetryCount = 1,
                                 SkipBlockCount = 256
                             };
            // The controls must exist before the handler is attached. The handler is attached
            // before the items and index are set, so restoring the index fires it and fills the
            // spinners.
            InitializeComponent();
            cbPreset.SelectedIndexChanged += cbPreset_SelectedIndexChanged;
            cbPreset.Items.Add(presetQuality);
            cbPreset.Items.Add(presetOptimized);
            cbPreset.Items.Add(presetFast);

            int presetIndex = Settings.GetSettings().SelectedPreset;

            // A saved index past the last item, such as 5 with three items, falls back to 0, the
            // quality preset.
            if (presetIndex > cbPreset.Items.Count - 1)
                presetIndex = 0;

            cbPreset.SelectedIndex = presetIndex;

            // These localized strings replace the label text set by the designer.
            lblAdjust.Text = Strings.STEPCOPYDAMAGED_ADJUSTING;
            lblPause.Text = Strings.STEPCOPYDAMAGED_PAUSE;
            lblRetryCount.Text = Strings.STEPCOPYDAMAGED_NUMBER;
        }

        /// <summary>
        ///     Вибирає та встановлює налаштування для копіювання
        /// </summary>
        private void cbPreset_SelectedIndexChanged(object sender, EventArgs e)
        {
            Settings.GetSettings().SelectedPreset = cbPreset.SelectedIndex;
            var p = cbPreset.SelectedItem as CopyDamagedPreset;

            if (p != null)
            {
                // Clamps the value into the spinner's range, since setting Value outside Minimum
                // to Maximum throws. For example, a pause of 50 stays 50 within the default 0 to
                // 100.
                nudPause.Value = Math.Max(nudPause.Minimum, Math.Min(nudPause.Maximum, p.Pause));
                nudRetryCount.Value = Math.Max(nudRetryCount.Minimum, Math.Min(nudRetryCount.Maximum, p.RetryCount));
            }
        }

        public CopyDamagedPreset GetPreset()
        {
            var p = cbPreset.SelectedItem as CopyDamagedPreset;

            // Returns a fresh object, so spinner edits never change the stored preset instances.
            return new CopyDamagedPreset
                       {
                           Name = p.Name,
                           Pause = (int) nudPause.Value,
                           RetryCount = (int) nudRetryCount.Value,
                           SkipBlockCount = p.SkipBlockCount
                       };
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        #endregion

        #region Component Designer generated code

        /// <summary>
        /// nudPause sets no range, so it keeps the NumericUpDown defaults of 0 to 100, while
        /// nudRetryCount starts at 1.
        /// </summary>
        private void InitializeComponent()
        {
            cbPreset = new ComboBox();
            nudRetryCount = new NumericUpDown();
            nudPause = new NumericUpDown();
            lblRetryCount = new Label();
            lblPause = new Label();
            lblAdjust = new Label();
            ((ISupportInitialize) nudRetryCount).BeginInit();
            ((ISupportInitialize) nudPause).BeginInit();
            SuspendLayout();
            // 
            // cbPreset
            // 
            cbPreset.DropDownStyle = ComboBoxStyle.DropDownList;
            cbPreset.FormattingEnabled = true;
            cbPreset.Location = new Point(53, 66);
            cbPreset.Name = "cbPreset";
            cbPreset.Size = new Size(300, 21);
            cbPreset.TabIndex = 2;
            // 
            // nudRetryCount
            // 
            nudRetryCount.Location = new Point(63, 114);
            nudRetryCount.Minimum = 1;
            nudRetryCount.Name = "nudRetryCount";
            nudRetryCount.Size = new Size(84, 20);
            nudRetryCount.TabIndex = 3;
            nudRetryCount.Value = 1;
            // 
            // nudPause
            // 
            nudPause.Location = new Point(63, 140);
            nudPause.Name = "nudPause";
            nudPause.Size = new Size(84, 20);
            nudPause.TabIndex = 4;
            // 
            // lblRetryCount
            // 
            lblRetryCount.AutoSize = true;
            lblRetryCount.Location = new Point(153, 116);
            lblRetryCount.Name = "lblRetryCount";
            lblRetryCount.Size = new Size(193, 13);
            lblRetryCount.TabIndex = 6;
            lblRetryCount.Text = "Number of attempts to read bad sectors";
            // 
            // lblPause
            // 
            lblPause.AutoSize = true;
            lblPause.Location = new Point(153, 142);
            lblPause.Name = "lblPause";
            lblPause.Size = new Size(171, 13);
            lblPause.TabIndex = 7;
            lblPause.Text = "Pause between retry attempts (mls)";
            // 
            // lblAdjust
            // 
            lblAdjust.AutoSize = true;
            lblAdjust.Location = new Point(50, 50);
            lblAdjust.Name = "lblAdjust";
            lblAdjust.Size = new Size(149, 13);
            lblAdjust.TabIndex = 9;
            lblAdjust.Text = "Adjusting copying preferences";
            // 
            // StepCopyDamagedSettings
            // 
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            Controls.Add(lblAdjust);
            Controls.Add(lblPause);
            Controls.Add(lblRetryCount);
            Controls.Add(nudPause);
            Controls.Add(nudRetryCount);
            Controls.Add(cbPreset);
            Name = "ucCopyingSettingsStep";
            Size = new Size(788, 408);
            ((ISupportInitialize) nudRetryCount).EndInit();
            ((ISupportInitialize) nudPause).EndInit();
            ResumeLayout(false);
            PerformLayout();
        }

        #endregion
    }
}
