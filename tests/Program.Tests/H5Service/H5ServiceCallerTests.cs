using Alnonex.Framework.H5Common;
using Alnonex.Framework.H5Service;
using System.Collections.Generic;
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

            H5ServiceCaller.SetLatestTick(spot, SearchDirection.Forward, 100, 2);
            Assert.Equal(new[] { 3m, 2m }, spot.Transactions.Select(t => t.businessAmount));
            H5ServiceCaller.SetLatestTick(spot, SearchDirection.Backward, 100, 2);
            Assert.Equal(spot.dataTimeStamp, spot.Transactions[1].businessTime);
        }

        [Fact]
        public void Kline_LatestDaysEndWithToday_WeeksAggregate()
        {
            Login();
            var days = H5ServiceCaller.GetKline(1, "600570", Peroid.ENUM_PEROID_DAY, Kmode.ENUM_CANDLE_ORIGINA, 3).kList;
            Assert.Equal(new[] { 20261208, 20261209, 20261210 }, days.Select(k => k.date));
            Assert.Equal(0.30m, days[1].priceChange);

            var weeks = H5ServiceCaller.GetKlineByRange(20261203, 20261209, 1, "600570", "CNAEQUEMKT.ESA.M", Peroid.ENUM_PEROID_WEEK).kList;
            Assert.Equal(2, weeks.Count);
            Assert.Equal(new[] { 24.90m, 25.30m, 24.40m, 25.00m }, new[] { weeks[1].openPx, weeks[1].highPx, weeks[1].lowPx, weeks[1].closePx });
            Assert.Equal(171000 + 150000 + 176000, weeks[1].businessAmount);
        }

        [Fact]
        public void KeyboardWizard_MatchesCodeOrPinyinInGivenMarkets()
        {
            Login();
            var sh = new List<string> { "CNAEQUEMKT" };
            Assert.Equal("600036", H5ServiceCaller.GetKeybordWizard("zs", 10, sh).Single().SecuCode);
            Assert.Equal(4, H5ServiceCaller.GetKeybordWizard("600", 10, sh).Count);
            Assert.Single(H5ServiceCaller.GetKeybordWizard("600", 1, sh));
            Assert.Empty(H5ServiceCaller.GetKeybordWizard("600", 10, new List<string> { "HKEQUTEMKT" }));
        }

        [Fact]
        public void MsgFile_SentOnlyWhenCrcDiffers()
        {
            Login();
            var file = H5ServiceCaller.GetMsgFile("CNAEQUEMKT", 0U, "StockStatus.xml", 5000U, 0U, 5000, "W10081");
            Assert.True(file.ErrorNo == 0 && file.OriginalData.Length == file.FileLength);
            var same = H5ServiceCaller.GetMsgFile("CNAEQUEMKT", 0U, "StockStatus.xml", 5000U, (uint)file.CRC, 5000, "W10081");
            Assert.True(same.ErrorNo == 0 && same.OriginalData == null);
            Assert.NotEqual(0, H5ServiceCaller.GetMsgFile("CNAEQUEMKT", 0U, "none.xml", 5000U, 0U).ErrorNo);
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
