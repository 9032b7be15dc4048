/*
 * Reads header fields, the icon and the titles from an NDS ROM file, and turns them into strings,
 * numbers and a 32×32 bitmap. Every reader opens NdsFile, seeks, reads and closes again, so
 * NdsFile must be set first. GetBounds fills BoundArray from offset 0x68, and GetCRC, GetPallete,
 * GetTile, GetTitle and GetVersion all seek relative to that value, so GetBounds has to run before
 * them; ReadRawIcon calls it itself. GetIcon decodes only the buffers that GetPallete and GetTile
 * leave behind, and it sets Homebrew when decoding throws, as U16ToString does for a title it
 * cannot decode.
 */
using System;
using System.Text;
using System.IO;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

namespace dsbuff
{
    /// <summary>
    /// Holds the buffers each reader fills, so what one call stores (BoundArray, bNDSPalette,
    /// bNDSTile) feeds later calls on the same instance.
    /// </summary>
    class DSIconClass
    {
        // Global Varibales For interative methods

        byte[] bNDSCountry;

        private byte[] bNDSCrc;

        private byte[] bNDSPalette;

        byte[] bNDSROMTitle;

        byte[] bNDSTile;

        byte[] bNDSTitle;

        byte[] bNDSVersion;

        /// <summary>
        /// Four bytes read at 0x68 and converted with BitConverter.ToInt32 into the base position
        /// for every banner read. It stays null until GetBounds runs, so the readers that use it
        /// throw ArgumentNullException before then.
        /// </summary>
        public byte[] BoundArray;

        /// <summary>
        /// Set to true when GetIcon's decoding throws or U16ToString cannot decode a title; GetIcon
        /// resets it to false when it starts.
        /// </summary>
        public bool Homebrew;

        public string NdsFile;

        /// <summary>
        /// Each banner reader overwrites this with the base offset taken from BoundArray.
        /// </summary>
        public int SeekByte;

        /// <summary>
        /// Holds the colour GetIcon draws at pixel (4,0).
        /// </summary>
        Color transparent;

        /// <summary>
        /// Computes CRC16 over bytes 0–349 and compares it with the little-endian 16-bit value
        /// stored at bytes 350–351. The tool's result goes through GetBytes and back through
        /// ToUInt16, so only its low 16 bits count. A file shorter than 352 bytes returns fewer
        /// check bytes, and ToUInt16 then throws.
        /// </summary>
        public bool CheckHeaderCRC()
        {
            byte[] CRCData = new byte[350];

            byte[] CheckBytes = new byte[2];

            FileStream CRCFILE = new FileStream(NdsFile, FileMode.Open, FileAccess.Read);

            BinaryReader CRCREAD = new BinaryReader(CRCFILE);

            CRCREAD.BaseStream.Position = 0;

            CRCData = CRCREAD.ReadBytes(350);

            CRCREAD.BaseStream.Position = 350;

            CheckBytes = CRCREAD.ReadBytes(2);

            CRCFILE.Close();

            CRCTool CRCTOOL = new CRCTool();

            CRCTOOL.Init(CRCTool.CRCCode.CRC16);

            UInt64 NewCRC = BitConverter.ToUInt16(BitConverter.GetBytes(CRCTOOL.crcbitbybit(CRCData)), 0);

            UInt64 OldCRC = BitConverter.ToUInt16(CheckBytes, 0);

            if (NewCRC == OldCRC)
            {
                return true;
            }

            return false;
        }

        // Convert to Uint4
        public int ConvertToUInt4(string input)
        {
            // Reads four '0'/'1' characters with the first as the most significant bit. For
            // "0101", index 3 adds 1 and index 1 adds 4, giving 5. A non-digit character makes
            // int.Parse throw, and a string shorter than 4 makes Substring throw.
            int output = 0;

            for (int n = 0; n < 4; n++)
            {
                int o = int.Parse(input.Substring(3 - n, 1));

                output += o * Convert.ToInt16(Math.Pow(2, n));
            }

            return output;

        }

        public int ConvertToUInt8(string input)
        {
            // Unlike ConvertToUInt4, the first character here is the least significant bit:
            // "10000000" gives 1 and "00000001" gives 128.
            int output = 0;

            for (int n = 0; n < 8; n++)
            {
                int o = int.Parse(input.Substring(n, 1));

                output += o * Convert.ToInt16(Math.Pow(2, n));
            }

            return output;

        }

