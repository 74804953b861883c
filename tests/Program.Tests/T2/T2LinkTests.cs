using System;
using System.Data;
using System.Globalization;
using System.Linq;
using System.Threading;
using COM.Model;
using COM.T2;
using COM.XmlOperate;
using Galriro.SpotSale.T2;
using HSUCF.Communication;
using HSUCF.WPF.Core;
using Xunit;

namespace Program.Tests.T2
{
    /// <summary>
    /// T2Operate / T2Func 经 UcfContext.T2 到进程内的 T2 后台替身（stubs/T2Server）
    /// </summary>
    [Collection("T2")]
    public class T2LinkTests
    {
        public T2LinkTests()
        {
            Environment.CurrentDirectory = AppDomain.CurrentDomain.BaseDirectory;
            T2FuncPara.ReadT2Para("Config\\T2FuncPara.xml");
            XMLForTxtHelper.SaveSpotSaleTxt();
            UcfContext.T2.Connect("127.0.0.1:9100");
        }

        /// <summary>异步查询：等回调送来的应答</summary>
        internal static DataTable Wait(Func<OnReceivedDataTableDelegate, bool> call)
        {
            DataTable result = null;
            using (ManualResetEvent done = new ManualResetEvent(false))
            {
                Assert.True(call((msg, dt) => { result = dt; done.Set(); }));
                Assert.True(done.WaitOne(10000));
            }
            return result;
        }

        private static void Login(string account, string pwd)
        {
            string result;
            Assert.True(T2Operate.CheckLogin("1", account, pwd, "", "", out result), result);
        }

        [Fact]
        public void Login_FillsGlobalData_WrongPasswordAndNoConnectionGiveTheirTexts()
        {
            string result;
            Assert.False(T2Operate.CheckLogin("1", "trader01", "bad", "", "", out result));
            Assert.Equal("账号或密码错误", result);

            Assert.True(T2Operate.CheckLogin("1", "trader01", "123456", "", "", out result), result);
            Assert.Equal("10001", GlobalData.UserId);
            Assert.Equal("trader01", GlobalData.Account);
            Assert.Equal("测试交易商一", GlobalData.UserFullName);
            Assert.True(T2Operate.LoginUserHeartBeat());
            Assert.True(T2Operate.GetOperatorBillInfo(GlobalData.UserId));
            Assert.Equal("6222000000000001", GlobalData.UserBillInfo.BankAccount);
            Assert.True(T2Operate.GetTradeTimeList());
            Assert.Equal(new[] { 930, 1300 }, GlobalData.TradeGroup.Select(t => t.OpenTime));

            UcfContext.T2.Connect("");
            try
            {
                Assert.False(T2Operate.CheckLogin("1", "trader01", "123456", "", "", out result));
                Assert.Equal(EirtConfig.T2Disconnect, result);
                Assert.False(T2Func.SubmitEntrust("A10001", "600001", 100, 10m, "0", "7", "1", out result));
                Assert.Equal(EirtConfig.T2Disconnect, result);
            }
            finally
            {
                UcfContext.T2.Connect("127.0.0.1:9100");
            }
        }

        [Fact]
        public void Entrust_CrossingAListedOrder_MakesADealAtTheListedPriceAndPushesIt()
        {
            Login("trader01", "123456");
            DataTable pushed = null;
            MCHelper.InitMCSubscriber(T2Data.EntrustStatusInfo, (id, data, append) => pushed = MCHelper.GetPublishedMsg(id, data, append));
            // 后台不推送的主题订阅失败：不返回、不缓存订阅者
            Assert.Null(MCHelper.InitMCSubscriber(T2Data.MarketStatusChange, (id, data, append) => { }));
            string result;
            Assert.True(T2Func.SubmitEntrust("A10001", "600002", 100, 50m, "0", "7", "2", out result), result);
            Assert.Equal("51", pushed.Rows[0]["business_price"].ToString().Split('.')[0]);
            DataRow deal = Wait(T2Func.QueryTodayDeal).Rows.Cast<DataRow>().Last();
            Assert.Equal("600002", deal["goods_code"]);
            Assert.Equal(51m, Convert.ToDecimal(deal["business_price"]));
            Assert.Equal("100", deal["business_amount"].ToString());
            DataRow hold = Wait(cb => T2Func.QueryHold("19", cb)).Rows.Cast<DataRow>().Single(r => (string)r["goods_code"] == "600002");
            Assert.Equal("900", hold["current_amount"].ToString());

            Assert.False(T2Func.SubmitEntrust("A10001", "600001", 100, 12m, "0", "7", "1", out result));
            Assert.Equal("委托价格超出涨跌停范围", result);
            Assert.False(T2Func.SubmitEntrust("A10001", "600002", 5000, 50m, "0", "7", "2", out result));
            Assert.Equal("可用持仓不足", result);
        }

        [Fact]
        public void GoodsAccountAndGoodsInfo_ComeWithThePagesColumns()
        {
            Login("trader01", "123456");
            DataRow account = Wait(cb => T2Func.GetGoodsAccount("600001", cb)).Rows[0];
            Assert.Equal("A10001", account["stock_account"]);
            Assert.Equal("A10001", account["FUND_ACCOUNT"]);
            Assert.Equal("1", account["STKEX_CODE"]);

            DataRow goods = Wait(cb => T2Func.GetGoodsInfo("600001", cb)).Rows[0];
            Assert.Equal("白银现货", goods["stock_name"]);
            Assert.Equal(0.01m, Convert.ToDecimal(goods["order_step"]) / 1000);
            Assert.Equal(11m, Convert.ToDecimal(goods["LIMIT_PRICE_UP"]) / 100);
            Assert.Equal("100", goods["quantity_minimum"].ToString());

            Assert.Empty(Wait(cb => T2Func.GetGoodsInfo("600570", cb)).Rows);
            // 最大可委托量的查询不增加持仓
            int holds = Wait(cb => T2Func.QueryHold("19", cb)).Rows.Count;
            Assert.Equal("0", Wait(cb => T2Func.GetMaxEntrust("A10001", "600009", 5m, cb)).Rows[0]["enable_sell_h"].ToString());
            Assert.Equal(holds, Wait(cb => T2Func.QueryHold("19", cb)).Rows.Count);

            Assert.True(T2Operate.TradeAccountCheck(new TradeAccountModel { UserCode = "0" }, "600001"));
        }

        [Fact]
        public void GetPointNumber_WholeNumberHasNoDecimals_CommaCultureCountsTheFraction()
        {
            Assert.Equal(0, T2Func.GetPointNumber(10m));
            CultureInfo culture = Thread.CurrentThread.CurrentCulture;
            Thread.CurrentThread.CurrentCulture = new CultureInfo("de-DE");
            try
            {
                Assert.Equal(2, T2Func.GetPointNumber(1.25m));
            }
            finally
            {
                Thread.CurrentThread.CurrentCulture = culture;
            }
        }
    }
}
