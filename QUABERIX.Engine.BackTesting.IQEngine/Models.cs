/*
 * Holds the records a Python backtest reports, tying each property to a Python key through
 * PyProperty, PyArray and PyDateTime attributes, and turns one day's statistics into a
 * DetailMessage. DailyStatisticModel groups a summary, optional risk figures, positions and
 * trades. Its GetMessage copies these into StrategyDetailInfo, PositionInfo and TransactionInfo
 * objects. The other classes are flat property bags whose only logic is this key mapping.
 */
using System;
using QUABERIX.Core.Message;
using System.Linq;
using QUABERIX.Core.Python;

namespace QUABERIX.Engine.BackTesting.IQEngine
{
    /// <summary>
    /// Implements IMessageProvider so one day's snapshot can be emitted as a message. Summary,
    /// Positions and Trades must all be set before GetMessage is called, while Risk may be null.
    /// </summary>
    public class DailyStatisticModel: IMessageProvider
    {
        /// <summary>
        /// PyArray marks the Python value as a sequence read into this array. The key
        /// STOCK_positions is used exactly as it stands.
        /// </summary>
        [PyProperty("STOCK_positions")][PyArray]
        public PositionModel[] Positions { get; set; }
        [PyArray][PyProperty("trades")]
        public TradeModel[] Trades { get; set; }
        [PyProperty("summary")]
        public SummaryModel Summary { get; set; }
        [PyProperty("risk_result")]
        public RiskCalculationModel Risk { get; set; }
        
        public virtual IMessage GetMessage()
        {

            // Summary is dereferenced without a null check, so a snapshot without a summary throws
            // NullReferenceException here.
            var message = new DetailMessage {Detail = new StrategyDetailInfo()};
            // Date.Date keeps the calendar day and zeroes the time of day.
            message.Detail.DateTime = Summary.Date.Date;
            message.Detail.AlgorithmPeriodReturn = Summary.TotalReturns;
            message.Detail.BenchmarkPeriodReturn = Summary.BenchmarkTotalReturns;
            message.Detail.Pnl = Summary.DailyPnl;
            // When risk figures are absent, alpha, beta, Sharpe, Sortino, drawdown, win rate and
            // returns are left unset on the detail.
            if (Risk != null)
            {
                message.Detail.Alpha = Risk.Alpha;
                message.Detail.Beta = Risk.Beta;
                // The Sharpe figure comes from the risk model's property named Sharp.
                message.Detail.Sharpe = Risk.Sharp;
                message.Detail.Sortino = Risk.Sortino;
                message.Detail.MaxDrawdown = Risk.MaxDrawdown;
                message.Detail.WinRate = Risk.DailyWinRatio;
                message.Detail.Returns = Risk.TotalReturn;
            }
            // Select on a null array throws ArgumentNullException, so Positions and Trades need at
            // least empty arrays. Each position keeps its own Date, and avg_price becomes the cost
            // basis.
            message.Detail.Positions = Positions.Select(o => new PositionInfo()
            {
                Date = o.Date,
                StockCode = o.Symbol,
                HoldAmount = o.Amount,
                LastPrice = o.LastPrice,
                CostBasis = o.AvgPrice
            }).ToArray();
            // Datetime, not TradingDatetime, becomes the transaction's create time. The entrust
            // direction string is passed through unchanged.
            message.Detail.Transactions = Trades.Select(o => new TransactionInfo()
            {
                OrderId = o.OrderId,
                CreateTime = o.Datetime,
                StockCode = o.Symbol,
                Commission = o.Commission,
                TaxCost = o.Tax,
                BusinessPrice = o.LastPrice,
                BusinessAmount = o.LastAmount,
                BusinessDirection = o.EntrustDirection
            }).ToArray();
            return message;
        }
    }

    /// <summary>
    /// Portfolio-level figures for one date. The date carries the yyyy-MM-dd pattern, with no time
    /// part.
    /// </summary>
    public class PortfolioModel
    {

        [PyProperty("total_value")]
        public double TotalValue { get; set; }