        // Start GetBounds method
        public void GetBounds()
        {
            // Stores the raw 4 bytes at 0x68 without converting them; each banner reader turns
            // them into an offset itself.
            FileStream stream = new FileStream(NdsFile, FileMode.Open, FileAccess.Read);
            BinaryReader reader = new BinaryReader(stream);
            reader.BaseStream.Position = 0x68;
            BoundArray = reader.ReadBytes(4);
            stream.Close();

            Console.WriteLine("BREAK: GETBOUNDS");
        }
        // End getbounds method

        // start GetGameString method
        public string GetCountryCode()
        {
            // Decodes the 4 bytes at 0x0C as UTF-8 without trimming, so any padding bytes stay in
            // the returned string.
            FileStream NewFileStream = new FileStream(NdsFile, FileMode.Open, FileAccess.Read);

            BinaryReader Reader1 = new BinaryReader(NewFileStream);

            Reader1.BaseStream.Position = 0x0C;

            bNDSCountry = Reader1.ReadBytes(4);

            string Code = System.Text.Encoding.UTF8.GetString(bNDSCountry);

            NewFileStream.Close();

            Console.WriteLine("BREAK: GETGAMECODE");

            return Code;

        }
        // End GetGameString Method

        // start Get CRC Method
        public uint GetCRC()
        {
            // Reads the banner value only when the header CRC matches; otherwise it returns 0
            // without touching the banner. BoundArray must already be set.
            if (CheckHeaderCRC())
            {
                FileStream NewFileStream = new FileStream(NdsFile, FileMode.Open, FileAccess.Read);

                BinaryReader Reader1 = new BinaryReader(NewFileStream);

                SeekByte = BitConverter.ToInt32(BoundArray, 0);

                // The stored value is the little-endian 16-bit word two bytes past the banner
                // base.
                Reader1.BaseStream.Position = (SeekByte + 0x02);

                bNDSCrc = Reader1.ReadBytes(2);

                NewFileStream.Close();

                return BitConverter.ToUInt16(bNDSCrc, 0);
            }
            else
            {
                return 0;
            }
        }
        // End GetCRC method

        // Start GetIcon method
        public Bitmap GetIcon()
        {
            // Needs bNDSPalette and bNDSTile from GetPallete and GetTile. If either is null or too
            // short, the exception is caught, Homebrew is set, and the partly drawn bitmap is
            // still returned.
            Color[] ThePalette = new Color[16];
            
            Bitmap TheBitmap = new Bitmap(32, 32);
            
            try
            {
                Homebrew = false;

                int counts = 0;
                
                // n also steps inside the body, so it takes 0, 2, …, 30 and reads 16 little-endian
                // words. In each 16-character bit string, characters 11–15 are bits 4–0 (red),
                // 6–10 are green and 1–5 are blue; character 0 (bit 15) is ignored.
                for (int n = 0; n < 32; n++)
                {
                    string NewConvert = Convert.ToString(BitConverter.ToUInt16(bNDSPalette, n), 2).PadLeft(16, '0');
                    
                    n += 1;

                    decimal red1 = (Convert.ToUInt32(NewConvert.Substring(11, 5), 2));

                    decimal green1 = (Convert.ToUInt32(NewConvert.Substring(6, 5), 2));

                    decimal blue1 = (Convert.ToUInt32(NewConvert.Substring(1, 5), 2));

                    // Scales 0–31 to 0–255 with rounding: 31 gives 255, and 16 gives 131.6, which
                    // rounds to 132.
                    int red2 = Convert.ToInt16(red1 / 31 * 255);

                    int green2 = Convert.ToInt16((green1 / 31 * 255));

                    int blue2 = Convert.ToInt16(blue1 / 31 * 255);

                    ThePalette[counts] = Color.FromArgb(255, red2, green2, blue2);

                    counts += 1;
                }

                counts = 0;
                            
                // The icon is 16 tiles of 8×8 pixels in a 4×4 grid, stored one tile after another.
                // Tile n starts at column n%4*8 and row n/4*8, so tile 5 covers x 8–15 and y 8–15.
                // Each byte holds two pixels, so counts moves on once per pair and reaches 512
                // after the last tile.
                for (int n = 0; n < 16; n++) // big for loop
                {
                    for (int y = (n / 4 * 8); y < ((n / 4 * 8) + 8); y++)
                    {
                        for (int x = (n % 4 * 8); x < ((n % 4 * 8) + 8); x++)
                        {
                            int output = 0;
                           
                            // An odd x takes bits 7–4 of byte counts and then moves to the next
                            // byte; an even x takes bits 3–0 of the same byte. ToUInt16 also reads
                            // byte counts+1, which is why GetTile fetches 513 bytes.
                            if ((x % 2) == 1)
                            {
                                if (bNDSTile[counts] > 1 && counts < 512)
                                {
                                    string Converted = (Convert.ToString(BitConverter.ToUInt16(bNDSTile, counts), 2).PadLeft(16, '0').Substring(8, 4));
                                    
                                    output = ConvertToUInt4(Converted);
                                } // ends if for non-transparent bytes

                                counts += 1;

                            } // ending if for odds
                            else
                            {
                                if (counts < 512)
                                {
                                    string Converted = (Convert.ToString(BitConverter.ToUInt16(bNDSTile, counts), 2).PadLeft(16, '0').Substring(12, 4));
                                    
                                    output = ConvertToUInt4(Converted);
                                } // ends 512 size
                            } // ending else for evens
                            
                            TheBitmap.SetPixel(x, y, ThePalette[output]);
                            
                            if (x == 4 & y == 0)
                            {
                                transparent = ThePalette[output];
                            }

                        } // ending the x loop
                    } // ending the y loop

                } // ending the big for loop
            }
            catch
            {
                Homebrew = true;
                
            }// big try catch for the big loop

            return TheBitmap;
            
        } // end getIcon
        // End GetIcon Method

