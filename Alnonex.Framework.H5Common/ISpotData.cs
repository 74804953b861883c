using System.Collections.Generic;

namespace Alnonex.Framework.H5Common
{
    /// <summary>
    /// 现货行情数据
    /// </summary>
    public interface ISpotData : IQuoteData
    {
        /// <summary>
        /// 现量
        /// </summary>
        decimal lastVol { get; set; }

        /// <summary>
        /// 总量
        /// </summary>
        decimal vol { get; set; }

        /// <summary>
        /// 内盘
        /// </summary>
        decimal invol { get; set; }

        /// <summary>
        /// 外盘
        /// </summary>
        decimal outvol { get; set; }

        /// <summary>
        /// 买价
        /// </summary>
        decimal buypx { get; set; }

        /// <summary>
        /// 卖价
        /// </summary>
        decimal sellpx { get; set; }

        /// <summary>
        /// 买量
        /// </summary>
        decimal buysize { get; set; }

        /// <summary>
        /// 卖量
        /// </summary>
        decimal sellsize { get; set; }

        /// <summary>
        /// 逐笔成交列表
        /// </summary>
        List<Transaction> Transactions { get; set; }

        /// <summary>
        /// 流通股本
        /// </summary>
        decimal circulationShares { get; set; }

        /// <summary>
        /// 总股本
        /// </summary>
        decimal totalShares { get; set; }

        /// <summary>
        /// 市值
        /// </summary>
        decimal marketValue { get; set; }

        /// <summary>
        /// 流通市值
        /// </summary>
        decimal circulationValue { get; set; }

        /// <summary>
        /// 换手率
        /// </summary>
        decimal turnoverRatio { get; set; }

        /// <summary>
        /// PE动
        /// </summary>
        decimal pe { get; set; }

        /// <summary>
        /// 动态PB
        /// </summary>
        decimal dynPb { get; set; }
    }
}
