namespace COM.Model
{
    /// <summary>
    /// 单据列表请求实体
    /// </summary>
    public class TradingBillListParam
    {
        /// <summary>
        /// 会话ID
        /// </summary>
        public string sessionId { get; set; }

        /// <summary>
        /// 市场ID号
        /// </summary>
        public string market_id { get; set; }

        /// <summary>
        /// 登录用户ID
        /// </summary>
        public string user_id { get; set; }

        /// <summary>
        /// 交易用户ID
        /// </summary>
        public string trade_user_id { get; set; }

        /// <summary>
        /// 交易资金账号
        /// </summary>
        public string trade_account { get; set; }
    }

    /// <summary>
    /// 单据确认请求实体
    /// </summary>
    public class TradingBillConfirmedParam
    {
        /// <summary>
        /// 会话ID
        /// </summary>
        public string sessionId { get; set; }
        
        /// <summary>
        /// 交易资金账号
        /// </summary>
        public string trade_account { get; set; }
    }
}