        // Start GetIdex Method

        public int GetIdex(string LanguageSelect)
        {
            // Maps a three-letter language tag to the 1-based slot that GetTitle expects. Matching
            // is case-sensitive, and an unknown tag falls back to 2, the same as "Eng".
            switch(LanguageSelect)
            {
                    case "Jap":
                        return 1;

                    case "Eng":
                        return 2;

                    case "Fre":
                        return 3;

                    case "Ger":
                        return 4;

                    case "Ita":
                        return 5;

                    case "Spa":
                        return 6;
             
                    default:
                        return 2;

            } // ending switch

        } // ending getIdex

        // End GetIdex Method

        // START GETINTERNALLENGTH

        public int GetInternalLength()
        {
            // Reads the little-endian Int32 at 0x80; unlike the banner readers, it needs no
            // GetBounds call.
            FileStream TempNDSStream = new FileStream(NdsFile, FileMode.Open, FileAccess.Read);

            BinaryReader BinaryDSReader = new BinaryReader(TempNDSStream);

            BinaryDSReader.BaseStream.Position = 0x080;

            byte[] bInternalLength = BinaryDSReader.ReadBytes(4);

            TempNDSStream.Close();

            int InternalLength = BitConverter.ToInt32(bInternalLength, 0);

            return InternalLength;
        }

        // END GetInternalLength

        // START PALLETE

        // Start GetPallete Method
        public void GetPallete()
        {
            FileStream stream = new FileStream(NdsFile, FileMode.Open, FileAccess.Read);

            BinaryReader reader = new BinaryReader(stream);

            SeekByte = BitConverter.ToInt32(BoundArray, 0);

            reader.BaseStream.Position = (SeekByte + 0x220);

            bNDSPalette = reader.ReadBytes(32);

            stream.Close();

            Console.WriteLine("BREAK: GETPALETTE");
        }
        // End GetPallete Method

        // END PALLETE

        // START GETREALLENGTH METHOD

        public int GetRealLength()
        {
            // Convert.ToInt32 throws OverflowException for a file longer than int.MaxValue bytes.
            FileStream NewFileStream = new FileStream(NdsFile, FileMode.Open, FileAccess.Read);
            int ConvertedLong = Convert.ToInt32(NewFileStream.Length);
            NewFileStream.Close();

            return ConvertedLong;
        }

        // End GetREalLenger

        // Start GetROMTitle method
        public string GetROMTitle()
        {
            // Decodes the first 12 bytes of the file as UTF-8, keeping any padding bytes.
            FileStream NewFileStream = new FileStream(NdsFile, FileMode.Open, FileAccess.Read);

            BinaryReader Reader1 = new BinaryReader(NewFileStream);

            Reader1.BaseStream.Position = 0;

            bNDSROMTitle = Reader1.ReadBytes(12);

            string Title = System.Text.Encoding.UTF8.GetString(bNDSROMTitle);

            NewFileStream.Close();

            Console.WriteLine("BREAK: GETTILE");

            return Title;

        }
        // End GetROMTItle Method


