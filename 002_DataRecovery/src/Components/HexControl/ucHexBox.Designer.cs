namespace DataRecovery.Components.HexControl
{
    partial class ucHexBox
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.lblCrsr = new System.Windows.Forms.Label();
            this.ucBufferedPanel1 = new CommonLibrary.Components.ucBufferedPanel();
            this.ComboCodePage = new System.Windows.Forms.ComboBox();
            this.ucLabel2 = new CommonLibrary.Components.ucLabel();
            this.ucVerticalSeparator2 = new CommonLibrary.Components.ucVerticalSeparator();
            this.ucLabel1 = new CommonLibrary.Components.ucLabel();
            this.btnHexNext = new System.Windows.Forms.Button();
            this.btnHexFind = new System.Windows.Forms.Button();
            this.space4 = new CommonLibrary.Components.ucLabel();
            this.ucVerticalSeparator1 = new CommonLibrary.Components.ucVerticalSeparator();
            this.space3 = new CommonLibrary.Components.ucLabel();
            this.btnColumnsMax = new System.Windows.Forms.Button();
            this.btnColumnsMin = new System.Windows.Forms.Button();
            this.lblColumns = new System.Windows.Forms.Label();
            this.iconColumns = new System.Windows.Forms.PictureBox();
            this.space2 = new CommonLibrary.Components.ucLabel();
            this.separator1 = new CommonLibrary.Components.ucVerticalSeparator();
            this.space1 = new CommonLibrary.Components.ucLabel();
            this.IsHexComboBox = new System.Windows.Forms.ComboBox();
            this.ucBufferedPanel2 = new CommonLibrary.Components.ucBufferedPanel();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.lblSector = new System.Windows.Forms.Label();
            this.sectorCount = new System.Windows.Forms.TextBox();
            this.ucLabel3 = new CommonLibrary.Components.ucLabel();
            this.btnGoToSector = new System.Windows.Forms.Button();
            this.lblSectorsOf = new System.Windows.Forms.Label();
            this.ucLabel6 = new CommonLibrary.Components.ucLabel();
            this.btnHome = new System.Windows.Forms.Button();
            this.btnBack = new System.Windows.Forms.Button();
            this.btnNext = new System.Windows.Forms.Button();
            this.btnEnd = new System.Windows.Forms.Button();
            this.ucHorizontalSeparator1 = new CommonLibrary.Components.ucHorizontalSeparator();
            this.hexBoxView = new Be.Windows.Forms.HexBox();
            this.ucHorizontalSeparator2 = new CommonLibrary.Components.ucHorizontalSeparator();
            this.ucBufferedPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.iconColumns)).BeginInit();
            this.ucBufferedPanel2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.SuspendLayout();
            // 
            // lblCrsr
            // 
            this.lblCrsr.AutoSize = true;
            this.lblCrsr.Dock = System.Windows.Forms.DockStyle.Left;
            this.lblCrsr.Location = new System.Drawing.Point(10, 10);
            this.lblCrsr.Name = "lblCrsr";
            this.lblCrsr.Padding = new System.Windows.Forms.Padding(3);
            this.lblCrsr.Size = new System.Drawing.Size(136, 19);
            this.lblCrsr.TabIndex = 0;
            this.lblCrsr.Text = "Cursor position Ln 0  Col 0";
            // 
            // ucBufferedPanel1
            // 
            this.ucBufferedPanel1.Controls.Add(this.ComboCodePage);
            this.ucBufferedPanel1.Controls.Add(this.ucLabel2);
            this.ucBufferedPanel1.Controls.Add(this.ucVerticalSeparator2);
            this.ucBufferedPanel1.Controls.Add(this.ucLabel1);
            this.ucBufferedPanel1.Controls.Add(this.btnHexNext);
            this.ucBufferedPanel1.Controls.Add(this.btnHexFind);
            this.ucBufferedPanel1.Controls.Add(this.space4);
            this.ucBufferedPanel1.Controls.Add(this.ucVerticalSeparator1);
            this.ucBufferedPanel1.Controls.Add(this.space3);
            this.ucBufferedPanel1.Controls.Add(this.btnColumnsMax);
            this.ucBufferedPanel1.Controls.Add(this.btnColumnsMin);
            this.ucBufferedPanel1.Controls.Add(this.lblColumns);
            this.ucBufferedPanel1.Controls.Add(this.iconColumns);
            this.ucBufferedPanel1.Controls.Add(this.space2);
            this.ucBufferedPanel1.Controls.Add(this.separator1);
            this.ucBufferedPanel1.Controls.Add(this.space1);
            this.ucBufferedPanel1.Controls.Add(this.IsHexComboBox);
            this.ucBufferedPanel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.ucBufferedPanel1.Location = new System.Drawing.Point(0, 0);
            this.ucBufferedPanel1.Name = "ucBufferedPanel1";
            this.ucBufferedPanel1.Padding = new System.Windows.Forms.Padding(10);
            this.ucBufferedPanel1.Size = new System.Drawing.Size(864, 40);
            this.ucBufferedPanel1.TabIndex = 6;
            // 
            // ComboCodePage
            // 
            this.ComboCodePage.Dock = System.Windows.Forms.DockStyle.Left;
            this.ComboCodePage.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.ComboCodePage.FormattingEnabled = true;
            this.ComboCodePage.Location = new System.Drawing.Point(481, 10);
            this.ComboCodePage.Margin = new System.Windows.Forms.Padding(3, 3, 10, 3);
            this.ComboCodePage.Name = "ComboCodePage";
            this.ComboCodePage.Size = new System.Drawing.Size(121, 21);
            this.ComboCodePage.TabIndex = 16;
            // 
            // ucLabel2
            // 
            this.ucLabel2.AutoSize = true;
            this.ucLabel2.Dock = System.Windows.Forms.DockStyle.Left;
            this.ucLabel2.Location = new System.Drawing.Point(471, 10);
            this.ucLabel2.Name = "ucLabel2";
            this.ucLabel2.Padding = new System.Windows.Forms.Padding(5, 0, 5, 0);
            this.ucLabel2.Size = new System.Drawing.Size(10, 13);
            this.ucLabel2.TabIndex = 15;
            // 
            // ucVerticalSeparator2
            // 
            this.ucVerticalSeparator2.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.ucVerticalSeparator2.Dock = System.Windows.Forms.DockStyle.Left;
            this.ucVerticalSeparator2.Location = new System.Drawing.Point(469, 10);
            this.ucVerticalSeparator2.Name = "ucVerticalSeparator2";
            this.ucVerticalSeparator2.Size = new System.Drawing.Size(2, 20);
            this.ucVerticalSeparator2.TabIndex = 14;
            // 
            // ucLabel1
            // 
            this.ucLabel1.AutoSize = true;
            this.ucLabel1.Dock = System.Windows.Forms.DockStyle.Left;
            this.ucLabel1.Location = new System.Drawing.Point(459, 10);
            this.ucLabel1.Name = "ucLabel1";
            this.ucLabel1.Padding = new System.Windows.Forms.Padding(5, 0, 5, 0);
            this.ucLabel1.Size = new System.Drawing.Size(10, 13);
            this.ucLabel1.TabIndex = 13;
            // 
            // btnHexNext
            // 
            this.btnHexNext.Dock = System.Windows.Forms.DockStyle.Left;
            this.btnHexNext.Image = global::DataRecovery.Properties.Resources.find_next;
            this.btnHexNext.Location = new System.Drawing.Point(379, 10);
            this.btnHexNext.Name = "btnHexNext";
            this.btnHexNext.Size = new System.Drawing.Size(80, 20);
            this.btnHexNext.TabIndex = 12;
            this.btnHexNext.Text = "Find next";
            this.btnHexNext.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnHexNext.UseVisualStyleBackColor = true;
            // 
            // btnHexFind
            // 
            this.btnHexFind.AutoSize = true;
            this.btnHexFind.Dock = System.Windows.Forms.DockStyle.Left;
            this.btnHexFind.Image = global::DataRecovery.Properties.Resources.find_small;
            this.btnHexFind.Location = new System.Drawing.Point(299, 10);
            this.btnHexFind.Name = "btnHexFind";
            this.btnHexFind.Size = new System.Drawing.Size(80, 20);
            this.btnHexFind.TabIndex = 11;
            this.btnHexFind.Text = "Find...";
            this.btnHexFind.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnHexFind.UseVisualStyleBackColor = true;
            // 
            // space4
            // 
            this.space4.AutoSize = true;
            this.space4.Dock = System.Windows.Forms.DockStyle.Left;
            this.space4.Location = new System.Drawing.Point(289, 10);
            this.space4.Name = "space4";
            this.space4.Padding = new System.Windows.Forms.Padding(5, 0, 5, 0);
            this.space4.Size = new System.Drawing.Size(10, 13);
            this.space4.TabIndex = 10;
            // 
            // ucVerticalSeparator1
            // 
            this.ucVerticalSeparator1.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.ucVerticalSeparator1.Dock = System.Windows.Forms.DockStyle.Left;
            this.ucVerticalSeparator1.Location = new System.Drawing.Point(287, 10);
            this.ucVerticalSeparator1.Name = "ucVerticalSeparator1";
            this.ucVerticalSeparator1.Size = new System.Drawing.Size(2, 20);
            this.ucVerticalSeparator1.TabIndex = 9;
            // 
            // space3
            // 
            this.space3.AutoSize = true;
            this.space3.Dock = System.Windows.Forms.DockStyle.Left;
            this.space3.Location = new System.Drawing.Point(277, 10);
            this.space3.Name = "space3";
            this.space3.Padding = new System.Windows.Forms.Padding(5, 0, 5, 0);
            this.space3.Size = new System.Drawing.Size(10, 13);
            this.space3.TabIndex = 8;
            // 
            // btnColumnsMax
            // 
            this.btnColumnsMax.Dock = System.Windows.Forms.DockStyle.Left;
            this.btnColumnsMax.Location = new System.Drawing.Point(257, 10);
            this.btnColumnsMax.Name = "btnColumnsMax";
            this.btnColumnsMax.Size = new System.Drawing.Size(20, 20);
            this.btnColumnsMax.TabIndex = 7;
            this.btnColumnsMax.Text = "+";
            this.btnColumnsMax.UseVisualStyleBackColor = true;
            // 
            // btnColumnsMin
            // 
            this.btnColumnsMin.Dock = System.Windows.Forms.DockStyle.Left;
            this.btnColumnsMin.Location = new System.Drawing.Point(237, 10);
            this.btnColumnsMin.Name = "btnColumnsMin";
            this.btnColumnsMin.Size = new System.Drawing.Size(20, 20);
            this.btnColumnsMin.TabIndex = 6;
            this.btnColumnsMin.Text = "-";
            this.btnColumnsMin.UseVisualStyleBackColor = true;
            // 
            // lblColumns
            // 
            this.lblColumns.AutoSize = true;
            this.lblColumns.Dock = System.Windows.Forms.DockStyle.Left;
            this.lblColumns.Location = new System.Drawing.Point(169, 10);
            this.lblColumns.Name = "lblColumns";
            this.lblColumns.Padding = new System.Windows.Forms.Padding(3);
            this.lblColumns.Size = new System.Drawing.Size(68, 19);
            this.lblColumns.TabIndex = 5;
            this.lblColumns.Text = "Columns 16";
            // 
            // iconColumns
            // 
            this.iconColumns.Dock = System.Windows.Forms.DockStyle.Left;
            this.iconColumns.Image = global::DataRecovery.Properties.Resources.column;
            this.iconColumns.Location = new System.Drawing.Point(153, 10);
            this.iconColumns.Name = "iconColumns";
            this.iconColumns.Size = new System.Drawing.Size(16, 20);
            this.iconColumns.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.iconColumns.TabIndex = 4;
            this.iconColumns.TabStop = false;
            // 
            // space2
            // 
            this.space2.AutoSize = true;
            this.space2.Dock = System.Windows.Forms.DockStyle.Left;
            this.space2.Location = new System.Drawing.Point(143, 10);
            this.space2.Name = "space2";
            this.space2.Padding = new System.Windows.Forms.Padding(5, 0, 5, 0);
            this.space2.Size = new System.Drawing.Size(10, 13);
            this.space2.TabIndex = 3;
            // 
            // separator1
            // 
            this.separator1.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.separator1.Dock = System.Windows.Forms.DockStyle.Left;
            this.separator1.Location = new System.Drawing.Point(141, 10);
            this.separator1.Name = "separator1";
            this.separator1.Size = new System.Drawing.Size(2, 20);
            this.separator1.TabIndex = 1;
            // 
            // space1
            // 
            this.space1.AutoSize = true;
            this.space1.Dock = System.Windows.Forms.DockStyle.Left;
            this.space1.Location = new System.Drawing.Point(131, 10);
            this.space1.Name = "space1";
            this.space1.Padding = new System.Windows.Forms.Padding(5, 0, 5, 0);
            this.space1.Size = new System.Drawing.Size(10, 13);
            this.space1.TabIndex = 2;
            // 
            // IsHexComboBox
            // 
            this.IsHexComboBox.Dock = System.Windows.Forms.DockStyle.Left;
            this.IsHexComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.IsHexComboBox.FormattingEnabled = true;
            this.IsHexComboBox.Location = new System.Drawing.Point(10, 10);
            this.IsHexComboBox.Margin = new System.Windows.Forms.Padding(3, 3, 10, 3);
            this.IsHexComboBox.Name = "IsHexComboBox";
            this.IsHexComboBox.Size = new System.Drawing.Size(121, 21);
            this.IsHexComboBox.TabIndex = 0;
            // 
            // ucBufferedPanel2
            // 
            this.ucBufferedPanel2.Controls.Add(this.pictureBox1);
            this.ucBufferedPanel2.Controls.Add(this.lblSector);
            this.ucBufferedPanel2.Controls.Add(this.sectorCount);
            this.ucBufferedPanel2.Controls.Add(this.ucLabel3);
            this.ucBufferedPanel2.Controls.Add(this.btnGoToSector);
            this.ucBufferedPanel2.Controls.Add(this.lblSectorsOf);
            this.ucBufferedPanel2.Controls.Add(this.ucLabel6);
            this.ucBufferedPanel2.Controls.Add(this.btnHome);
            this.ucBufferedPanel2.Controls.Add(this.btnBack);
            this.ucBufferedPanel2.Controls.Add(this.btnNext);
            this.ucBufferedPanel2.Controls.Add(this.btnEnd);
            this.ucBufferedPanel2.Controls.Add(this.lblCrsr);
            this.ucBufferedPanel2.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.ucBufferedPanel2.Location = new System.Drawing.Point(0, 500);
            this.ucBufferedPanel2.Name = "ucBufferedPanel2";
            this.ucBufferedPanel2.Padding = new System.Windows.Forms.Padding(10);
            this.ucBufferedPanel2.Size = new System.Drawing.Size(864, 40);
            this.ucBufferedPanel2.TabIndex = 7;
            // 
            // pictureBox1
            // 
            this.pictureBox1.Dock = System.Windows.Forms.DockStyle.Right;
            this.pictureBox1.Image = global::DataRecovery.Properties.Resources.dot_chart;
            this.pictureBox1.Location = new System.Drawing.Point(538, 10);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(16, 20);
            this.pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.pictureBox1.TabIndex = 6;
            this.pictureBox1.TabStop = false;
            // 
            // lblSector
            // 
            this.lblSector.AutoSize = true;
            this.lblSector.Dock = System.Windows.Forms.DockStyle.Right;
            this.lblSector.Location = new System.Drawing.Point(554, 10);
            this.lblSector.Name = "lblSector";
            this.lblSector.Padding = new System.Windows.Forms.Padding(3);
            this.lblSector.Size = new System.Drawing.Size(44, 19);
            this.lblSector.TabIndex = 7;
            this.lblSector.Text = "Sector";
            // 
            // sectorCount
            // 
            this.sectorCount.Dock = System.Windows.Forms.DockStyle.Right;
            this.sectorCount.Location = new System.Drawing.Point(598, 10);
            this.sectorCount.Name = "sectorCount";
            this.sectorCount.Size = new System.Drawing.Size(100, 20);
            this.sectorCount.TabIndex = 8;
            // 
            // ucLabel3
            // 
            this.ucLabel3.AutoSize = true;
            this.ucLabel3.Dock = System.Windows.Forms.DockStyle.Right;
            this.ucLabel3.Location = new System.Drawing.Point(698, 10);
            this.ucLabel3.Name = "ucLabel3";
            this.ucLabel3.Padding = new System.Windows.Forms.Padding(5, 0, 5, 0);
            this.ucLabel3.Size = new System.Drawing.Size(10, 13);
            this.ucLabel3.TabIndex = 3;
            // 
            // btnGoToSector
            // 
            this.btnGoToSector.Dock = System.Windows.Forms.DockStyle.Right;
            this.btnGoToSector.Location = new System.Drawing.Point(708, 10);
            this.btnGoToSector.Name = "btnGoToSector";
            this.btnGoToSector.Size = new System.Drawing.Size(20, 20);
            this.btnGoToSector.TabIndex = 10;
            this.btnGoToSector.Text = ">";
            this.btnGoToSector.UseVisualStyleBackColor = true;
            // 
            // lblSectorsOf
            // 
            this.lblSectorsOf.AutoSize = true;
            this.lblSectorsOf.Dock = System.Windows.Forms.DockStyle.Right;
            this.lblSectorsOf.Location = new System.Drawing.Point(728, 10);
            this.lblSectorsOf.Name = "lblSectorsOf";
            this.lblSectorsOf.Padding = new System.Windows.Forms.Padding(3);
            this.lblSectorsOf.Size = new System.Drawing.Size(31, 19);
            this.lblSectorsOf.TabIndex = 11;
            this.lblSectorsOf.Text = "of 0";
            // 
            // ucLabel6
            // 
            this.ucLabel6.AutoSize = true;
            this.ucLabel6.Dock = System.Windows.Forms.DockStyle.Right;
            this.ucLabel6.Location = new System.Drawing.Point(759, 10);
            this.ucLabel6.Name = "ucLabel6";
            this.ucLabel6.Padding = new System.Windows.Forms.Padding(10, 0, 5, 0);
            this.ucLabel6.Size = new System.Drawing.Size(15, 13);
            this.ucLabel6.TabIndex = 17;
            // 
            // btnHome
            // 
            this.btnHome.Dock = System.Windows.Forms.DockStyle.Right;
            this.btnHome.Image = global::DataRecovery.Properties.Resources.home;
            this.btnHome.Location = new System.Drawing.Point(774, 10);
            this.btnHome.Name = "btnHome";
            this.btnHome.Size = new System.Drawing.Size(20, 20);
            this.btnHome.TabIndex = 13;
            this.btnHome.UseVisualStyleBackColor = true;
            // 
            // btnBack
            // 
            this.btnBack.Dock = System.Windows.Forms.DockStyle.Right;
            this.btnBack.Image = global::DataRecovery.Properties.Resources.back;
            this.btnBack.Location = new System.Drawing.Point(794, 10);
            this.btnBack.Name = "btnBack";
            this.btnBack.Size = new System.Drawing.Size(20, 20);
            this.btnBack.TabIndex = 14;
            this.btnBack.UseVisualStyleBackColor = true;
            // 
            // btnNext
            // 
            this.btnNext.Dock = System.Windows.Forms.DockStyle.Right;
            this.btnNext.Image = global::DataRecovery.Properties.Resources.next;
            this.btnNext.Location = new System.Drawing.Point(814, 10);
            this.btnNext.Name = "btnNext";
            this.btnNext.Size = new System.Drawing.Size(20, 20);
            this.btnNext.TabIndex = 15;
            this.btnNext.UseVisualStyleBackColor = true;
            // 
            // btnEnd
            // 
            this.btnEnd.Dock = System.Windows.Forms.DockStyle.Right;
            this.btnEnd.Image = global::DataRecovery.Properties.Resources.end;
            this.btnEnd.Location = new System.Drawing.Point(834, 10);
            this.btnEnd.Name = "btnEnd";
            this.btnEnd.Size = new System.Drawing.Size(20, 20);
            this.btnEnd.TabIndex = 16;
            this.btnEnd.UseVisualStyleBackColor = true;
            // 
            // ucHorizontalSeparator1
            // 
            this.ucHorizontalSeparator1.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.ucHorizontalSeparator1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.ucHorizontalSeparator1.Location = new System.Drawing.Point(0, 498);
            this.ucHorizontalSeparator1.Name = "ucHorizontalSeparator1";
            this.ucHorizontalSeparator1.Size = new System.Drawing.Size(864, 2);
            this.ucHorizontalSeparator1.TabIndex = 8;
            // 
            // hexBoxView
            // 
            this.hexBoxView._codeSymbol = Be.Windows.Forms.HexBox.EncodingSimbol.ASCII;
            this.hexBoxView.BackColor = System.Drawing.SystemColors.Window;
            this.hexBoxView.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.hexBoxView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.hexBoxView.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.hexBoxView.IsHex = false;
            this.hexBoxView.LineInfoForeColor = System.Drawing.Color.White;
            this.hexBoxView.LineInfoVisible = true;
            this.hexBoxView.Location = new System.Drawing.Point(0, 42);
            this.hexBoxView.Name = "hexBoxView";
            this.hexBoxView.ReadOnly = true;
            this.hexBoxView.SelectionBackColor = System.Drawing.Color.RoyalBlue;
            this.hexBoxView.ShadowSelectionColor = System.Drawing.Color.RoyalBlue;
            this.hexBoxView.Size = new System.Drawing.Size(864, 456);
            this.hexBoxView.StringViewVisible = true;
            this.hexBoxView.TabIndex = 2;
            this.hexBoxView.UseFixedBytesPerLine = true;
            this.hexBoxView.VScrollBarVisible = true;
            this.hexBoxView.CurrentLineChanged += new System.EventHandler(this.hexBoxView_CurrentLineChanged);
            this.hexBoxView.CurrentLineChangedM += new System.EventHandler(this.hexBoxView_CurrentLineChangedM);
            this.hexBoxView.CurrentPositionInLineChanged += new System.EventHandler(this.hexBoxView_CurrentPositionInLineChanged);
            this.hexBoxView.KeyUp += new System.Windows.Forms.KeyEventHandler(this.hexBoxView_KeyUp);
            // 
            // ucHorizontalSeparator2
            // 
            this.ucHorizontalSeparator2.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.ucHorizontalSeparator2.Dock = System.Windows.Forms.DockStyle.Top;
            this.ucHorizontalSeparator2.Location = new System.Drawing.Point(0, 40);
            this.ucHorizontalSeparator2.Name = "ucHorizontalSeparator2";
            this.ucHorizontalSeparator2.Size = new System.Drawing.Size(864, 2);
            this.ucHorizontalSeparator2.TabIndex = 9;
            // 
            // ucHexBox
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.Controls.Add(this.hexBoxView);
            this.Controls.Add(this.ucHorizontalSeparator2);
            this.Controls.Add(this.ucHorizontalSeparator1);
            this.Controls.Add(this.ucBufferedPanel2);
            this.Controls.Add(this.ucBufferedPanel1);
            this.Name = "ucHexBox";
            this.Size = new System.Drawing.Size(864, 540);
            this.ucBufferedPanel1.ResumeLayout(false);
            this.ucBufferedPanel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.iconColumns)).EndInit();
            this.ucBufferedPanel2.ResumeLayout(false);
            this.ucBufferedPanel2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Label lblCrsr;
        public Be.Windows.Forms.HexBox hexBoxView;
        private CommonLibrary.Components.ucBufferedPanel ucBufferedPanel1;
        private CommonLibrary.Components.ucBufferedPanel ucBufferedPanel2;
        private CommonLibrary.Components.ucHorizontalSeparator ucHorizontalSeparator1;
        private System.Windows.Forms.ComboBox IsHexComboBox;
        private CommonLibrary.Components.ucVerticalSeparator separator1;
        private System.Windows.Forms.PictureBox iconColumns;
        private CommonLibrary.Components.ucLabel space2;
        private CommonLibrary.Components.ucLabel space1;
        private System.Windows.Forms.Label lblColumns;
        private System.Windows.Forms.Button btnColumnsMax;
        private System.Windows.Forms.Button btnColumnsMin;
        private System.Windows.Forms.Button btnHexFind;
        private CommonLibrary.Components.ucLabel space4;
        private CommonLibrary.Components.ucVerticalSeparator ucVerticalSeparator1;
        private CommonLibrary.Components.ucLabel space3;
        private System.Windows.Forms.ComboBox ComboCodePage;
        private CommonLibrary.Components.ucLabel ucLabel2;
        private CommonLibrary.Components.ucVerticalSeparator ucVerticalSeparator2;
        private CommonLibrary.Components.ucLabel ucLabel1;
        private System.Windows.Forms.Button btnHexNext;
        private System.Windows.Forms.Label lblSector;
        private System.Windows.Forms.PictureBox pictureBox1;
        private CommonLibrary.Components.ucLabel ucLabel3;
        private System.Windows.Forms.TextBox sectorCount;
        private System.Windows.Forms.Button btnGoToSector;
        private System.Windows.Forms.Label lblSectorsOf;
        private System.Windows.Forms.Button btnEnd;
        private System.Windows.Forms.Button btnNext;
        private System.Windows.Forms.Button btnBack;
        private System.Windows.Forms.Button btnHome;
        private CommonLibrary.Components.ucLabel ucLabel6;
        private CommonLibrary.Components.ucHorizontalSeparator ucHorizontalSeparator2;
    }
}
