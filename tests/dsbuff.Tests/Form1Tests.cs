/*
 * WriteRom builds a 3000-byte image whose CRCs come from CRCTool, so LoadRom finds them valid
 * unless a test breaks one. The tests call LoadRom, LoadIcon and SaveRom directly and compare the
 * form's controls with values re-derived from the file on disk. The Form1 constructor copies the
 * static settings into its check boxes, so SetOptions must run before each new Form1.
 */
using System;
using System.Drawing;
using System.IO;
using System.Security.Cryptography;
using System.Text;
using dsbuff;
using Xunit;

namespace dsbuff.Tests
{
    /// <summary>
    /// Each test writes a small ROM to a temporary file and works on it through Form1, as the
    /// Open, Load Icon and Save buttons do.
    /// </summary>
    public class Form1Tests
    {
        /// <summary>
        /// The banner spans 0x20 + 0x820 = 0x840 bytes, so starting at 0x200 it ends at 0xA40,
        /// inside the image.
        /// </summary>
        const int BannerOffset = 0x200;

        /// <summary>
        /// 3000 is not a multiple of 512, so an appended banner lands at 3072; it also differs from
        /// the 0x100 stored at 0x80.
        /// </summary>
        const int RomLength = 3000;

        static readonly string[] Languages = { "Jap", "Eng", "Fre", "Ger", "Ita", "Spa" };

        // Scales a 5-bit channel to 8 bits as GetIcon does.
        static int Channel(int value)
        {
            // Convert.ToInt16 rounds to the nearest integer: 15 gives 123.39, so 123, and 31 gives
            // 255.
            return Convert.ToInt16((decimal)value / 31 * 255);
        }

        /// <summary>
        /// The slice is copied because crcbitbybit takes a whole array; the ushort cast loses
        /// nothing, as the register starts at 0xFFFF and only shifts right and XORs 16-bit values.
        /// </summary>
        static ushort Crc(byte[] data, int start, int count)
        {
            CRCTool Tool = new CRCTool();
            Tool.Init(CRCTool.CRCCode.CRC16);
            byte[] part = new byte[count];
            Array.Copy(data, start, part, 0, count);
            return (ushort)Tool.crcbitbybit(part);
        }

        /// <summary>
        /// Header with title, game code, internal length and a valid CRC; with a banner, version 1,
        /// tiles, palette entry n = (red 2n, green 31-n, blue n) and one title per language.
        /// </summary>
        static string WriteRom(bool banner)
        {
            byte[] rom = new byte[RomLength];
            Encoding.ASCII.GetBytes("TESTROM").CopyTo(rom, 0);
            Encoding.ASCII.GetBytes("ATRE").CopyTo(rom, 0x0C);
            // A nonzero unit code gives the clearing option something to clear.
            rom[0x12] = 2;
            BitConverter.GetBytes(0x100).CopyTo(rom, 0x80);
            if (banner)
            {
                BitConverter.GetBytes(BannerOffset).CopyTo(rom, 0x68);
                rom[BannerOffset] = 1;
                for (int i = 0; i < 512; i++)
                {
                    rom[BannerOffset + 0x20 + i] = (byte)(i * 37 + 11);
                }
                for (int n = 0; n < 16; n++)
                {
                    // BGR555 with red in bits 0-4, green in 5-9 and blue in 10-14; for n = 1 that
                    // is 2 | 30 << 5 | 1 << 10 = 0x07C2.
                    BitConverter.GetBytes((ushort)(2 * n | (31 - n) << 5 | n << 10)).CopyTo(rom, BannerOffset + 0x220 + 2 * n);
                }
                for (int l = 0; l < 6; l++)
                {
                    Encoding.Unicode.GetBytes(Languages[l] + " title\nSub\nMaker").CopyTo(rom, BannerOffset + 0x240 + 0x100 * l);
                }
                // Covers tiles, palette and six titles, 0x200 + 0x20 + 0x600 = 0x820 bytes from
                // offset 0x20, and is stored at banner offset 2.
                BitConverter.GetBytes(Crc(rom, BannerOffset + 0x20, 0x820)).CopyTo(rom, BannerOffset + 2);
            }
            // Written last so the CRC over bytes 0 to 0x15D covers the banner offset and every
            // other field set above.
            BitConverter.GetBytes(Crc(rom, 0, 0x15E)).CopyTo(rom, 0x15E);
            string path = Path.GetTempFileName();
            File.WriteAllBytes(path, rom);
            return path;
        }

