using System.Collections.Generic;

namespace Alnonex.Framework.H5Common
{
    /// <summary>
    /// 报价级别
    /// </summary>
    public enum QuoteLevel
    {
        /// <summary>
        /// 一档
        /// </summary>
        LevelOne = 1,

        /// <summary>
        /// 两档
        /// </summary>
        LevelTwo = 2,
    }

    /// <summary>
    /// 买卖盘信息
    /// </summary>
    public interface IQuoteData : ISimpleQuoteData
    {
        /// <summary>
        /// 昨收
        /// </summary>
        decimal preClose { get; set; }

        /// <summary>
        /// 每手股数
        /// </summary>
        int sharesPerHand { get; set; }

        /// <summary>
        /// 数据推送时间（行情推送时所在的时间点）
        /// </summary>
        long dataTimeStamp { get; set; }

        /// <summary>
        /// 分钟数
        /// </summary>
        int mins { get; set; }

        /// <summary>
        /// 今开
        /// </summary>
        decimal open { get; set; }

        /// <summary>
        /// 最新
        /// </summary>
        decimal last { get; set; }

        /// <summary>
        /// 最高
        /// </summary>
        decimal high { get; set; }

        /// <summary>
        /// 最低
        /// </summary>
        decimal low { get; set; }

        /// <summary>
        /// 收盘
        /// </summary>
        decimal close { get; set; }

        /// <summary>
        /// 涨跌
        /// </summary>
        decimal chg { get; set; }

        /// <summary>
        /// 涨跌幅度（指数的振幅）
        /// </summary>
        decimal chgPct { get; set; }

        /// <summary>
        /// 振幅
        /// </summary>
        decimal amplitude { get; set; }

        /// <summary>
        /// 委比
        /// </summary>
        decimal orderPct { get; set; }

        /// <summary>
        /// 委差
        /// </summary>
        decimal orderDiff { get; set; }

        /// <summary>
        /// 量比
        /// </summary>
        decimal volRatio { get; set; }

        /// <summary>
        /// 换手率
        /// </summary>
        decimal turnover { get; set; }

        /// <summary>
        /// 涨停价
        /// </summary>
        decimal uppx { get; set; }

        /// <summary>
        /// 跌停价
        /// </summary>
        decimal downpx { get; set; }
        /// <summary>
        /// 买入行情列表
        /// </summary>
        List<BidOfferInfo> bidInfos { get; set; }

        /// <summary>
        /// 卖出行情列表
        /// </summary>
        List<BidOfferInfo> offerInfos { get; set; }

        /// <summary>
        /// 加权均价
        /// </summary>
        decimal wavg { get; set; }

        /// <summary>
        /// 交易状态
        /// </summary>
        TradeStatus tradeStatus { get; set; }

        /// <summary>
        /// 档位
        /// </summary>
        QuoteLevel levelMode { get; set; }

    }
}
