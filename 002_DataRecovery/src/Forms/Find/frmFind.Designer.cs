namespace DataRecovery.Forms.Find
{
    partial class frmFind
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.label6 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.checkBoxDeleted = new System.Windows.Forms.CheckBox();
            this.panelAttr = new System.Windows.Forms.Panel();
            this.checkBoxArch = new System.Windows.Forms.CheckBox();
            this.checkBoxOnlyread = new System.Windows.Forms.CheckBox();
            this.checkBoxSystem = new System.Windows.Forms.CheckBox();
            this.checkBoxHidden = new System.Windows.Forms.CheckBox();
            this.checkBoxAttr = new System.Windows.Forms.CheckBox();
            this.panelDate = new System.Windows.Forms.Panel();
            this.dateTimePickerEnd = new System.Windows.Forms.DateTimePicker();
            this.lblTo = new System.Windows.Forms.Label();
            this.lblFrom = new System.Windows.Forms.Label();
            this.dateTimePickerStart = new System.Windows.Forms.DateTimePicker();
            this.comboBoxLastDate = new System.Windows.Forms.ComboBox();
            this.radioButtonPeriod = new System.Windows.Forms.RadioButton();
            this.comboBoxDateUse = new System.Windows.Forms.ComboBox();
            this.radioButtonLast = new System.Windows.Forms.RadioButton();
            this.checkBoxDate = new System.Windows.Forms.CheckBox();
            this.panelSize = new System.Windows.Forms.Panel();
            this.numericUpDownSize = new System.Windows.Forms.NumericUpDown();
            this.comboBoxWidth = new System.Windows.Forms.ComboBox();
            this.comboBoxCompare = new System.Windows.Forms.ComboBox();
            this.checkBoxSize = new System.Windows.Forms.CheckBox();
            this.panelName = new System.Windows.Forms.Panel();
            this.BoxNameRegex = new System.Windows.Forms.TextBox();
            this.UseRegex = new System.Windows.Forms.CheckBox();
            this.checkBoxName = new System.Windows.Forms.CheckBox();
            this.btnFind = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.progressBar = new System.Windows.Forms.ProgressBar();
            this.cbDrives = new System.Windows.Forms.ComboBox();
            this.panelAttr.SuspendLayout();
            this.panelDate.SuspendLayout();
            this.panelSize.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownSize)).BeginInit();
            this.panelName.SuspendLayout();
            this.SuspendLayout();
            // 
            // label6
            // 
            this.label6.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.label6.Location = new System.Drawing.Point(12, 440);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(353, 2);
            this.label6.TabIndex = 41;
            // 
            // label5
            // 
            this.label5.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.label5.Location = new System.Drawing.Point(12, 364);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(353, 2);
            this.label5.TabIndex = 40;
            // 
            // label4
            // 
            this.label4.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.label4.Location = new System.Drawing.Point(12, 209);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(353, 2);
            this.label4.TabIndex = 39;
            // 
            // label3
            // 
            this.label3.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.label3.Location = new System.Drawing.Point(12, 133);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(353, 2);
            this.label3.TabIndex = 38;
            // 
            // checkBoxDeleted
            // 
            this.checkBoxDeleted.AutoSize = true;
            this.checkBoxDeleted.Checked = true;
            this.checkBoxDeleted.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBoxDeleted.Location = new System.Drawing.Point(12, 445);
            this.checkBoxDeleted.Name = "checkBoxDeleted";
            this.checkBoxDeleted.Size = new System.Drawing.Size(106, 17);
            this.checkBoxDeleted.TabIndex = 22;
            this.checkBoxDeleted.Text = "Only deleted files";
            this.checkBoxDeleted.UseVisualStyleBackColor = true;
            // 
            // panelAttr
            // 
            this.panelAttr.Controls.Add(this.checkBoxArch);
            this.panelAttr.Controls.Add(this.checkBoxOnlyread);
            this.panelAttr.Controls.Add(this.checkBoxSystem);
            this.panelAttr.Controls.Add(this.checkBoxHidden);
            this.panelAttr.Enabled = false;
            this.panelAttr.Location = new System.Drawing.Point(31, 392);
            this.panelAttr.Name = "panelAttr";
            this.panelAttr.Size = new System.Drawing.Size(334, 45);
            this.panelAttr.TabIndex = 37;
            // 
            // checkBoxArch
            // 
            this.checkBoxArch.AutoSize = true;
            this.checkBoxArch.Location = new System.Drawing.Point(239, 0);
            this.checkBoxArch.Name = "checkBoxArch";
            this.checkBoxArch.Size = new System.Drawing.Size(62, 17);
            this.checkBoxArch.TabIndex = 20;
            this.checkBoxArch.Text = "Archive";
            this.checkBoxArch.UseVisualStyleBackColor = true;
            // 
            // checkBoxOnlyread
            // 
            this.checkBoxOnlyread.AutoSize = true;
            this.checkBoxOnlyread.Location = new System.Drawing.Point(0, 23);
            this.checkBoxOnlyread.Name = "checkBoxOnlyread";
            this.checkBoxOnlyread.Size = new System.Drawing.Size(74, 17);
            this.checkBoxOnlyread.TabIndex = 21;
            this.checkBoxOnlyread.Text = "Read only";
            this.checkBoxOnlyread.UseVisualStyleBackColor = true;
            // 
            // checkBoxSystem
            // 
            this.checkBoxSystem.AutoSize = true;
            this.checkBoxSystem.Location = new System.Drawing.Point(120, 0);
            this.checkBoxSystem.Name = "checkBoxSystem";
            this.checkBoxSystem.Size = new System.Drawing.Size(60, 17);
            this.checkBoxSystem.TabIndex = 19;
            this.checkBoxSystem.Text = "System";
            this.checkBoxSystem.UseVisualStyleBackColor = true;
            // 
            // checkBoxHidden
            // 
            this.checkBoxHidden.AutoSize = true;
            this.checkBoxHidden.Location = new System.Drawing.Point(0, 0);
            this.checkBoxHidden.Name = "checkBoxHidden";
            this.checkBoxHidden.Size = new System.Drawing.Size(60, 17);
            this.checkBoxHidden.TabIndex = 18;
            this.checkBoxHidden.Text = "Hidden";
            this.checkBoxHidden.UseVisualStyleBackColor = true;
            // 
            // checkBoxAttr
            // 
            this.checkBoxAttr.AutoSize = true;
            this.checkBoxAttr.Location = new System.Drawing.Point(12, 369);
            this.checkBoxAttr.Name = "checkBoxAttr";
            this.checkBoxAttr.Size = new System.Drawing.Size(70, 17);
            this.checkBoxAttr.TabIndex = 17;
            this.checkBoxAttr.Text = "Attributes";
            this.checkBoxAttr.UseVisualStyleBackColor = true;
            // 
            // panelDate
            // 
            this.panelDate.Controls.Add(this.dateTimePickerEnd);
            this.panelDate.Controls.Add(this.lblTo);
            this.panelDate.Controls.Add(this.lblFrom);
            this.panelDate.Controls.Add(this.dateTimePickerStart);
            this.panelDate.Controls.Add(this.comboBoxLastDate);
            this.panelDate.Controls.Add(this.radioButtonPeriod);
            this.panelDate.Controls.Add(this.comboBoxDateUse);
            this.panelDate.Controls.Add(this.radioButtonLast);
            this.panelDate.Enabled = false;
            this.panelDate.Location = new System.Drawing.Point(31, 237);
            this.panelDate.Name = "panelDate";
            this.panelDate.Size = new System.Drawing.Size(334, 124);
            this.panelDate.TabIndex = 36;
            // 
            // dateTimePickerEnd
            // 
            this.dateTimePickerEnd.Location = new System.Drawing.Point(214, 95);
            this.dateTimePickerEnd.Name = "dateTimePickerEnd";
            this.dateTimePickerEnd.Size = new System.Drawing.Size(117, 20);
            this.dateTimePickerEnd.TabIndex = 16;
            // 
            // lblTo
            // 
            this.lblTo.AutoSize = true;
            this.lblTo.Location = new System.Drawing.Point(176, 98);
            this.lblTo.Name = "lblTo";
            this.lblTo.Size = new System.Drawing.Size(16, 13);
            this.lblTo.TabIndex = 9;
            this.lblTo.Text = "to";
            // 
            // lblFrom
            // 
            this.lblFrom.AutoSize = true;
            this.lblFrom.Location = new System.Drawing.Point(19, 98);
            this.lblFrom.Name = "lblFrom";
            this.lblFrom.Size = new System.Drawing.Size(30, 13);
            this.lblFrom.TabIndex = 5;
            this.lblFrom.Text = "From";
            // 
            // dateTimePickerStart
            // 
            this.dateTimePickerStart.Location = new System.Drawing.Point(53, 95);
            this.dateTimePickerStart.Name = "dateTimePickerStart";
            this.dateTimePickerStart.Size = new System.Drawing.Size(117, 20);
            this.dateTimePickerStart.TabIndex = 15;
            // 
            // comboBoxLastDate
            // 
            this.comboBoxLastDate.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxLastDate.FormattingEnabled = true;
            this.comboBoxLastDate.Items.AddRange(new object[] {
            "1 hour",
            "5 hours",
            "10 hours",
            "24 hours",
            "3 days",
            "1 week",
            "2 weeks",
            "1 month",
            "3 months",
            "6 months"});
            this.comboBoxLastDate.Location = new System.Drawing.Point(19, 45);
            this.comboBoxLastDate.Name = "comboBoxLastDate";
            this.comboBoxLastDate.Size = new System.Drawing.Size(300, 21);
            this.comboBoxLastDate.TabIndex = 13;
            // 
            // radioButtonPeriod
            // 
            this.radioButtonPeriod.AutoSize = true;
            this.radioButtonPeriod.Location = new System.Drawing.Point(0, 72);
            this.radioButtonPeriod.Name = "radioButtonPeriod";
            this.radioButtonPeriod.Size = new System.Drawing.Size(90, 17);
            this.radioButtonPeriod.TabIndex = 14;
            this.radioButtonPeriod.Text = "For the period";
            this.radioButtonPeriod.UseVisualStyleBackColor = true;
            // 
            // comboBoxDateUse
            // 
            this.comboBoxDateUse.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxDateUse.FormattingEnabled = true;
            this.comboBoxDateUse.Items.AddRange(new object[] {
            "Created",
            "Accessed",
            "Modified"});
            this.comboBoxDateUse.Location = new System.Drawing.Point(0, 0);
            this.comboBoxDateUse.Name = "comboBoxDateUse";
            this.comboBoxDateUse.Size = new System.Drawing.Size(334, 21);
            this.comboBoxDateUse.TabIndex = 11;
            // 
            // radioButtonLast
            // 
            this.radioButtonLast.AutoSize = true;
            this.radioButtonLast.Checked = true;
            this.radioButtonLast.Location = new System.Drawing.Point(0, 27);
            this.radioButtonLast.Name = "radioButtonLast";
            this.radioButtonLast.Size = new System.Drawing.Size(89, 17);
            this.radioButtonLast.TabIndex = 12;
            this.radioButtonLast.TabStop = true;
            this.radioButtonLast.Text = "Over the past";
            this.radioButtonLast.UseVisualStyleBackColor = true;
            // 
            // checkBoxDate
            // 
            this.checkBoxDate.AutoSize = true;
            this.checkBoxDate.Location = new System.Drawing.Point(12, 214);
            this.checkBoxDate.Name = "checkBoxDate";
            this.checkBoxDate.Size = new System.Drawing.Size(49, 17);
            this.checkBoxDate.TabIndex = 10;
            this.checkBoxDate.Text = "Date";
            this.checkBoxDate.UseVisualStyleBackColor = true;
            // 
            // panelSize
            // 
            this.panelSize.Controls.Add(this.numericUpDownSize);
            this.panelSize.Controls.Add(this.comboBoxWidth);
            this.panelSize.Controls.Add(this.comboBoxCompare);
            this.panelSize.Enabled = false;
            this.panelSize.Location = new System.Drawing.Point(31, 161);
            this.panelSize.Name = "panelSize";
            this.panelSize.Size = new System.Drawing.Size(334, 45);
            this.panelSize.TabIndex = 35;
            // 
            // numericUpDownSize
            // 
            this.numericUpDownSize.Location = new System.Drawing.Point(58, 1);
            this.numericUpDownSize.Maximum = new decimal(new int[] {
            -1486618625,
            232830643,
            0,
            0});
            this.numericUpDownSize.Name = "numericUpDownSize";
            this.numericUpDownSize.Size = new System.Drawing.Size(162, 20);
            this.numericUpDownSize.TabIndex = 8;
            // 
            // comboBoxWidth
            // 
            this.comboBoxWidth.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxWidth.FormattingEnabled = true;
            this.comboBoxWidth.Items.AddRange(new object[] {
            "Bytes",
            "KB",
            "MB",
            "GB"});
            this.comboBoxWidth.Location = new System.Drawing.Point(226, 1);
            this.comboBoxWidth.Name = "comboBoxWidth";
            this.comboBoxWidth.Size = new System.Drawing.Size(108, 21);
            this.comboBoxWidth.TabIndex = 9;
            // 
            // comboBoxCompare
            // 
            this.comboBoxCompare.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxCompare.FormattingEnabled = true;
            this.comboBoxCompare.Items.AddRange(new object[] {
            ">",
            "<",
            "="});
            this.comboBoxCompare.Location = new System.Drawing.Point(0, 0);
            this.comboBoxCompare.Name = "comboBoxCompare";
            this.comboBoxCompare.Size = new System.Drawing.Size(52, 21);
            this.comboBoxCompare.TabIndex = 7;
            // 
            // checkBoxSize
            // 
            this.checkBoxSize.AutoSize = true;
            this.checkBoxSize.Location = new System.Drawing.Point(12, 138);
            this.checkBoxSize.Name = "checkBoxSize";
            this.checkBoxSize.Size = new System.Drawing.Size(63, 17);
            this.checkBoxSize.TabIndex = 6;
            this.checkBoxSize.Text = "File size";
            this.checkBoxSize.UseVisualStyleBackColor = true;
            // 
            // panelName
            // 
            this.panelName.Controls.Add(this.BoxNameRegex);
            this.panelName.Controls.Add(this.UseRegex);
            this.panelName.Enabled = false;
            this.panelName.Location = new System.Drawing.Point(31, 87);
            this.panelName.Name = "panelName";
            this.panelName.Size = new System.Drawing.Size(334, 45);
            this.panelName.TabIndex = 33;
            // 
            // BoxNameRegex
            // 
            this.BoxNameRegex.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.BoxNameRegex.Location = new System.Drawing.Point(0, 0);
            this.BoxNameRegex.Name = "BoxNameRegex";
            this.BoxNameRegex.Size = new System.Drawing.Size(334, 20);
            this.BoxNameRegex.TabIndex = 4;
            // 
            // UseRegex
            // 
            this.UseRegex.AutoSize = true;
            this.UseRegex.Location = new System.Drawing.Point(0, 26);
            this.UseRegex.Name = "UseRegex";
            this.UseRegex.Size = new System.Drawing.Size(122, 17);
            this.UseRegex.TabIndex = 5;
            this.UseRegex.Text = "Regular Expressions";
            this.UseRegex.UseVisualStyleBackColor = true;
            // 
            // checkBoxName
            // 
            this.checkBoxName.AutoSize = true;
            this.checkBoxName.Location = new System.Drawing.Point(12, 64);
            this.checkBoxName.Name = "checkBoxName";
            this.checkBoxName.Size = new System.Drawing.Size(71, 17);
            this.checkBoxName.TabIndex = 3;
            this.checkBoxName.Text = "File name";
            this.checkBoxName.UseVisualStyleBackColor = true;
            // 
            // btnFind
            // 
            this.btnFind.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnFind.Location = new System.Drawing.Point(209, 488);
            this.btnFind.Name = "btnFind";
            this.btnFind.Size = new System.Drawing.Size(75, 23);
            this.btnFind.TabIndex = 0;
            this.btnFind.Text = "Find";
            this.btnFind.UseVisualStyleBackColor = true;
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.None;
            this.btnCancel.Location = new System.Drawing.Point(290, 488);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 1;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            // 
            // progressBar
            // 
            this.progressBar.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.progressBar.Location = new System.Drawing.Point(12, 488);
            this.progressBar.Name = "progressBar";
            this.progressBar.Size = new System.Drawing.Size(191, 23);
            this.progressBar.TabIndex = 44;
            this.progressBar.Visible = false;
            // 
            // cbDrives
            // 
            this.cbDrives.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbDrives.FormattingEnabled = true;
            this.cbDrives.Location = new System.Drawing.Point(12, 12);
            this.cbDrives.Name = "cbDrives";
            this.cbDrives.Size = new System.Drawing.Size(353, 21);
            this.cbDrives.TabIndex = 2;
            // 
            // frmFind
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(377, 523);
            this.Controls.Add(this.cbDrives);
            this.Controls.Add(this.progressBar);
            this.Controls.Add(this.btnFind);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.checkBoxDeleted);
            this.Controls.Add(this.panelAttr);
            this.Controls.Add(this.checkBoxAttr);
            this.Controls.Add(this.panelDate);
            this.Controls.Add(this.checkBoxDate);
            this.Controls.Add(this.panelSize);
            this.Controls.Add(this.checkBoxSize);
            this.Controls.Add(this.panelName);
            this.Controls.Add(this.checkBoxName);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmFind";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Find";
            this.panelAttr.ResumeLayout(false);
            this.panelAttr.PerformLayout();
            this.panelDate.ResumeLayout(false);
            this.panelDate.PerformLayout();
            this.panelSize.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownSize)).EndInit();
            this.panelName.ResumeLayout(false);
            this.panelName.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        public System.Windows.Forms.Label label6;
        public System.Windows.Forms.Label label5;
        public System.Windows.Forms.Label label4;
        public System.Windows.Forms.Label label3;
        public System.Windows.Forms.CheckBox checkBoxDeleted;
        public System.Windows.Forms.Panel panelAttr;
        public System.Windows.Forms.CheckBox checkBoxArch;
        public System.Windows.Forms.CheckBox checkBoxOnlyread;
        public System.Windows.Forms.CheckBox checkBoxSystem;
        public System.Windows.Forms.CheckBox checkBoxHidden;
        public System.Windows.Forms.CheckBox checkBoxAttr;
        public System.Windows.Forms.Panel panelDate;
        public System.Windows.Forms.DateTimePicker dateTimePickerEnd;
        private System.Windows.Forms.Label lblTo;
        private System.Windows.Forms.Label lblFrom;
        public System.Windows.Forms.DateTimePicker dateTimePickerStart;
        public System.Windows.Forms.ComboBox comboBoxLastDate;
        public System.Windows.Forms.RadioButton radioButtonPeriod;
        public System.Windows.Forms.ComboBox comboBoxDateUse;
        public System.Windows.Forms.RadioButton radioButtonLast;
        public System.Windows.Forms.CheckBox checkBoxDate;
        public System.Windows.Forms.Panel panelSize;
        public System.Windows.Forms.NumericUpDown numericUpDownSize;
        public System.Windows.Forms.ComboBox comboBoxWidth;
        public System.Windows.Forms.ComboBox comboBoxCompare;
        public System.Windows.Forms.CheckBox checkBoxSize;
        public System.Windows.Forms.Panel panelName;
        public System.Windows.Forms.TextBox BoxNameRegex;
        public System.Windows.Forms.CheckBox UseRegex;
        public System.Windows.Forms.CheckBox checkBoxName;
        private System.Windows.Forms.Button btnFind;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.ProgressBar progressBar;
        private System.Windows.Forms.ComboBox cbDrives;
    }
}
