using System;
using System.Drawing;
using System.Windows.Forms;

namespace dsbuff
{
    /// <summary>
    /// Main window. Shows the header and banner of a ROM through DSIconClass, and writes the edits
    /// back through NdsIconBuilder and ROMEditor.
    /// </summary>
    public partial class Form1 : Form
    {
        // The icon chosen with Load Icon, or null to keep the one in the file.
        Bitmap NewIcon;

        DSIconClass NDS;

        public Form1()
        {
            InitializeComponent();

            comboBoxLanguage.SelectedItem = "Eng";

            checkBoxChecksum.Checked = Properties.Settings.Default.checksum;

            checkBoxPointer.Checked = Properties.Settings.Default.pointer;

            checkBoxUnitcode.Checked = Properties.Settings.Default.unitcode;

            checkBoxHeadersize.Checked = Properties.Settings.Default.headersize;

            checkBoxForcelogo.Checked = Properties.Settings.Default.forcelogo;
        }

        /// <summary>
        /// Reads the file in the order DSIconClass needs: GetBounds first, then the palette and
        /// tiles before the icon.
        /// </summary>
        internal void LoadRom(string path)
        {
            NDS = new DSIconClass();
            NDS.NdsFile = path;
            NDS.GetBounds();

            textBoxRomTitle.Text = NDS.GetROMTitle().TrimEnd('\0');
            textBoxGameCode.Text = NDS.GetCountryCode();

            NDS.GetPallete();
            NDS.GetTile();
            pictureBoxIcon.Image = NDS.GetIcon();
            NewIcon = null;

            labelBannerVersion.Text = NDS.GetVersion();
            labelBannerCRC.Text = NDS.GetCRC().ToString("X4");
            ShowTitle();
            labelHeaderCRC.Text = NDS.CheckHeaderCRC() ? "Valid" : "Invalid";
            labelInternalLength.Text = NDS.GetInternalLength().ToString();
            labelRealLength.Text = NDS.GetRealLength().ToString();
            labelMD5.Text = AlreRel.DTHasher.GetMD5Hash(path);

            // GetIcon and GetTitle set Homebrew when the banner can't be read.
            labelHomebrew.Text = NDS.Homebrew ? "Yes" : "No";

            buttonSave.Enabled = true;
        }

        internal void LoadIcon(string path)
        {
            NewIcon = new Bitmap(path);
            pictureBoxIcon.Image = NewIcon;
        }

        /// <summary>
        /// Writes the titles, game code and banner, then the header fixes chosen in the options,
        /// and shows the file again.
        /// </summary>
        internal void SaveRom()
        {
            NdsIconBuilder Builder = new NdsIconBuilder();
            Builder.NdsFile = NDS.NdsFile;
            Builder.NewRomTitle = textBoxRomTitle.Text;
            Builder.NewCountryCode = textBoxGameCode.Text;
            Builder.NewEmbedTitle = textBoxTitle.Text;

            // BuildNdsIcon has shown its own message when it returns false.
            if (!(NewIcon != null ? Builder.BuildNdsIcon(NewIcon) : Builder.BuildNdsIconNoImage()))
            {
                return;
            }

            ROMEditor Editor = new ROMEditor();
            Editor.NdsFile = NDS.NdsFile;
            Editor.Philsbyte = Builder.RAWIcon;

            // BoundArray still holds 0x68 as LoadRom read it; the builder leaves that field alone.
            // A banner offset of 0 means the ROM has no banner, so one is appended on the next
            // 512-byte boundary and the header is pointed at it.
            if (BitConverter.ToInt32(NDS.BoundArray, 0) == 0)
            {
                int[] WritePoint = Editor.FileWritePoint();
                Editor.AppendIcon(true, WritePoint[1]);
                Editor.WriteBannerStart();
            }
            else
            {
                Editor.AppendIcon(false, 0);
            }

            Builder.FixHeaderAndLogoCRC();

            LoadRom(NDS.NdsFile);
        }

        void ShowTitle()
        {
            // The banner separates lines with "\n" alone; the text box needs "\r\n".
            string Title = NDS.GetTitle(NDS.GetIdex((string)comboBoxLanguage.SelectedItem));
            textBoxTitle.Text = Title.TrimEnd('\0').Replace("\n", "\r\n");
        }

        private void buttonLoadIcon_Click(object sender, EventArgs e)
        {
            if (openFileDialogIcon.ShowDialog() == DialogResult.OK)
            {
                LoadIcon(openFileDialogIcon.FileName);
            }
        }

        private void buttonOpen_Click(object sender, EventArgs e)
        {
            if (openFileDialogRom.ShowDialog() == DialogResult.OK)
            {
                LoadRom(openFileDialogRom.FileName);
            }
        }

        private void buttonSave_Click(object sender, EventArgs e)
        {
            SaveRom();
        }

        // Each option box keeps the name of its setting in Tag.
        private void checkBoxOption_CheckedChanged(object sender, EventArgs e)
        {
            CheckBox Option = (CheckBox)sender;
            Properties.Settings.Default[(string)Option.Tag] = Option.Checked;
            Properties.Settings.Default.Save();
        }

        private void comboBoxLanguage_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (NDS != null)
            {
                ShowTitle();
            }
        }
    }
}
