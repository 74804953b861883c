namespace COM.Model
{
    public class TradeAccountModel
    {
        /// <summary>
        /// 市场Id
        /// </summary>
        public string MarketID { get; set; }

        /// <summary>
        /// 用户Id
        /// </summary>
        public string UserID { get; set; }

        /// <summary>
        /// 用户代码
        /// </summary>
        public string UserCode { get; set; }

        /// <summary>
        /// 交易帐号
        /// </summary>
        public string TradeAccount { get; set; }

        /// <summary>
        /// 属性（黄金-ZJS 白银B-GSW 铜-TJS）
        /// </summary>
        public string Prop { get; set; }

        /// <summary>
        /// 清算账户
        /// </summary>
        public string SettlementAccount { get; set; }

        /// <summary>
        /// 展示账户
        /// </summary>
        public string ShowAccount { get; set; }

        /// <summary>
        /// Controls that show items through ToString display ShowAccount; if it is unset this
        /// returns null and the entry appears blank.
        /// </summary>
        public override string ToString()
        {
            return ShowAccount;
        }

    }
}