        [PyProperty("date")]
        [PyDateTime("yyyy-MM-dd")]
        public DateTime Date { get; set; }

        [PyProperty("units")]
        public double Units { get; set; }

        [PyProperty("market_value")]
        public double MarketValue { get; set; }

        [PyProperty("cash")]
        public double Cash { get; set; }

        [PyProperty("unit_net_value")]
        public double UnitNetValue { get; set; }

        [PyProperty("static_unit_net_value")]
        public double StaticUnitNetValue { get; set; }
    }

    public class SummaryModel
    {
        [PyProperty("date")]
        [PyDateTime("yyyy-MM-dd")]
        public DateTime Date { get; set; }

        [PyProperty("daily_pnl")]
        public double DailyPnl { get; set; }

        /// <summary>
        /// Unlike Date, end_date and start_date have no PyDateTime attribute, so they are kept as
        /// plain strings.
        /// </summary>
        [PyProperty("end_date")]
        public string EndDate { get; set; }

        [PyProperty("total_value")]
        public double TotalValue { get; set; }

        [PyProperty("cash")]
        public double Cash { get; set; }

        [PyProperty("total_returns")]
        public double TotalReturns { get; set; }

        [PyProperty("benchmark_total_value")]
        public double BenchmarkTotalValue { get; set; }

        [PyProperty("unit_net_value")]
        public double UnitNetValue { get; set; }

        [PyProperty("strategy_file")]
        public string StrategyFile { get; set; }

        /// <summary>
        /// The property keeps the upper-case Python key STOCK as its name.
        /// </summary>
        [PyProperty("STOCK")]
        public double STOCK { get; set; }

        [PyProperty("units")]
        public double Units { get; set; }

        [PyProperty("benchmark_total_returns")]
        public double BenchmarkTotalReturns { get; set; }

        [PyProperty("run_type")]
        public string RunType { get; set; }

        [PyProperty("benchmark")]
        public string Benchmark { get; set; }

        [PyProperty("start_date")]
        public string StartDate { get; set; }
    }

 

    /// <summary>
    /// One fill of an order. Both timestamps carry the yyyy-MM-dd HH:mm:ss pattern, and last_amount
    /// is held as a whole number in a long.
    /// </summary>
    public class TradeModel
    {
        [PyProperty("order_id")]
        public string OrderId { get; set; }

        [PyProperty("id")]
        public string Id { get; set; }

        [PyProperty("transaction_cost")]
        public double TransactionCost { get; set; }

        [PyProperty("entrust_direction")]
        public string EntrustDirection { get; set; }

        [PyProperty("commission")]
        public double Commission { get; set; }

        [PyProperty("futures_direction")]
        public string FuturesDirection { get; set; }

        [PyProperty("tax")]
        public double Tax { get; set; }

        [PyProperty("symbol")]
        public string Symbol { get; set; }

        [PyProperty("last_amount")]
        public long LastAmount { get; set; }

        [PyProperty("last_price")]
        public double LastPrice { get; set; }

        [PyProperty("trading_datetime")]
        [PyDateTime("yyyy-MM-dd HH:mm:ss")]
        public DateTime TradingDatetime { get; set; }

        [PyDateTime("yyyy-MM-dd HH:mm:ss")]
        [PyProperty("datetime")]
        public DateTime Datetime { get; set; }
    }

    /// <summary>
    /// Holding of one symbol on one date. The amount is a long, while the average and last prices
    /// are doubles.
    /// </summary>
    public class PositionModel
    {
        [PyProperty("avg_price")]
        public double AvgPrice { get; set; }

        [PyProperty("amount")]
        public long Amount { get; set; }

        [PyProperty("market_value")]
        public double MarketValue { get; set; }

        [PyProperty("symbol")]
        public string Symbol { get; set; }

        [PyDateTime("yyyy-MM-dd")]
        [PyProperty("date")]
        public DateTime Date { get; set; }

        [PyProperty("last_price")]
        public double LastPrice { get; set; }
    }
}
