using System;

namespace COM.Model
{
    /// <summary>
    /// Date and minute appear both as ints and as curDateTime; nothing here keeps them consistent,
    /// so assign all three together. Prices and amounts are decimal to avoid binary rounding.
    /// </summary>
    public class TrendInfo
    {
        /// <summary>
        /// 成交量
        /// </summary>
        public decimal businessAmount { get; set; }

        /// <summary>
        /// 成交金额
        /// </summary>
        public decimal businessBalance { get; set; }

        /// <summary>
        /// 当前价格
        /// </summary>
        public decimal hqPx { get; set; }

        /// <summary>
        /// 行情生成日期
        /// </summary>
        public int marketDate { get; set; }

        /// <summary>
        /// 行情分钟时间
        /// </summary>
        public int minTime { get; set; }

        /// <summary>
        /// 行情日期时间
        /// </summary>
        public DateTime curDateTime { get; set; }

        /// <summary>
        /// 均价
        /// </summary>
        public decimal wavgPx { get; set; }

        /// <summary>
        /// 证券名称
        /// </summary>
        public string prodName { get; set; }

        /// <summary>
        /// 涨跌幅
        /// </summary>
        public decimal PxChangeRate { get; set; }

        /// <summary>
        /// 涨跌
        /// </summary>
        public decimal PxChange { get; set; }
    }
}
