namespace dsbuff
{
    partial class Form1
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

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.buttonOpen = new System.Windows.Forms.Button();
            this.buttonLoadIcon = new System.Windows.Forms.Button();
            this.buttonSave = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.textBoxRomTitle = new System.Windows.Forms.TextBox();
            this.textBoxGameCode = new System.Windows.Forms.TextBox();
            this.comboBoxLanguage = new System.Windows.Forms.ComboBox();
            this.textBoxTitle = new System.Windows.Forms.TextBox();
            this.pictureBoxIcon = new System.Windows.Forms.PictureBox();
            this.label5 = new System.Windows.Forms.Label();
            this.labelBannerVersion = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.labelBannerCRC = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.labelHeaderCRC = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.labelInternalLength = new System.Windows.Forms.Label();
            this.label9 = new System.Windows.Forms.Label();
            this.labelRealLength = new System.Windows.Forms.Label();
            this.label10 = new System.Windows.Forms.Label();
            this.labelMD5 = new System.Windows.Forms.Label();
            this.label11 = new System.Windows.Forms.Label();
            this.labelHomebrew = new System.Windows.Forms.Label();
            this.groupBoxOptions = new System.Windows.Forms.GroupBox();
            this.checkBoxChecksum = new System.Windows.Forms.CheckBox();
            this.checkBoxPointer = new System.Windows.Forms.CheckBox();
            this.checkBoxUnitcode = new System.Windows.Forms.CheckBox();
            this.checkBoxHeadersize = new System.Windows.Forms.CheckBox();
            this.checkBoxForcelogo = new System.Windows.Forms.CheckBox();
            this.openFileDialogRom = new System.Windows.Forms.OpenFileDialog();
            this.openFileDialogIcon = new System.Windows.Forms.OpenFileDialog();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxIcon)).BeginInit();
            this.groupBoxOptions.SuspendLayout();
            this.SuspendLayout();
            // 
            // buttonOpen
            // 
            this.buttonOpen.Location = new System.Drawing.Point(12, 12);
            this.buttonOpen.Name = "buttonOpen";
            this.buttonOpen.Size = new System.Drawing.Size(90, 23);
            this.buttonOpen.TabIndex = 0;
            this.buttonOpen.Text = "Open...";
            this.buttonOpen.UseVisualStyleBackColor = true;
            this.buttonOpen.Click += new System.EventHandler(this.buttonOpen_Click);
            // 
            // buttonLoadIcon
            // 
            this.buttonLoadIcon.Location = new System.Drawing.Point(108, 12);
            this.buttonLoadIcon.Name = "buttonLoadIcon";
            this.buttonLoadIcon.Size = new System.Drawing.Size(90, 23);
            this.buttonLoadIcon.TabIndex = 1;
            this.buttonLoadIcon.Text = "Load Icon...";
            this.buttonLoadIcon.UseVisualStyleBackColor = true;
            this.buttonLoadIcon.Click += new System.EventHandler(this.buttonLoadIcon_Click);
            // 
            // buttonSave
            // 
            this.buttonSave.Enabled = false;
            this.buttonSave.Location = new System.Drawing.Point(204, 12);
            this.buttonSave.Name = "buttonSave";
            this.buttonSave.Size = new System.Drawing.Size(90, 23);
            this.buttonSave.TabIndex = 2;
            this.buttonSave.Text = "Save";
            this.buttonSave.UseVisualStyleBackColor = true;
            this.buttonSave.Click += new System.EventHandler(this.buttonSave_Click);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(12, 50);
            this.label1.Name = "label1";
            this.label1.TabIndex = 3;
            this.label1.Text = "ROM title:";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(12, 78);
            this.label2.Name = "label2";
            this.label2.TabIndex = 4;
            this.label2.Text = "Game code:";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(12, 106);
            this.label3.Name = "label3";
            this.label3.TabIndex = 5;
            this.label3.Text = "Language:";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(12, 134);
            this.label4.Name = "label4";
            this.label4.TabIndex = 6;
            this.label4.Text = "Embedded title:";
            // 
            // textBoxRomTitle
            // 
            this.textBoxRomTitle.Location = new System.Drawing.Point(110, 47);
            this.textBoxRomTitle.MaxLength = 12;
            this.textBoxRomTitle.Name = "textBoxRomTitle";
            this.textBoxRomTitle.Size = new System.Drawing.Size(150, 20);
            this.textBoxRomTitle.TabIndex = 7;
            // 
            // textBoxGameCode
            // 
            this.textBoxGameCode.Location = new System.Drawing.Point(110, 75);
            this.textBoxGameCode.MaxLength = 4;
            this.textBoxGameCode.Name = "textBoxGameCode";
            this.textBoxGameCode.Size = new System.Drawing.Size(60, 20);
            this.textBoxGameCode.TabIndex = 8;
            // 
            // comboBoxLanguage
            // 
            this.comboBoxLanguage.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxLanguage.FormattingEnabled = true;
            this.comboBoxLanguage.Items.AddRange(new object[] {
            "Jap",
            "Eng",
            "Fre",
            "Ger",
            "Ita",
            "Spa"});
            this.comboBoxLanguage.Location = new System.Drawing.Point(110, 103);
            this.comboBoxLanguage.Name = "comboBoxLanguage";
            this.comboBoxLanguage.Size = new System.Drawing.Size(80, 21);
            this.comboBoxLanguage.TabIndex = 9;
            this.comboBoxLanguage.SelectedIndexChanged += new System.EventHandler(this.comboBoxLanguage_SelectedIndexChanged);
            // 
            // textBoxTitle
            // 
            this.textBoxTitle.Location = new System.Drawing.Point(110, 131);
            this.textBoxTitle.Multiline = true;
            this.textBoxTitle.Name = "textBoxTitle";
            this.textBoxTitle.Size = new System.Drawing.Size(254, 60);
            this.textBoxTitle.TabIndex = 10;
            // 
            // pictureBoxIcon
            // 
            this.pictureBoxIcon.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pictureBoxIcon.Location = new System.Drawing.Point(300, 47);
            this.pictureBoxIcon.Name = "pictureBoxIcon";
            this.pictureBoxIcon.Size = new System.Drawing.Size(66, 66);
            this.pictureBoxIcon.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.pictureBoxIcon.TabIndex = 11;
            this.pictureBoxIcon.TabStop = false;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(12, 204);
            this.label5.Name = "label5";
            this.label5.TabIndex = 12;
            this.label5.Text = "Banner version:";
            // 
            // labelBannerVersion
            // 
            this.labelBannerVersion.AutoSize = true;
            this.labelBannerVersion.Location = new System.Drawing.Point(110, 204);
            this.labelBannerVersion.Name = "labelBannerVersion";
            this.labelBannerVersion.TabIndex = 13;
            this.labelBannerVersion.Text = "-";
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(12, 226);
            this.label6.Name = "label6";
            this.label6.TabIndex = 14;
            this.label6.Text = "Banner CRC:";
            // 
            // labelBannerCRC
            // 
            this.labelBannerCRC.AutoSize = true;
            this.labelBannerCRC.Location = new System.Drawing.Point(110, 226);
            this.labelBannerCRC.Name = "labelBannerCRC";
            this.labelBannerCRC.TabIndex = 15;
            this.labelBannerCRC.Text = "-";
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(12, 248);
            this.label7.Name = "label7";
            this.label7.TabIndex = 16;
            this.label7.Text = "Header CRC:";
            // 
            // labelHeaderCRC
            // 
            this.labelHeaderCRC.AutoSize = true;
            this.labelHeaderCRC.Location = new System.Drawing.Point(110, 248);
            this.labelHeaderCRC.Name = "labelHeaderCRC";
            this.labelHeaderCRC.TabIndex = 17;
            this.labelHeaderCRC.Text = "-";
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(12, 270);
            this.label8.Name = "label8";
            this.label8.TabIndex = 18;
            this.label8.Text = "Internal length:";
            // 
            // labelInternalLength
            // 
            this.labelInternalLength.AutoSize = true;
            this.labelInternalLength.Location = new System.Drawing.Point(110, 270);
            this.labelInternalLength.Name = "labelInternalLength";
            this.labelInternalLength.TabIndex = 19;
            this.labelInternalLength.Text = "-";
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(12, 292);
            this.label9.Name = "label9";
            this.label9.TabIndex = 20;
            this.label9.Text = "Real length:";
            // 
            // labelRealLength
            // 
            this.labelRealLength.AutoSize = true;
            this.labelRealLength.Location = new System.Drawing.Point(110, 292);
            this.labelRealLength.Name = "labelRealLength";
            this.labelRealLength.TabIndex = 21;
            this.labelRealLength.Text = "-";
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Location = new System.Drawing.Point(12, 314);
            this.label10.Name = "label10";
            this.label10.TabIndex = 22;
            this.label10.Text = "MD5:";
            // 
            // labelMD5
            // 
            this.labelMD5.AutoSize = true;
            this.labelMD5.Location = new System.Drawing.Point(110, 314);
            this.labelMD5.Name = "labelMD5";
            this.labelMD5.TabIndex = 23;
            this.labelMD5.Text = "-";
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.Location = new System.Drawing.Point(12, 336);
            this.label11.Name = "label11";
            this.label11.TabIndex = 24;
            this.label11.Text = "Homebrew:";
            // 
            // labelHomebrew
            // 
            this.labelHomebrew.AutoSize = true;
            this.labelHomebrew.Location = new System.Drawing.Point(110, 336);
            this.labelHomebrew.Name = "labelHomebrew";
            this.labelHomebrew.TabIndex = 25;
            this.labelHomebrew.Text = "-";
            // 
            // groupBoxOptions
            // 
            this.groupBoxOptions.Controls.Add(this.checkBoxChecksum);
            this.groupBoxOptions.Controls.Add(this.checkBoxPointer);
            this.groupBoxOptions.Controls.Add(this.checkBoxUnitcode);
            this.groupBoxOptions.Controls.Add(this.checkBoxHeadersize);
            this.groupBoxOptions.Controls.Add(this.checkBoxForcelogo);
            this.groupBoxOptions.Location = new System.Drawing.Point(380, 41);
            this.groupBoxOptions.Name = "groupBoxOptions";
            this.groupBoxOptions.Size = new System.Drawing.Size(168, 138);
            this.groupBoxOptions.TabIndex = 26;
            this.groupBoxOptions.TabStop = false;
            this.groupBoxOptions.Text = "Header options";
            // 
            // checkBoxChecksum
            // 
            this.checkBoxChecksum.AutoSize = true;
            this.checkBoxChecksum.Location = new System.Drawing.Point(6, 19);
            this.checkBoxChecksum.Name = "checkBoxChecksum";
            this.checkBoxChecksum.TabIndex = 0;
            this.checkBoxChecksum.Tag = "checksum";
            this.checkBoxChecksum.Text = "Header and logo CRC";
            this.checkBoxChecksum.UseVisualStyleBackColor = true;
            this.checkBoxChecksum.CheckedChanged += new System.EventHandler(this.checkBoxOption_CheckedChanged);
            // 
            // checkBoxPointer
            // 
            this.checkBoxPointer.AutoSize = true;
            this.checkBoxPointer.Location = new System.Drawing.Point(6, 41);
            this.checkBoxPointer.Name = "checkBoxPointer";
            this.checkBoxPointer.TabIndex = 1;
            this.checkBoxPointer.Tag = "pointer";
            this.checkBoxPointer.Text = "Length at 0x80";
            this.checkBoxPointer.UseVisualStyleBackColor = true;
            this.checkBoxPointer.CheckedChanged += new System.EventHandler(this.checkBoxOption_CheckedChanged);
            // 
            // checkBoxUnitcode
            // 
            this.checkBoxUnitcode.AutoSize = true;
            this.checkBoxUnitcode.Location = new System.Drawing.Point(6, 63);
            this.checkBoxUnitcode.Name = "checkBoxUnitcode";
            this.checkBoxUnitcode.TabIndex = 2;
            this.checkBoxUnitcode.Tag = "unitcode";
            this.checkBoxUnitcode.Text = "Clear unit code";
            this.checkBoxUnitcode.UseVisualStyleBackColor = true;
            this.checkBoxUnitcode.CheckedChanged += new System.EventHandler(this.checkBoxOption_CheckedChanged);
            // 
            // checkBoxHeadersize
            // 
            this.checkBoxHeadersize.AutoSize = true;
            this.checkBoxHeadersize.Location = new System.Drawing.Point(6, 85);
            this.checkBoxHeadersize.Name = "checkBoxHeadersize";
            this.checkBoxHeadersize.TabIndex = 3;
            this.checkBoxHeadersize.Tag = "headersize";
            this.checkBoxHeadersize.Text = "Header size 0x4000";
            this.checkBoxHeadersize.UseVisualStyleBackColor = true;
            this.checkBoxHeadersize.CheckedChanged += new System.EventHandler(this.checkBoxOption_CheckedChanged);
            // 
            // checkBoxForcelogo
            // 
            this.checkBoxForcelogo.AutoSize = true;
            this.checkBoxForcelogo.Location = new System.Drawing.Point(6, 107);
            this.checkBoxForcelogo.Name = "checkBoxForcelogo";
            this.checkBoxForcelogo.TabIndex = 4;
            this.checkBoxForcelogo.Tag = "forcelogo";
            this.checkBoxForcelogo.Text = "Force logo";
            this.checkBoxForcelogo.UseVisualStyleBackColor = true;
            this.checkBoxForcelogo.CheckedChanged += new System.EventHandler(this.checkBoxOption_CheckedChanged);
            // 
            // openFileDialogRom
            // 
            this.openFileDialogRom.Filter = "Nintendo DS ROM (*.nds)|*.nds|All files (*.*)|*.*";
            // 
            // openFileDialogIcon
            // 
            this.openFileDialogIcon.Filter = "Bitmap (*.bmp)|*.bmp|All files (*.*)|*.*";
            // 
            // Form1
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(560, 360);
            this.Controls.Add(this.groupBoxOptions);
            this.Controls.Add(this.labelHomebrew);
            this.Controls.Add(this.label11);
            this.Controls.Add(this.labelMD5);
            this.Controls.Add(this.label10);
            this.Controls.Add(this.labelRealLength);
            this.Controls.Add(this.label9);
            this.Controls.Add(this.labelInternalLength);
            this.Controls.Add(this.label8);
            this.Controls.Add(this.labelHeaderCRC);
            this.Controls.Add(this.label7);
            this.Controls.Add(this.labelBannerCRC);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.labelBannerVersion);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.pictureBoxIcon);
            this.Controls.Add(this.textBoxTitle);
            this.Controls.Add(this.comboBoxLanguage);
            this.Controls.Add(this.textBoxGameCode);
            this.Controls.Add(this.textBoxRomTitle);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.buttonSave);
            this.Controls.Add(this.buttonLoadIcon);
            this.Controls.Add(this.buttonOpen);
            this.Name = "Form1";
            this.Text = "dsbuff";
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxIcon)).EndInit();
            this.groupBoxOptions.ResumeLayout(false);
            this.groupBoxOptions.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Button buttonOpen;
        private System.Windows.Forms.Button buttonLoadIcon;
        private System.Windows.Forms.Button buttonSave;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label4;
        internal System.Windows.Forms.TextBox textBoxRomTitle;
        internal System.Windows.Forms.TextBox textBoxGameCode;
        internal System.Windows.Forms.ComboBox comboBoxLanguage;
        internal System.Windows.Forms.TextBox textBoxTitle;
        internal System.Windows.Forms.PictureBox pictureBoxIcon;
        private System.Windows.Forms.Label label5;
        internal System.Windows.Forms.Label labelBannerVersion;
        private System.Windows.Forms.Label label6;
        internal System.Windows.Forms.Label labelBannerCRC;
        private System.Windows.Forms.Label label7;
        internal System.Windows.Forms.Label labelHeaderCRC;
        private System.Windows.Forms.Label label8;
        internal System.Windows.Forms.Label labelInternalLength;
        private System.Windows.Forms.Label label9;
        internal System.Windows.Forms.Label labelRealLength;
        private System.Windows.Forms.Label label10;
        internal System.Windows.Forms.Label labelMD5;
        private System.Windows.Forms.Label label11;
        internal System.Windows.Forms.Label labelHomebrew;
        private System.Windows.Forms.GroupBox groupBoxOptions;
        private System.Windows.Forms.CheckBox checkBoxChecksum;
        private System.Windows.Forms.CheckBox checkBoxPointer;
        private System.Windows.Forms.CheckBox checkBoxUnitcode;
        private System.Windows.Forms.CheckBox checkBoxHeadersize;
        private System.Windows.Forms.CheckBox checkBoxForcelogo;
        private System.Windows.Forms.OpenFileDialog openFileDialogRom;
        private System.Windows.Forms.OpenFileDialog openFileDialogIcon;
    }
}
