namespace Alnonex.Framework.H5Common
{
    /// <summary>
    /// 期货行情数据
    /// </summary>
    public interface IFutureData : IQuoteData
    {
        /// <summary>
        /// 总量
        /// </summary>
        long vol { get; set; }

        /// <summary>
        /// 现量
        /// </summary>
        long lastVol { get; set; }

        /// <summary>
        /// 内盘
        /// </summary>
        long invol { get; set; }

        /// <summary>
        /// 外盘
        /// </summary>
        long outvol { get; set; }

        /// <summary>
        /// 买量
        /// </summary>
        long bidVol { get; set; }

        /// <summary>
        /// 买价：卖一买价
        /// </summary>
        decimal bidPrice { get; set; }

        /// <summary>
        /// 持仓
        /// </summary>
        long amount { get; set; }

        /// <summary>
        /// 昨持仓
        /// </summary>
        long preAmount { get; set; }

        /// <summary>
        /// 持仓增量
        /// </summary>
        long amountDelta { get; set; }

        /// <summary>
        /// 昨结算
        /// </summary>
        decimal prevSettlement { get; set; }

        /// <summary>
        /// 今结算
        /// </summary>
        decimal settlement { get; set; }

        /// <summary>
        /// 总买
        /// </summary>
        long totalBuyAmount { get; set; }

        /// <summary>
        /// 总卖
        /// </summary>
        long totalSellAmount { get; set; }

        /// <summary>
        /// 均价
        /// </summary>
        decimal avgPrice { get; set; }

    }
}
