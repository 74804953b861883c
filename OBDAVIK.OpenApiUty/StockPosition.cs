namespace OBDAVIK.OpenApiUty
{
    /// <summary>
    /// 股票仓位
    /// </summary>
    public class StockPosition
    {
        /// <summary>
        /// 交易市场
        /// </summary>
        public string exchange_type { get; set; }
        /// <summary>
        /// A股账户
        /// </summary>
        public string stock_account { get; set; }
        /// <summary>
        /// 证券代码
        /// </summary>
        public string stock_code { get; set; }
        /// <summary>
        /// 证券名称
        /// </summary>
        public string stock_name { get; set; }
        /// <summary>
        /// 当前拥股
        /// </summary>
        public int current_amount { get; set; }
        /// <summary>
        /// 可用拥股
        /// </summary>
        public int enable_amount { get; set; }
        /// <summary>
        /// 最新价
        /// </summary>
        public decimal last_price { get; set; }
        /// <summary>
        /// 成本价
        /// </summary>
        public decimal cost_price { get; set; }
        /// <summary>
        /// 浮动盈亏
        /// </summary>
        public decimal income_balance { get; set; }
        /// <summary>
        /// 股票市值
        /// </summary>
        public decimal market_value { get; set; }
        /// <summary>
        /// 定位串
        /// </summary>
        public string position_str { get; set; }
        /// <summary>
        /// 币种
        /// </summary>
        public string money_type { get; set; }
    }
}
