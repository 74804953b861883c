using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using Alnonex.Framework.H5Common;
using Alnonex.Framework.H5Service;
using COM.Model;
using COM.T2;
using COM.TradeCore;
using COM.XmlOperate;
using Eirt.Trade.Query.ViewModel;
using EIRT.Controls.BizHelper;
using EIRT.Controls.Converter;
using EIRT.Controls.ViewModel;
using EntrustAll.ViewModel;
using Program.Tests.Delist;
using HSUCF.WPF.Core;
using Xunit;

namespace Program.Tests.Entrust
{
    /// <summary>
    /// 挂牌委托页面（PgEntrustBuy / PgEntrustSell）的视图模型：输入检查与提示、委托经 T2 替身、查询表格分页
    /// </summary>
    [Collection("T2")]
    public class HangEntrustTests
    {
        /// <summary>报买挂牌的视图模型；代码改变时只记下股票（原逻辑的商品信息回调要用 WPF 的 Dispatcher）</summary>
        private class BuyVm : EntrustAll.ViewModel2.SpotHangEntrustViewModel
        {
            public BuyVm()
            {
                EntrustDirection = "0";
            }

            protected override void OnStockCodeChange(string v)
            {
                curStock = string.IsNullOrEmpty(v) ? null : new Stock() { ProdCode = v, HqTypeCode = "CNAEQUEMKT.ESA.M", SharesPerHand = 100 };
                DB.Database.Database.QuoteStock = curStock;
            }
        }

        /// <summary>当日委托表格：T2 的应答先留下，由测试按需交回</summary>
        private class HeldOrders : TodayOrderViewModel
        {
            public readonly List<Action> Held = new List<Action>();

            protected override bool QueryPage(int position, HSUCF.Communication.OnReceivedDataTableDelegate callback)
            {
                return base.QueryPage(position, (msg, dt) => { lock (Held) Held.Add(() => callback(msg, dt)); });
            }
        }

        public HangEntrustTests()
        {
            Environment.CurrentDirectory = AppDomain.CurrentDomain.BaseDirectory;
            T2FuncPara.ReadT2Para("Config\\T2FuncPara.xml");
            XMLForTxtHelper.SaveSpotSaleTxt();
            new XMLOperate().ReadSysTemParam();
        }

        private static string Check(AsyncELRETOREntrustViewModel vm)
        {
            string msg = string.Empty;
            return CheckInputCore.CheckELRETORInput(vm, vm, ref msg) ? null : msg;
        }

        private static void WaitFor(Func<bool> done)
        {
            for (int i = 0; i < 200 && !done(); i++)
                Thread.Sleep(50);
            Assert.True(done());
        }