        // checksum stays on; the other four header fixes follow fixes.
        static void SetOptions(bool fixes)
        {
            Properties.Settings.Default.checksum = true;
            Properties.Settings.Default.pointer = fixes;
            Properties.Settings.Default.unitcode = fixes;
            Properties.Settings.Default.headersize = fixes;
            Properties.Settings.Default.forcelogo = fixes;
        }

        static string BannerCrcOf(string path)
        {
            byte[] rom = File.ReadAllBytes(path);
            // Reads the offset back from 0x68, so a banner that SaveRom appended is found too.
            return Crc(rom, BitConverter.ToInt32(rom, 0x68) + 0x20, 0x820).ToString("X4");
        }

        [Fact]
        public void LoadRomShowsHeaderAndBanner()
        {
            string path = WriteRom(true);
            Form1 Form = new Form1();
            Form.LoadRom(path);

            Assert.Equal("TESTROM", Form.textBoxRomTitle.Text);
            Assert.Equal("ATRE", Form.textBoxGameCode.Text);
            Assert.Equal("Eng title\r\nSub\r\nMaker", Form.textBoxTitle.Text);
            Assert.Equal("1", Form.labelBannerVersion.Text);
            Assert.Equal(BannerCrcOf(path), Form.labelBannerCRC.Text);
            Assert.Equal("Valid", Form.labelHeaderCRC.Text);
            Assert.Equal("256", Form.labelInternalLength.Text);
            Assert.Equal(RomLength.ToString(), Form.labelRealLength.Text);
            // Uppercase hex pairs with the dashes removed give the 32-character form the label is
            // compared with.
            Assert.Equal(BitConverter.ToString(MD5.Create().ComputeHash(File.ReadAllBytes(path))).Replace("-", ""), Form.labelMD5.Text);
            Assert.Equal("No", Form.labelHomebrew.Text);

            // Tiles of 8×8 pixels, four to a row, two pixels a byte with the left one low.
            Bitmap Icon = (Bitmap)Form.pictureBoxIcon.Image;
            for (int y = 0; y < 32; y++)
            {
                for (int x = 0; x < 32; x++)
                {
                    // Tile number times 32 bytes per tile, plus 4 bytes per tile row, plus the
                    // byte within the row; for x = 9, y = 3 that is tile 1, so 32 + 12 + 0 = 44.
                    int index = (y / 8 * 4 + x / 8) * 32 + y % 8 * 4 + x % 8 / 2;
                    // Even x takes the low nibble, odd x the high; byte 44 holds (44 * 37 + 11)
                    // mod 256 = 0x67, so pixel (9, 3) uses palette entry 6.
                    int n = (byte)(index * 37 + 11) >> (x % 2 * 4) & 15;
                    Assert.Equal(Color.FromArgb(Channel(2 * n), Channel(31 - n), Channel(n)).ToArgb(), Icon.GetPixel(x, y).ToArgb());
                }
            }

            foreach (string Language in Languages)
            {
                // Setting SelectedItem raises SelectedIndexChanged, which shows that language's
                // title because a ROM is loaded.
                Form.comboBoxLanguage.SelectedItem = Language;
                Assert.Equal(Language + " title\r\nSub\r\nMaker", Form.textBoxTitle.Text);
            }

            // A broken header CRC is shown, and the banner CRC is then not read.
            byte[] rom = File.ReadAllBytes(path);
            // Flipping the low bit of the stored header CRC makes it disagree with the recomputed
            // one while the header fields stay the same.
            rom[0x15E] ^= 1;
            File.WriteAllBytes(path, rom);
            Form.LoadRom(path);
            Assert.Equal("Invalid", Form.labelHeaderCRC.Text);
            Assert.Equal("0000", Form.labelBannerCRC.Text);
        }

        [Fact]
        public void SaveRomWritesTitlesAndGameCode()
        {
            SetOptions(false);
            string path = WriteRom(true);
            Form1 Form = new Form1();
            Form.LoadRom(path);
            Form.textBoxRomTitle.Text = "NEWTITLE";
            Form.textBoxGameCode.Text = "NEWC";
            Form.textBoxTitle.Text = "New title\r\nSecond line\r\nMaker";
            Form.SaveRom();

            Assert.Equal("NEWTITLE", Form.textBoxRomTitle.Text.TrimEnd());
            Assert.Equal("NEWC", Form.textBoxGameCode.Text);
            Assert.Equal("New title\r\nSecond line\r\nMaker", Form.textBoxTitle.Text);
            Assert.Equal("Valid", Form.labelHeaderCRC.Text);
            Assert.Equal(BannerCrcOf(path), Form.labelBannerCRC.Text);
        }

