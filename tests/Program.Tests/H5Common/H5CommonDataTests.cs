using Alnonex.Framework.H5Common;
using Xunit;

namespace Program.Tests.H5Common
{
    public class H5CommonDataTests
    {
        [Fact]
        public void MarketMapping_StripsSuffixAndRejectsUnknown()
        {
            Assert.Equal(1, H5CommonData.GetMarketNoByMic("CNAEQUEMKT.ESA.M"));
            Assert.Equal(-1, H5CommonData.GetMarketNoByMic("XXX"));
            Assert.Equal("HKEQUTEMKT", H5CommonData.GetMarketMicByNo(2));
            Assert.Equal(string.Empty, H5CommonData.GetMarketMicByNo(5));
        }
    }
}
