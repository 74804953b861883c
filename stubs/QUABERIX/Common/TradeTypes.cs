// 回测宿主 QUABERIX 的替身（stubs/QUABERIX）：宿主交给插件 TradeWrapper 的交易处理器和交易数据
using System;
using System.Collections.Generic;

namespace QUABERIX.Engine.BackTesting.Common
{
    public class TradeEventArgs : EventArgs
    {
    }

    /// <summary>
    /// 交易处理器：由宿主实现并交给插件
    /// </summary>
    public abstract class BaseTradeHandler
    {
        public event EventHandler<TradeEventArgs> EntrustResponse;
        public event EventHandler<TradeEventArgs> BusinessResponse;

        public abstract Portfolio GetPortfolio();
        public abstract void SubmitOrder(Order order);
    }

    public class Portfolio
    {
        public List<Account> Accounts { get; set; }
    }

    public class Account
    {
        public string AccountName { get; set; }
        public double TotalCash { get; set; }
        public double FrozenCash { get; set; }
        public double TransactionCost { get; set; }
        public List<Position> Positions { get; set; }
    }

    public class Position
    {
        public string Symbol { get; set; }
    }

    public class StockPosition : Position
    {
        public double Amount { get; set; }
        public double AvgPrice { get; set; }
        public double TodayAmount { get; set; }
        public double FrozenAmount { get; set; }
        public double TransactionCost { get; set; }
    }

    public class FuturePosition : Position
    {
        public double TodayBuyAmount { get; set; }
        public double TodaySellAmount { get; set; }
        public double OldBuyAmount { get; set; }
        public double OldSellAmount { get; set; }
        public double BuyTransactionCost { get; set; }
        public double sellTransactionCost { get; set; }
        public double BuyRealizedPnl { get; set; }
        public double SellRealizedPnl { get; set; }
        public double BuyAvgPrice { get; set; }
        public double SellAvgPrice { get; set; }
        public double HoldMargin { get; set; }
        public double BuyFrozeAmount { get; set; }
        public double SellFrozeAmount { get; set; }
        public int PositionType { get; set; }
        public double LastPrice { get; set; }
    }

    public class OptionPosition : Position
    {
        public double BuyAmount { get; set; }
        public double SellAmount { get; set; }
        public double HoldMargin { get; set; }
        public double HoldPremium { get; set; }
        public double BuyFrozeAmount { get; set; }
        public double SellFrozeAmount { get; set; }
        public double BuyTransactionCost { get; set; }
        public double SellTransactionCost { get; set; }
        public double BuyRealizedPnl { get; set; }
        public double SellRealizedPnl { get; set; }
        public double BuyAvgPrice { get; set; }
        public double SellAvgPrice { get; set; }
        public int PositionType { get; set; }
        public double LastPrice { get; set; }
    }

    public class Order
    {
        public string OrderId { get; set; }
        public string EntrustNo { get; set; }
        public string CalendarDt { get; set; }
        public string TradingDt { get; set; }
        public double Amount { get; set; }
        public string Asset { get; set; }
        public string EntrustDirection { get; set; }
        public string FuturesDirection { get; set; }
        public string Message { get; set; }
        public double FilledAmount { get; set; }
        public string Status { get; set; }
        public double FrozenPrice { get; set; }
        public string Type { get; set; }
        public double TransactionCost { get; set; }
        public double AvgPrice { get; set; }
        public string HedgeType { get; set; }
        public string OrderProperty { get; set; }
    }
}
