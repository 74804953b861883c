using System;
using System.Data;
using System.Linq;
using Alnonex.Framework.H5Common;
using Alnonex.Framework.H5Service;
using COM.Model;
using COM.T2;
using COM.XmlOperate;
using Galriro.SpotSale.T2;
using HSUCF.WPF.Core;
using Xunit;
using static Program.Tests.T2.T2LinkTests;

namespace Program.Tests.Delist
{
    /// <summary>
    /// 摘牌（PgDelistBuy / PgDelistSell 经 WinHangTrade）：挂单查询与摘牌委托经 T2Func 到 T2 后台替身
    /// </summary>
    [Collection("T2")]
    public class DelistTests
    {
        public DelistTests()
        {
            Environment.CurrentDirectory = AppDomain.CurrentDomain.BaseDirectory;
            T2FuncPara.ReadT2Para("Config\\T2FuncPara.xml");
            XMLForTxtHelper.SaveSpotSaleTxt();
            UcfContext.T2.Connect("127.0.0.1:9130");
            GlobalData.UserId = "10001";
        }

        /// <summary>商品的他方挂单：方向:价格:剩余数量</summary>
        internal static string[] Listed(string code)
        {
            return Wait(cb => T2Func.QueryHangList(code, cb)).Rows.Cast<DataRow>()
                .Select(r => r["entrust_bs"] + ":" + (Convert.ToDecimal(r["entrust_price"]) / 100).ToString("0.00") + ":" + r["entrust_amount"]).ToArray();
        }

        /// <summary>行情快照的五档（买一起、卖一起）：方向:价格:数量，方向同 T2 的 1 买 2 卖</summary>
        internal static string[] Levels(SpotData spot)
        {
            return spot.bidInfos.Select(b => "1:" + b.Price.ToString("0.00") + ":" + b.Amount)
                .Concat(spot.offerInfos.Select(b => "2:" + b.Price.ToString("0.00") + ":" + b.Amount)).ToArray();
        }

        /// <summary>WinHangTrade 的提交：以摘牌功能号、挂单价格经 T2Func.SubmitEntrust 发出</summary>
        private static bool Delist(int function, decimal amount, decimal price, out string msg)
        {
            string bs = function == T2FuncCons.FunCancelWithhold ? IntDef.INT_ENTRUST_DIRECTION_SELL : IntDef.INT_ENTRUST_DIRECTION_BUY;
            return T2Func.SubmitEntrust(function, "A10001", "600001", amount, price, T2FuncCons.gwtPriceType.LimitPrice, T2FuncCons.HangType, bs, out msg);
        }

        [Fact]
        public void Delist_DealsAgainstTheListing_ReducesIt_MovesFundsAndHolding_CancelsTheRest()
        {
            Assert.Equal(new[] { "1:9.50:2000", "2:10.50:3000", "2:10.60:1000" }, Listed("600001"));
            string msg;
            Assert.True(Delist(T2FuncCons.FunCancelOffset, 1000, 10.5m, out msg), msg);
            Assert.Equal(new[] { "1:9.50:2000", "2:10.50:2000", "2:10.60:1000" }, Listed("600001"));
            DataRow deal = Wait(cb => T2Func.QueryTodayDeal(cb)).Rows.Cast<DataRow>().Last();
            Assert.Equal("1000|10.50|1", deal["business_amount"] + "|" + deal["business_price"] + "|" + deal["entrust_bs"]);

            // 多于挂单的部分不留在委托簿上：冻结的资金放回
            Assert.True(Delist(T2FuncCons.FunCancelOffset, 5000, 10.5m, out msg), msg);
            Assert.Equal(new[] { "1:9.50:2000", "2:10.60:1000" }, Listed("600001"));
            DataRow funds = Wait(cb => T2Func.QueryFunds(cb)).Rows[0];
            Assert.Equal(10000000m - 31500m, Convert.ToDecimal(funds["current_balance"]));
            Assert.Equal(0m, Convert.ToDecimal(funds["frozen_balance"]));

            Assert.False(Delist(T2FuncCons.FunCancelWithhold, 500, 9.6m, out msg));
            Assert.Equal("没有该价格的挂牌委托", msg);
            Assert.True(Delist(T2FuncCons.FunCancelWithhold, 500, 9.5m, out msg), msg);
            Assert.Equal(new[] { "1:9.50:1500", "2:10.60:1000" }, Listed("600001"));
            DataRow hold = Wait(cb => T2Func.QueryHold("", cb)).Rows.Cast<DataRow>().First(r => r["goods_code"].ToString() == "600001");
            Assert.Equal(2500m, Convert.ToDecimal(hold["current_amount"]));
        }

        /// <summary>
        /// 行情的五档即 T2 的他方挂单（行情替身的交易后台是程序登录的 127.0.0.1:9100）：摘第二档的一部分只按该档价格成交，
        /// 下一个快照里该档的量随之减少
        /// </summary>
        [Fact]
        public void QuoteLevels_AreTheListings_DelistTakesTheChosenLevelOnly()
        {
            UcfContext.T2.Connect("127.0.0.1:9100");
            Assert.True(H5ServiceCaller.H5LoginIn("TraderH5App", "h5-demo-secret", ""));
            Assert.Equal(Listed("600002"), Levels(H5ServiceCaller.GetSpotQuoteOne("600002", 1)));
            SpotData before = H5ServiceCaller.GetSpotQuoteOne("600001", 1);
            Assert.Equal(Listed("600001"), Levels(before));

            string msg;
            Assert.True(Delist(T2FuncCons.FunCancelOffset, 200, before.offerInfos[1].Price, out msg), msg);
            DataRow deal = Wait(cb => T2Func.QueryTodayDeal(cb)).Rows.Cast<DataRow>().Last();
            Assert.Equal(before.offerInfos[1].Price, Convert.ToDecimal(deal["business_price"]));
            Assert.Equal("200", deal["business_amount"].ToString());
            SpotData after = H5ServiceCaller.GetSpotQuoteOne("600001", 1);
            Assert.Equal(before.offerInfos[0].Amount, after.offerInfos[0].Amount);
            Assert.Equal(before.offerInfos[1].Amount - 200, after.offerInfos[1].Amount);
        }
    }
}
