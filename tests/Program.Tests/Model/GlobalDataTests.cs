using COM.Model;
using System;
using System.Collections.Generic;
using Xunit;

namespace Program.Tests.Model
{
    public class GlobalDataTests
    {
        private class TradeVm : ITradeViewModelSet
        {
            public bool? Latest;
            public void SetIsLatest(bool statu) { Latest = statu; }
        }

        [Fact]
        public void NotifyChange_ReachesEveryRegisteredViewModel()
        {
            var a = new TradeVm();
            var b = new TradeVm();
            GlobalData.RegesitorUpdateVm(a);
            GlobalData.RegesitorUpdateVm(b);
            GlobalData.NotifyChange(true);
            Assert.True(a.Latest == true && b.Latest == true);
        }

        [Fact]
        public void GetMarketTradeAccount_FiltersByMarketAndEmptyGivesAll()
        {
            GlobalData.LstTradeAccout = new List<TradeAccountModel>
            {
                new TradeAccountModel { MarketID = "1", TradeAccount = "A1" },
                new TradeAccountModel { MarketID = "2", TradeAccount = "B1" },
            };
            Assert.Equal("B1", Assert.Single(GlobalData.GetMarketTradeAccount("2")).TradeAccount);
            Assert.Equal(2, GlobalData.GetMarketTradeAccount("").Count);
        }

        [Fact]
        public void QuoteStock_RaisesChangeOnlyWhenChanged()
        {
            int raised = 0;
            Action<Stock, EventArgs> h = (s, e) => raised++;
            DB.Database.Database.OnQuoteStockChangeEvent += h;
            var stock = new Stock { ProdCode = "600570" };
            DB.Database.Database.QuoteStock = stock;
            DB.Database.Database.QuoteStock = stock;
            DB.Database.Database.OnQuoteStockChangeEvent -= h;
            Assert.Equal(1, raised);
        }
    }
}
