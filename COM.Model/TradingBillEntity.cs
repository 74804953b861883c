namespace COM.Model
{
    /// <summary>
    /// 交易单据信息
    /// </summary>
    public class TradingBillEntity
    {
        /// <summary>
        /// 市场代码
        /// </summary>
        public string MarketId { get; set; }

        /// <summary>
        /// 用户ID
        /// </summary>
        public string UserId { get; set; }

        /// <summary>
        /// 交易用户ID
        /// </summary>
        public string TradeUserId { get; set; }

        /// <summary>
        /// 交易用户账户
        /// </summary>
        public string TradeUserAccount { get; set; }

        /// <summary>
        /// 单据内容html
        /// </summary>
        public string ContentHtml { get; set; }

        /// <summary>
        /// 交易日期
        /// </summary>
        public string TradeDate { get; set; }

        /// <summary>
        /// 结算账号
        /// </summary>
        public string SettlementAccount { get; set; }

        /// <summary>
        /// 操作员
        /// </summary>
        public string Operator { get; set; }

        /// <summary>
        /// 修改时间
        /// </summary>
        public string GmtModefy { get; set; }

        /// <summary>
        /// 创建时间
        /// </summary>
        public string GmtCreate { get; set; }

        /// <summary>
        /// Kept as a string like the date and time fields above; no set of values is enforced, so
        /// any text is accepted.
        /// </summary>
        public string HtmlFlag { get; set; }
    }
}
