/*
 * Builds a 2112-byte NDS banner in RAWIcon, either from a 16-colour 32×32 image or from the banner
 * already in the file, and patches header fields in NdsFile. BuildNdsIcon encodes the palette at
 * RAWIcon offset 544 and the pixels at offset 32. Both build paths then run WriteEmbedTitle (into
 * RAWIcon), WriteRomTitle and WriteCountryCode (straight into NdsFile), and finally set bytes 0–1
 * to version 1 and bytes 2–3 to the CRC of bytes 32–2111. FixHeaderAndLogoCRC separately rewrites
 * the first 352 bytes of the file, using switches from application settings and freshly computed
 * CRCs.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Text;
using System.IO;

namespace dsbuff
{
    /// <summary>
    /// NdsFile and the New* fields must be set before a build; this class leaves RAWIcon for the
    /// caller and does not write it to the file.
    /// </summary>
    class NdsIconBuilder
    {

        byte[] bNDSPalette = new byte[32];

        public Bitmap BuildBitmap = new Bitmap(32, 32);

        public Color[] BuildPalette = new Color[16];

        public string NdsFile = "";

        public string NewCountryCode = "";

        public string NewEmbedTitle = "";

        public string NewRomTitle = "";

        public string NewVersion = "";

        /// <summary>
        /// Banner layout: bytes 0–1 hold the version, 2–3 the CRC, 32–543 the tile pixels, 544–575
        /// the palette, and 576–2111 six 256-byte titles. These match the offsets DSIconClass
        /// reads.
        /// </summary>
        public byte[] RAWIcon = new byte[2112];

        /// <summary>
        /// Set by SetOptions; FixHeaderAndLogoCRC takes its switches from
        /// Properties.Settings.Default rather than from these fields.
        /// </summary>
        bool checksum, forcecrc, headersize, lenpointer, unitcode;

        /// <summary>
        /// Returns false and clears NdsFile unless the image palette has exactly 16 entries and the
        /// image is at least 32×32. A larger image gives its top-left 32×32 pixels.
        /// </summary>
        public bool BuildNdsIcon(Bitmap InputImage)
        {
            Color color = new Color();

            int[,] OutputPalette = new int[16, 3];

            int[,] PalBitmap = new int[32, 32];

            string[] Palarray = new string[16];

            Console.WriteLine(InputImage.Palette.Entries.Length);

            // Only indexed images carry palette entries, so a 24-bit bitmap has 0 here and is
            // rejected. A smaller image is rejected too, as GetPixel below reads 32×32 pixels.
            if (InputImage.Palette.Entries.Length == 16 && InputImage.Width >= 32 && InputImage.Height >= 32)
            {
                for (int i = 0; i < 16; i++)
                {
                    // The palette is stored reversed: image entry 15 becomes index 0, and entry 0
                    // becomes index 15.
                    OutputPalette[i, 0] = InputImage.Palette.Entries[15 - i].R;

                    OutputPalette[i, 1] = InputImage.Palette.Entries[15 - i].G;

                    OutputPalette[i, 2] = InputImage.Palette.Entries[15 - i].B;
                } // ending NDS Order Array sort

                for (int x1 = 0; x1 < 32; x1++)
                {
                    for (int y1 = 0; y1 < 32; y1++)
                    {
                        // GetPixel returns colours, not palette indices, so each pixel is matched
                        // back to an index in the reversed table; PalBitmap is indexed [x, y].
                        color = InputImage.GetPixel(x1, y1);

                        PalBitmap[x1, y1] = SelectPallete(color, OutputPalette);
                    } // ending y loop
                } // ending x loop

                for (int a = 0; a < 16; a++)
                {
                    // Each colour becomes a 16-character string: red, green and blue as 5 bits
                    // each, least significant bit first, then '0'. Pure red (255,0,0) gives
                    // "1111100000000000".
                    Palarray[a] = RGBtoBitString(OutputPalette[a, 0], OutputPalette[a, 1], OutputPalette[a, 2]);
                } // ending A array loop
                string[] BitPalArray = new string[32];

                int count = 0;

                // Splitting each string into two 8-character halves and reversing each half gives
                // a little-endian word. For red, the first half reversed is "00011111", byte 0x1F
                // (red bits 0–4 plus green bits 0–2). The second half holds green bits 3–4 in bits
                // 0–1 and blue in bits 2–6. So red is stored as bytes 1F 00, which GetIcon decodes
                // back to red 255.
                for (int n = 0; n < 16; n++)
                {
                    BitPalArray[count] = Palarray[n].Substring(0, 8);

                    BitPalArray[count + 1] = Palarray[n].Substring(8, 8);

                    count += 2;
                } // ending N loop
                for (int o = 0; o < 32; o++)
                {
                    RAWIcon[o + 544] = Convert.ToByte(InvertString(BitPalArray[o]), 2);
                } // ending O loop

                int countimage = 0;

                // Walks the tiles in the same order GetIcon reads them. Only even columns write a
                // byte, so the 1024 pixels fill RAWIcon bytes 32–543.
                for (int startLoop = 0; startLoop < 16; startLoop++)
                {
                    for (int arrayY = startLoop / 4 * 8; arrayY < startLoop / 4 * 8 + 8; arrayY++)
                    {
                        for (int arrayX = startLoop % 4 * 8; arrayX < startLoop % 4 * 8 + 8; arrayX++)
                        {
                            string araystring = "";

                            if (arrayX % 2 != 1)
                            {
                                // The odd pixel becomes the high nibble and the even pixel the low
                                // nibble: index 3 at x=0 and 10 at x=1 give "1010"+"0011", byte
                                // 0xA3.
                                araystring += ValueTo4BitString(PalBitmap[arrayX + 1, arrayY]) + ValueTo4BitString(PalBitmap[arrayX, arrayY]);

                                InvertString(araystring);

                                RAWIcon[countimage + 32] = Convert.ToByte(araystring, 2);

                                countimage++;
                            } // ending if(even number)
                        } // ending X loop
                    } // ending Y loop
                } // ending image loop

                // The titles go in before bytes 0–3 are set, because the CRC below covers RAWIcon
                // bytes 32–2111, title slots included. WriteRomTitle and WriteCountryCode write to
                // NdsFile at once.
                WriteEmbedTitle();

                WriteRomTitle();

                WriteCountryCode();

                byte[] versionbyte = new byte[2];

                byte[] crcbyte = new byte[2];

                // GetBytes(1) yields 01 00 00 00, and the first two bytes store version 1
                // little-endian.
                versionbyte = BitConverter.GetBytes(1);

                RAWIcon[0] = versionbyte[0];

                RAWIcon[1] = versionbyte[1];

                // Only the low two bytes of the CRC's 8-byte form are kept.
                crcbyte = BitConverter.GetBytes(GetBannerCRC());

                RAWIcon[2] = crcbyte[0];

                RAWIcon[3] = crcbyte[1];

                return true;
            } // ending 16 color bitmap check
            else
            {
                System.Windows.Forms.MessageBox.Show("Your icon must be 32 x 32 and have a total of 16 colors.", "Could not Edit Header!", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);

                NdsFile = "";

                return false;
            }
        }

        public bool BuildNdsIconNoImage()
        {
            // Keeps the image and palette already in the file by loading the whole banner, then
            // rewrites only the titles, version and CRC. If the file yields fewer than 2112 banner
            // bytes, a later step throws when it indexes or copies past the end.
            DSIconClass NDS = new DSIconClass();
            NDS.NdsFile = NdsFile;
            RAWIcon = NDS.ReadRawIcon();
            WriteEmbedTitle();
            WriteRomTitle();
            WriteCountryCode();
            byte[] crcbyte = new byte[2];
            byte[] versionbyte = new byte[2];
            versionbyte = BitConverter.GetBytes(1);
            RAWIcon[0] = versionbyte[0];
            RAWIcon[1] = versionbyte[1];
            crcbyte = BitConverter.GetBytes(GetBannerCRC());
            RAWIcon[2] = crcbyte[0];
            RAWIcon[3] = crcbyte[1];

            return true;
        }

        public void FixHeaderAndLogoCRC()
        {
            // buffer1 holds the 350 bytes the header CRC covers, and headerBuffer the 352 bytes
            // that include that CRC. buffer2 is the block at 0xC0, whose own CRC goes to 0x15C.
            byte[] buffer1 = new byte[350];
            byte[] buffer2 = new byte[156];

            CRCTool CRCTOOL = new CRCTool();
            CRCTOOL.Init(CRCTool.CRCCode.CRC16);

            // FileMode.Open with no access argument opens the file for both reading and writing,
            // so a read-only file fails here.
            FileStream stream1 = new FileStream(NdsFile, FileMode.Open);
            BinaryReader reader1 = new BinaryReader(stream1);
            reader1.BaseStream.Position = 0;
            buffer1 = reader1.ReadBytes(350);

            reader1.BaseStream.Position = 0;
            byte[] headerBuffer = new byte[352];
            headerBuffer = reader1.ReadBytes(352);

            reader1.BaseStream.Position = 0xC0;
            buffer2 = reader1.ReadBytes(156);

            // With forcelogo set, the block read from the file is replaced by the fixed table from
            // NintendoLogo before it is copied into buffer1 at 192 (0xC0).
            if (dsbuff.Properties.Settings.Default.forcelogo)
            {
                buffer2 = NintendoLogo();

            }

            buffer2.CopyTo(buffer1, 192);
            byte[] NewReadBytes = new byte[4];

            if (dsbuff.Properties.Settings.Default.pointer)
            {
                // GetBytes on the long length gives 8 bytes; the low 4 go to 0x80–0x83, the field
                // GetInternalLength reads, so afterwards it matches the file length.
                NewReadBytes = BitConverter.GetBytes(stream1.Length);
                buffer1[128] = NewReadBytes[0];
                buffer1[129] = NewReadBytes[1];
                buffer1[130] = NewReadBytes[2];
                buffer1[131] = NewReadBytes[3];
            }

            stream1.Close();

            // The block CRC at 0x15C must be stored before the header CRC is computed, because
            // that CRC covers bytes 0–349, including 0x15C–0x15D.
            if (dsbuff.Properties.Settings.Default.checksum)
            {
                NewReadBytes = BitConverter.GetBytes(CRCTOOL.crcbitbybit(buffer2));
                buffer1[0x15C] = NewReadBytes[0];
                buffer1[0x15D] = NewReadBytes[1];
            }
            System.Text.UTF8Encoding encod = new System.Text.UTF8Encoding();

            // The two bytes of "KX" overwrite 0x10–0x11 on every call, whatever the settings.
            encod.GetBytes("KX", 0, 2, NewReadBytes, 0);

            buffer1[0x10] = NewReadBytes[0];

            buffer1[0x11] = NewReadBytes[1];

            if (dsbuff.Properties.Settings.Default.unitcode)
            {
                NewReadBytes = BitConverter.GetBytes(0);
                buffer1[0x12] = NewReadBytes[0];
            }

            if (dsbuff.Properties.Settings.Default.headersize)
            {
                NewReadBytes = BitConverter.GetBytes(0x4000);
                buffer1[0x84] = NewReadBytes[0];
                buffer1[0x85] = NewReadBytes[1];
                buffer1[0x86] = NewReadBytes[2];
                buffer1[0x87] = NewReadBytes[3];
            }

            // Bytes 0–349 of headerBuffer are replaced, while bytes 350–351 keep the old header
            // CRC unless checksum is set.
            buffer1.CopyTo(headerBuffer, 0);

            if (dsbuff.Properties.Settings.Default.checksum)
            {
                NewReadBytes = BitConverter.GetBytes(CRCTOOL.crcbitbybit(buffer1));
                headerBuffer[0x15E] = NewReadBytes[0];
                headerBuffer[0x15F] = NewReadBytes[1];
            }
            // Only the first 352 bytes are rewritten, in the layout CheckHeaderCRC reads; the rest
            // of the file stays as it was.
            FileStream stream2 = new FileStream(NdsFile, FileMode.Open);
            BinaryWriter writer1 = new BinaryWriter(stream2);
            writer1.BaseStream.Position = 0;
            writer1.Write(headerBuffer);
            stream2.Close();
        }

        public UInt64 GetBannerCRC()
        {
            // Covers RAWIcon bytes 32–2111 (2080 bytes), everything after the prefix that holds
            // the version and the CRC itself. A RAWIcon shorter than 2112 bytes throws
            // IndexOutOfRangeException.
            byte[] buffer1 = new Byte[2080];

            for (int x = 0; x < 2080; x++)
            {
                buffer1[x] = RAWIcon[x + 32];
            } // ending X loop

            CRCTool CRCTOOL = new CRCTool();
            CRCTOOL.Init(CRCTool.CRCCode.CRC16);

            return CRCTOOL.crcbitbybit(buffer1);
        }
        // End GetBan CRC method

        // STart GetInternalLenghed Method
        public int GetInternalLength()
        {
            // Reads the same field as DSIconClass.GetInternalLength (offset 128 = 0x80), but opens
            // the file for both reading and writing.
            FileStream tempstream = new FileStream(NdsFile, FileMode.Open);
            BinaryReader binaryread = new BinaryReader(tempstream);
            binaryread.BaseStream.Position = 128;
            byte[] tempbyte = new byte[4];
            tempbyte = binaryread.ReadBytes(4);
            int inlength = BitConverter.ToInt32(tempbyte, 0);
            tempstream.Close();
            return inlength;
        }
        // End GetInternalLenghed Method

        // START GETREALLENGTH METHOD

        public int GetRealLength()
        {
            // Opens the file for both reading and writing, and a length above int.MaxValue bytes
            // overflows Convert.ToInt32.
            FileStream NewFileStream = new FileStream(NdsFile, FileMode.Open);
            int ConvertedLong = Convert.ToInt32(NewFileStream.Length);
            NewFileStream.Close();
            return ConvertedLong;
        }

        // End GetREalLenger

        public string InvertString(string input)
        {
            // Reverses the characters, turning "00011" into "11000", which swaps a bit string
            // between most- and least-significant-first order.
            string output = "";

            for (int n = 0; n < input.Length; n++)
            {
                output += input.Substring(input.Length - (n + 1), 1);
            }

            return output;
        }

        static byte[] NintendoLogo()
        {
            // The initializer builds a new array on each call; FixHeaderAndLogoCRC copies it to
            // 0xC0 when forcelogo is set.
            byte[] logo = { 0x24, 0xff, 0xae, 0x51, 0x69, 0x9a, 0xa2, 0x21, 0x3d, 0x84, 0x82, 0x0a, 0x84, 0xe4, 0x09, 0xad, 0x11, 0x24, 0x8b,
            0x98, 0xc0, 0x81, 0x7f, 0x21, 0xa3, 0x52, 0xbe, 0x19, 0x93, 0x09, 0xce, 0x20, 0x10, 0x46, 0x4a, 0x4a, 0xf8, 0x27,
            0x31, 0xec, 0x58, 0xc7, 0xe8, 0x33, 0x82, 0xe3, 0xce, 0xbf, 0x85, 0xf4, 0xdf, 0x94, 0xce, 0x4b, 0x09, 0xc1, 0x94,
            0x56, 0x8a, 0xc0, 0x13, 0x72, 0xa7, 0xfc, 0x9f, 0x84, 0x4d, 0x73, 0xa3, 0xca, 0x9a, 0x61, 0x58, 0x97, 0xa3, 0x27,
            0xfc, 0x03, 0x98, 0x76, 0x23, 0x1d, 0xc7, 0x61, 0x03, 0x04, 0xae, 0x56, 0xbf, 0x38, 0x84, 0x00, 0x40, 0xa7, 0x0e,
            0xfd, 0xff, 0x52, 0xfe, 0x03, 0x6f, 0x95, 0x30, 0xf1, 0x97, 0xfb, 0xc0, 0x85, 0x60, 0xd6, 0x80, 0x25, 0xa9, 0x63,
            0xbe, 0x03, 0x01, 0x4e, 0x38, 0xe2, 0xf9, 0xa2, 0x34, 0xff, 0xbb, 0x3e, 0x03, 0x44, 0x78, 0x00, 0x90, 0xcb, 0x88,
            0x11, 0x3a, 0x94, 0x65, 0xc0, 0x7c, 0x63, 0x87, 0xf0, 0x3c, 0xaf, 0xd6, 0x25, 0xe4, 0x8b, 0x38, 0x0a, 0xac, 0x72,
            0x21, 0xd4, 0xf8, 0x07 };


            return logo;
        }

        public string RGBtoBitString(int red, int green, int blue)
        {
            // The final '0' becomes bit 15 of the stored word once the halves are reversed.
            return ValueTo5BitString(red) + ValueTo5BitString(green) + ValueTo5BitString(blue) + "0";
        }

        //Selects The Palate and returns Palte integer
        int SelectPallete(System.Drawing.Color color, int[,] PaletteArray)
        {
            for (int f = 0; f < 16; f++)
            {
                // Each channel is compared on its own, and the lowest matching index wins.
                if (PaletteArray[f, 0] == color.R && PaletteArray[f, 1] == color.G && PaletteArray[f, 2] == color.B)
                {
                    return f;
                }
            }
            // A colour not found in the palette maps to index 0.
            return 0;
        } // ending selectpal

        public void SetOptions(bool checksumO, bool lenpointerO, bool unitcodeO, bool headersizeO, bool forcecrcO)
        {
            checksum = checksumO;

            lenpointer = lenpointerO;

            unitcode = unitcodeO;

            headersize = headersizeO;

            forcecrc = forcecrcO;
        }


        public byte[] StringtoU16(string Input)
        {
            // Produces little-endian UTF-16 without a byte-order mark, since GetBytes never emits
            // the preamble. Invalid surrogates throw.
            System.Text.UnicodeEncoding Unicenc = new System.Text.UnicodeEncoding(false, true, true);
            return Unicenc.GetBytes(Input);
        }

        // START VALUETO4BIT 
        public string ValueTo4BitString(int input)
        {
            // Greedy subtraction of 8, 4, 2 and 1 writes the bits most significant first, so 5
            // gives "0101". Values above 15 saturate to "1111", and negatives give "0000".
            string output = "";

            for (int x = 0; x < 4; x++)
            {
                int trywith = input - (Convert.ToInt16(Math.Pow(2, (3 - x))));

                if (trywith >= 0)
                {
                    output += "1";

                    input -= (Convert.ToInt16(Math.Pow(2, (3 - x))));
                }
                else
                {
                    output += "0";
                }
            }
            return output;
        } // ending valueto4bitstring

        public string ValueTo5BitString(int input)
        {
            // Scales 0–255 to 0–31 with rounding (128 gives 15.56, which rounds to 16), builds the
            // 5 bits most significant first, then reverses them: 16 builds "10000" and returns
            // "00001".
            float math = input;

            math = math / 255;

            math = math * 31;

            input = Convert.ToInt16(math);

            string output = "";

            for (int x = 0; x < 5; x++)
            {
                int trywith = input - (Convert.ToInt16(Math.Pow(2, (4 - x))));

                if (trywith >= 0)
                {
                    output += "1";

                    input -= (Convert.ToInt16(Math.Pow(2, (4 - x))));
                }
                else
                {
                    output += "0";
                }
            }
            return InvertString(output);

        }

        void WriteCountryCode()
        {
            // Pads to 4 characters with 'X' and encodes only the first 4, so a longer code is cut.
            // The result is written straight to file offset 12 (0x0C), the field GetCountryCode
            // reads. A character that takes several UTF-8 bytes can push the output past the
            // 4-byte buffer, and GetBytes then throws.
            System.Text.UTF8Encoding Encod = new System.Text.UTF8Encoding();

            byte[] CodeBytes = new byte[4];

            string NewString = NewCountryCode.PadRight(4, 'X');

            Encod.GetBytes(NewString, 0, 4, CodeBytes, 0);

            FileStream NewStream = new FileStream(NdsFile, FileMode.Open);

            NewStream.Position = 12;

            NewStream.Write(CodeBytes, 0, 4);

            NewStream.Close();
        }

        public void WriteEmbedTitle()
        {
            // Writes the same title into all six language slots of RAWIcon from 576 (0x240),
            // matching GetTitle's offsets; the file itself is not touched.
            int offset = 576;

            byte[] RawTitle = new byte[512];

            byte[] CompressTitle = new byte[256];

            RawTitle = StringtoU16(NewEmbedTitle);

            // Resizing to 512 bytes leaves room for the skip offset below to read past byte 255.
            Array.Resize<byte>(ref RawTitle, 512);

            // Zeroes everything after the encoded title. For a title of 128 or more characters,
            // the loop does not run and only the first 256 bytes are kept.
            for (int x = (NewEmbedTitle.Length * 2); x < 256; x++)
            {
                RawTitle[x] = 0;
            }

            int offsetting = 0;

            // Skips a 2-byte unit wherever the byte at the read position is 0x0D, so "\r\n"
            // becomes "\n". "Hi\r\nX" encodes as 48 00 69 00 0D 00 0A 00 58 00; from y = 4,
            // reading shifts by 2, giving 48 00 69 00 0A 00 58 00.
            for (int y = 0; y < 256; y++)
            {
                if (RawTitle[y + offsetting] == 0x0D)
                {
                    offsetting += 2;
                }

                CompressTitle[y] = RawTitle[y + offsetting];
            }

            for (int z = 0; z < 6; z++)
            {
                CompressTitle.CopyTo(RAWIcon, offset + (0x100 * z));
            }
        } // ending WriteEmbedTitle
        
        private void WriteRomTitle()
        {
            // Pads to 12 characters with spaces but encodes only the first 11, so byte 11 stays 0.
            // "MYGAME" is written at file offset 0 as MYGAME, five spaces and a zero byte.
            System.Text.UTF8Encoding Encod = new System.Text.UTF8Encoding();

            byte[] RomTit = new byte[12];
            
            string NewString = NewRomTitle.PadRight(12, ' ');
            
            Encod.GetBytes(NewString, 0, 11, RomTit, 0);

            FileStream NewStream = new FileStream(NdsFile, FileMode.Open);
            
            NewStream.Position = 0x00;
            
            NewStream.Write(RomTit, 0, 12);
            
            NewStream.Close();
        }

    } // ending className
} // ending nameSpace
