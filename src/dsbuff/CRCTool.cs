using System;

namespace dsbuff
{
    /// <summary>
    /// CRC16 as the DS header, logo and banner carry it: reflected polynomial 0x8005 (0xA001
    /// shifted right), initial value 0xFFFF and no final XOR.
    /// </summary>
    class CRCTool
    {
        public enum CRCCode { CRC16 };

        private ulong crcinit;

        private ulong polynom;

        public void Init(CRCCode CodingType)
        {
            switch (CodingType)
            {
                case CRCCode.CRC16:
                    polynom = 0xA001;
                    crcinit = 0xFFFF;
                    break;
            }
        }

        /// <summary>
        /// Shifts each byte through the register one bit at a time, least significant bit first.
        /// </summary>
        public ulong crcbitbybit(byte[] p)
        {
            ulong crc = crcinit;

            for (int i = 0; i < p.Length; i++)
            {
                crc ^= p[i];

                for (int j = 0; j < 8; j++)
                {
                    if ((crc & 1) != 0)
                    {
                        crc = (crc >> 1) ^ polynom;
                    }
                    else
                    {
                        crc >>= 1;
                    }
                }
            }

            return crc;
        }
    }
}