        // START TILE

        // Start GetTile method
        public void GetTile()
        {
            // Reads one byte more than the 512 bytes of pixel data at banner base + 0x20, so
            // GetIcon's 16-bit read at byte 511 stays inside the array. Near the end of the file,
            // ReadBytes returns fewer bytes.
            FileStream NewFileStream = new FileStream(NdsFile, FileMode.Open, FileAccess.Read);

            BinaryReader Reader1 = new BinaryReader(NewFileStream);

            SeekByte = BitConverter.ToInt32(BoundArray, 0);

            Reader1.BaseStream.Position = (SeekByte + 0x20);

            bNDSTile = Reader1.ReadBytes(513);

            NewFileStream.Close();

            Console.WriteLine("BREAK: GETTILE");
        }
        // End Gettile method

        // END TILE

        // Start GetTitle method
        public string GetTitle(int language)
        {
            // Each language title is 0x100 bytes of UTF-16LE, starting 0x240 past the banner base.
            // Language 1 reads 0x240–0x33F, and language 2 (GetIdex's "Eng") starts at 0x340. Zero
            // padding decodes to '\0' characters, which stay in the returned string.
            int offset = 0x240 + (0x100 * (language - 1));

            FileStream NewFileStream = new FileStream(NdsFile, FileMode.Open, FileAccess.Read);

            BinaryReader Reader1 = new BinaryReader(NewFileStream);

            SeekByte = BitConverter.ToInt32(BoundArray, 0);

            Reader1.BaseStream.Position = (SeekByte + offset);

            bNDSTitle = Reader1.ReadBytes(0x100);

            string Output = U16ToString(bNDSTitle);

            NewFileStream.Close();

            Console.WriteLine("BREAK: GETTITLE");

            return Output;
        }
        // End GetTitle method

        // Start GetVersion method
        public string GetVersion()
        {
            FileStream stream = new FileStream(NdsFile, FileMode.Open, FileAccess.Read);

            BinaryReader reader = new BinaryReader(stream);

            SeekByte = BitConverter.ToInt32(BoundArray, 0);

            // Three bytes are read, but ToInt16 uses only the first two as a signed little-endian
            // value; bytes 01 00 give "1".
            reader.BaseStream.Position = SeekByte;

            bNDSVersion = reader.ReadBytes(3);

            stream.Close();

            string Output = Convert.ToString(BitConverter.ToInt16(bNDSVersion, 0));

            Console.WriteLine("BREAK: GETVER");

            return Output;

        }
        // End GetVersion method

        public byte[] ReadRawIcon()
        {
            // Calls GetBounds itself, then returns the 2112 bytes from the banner base, the same
            // span the builder's RAWIcon holds. If the file ends sooner, the array is shorter.
            byte[] tempBytes = new byte[2112];
            
            GetBounds();
            
            FileStream tempfilestream = new FileStream(NdsFile, FileMode.Open, FileAccess.Read);
            
            BinaryReader tempreader = new BinaryReader(tempfilestream);
            
            tempreader.BaseStream.Position = BitConverter.ToInt32(BoundArray, 0);
            
            tempBytes = tempreader.ReadBytes(2112);

            tempfilestream.Close();

            return tempBytes;
        }

        /// <summary>
        /// Decodes little-endian UTF-16 with a decoder that throws on invalid sequences such as a
        /// lone surrogate. The catch turns that into an error dialog, sets Homebrew and returns an
        /// empty string.
        /// </summary>
        public string U16ToString(byte[] Input)
        {
            try
            {
                System.Text.Decoder Decod = new System.Text.UnicodeEncoding(false, true, true).GetDecoder();
                char[] chars = new char[Decod.GetCharCount(Input, 0, Input.Length, true)];
                Decod.GetChars(Input, 0, Input.Length, chars, 0, true);
                return new string(chars);
            }
            catch
            {
                System.Windows.Forms.MessageBox.Show("ERROR: This file has an invalid header! Most likely it is homebrew.", "ERROR", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);

                Homebrew = true;

                return "";
            }
        } // ending ucnv method
    } // Ending DSICONCLass
} // ending namespace
