/*
 * Writes the 2112-byte Philsbyte block into the NdsFile file and keeps the block's offset in a
 * four-byte field at offset 104. FileWritePoint sets bytepointer to the file end rounded up to 512
 * bytes. AppendIcon writes the block either there or at the offset already in the field.
 * WriteBannerStart stores bytepointer in that field.
 */
using System;
using System.IO;
using System.Windows.Forms;

namespace dsbuff
{
    class ROMEditor
    {
        private byte[] BoundArray;
        public byte[] Philsbyte = new byte[2112];
        public string NdsFile;
        /// <summary>
        /// Only FileWritePoint sets this, so call it before AppendIcon with check true or
        /// WriteBannerStart.
        /// </summary>
        public int bytepointer;

        public void AppendIcon(bool check,int Addtostart)
        {
            GetBounds();
            int k = 0;
            FileStream fs = new FileStream(NdsFile,FileMode.Open);
            BinaryWriter bwriter = new BinaryWriter(fs);
            if (check)
            {
                // With Addtostart set to FileWritePoint's padding, a 1000-byte file gives padding
                // 24 and bytepointer 1024. Writing starts at 1000 with 24 zero bytes, then the
                // block.
                bwriter.BaseStream.Position = bytepointer - Addtostart;
            }
            else
            {
                // Overwrites the block in place at the stored offset, with no padding.
                bwriter.BaseStream.Position = BitConverter.ToInt32(BoundArray, 0);
                Addtostart = 0;
            }
            byte[] filler = new byte[2112 + Addtostart];
            for (k = 0; k < Addtostart; k++)
            {
                filler[k] = 0x00;
            }
             for (int j = 0; j < Philsbyte.Length; j++)
            {
                filler[k] = Philsbyte[j];
                k++;
            }
            bwriter.Write(filler);
            fs.Close();
            Console.WriteLine("ROM has been edited.");
            BoundArray = null;
        }

        public int[] FileWritePoint()
        {
            FileStream fs = new FileStream(NdsFile,FileMode.Open);
            int fileOffset = Convert.ToInt32(fs.Length);
            int PaddingLength = fileOffset % 512;
            fs.Close();
            int[] arrayout = new int[2];
            // A length that is already a multiple of 512 gets 512 bytes of padding, not 0. For
            // example, 1024 gives 1536.
            PaddingLength = 512 - PaddingLength;
            arrayout[0] = fileOffset;
            arrayout[1] = PaddingLength;
            bytepointer = fileOffset + PaddingLength;
            return arrayout;
        }

        public void GetBounds()
        {
            FileStream fs = new FileStream(NdsFile, FileMode.Open);
            BinaryReader breader = new BinaryReader(fs);
            breader.BaseStream.Position = 104;
            BoundArray = breader.ReadBytes(4);
            fs.Close();
            Console.WriteLine("GetBounds routine called.");
        }

        public void WriteBannerStart()
        {
            FileStream fs = new FileStream(NdsFile, FileMode.Open);
            BinaryWriter bwriter = new BinaryWriter(fs);
            bwriter.BaseStream.Position = 104;
            bwriter.Write(bytepointer);
            fs.Close();
            Console.WriteLine("Header pointer has been written.");
        }
    }
}
