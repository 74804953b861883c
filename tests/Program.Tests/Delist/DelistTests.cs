using System;
using System.Data;
using System.Linq;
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
        private static string[] Listed(string code)
        {
            return Wait(cb => T2Func.QueryHangList(code, cb)).Rows.Cast<DataRow>()
                .Select(r => r["entrust_bs"] + ":" + (Convert.ToDecimal(r["entrust_price"]) / 100).ToString("0.00") + ":" + r["entrust_amount"]).ToArray();
        }

        /// <summary>WinHangTrade 的提交：以摘牌功能号、挂单价格经 T2Func.SubmitEntrust 发出</summary>
        private static bool Delist(int function, decimal amount, decimal price, out string msg)
        {
            string bs = function == T2FuncCons.FunCancelWithhold ? IntDef.INT_ENTRUST_DIRECTION_SELL : IntDef.INT_ENTRUST_DIRECTION_BUY;
            return T2Func.SubmitEntrust(function, "A10001", "600001", amount, price, T2FuncCons.gwtPriceType.a, T2FuncCons.HangType, bs, out msg);
        }

        [Fact]
        public void Delist_DealsAgainstTheListing_ReducesIt_MovesFundsAndHolding_CancelsTheRest()
        {
            Assert.Equal(new[] { "1:9.50:2000", "2:10.50:3000" }, Listed("600001"));
            string msg;
            Assert.True(Delist(T2FuncCons.FunCancelOffset, 1000, 10.5m, out msg), msg);
            Assert.Equal(new[] { "1:9.50:2000", "2:10.50:2000" }, Listed("600001"));
            DataRow deal = Wait(cb => T2Func.QueryTodayDeal(cb)).Rows.Cast<DataRow>().Last();
            Assert.Equal("1000|10.50|1", deal["business_amount"] + "|" + deal["business_price"] + "|" + deal["entrust_bs"]);

            // 多于挂单的部分不留在委托簿上：冻结的资金放回
            Assert.True(Delist(T2FuncCons.FunCancelOffset, 5000, 10.5m, out msg), msg);
            Assert.Equal(new[] { "1:9.50:2000" }, Listed("600001"));
            DataRow funds = Wait(cb => T2Func.QueryFunds(cb)).Rows[0];
            Assert.Equal(10000000m - 31500m, Convert.ToDecimal(funds["current_balance"]));
            Assert.Equal(0m, Convert.ToDecimal(funds["frozen_balance"]));

            Assert.False(Delist(T2FuncCons.FunCancelWithhold, 500, 9.6m, out msg));
            Assert.Equal("没有该价格的挂牌委托", msg);
            Assert.True(Delist(T2FuncCons.FunCancelWithhold, 500, 9.5m, out msg), msg);
            Assert.Equal(new[] { "1:9.50:1500" }, Listed("600001"));
            DataRow hold = Wait(cb => T2Func.QueryHold("", cb)).Rows.Cast<DataRow>().First(r => r["goods_code"].ToString() == "600001");
            Assert.Equal(2500m, Convert.ToDecimal(hold["current_amount"]));
        }
    }
}