        /// <summary>商品信息的应答把 MaketId 设为商品的市场，其改变时的处理（OnMarketIdChange）要用 WPF 的 Application.Current，
        /// Mono 下不能运行：先给视图模型应答将带的市场，应答不再改变它</summary>
        private static void SetMarket(HangEntrustViewModel vm, string market)
        {
            typeof(HangEntrustViewModel).GetField("marketId", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(vm, market);
        }

        /// <summary>
        /// 在报买挂牌页面选定商品，返回 HQForTradeHelper 交给页面的快照（页面的 UpdatePirce 已按当前行情股票的每手股数填入分笔）。
        /// UpdatePirce 接着调用的 UpdatePriceAndTransaction 里有 Application.Current：Mono 下没有 WPF，该方法不能编译，行情在此止步
        /// </summary>
        private static SpotData QuoteOnBuyPage(Action<HangEntrustViewModel> select)
        {
            UcfContext.T2.Connect("127.0.0.1:9100");
            GlobalData.UserId = "10001";
            DB.Database.Database.QuoteStock = null;
            var vm = new EntrustAll.ViewModel2.SpotHangEntrustViewModel();
            vm.EntrustDirection = "0";
            SetMarket(vm, "1");
            vm.IsLatest = true;
            SpotData seen = null;
            HQForTradeHelper.OnRecivedHq onQuote = (s, first) => seen = s;
            HQForTradeHelper.Instance.ReciveCurStock += onQuote;
            // 登录时替身的行情重新计时：一个间隔内没有推送
            Assert.True(H5ServiceCaller.H5LoginIn("TraderH5App", "h5-demo-secret", ""));
            vm.LoadPage();
            try
            {
                select(vm);
            }
            catch (FileNotFoundException e)
            {
                Assert.Contains("PresentationFramework", e.Message);
            }
            finally
            {
                vm.UnLoadPage();
                HQForTradeHelper.Instance.ReciveCurStock -= onQuote;
            }
            WaitFor(() => vm.StockName != "" && vm.TradeAccount.Count > 0);
            return seen;
        }

        /// <summary>快照带着分笔，UpdatePriceAndTransaction 先做的深拷贝成功，五档即 T2 的他方挂单</summary>
        private static void AssertQuote(string code, SpotData spot)
        {
            Assert.Equal(code, spot.ProdCode);
            Assert.NotEmpty(spot.Transactions);
            Assert.Equal(DelistTests.Listed(code), DelistTests.Levels(spot.DeepClone()));
        }

        [Fact]
        public void Quote_CodeTypedWithNoStockPicked_ReachesThePage()
        {
            SpotData spot = QuoteOnBuyPage(vm => vm.StockCode = "600001");
            Assert.Equal("600001", DB.Database.Database.QuoteStock.ProdCode);
            AssertQuote("600001", spot);
        }

        /// <summary>键盘精灵选中（TradeOperate.Choose 的非 WPF 步骤）：设为当前行情股票、代码框显示代码、调用页面给的 Update</summary>
        [Fact]
        public void Quote_CodePickedInTheWizard_ReachesThePage()
        {
            SpotData spot = QuoteOnBuyPage(vm =>
            {
                DB.Database.Database.QuoteStock = MarketHelper.GetStock("600002");
                vm.StockCode = "600002";
                vm.Update();
            });
            AssertQuote("600002", spot);
        }

        /// <summary>行情有而 T2 没有的商品：报卖挂牌页面收到无行的商品信息，走无商品的分支（清空步长与涨跌停）</summary>
        [Fact]
        public void SellPage_GoodsT2DoesNotHold_TakesTheNoGoodsBranch()
        {
            UcfContext.T2.Connect("127.0.0.1:9100");
            GlobalData.UserId = "10001";
            var vm = new App.HangTrade.SpotHangEntrustViewModel();
            SetMarket(vm, "");
            vm.UpPrice = 11m;
            vm.StockCode = "600570";
            WaitFor(() => vm.UpPrice == 0);
            Assert.Equal(1m, vm.StepPrice);
        }

        /// <summary>报卖挂牌页面卖出持有的商品：账号取自页面加载时的账号查询，最大可委托量为可卖持仓，委托经 SendEntrust 以卖出方向到 T2</summary>
        [Fact]
        public void SellPage_SellsAHeldGoods_UpToTheSellableHolding()
        {
            UcfContext.T2.Connect("127.0.0.1:9108");
            GlobalData.UserId = "10001";
            var vm = new App.HangTrade.SpotHangEntrustViewModel();
            SetMarket(vm, "1");
            vm.LoadTradeAccounts();
            WaitFor(() => vm.TradeAccount.Count > 0);
            vm.StockCode = "600002";
            vm.SelectAccount = vm.TradeAccount[vm.SelectedIndex];
            WaitFor(() => vm.MaxAmount == 1000);
            vm.Price = 55m;
            vm.Amount = 2000;
            string msg = string.Empty;
            Assert.False(vm.CheckAmount(ref msg));
            vm.Amount = 100;
            Assert.True(vm.SendEntrust(out msg), msg);
            DataRow order = T2.T2LinkTests.Wait(cb => Galriro.SpotSale.T2.T2Func.QueryTodayOrder("19", cb)).Rows.Cast<DataRow>().Last();
            Assert.Equal("600002|2|55|100", order["goods_code"] + "|" + order["entrust_bs"] + "|" + Convert.ToDecimal(order["entrust_price"]) + "|" + order["entrust_amount"]);
        }

        [Fact]
        public void BuyChecks_InOrderWithTipsAndFocus()
        {
            UcfContext.T2.Connect("127.0.0.1:9107");
            GlobalData.UserId = "10001";
            var vm = new BuyVm();
            var focus = new List<string>();
            vm.PropertyChanged += (s, e) => { if (e.PropertyName.StartsWith("Focus")) focus.Add(e.PropertyName); };
            vm.StockCode = string.Empty;
            Assert.Equal("请输入商品代码", Check(vm));
            vm.StockCode = "600001";
            Assert.Equal("委托价格必须大于0", Check(vm));
            vm.UpPrice = 11m;
            vm.DownPrice = 9m;
            vm.Price = 11.5m;
            Assert.Equal("委托价格须在9与11之间", Check(vm));
            vm.Price = 10.5m;
            Assert.Equal("委托数量必须大于0", Check(vm));
            vm.MaxAmount = 300;
            vm.Amount = 500;
            Assert.Equal("委托数量超过最大可委托数量300", Check(vm));
            vm.QuickAmountCmd.Execute("2");
            Assert.Equal(150, vm.Amount);
            Assert.Equal("请选择交易账号", Check(vm));
            Assert.Equal(new[] { "FocusCode", "FocusCode", "FocusPrice", "FocusPrice", "FocusPrice", "FocusPrice",
                "FocusAmount", "FocusAmount", "FocusAmount", "FocusAmount", "FocusCode", "FocusCode", "FocusAccount", "FocusAccount" }, focus);
            vm.SelectAccount = new TradeAccountModel() { TradeAccount = "A10001" };
            WaitFor(() => vm.Fund > 0);
            Assert.Equal(10000000m, vm.Fund);
            Assert.Equal(952300, vm.MaxAmount);
            Assert.Null(Check(vm));
        }

        [Fact]
        public void SellPage_BuyOnePriceRule_AndConfirmText()
        {
            var vm = new App.HangTrade.SpotHangEntrustViewModel();
            vm.UpPrice = 11m;
            vm.DownPrice = 9m;
            vm.Price = 9.4m;
            string msg = string.Empty;
            Assert.True(vm.CheckPrice(ref msg));
            var spot = new SpotData() { bidInfos = new List<BidOfferInfo>() { new BidOfferInfo() { Price = 9.50m, Amount = 2000 } }, offerInfos = new List<BidOfferInfo>() };
            FivePostionViewModel.GetInstance().UpdataUI(spot, 5);
            GlobalData.IsTradeGetOnePrice = true;
            try
            {
                Assert.False(vm.CheckPrice(ref msg));
                Assert.Equal("挂牌价格不能低于买一价9.50", msg);
            }
            finally
            {
                GlobalData.IsTradeGetOnePrice = false;
                FivePostionViewModel.GetInstance().UpdataUI(null, 5);
            }
            Assert.False(vm.CheckAmount(ref msg));
            Assert.Equal("委托数量必须大于0", msg);
            vm.MaxAmount = 1000;
            vm.QuickAmountCmd.Execute("5");
            Assert.Equal(200, vm.Amount);

            vm.SelectAccount = new TradeAccountModel() { TradeAccount = "A10001" };
            Assert.Equal("挂牌委托确认\r\n商品代码：\r\n商品名称：\r\n交易账号：A10001\r\n委托价格：9.4\r\n委托数量：200\r\n确认提交该委托吗？".Replace("\r\n", Environment.NewLine), vm.GetMsg());
        }

        [Fact]
        public void Submit_GoesToT2_QueryGridsPageThroughResults()
        {
            UcfContext.T2.Connect("127.0.0.1:9106");
            GlobalData.UserId = "10001";
            // 报买页面的委托参数（方向 0 买），SendEntrust 之后的行情刷新要用 WPF，这里直接调用其委托
            string msg;
            int no;
            Assert.True(Eirt.Trade.HangT2.T2Func.SubmitHangEntrust("A10001", "600001", 100, 10.5m, "0", "1", "1", "", "", out msg, out no), msg);
            Assert.False(Eirt.Trade.HangT2.T2Func.SubmitHangEntrust("A10001", "600001", 100, 11.5m, "0", "1", "1", "", "", out msg, out no));
            Assert.Equal("委托价格超出涨跌停范围", msg);
            Assert.True(Eirt.Trade.HangT2.T2Func.SubmitHangEntrust("A10001", "600001", 100, 9.6m, "0", "1", "1", "", "", out msg, out no), msg);
            Assert.False(Eirt.Trade.HangT2.T2Func.SubmitHangEntrust("A10001", "600002", 2000, 51m, "1", "1", "1", "", "", out msg, out no));
            Assert.Equal("可用持仓不足", msg);
            var vm = new BuyVm();

            int once = T2Data.OnceQueryAmount;
            T2Data.OnceQueryAmount = 1;
            try
            {
                TodayOrderViewModel orders = vm.VmOrder;
                orders.Refresh();
                WaitFor(() => orders.LstData != null);
                Assert.True(orders.HasMore());
                orders.GetMore();
                WaitFor(() => orders.LstData.Rows.Count == 2 && !orders.IsMoreGetting());
                Assert.Equal(new[] { 10.50m, 9.60m }, orders.LstData.Rows.Cast<DataRow>().Select(r => Convert.ToDecimal(r["entrust_price"])));
                // 导出按页面所画表格的布局，列名为布局的表头
                MyColumnLayout.CreateInstance().LoadLayout();
                string file = Path.Combine(Path.GetTempPath(), "TodayOrder.csv");
                Assert.True(orders.Export2Excel(file, out msg), msg);
                Assert.StartsWith("委托编号,委托时间,商品代码", File.ReadAllLines(file)[0]);
                orders.GetMore();
                WaitFor(() => !orders.IsMoreGetting() && !orders.HasMore());
                Assert.Equal(2, orders.LstData.Rows.Count);
            }
            finally
            {
                T2Data.OnceQueryAmount = once;
            }

            TodayDealViewModel deals = vm.VmDeal;
            deals.Refresh();
            WaitFor(() => deals.LstData != null);
            Assert.Equal(100m, Convert.ToDecimal(deals.LstData.Rows[0]["business_amount"]));
            Assert.False(deals.HasMore());

            HangAssetAndHoldViewModel hold = vm.EntrustDg;
            hold.QueryHold();
            WaitFor(() => hold.LstHold != null);
            var silver = hold.LstHold.First(h => h.StockCode == "600001" && h.TradeAccount == "A10001");
            Assert.Equal(100m, Convert.ToDecimal(silver.CurrentAmount));
            Assert.Equal("--", silver.CurrentPrice);
        }

        /// <summary>取下一页未应答时刷新，下一页的应答晚于刷新的应答：表格仍是刷新所得的第一页</summary>
        [Fact]
        public void OrderGrid_PageReplyAfterRefreshReply_KeepsTheRefreshedFirstPage()
        {
            UcfContext.T2.Connect("127.0.0.1:9109");
            GlobalData.UserId = "10001";
            string msg;
            int no;
            Assert.True(Eirt.Trade.HangT2.T2Func.SubmitHangEntrust("A10001", "600001", 100, 10.5m, "0", "1", "1", "", "", out msg, out no), msg);
            Assert.True(Eirt.Trade.HangT2.T2Func.SubmitHangEntrust("A10001", "600001", 100, 9.6m, "0", "1", "1", "", "", out msg, out no), msg);
            int once = T2Data.OnceQueryAmount;
            T2Data.OnceQueryAmount = 1;
            try
            {
                var orders = new HeldOrders();
                orders.Refresh();
                WaitFor(() => orders.Held.Count == 1);
                orders.Held[0]();
                orders.GetMore();
                WaitFor(() => orders.Held.Count == 2);
                orders.Refresh();
                WaitFor(() => orders.Held.Count == 3);
                // 刷新的应答先交回，下一页的应答在后
                orders.Held[2]();
                orders.Held[1]();
                Assert.Equal(new[] { 10.50m }, orders.LstData.Rows.Cast<DataRow>().Select(r => Convert.ToDecimal(r["entrust_price"])));
            }
            finally
            {
                T2Data.OnceQueryAmount = once;
            }
        }
    }
}
