// 回测宿主 QUABERIX 的替身（stubs/QUABERIX）：策略和它的每日统计
using System;
using QUABERIX.Core.Message;

namespace QUABERIX.Engine.BackTesting
{
    public class StrategyInfo
    {
        public string StrategyId { get; set; }
        public string StrategyEngine { get; set; }
        /// <summary>
        /// 策略源代码
        /// </summary>
        public string StrategyContent { get; set; }
        public DateTime StartDate { get; set; }
        public DateTime EndDate { get; set; }
        public long StartBalance { get; set; }
        public string Frequency { get; set; }
        public bool EnableProfiler { get; set; }
        public bool EnableDebug { get; set; }
    }

    public class StrategyDetailInfo
    {
        public DateTime DateTime { get; set; }
        public double AlgorithmPeriodReturn { get; set; }
        public double BenchmarkPeriodReturn { get; set; }
        public double Pnl { get; set; }
        public double Alpha { get; set; }
        public double Beta { get; set; }
        public double Sharpe { get; set; }
        public double Sortino { get; set; }
        public double MaxDrawdown { get; set; }
        public double WinRate { get; set; }
        public double Returns { get; set; }
        public PositionInfo[] Positions { get; set; }
        public TransactionInfo[] Transactions { get; set; }
    }
}

namespace QUABERIX.Core.Message
{
    public class PositionInfo
    {
        public DateTime Date { get; set; }
        public string StockCode { get; set; }
        public long HoldAmount { get; set; }
        public double LastPrice { get; set; }
        public double CostBasis { get; set; }
    }

    public class TransactionInfo
    {
        public string OrderId { get; set; }
        public DateTime CreateTime { get; set; }
        public string StockCode { get; set; }
        public double Commission { get; set; }
        public double TaxCost { get; set; }
        public double BusinessPrice { get; set; }
        public long BusinessAmount { get; set; }
        public string BusinessDirection { get; set; }
    }
}
