/*
 * Describes one trading account entry as plain string properties: the market, the owning user, the
 * account number and name, an account property, the settlement account and a default-account flag.
 */
namespace COM.Model
{
    /// <summary>
    /// 交易账户节点
    /// </summary>
    public class TradingAccountEntity
    {
        public string MarketId { get; set; }

        public string UserId { get; set; }

        public string TradeAccount { get; set; }

        public string AccountName { get; set; }

        public string AccountProperty { get; set; }

        public string SettlementAccount { get; set; }

        /// <summary>
        /// Stored as a string; nothing in this class checks or interprets its value.
        /// </summary>
        public string DefaultAccountFlagT { get; set; }
    }
}