        [Fact]
        public void SaveRomWritesNewIcon()
        {
            SetOptions(false);
            string path = WriteRom(true);
            string bitmap = Path.GetTempFileName();

            // A 32×32 4-bit BMP: file and info headers, 16 palette entries, rows bottom-up.
            byte[] bmp = new byte[14 + 40 + 64 + 512];
            Encoding.ASCII.GetBytes("BM").CopyTo(bmp, 0);
            BitConverter.GetBytes(bmp.Length).CopyTo(bmp, 2);
            BitConverter.GetBytes(14 + 40 + 64).CopyTo(bmp, 10);
            BitConverter.GetBytes(40).CopyTo(bmp, 14);
            BitConverter.GetBytes(32).CopyTo(bmp, 18);
            BitConverter.GetBytes(32).CopyTo(bmp, 22);
            BitConverter.GetBytes((short)1).CopyTo(bmp, 26);
            BitConverter.GetBytes((short)4).CopyTo(bmp, 28);
            BitConverter.GetBytes(16).CopyTo(bmp, 46);
            for (int n = 0; n < 16; n++)
            {
                // BMP palette entries run blue, green, red, reserved, so entry n gets the same
                // colour as in WriteRom: red 2n, green 31-n, blue n.
                bmp[54 + 4 * n] = (byte)Channel(n);
                bmp[55 + 4 * n] = (byte)Channel(31 - n);
                bmp[56 + 4 * n] = (byte)Channel(2 * n);
            }
            for (int y = 0; y < 32; y++)
            {
                for (int x = 0; x < 32; x++)
                {
                    // Rows are 16 bytes, row y sits at 31 - y, and the left pixel takes the high
                    // nibble, unlike the DS tiles; x = 1, y = 0 puts 7 in the low nibble of byte
                    // 118 + 496 = 614.
                    bmp[118 + (31 - y) * 16 + x / 2] |= (byte)(((x * 7 + y * 13) % 16) << (x % 2 == 0 ? 4 : 0));
                }
            }
            File.WriteAllBytes(bitmap, bmp);

            Form1 Form = new Form1();
            Form.LoadRom(path);
            Form.LoadIcon(bitmap);
            Bitmap Source = new Bitmap(bitmap);
            Form.SaveRom();

            Bitmap Icon = (Bitmap)Form.pictureBoxIcon.Image;
            for (int y = 0; y < 32; y++)
            {
                for (int x = 0; x < 32; x++)
                {
                    Assert.Equal(Source.GetPixel(x, y).ToArgb(), Icon.GetPixel(x, y).ToArgb());
                }
            }
            Assert.Equal(BannerCrcOf(path), Form.labelBannerCRC.Text);
        }

        [Fact]
        public void SaveRomAppendsBannerWhereThereIsNone()
        {
            SetOptions(false);
            string path = WriteRom(false);
            Form1 Form = new Form1();
            Form.LoadRom(path);
            Form.textBoxTitle.Text = "Banner";
            Form.SaveRom();

            byte[] rom = File.ReadAllBytes(path);
            // 3000 rounded up to a 512-byte boundary is 6 * 512 = 3072.
            Assert.Equal(3072, BitConverter.ToInt32(rom, 0x68));
            // The banner adds 0x840 = 2112 bytes after the padding from 3000 to 3072.
            Assert.Equal(3072 + 2112, rom.Length);
            Assert.Equal("Banner", Form.textBoxTitle.Text);
            Assert.Equal(BannerCrcOf(path), Form.labelBannerCRC.Text);
        }

        [Fact]
        public void SaveRomAppliesHeaderOptions()
        {
            SetOptions(true);
            string path = WriteRom(true);
            Form1 Form = new Form1();
            Form.LoadRom(path);
            Form.SaveRom();
            // Turns the four options back off in memory for tests that run later in the same
            // process.
            SetOptions(false);

            byte[] rom = File.ReadAllBytes(path);
            // With Force logo on, the logo CRC at 0x15C is the constant 0xCF56.
            Assert.Equal(0xCF56, BitConverter.ToUInt16(rom, 0x15C));
            Assert.Equal(RomLength, BitConverter.ToInt32(rom, 0x80));
            Assert.Equal(0x4000, BitConverter.ToInt32(rom, 0x84));
            // The unit code is cleared from the 2 that WriteRom set.
            Assert.Equal(0, rom[0x12]);
            Assert.Equal("Valid", Form.labelHeaderCRC.Text);
        }
    }
}
