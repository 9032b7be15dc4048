/*
 * Checks CRCTool's CRC16 against 0x4B37, the standard check value of this CRC16 variant for the
 * ASCII bytes of 123456789.
 */
using System.Text;
using dsbuff;
using Xunit;

namespace dsbuff.Tests
{
    public class CRCToolTests
    {
        [Fact]
        public void CRC16GivesTheCheckValue()
        {
            CRCTool Tool = new CRCTool();
            Tool.Init(CRCTool.CRCCode.CRC16);

            Assert.Equal(0x4B37UL, Tool.crcbitbybit(Encoding.ASCII.GetBytes("123456789")));
        }
    }
}
