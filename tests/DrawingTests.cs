using AlvoVex.Common;
using Xunit;

namespace AlvoVex.Tests
{
    public class HexEncodingTests
    {
        [Fact]
        public void HexToByteReadsTwoDigitsAndRejectsBadOnes()
        {
            Assert.Equal(0xA5, HexEncoding.HexToByte("a5"));
            Assert.Throws<System.FormatException>(() => HexEncoding.HexToByte("zz"));
        }
    }
}
