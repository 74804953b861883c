using Alnonex.Framework.H5Common;
using Alnonex.Framework.H5Service;
using System.Linq;
using System.Threading;
using Xunit;

namespace Program.Tests.H5Service
{
    public class H5ServiceCallerTests
    {
        private static void Login() => Assert.True(H5ServiceCaller.H5LoginIn("TraderH5App", "h5-demo-secret", "proxy"));

        [Fact]
        public void Login_NeedsRightSecret_QuotesFailBeforeIt()
        {
            H5ServiceCaller.H5LoginOut();
            Assert.Null(H5ServiceCaller.GetSpotQuoteOne("600570", 1));
            Assert.False(H5ServiceCaller.GetServerIpAndPort(out _, out _, out string error));
            Assert.Equal("H5Service连接尚未建立!", error);
            Assert.False(H5ServiceCaller.H5LoginIn("TraderH5App", "wrong", "proxy"));

            System.EventArgs info = null;
            H5ServiceCaller.OnServerInfoChanged += (s, e) => info = e;
            Login();
            Assert.True(H5ServiceCaller.GetServerIpAndPort(out string ip, out ushort port, out _));
            Assert.Equal("127.0.0.1:9101", ip + ":" + port);
            Assert.Equal("CNAEQUEMKT", ((Alnonex.Framework.H5Common.Events.ServerInitializedEvent)info).ServerInfo.FinanceGrp[0].FinanceMic);
        }

        [Fact]
        public void Snapshot_HasLimitsAndLevels_TicksByDirectionInHands()
        {
            Login();
            var spot = H5ServiceCaller.GetSpotQuoteOne("600570", 1);
            Assert.Equal("恒生电子", spot.ProdName);
            Assert.Equal(27.50m, spot.uppx);
            Assert.Equal(5, spot.bidInfos.Count);
            Assert.Null(H5ServiceCaller.GetSpotQuoteOne("999999", 1));

            H5ServiceCaller.SetLatestTick(spot, SearchDirection.ENUM_FORWARD, 100, 2);
            Assert.Equal(new[] { 3m, 2m }, spot.Transactions.Select(t => t.businessAmount));
            H5ServiceCaller.SetLatestTick(spot, SearchDirection.ENUM_BACKWARD, 100, 2);
            Assert.Equal(spot.dataTimeStamp, spot.Transactions[1].businessTime);
        }

        [Fact]
        public void Subscription_CalledBackWhenPriceMoves()
        {
            Login();
            decimal volBefore = H5ServiceCaller.GetSpotQuoteOne("600036", 1).vol;
            SpotData pushed = null;
            var got = new ManualResetEventSlim();
            System.Action<SpotData> onQuote = d => { pushed = d; got.Set(); };
            H5ServiceCaller.OverSpotSubOne(1, "600036", onQuote);
            Assert.True(got.Wait(5000));
            H5ServiceCaller.CancelSpotSubOne(1, "600036", onQuote);
            Assert.Equal("600036", pushed.ProdCode);
            Assert.True(pushed.vol > volBefore);
        }
    }
}
