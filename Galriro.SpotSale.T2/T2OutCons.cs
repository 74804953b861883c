namespace Galriro.SpotSale.T2
{
    /// <summary>
    /// 输出参数
    /// </summary>
    public class T2OutCons
    {
        /// <summary>
        /// 最小委托数量
        /// </summary>
        public const string minAmount = "min_limit_amount";
        /// <summary>
        /// 买入可委托数量（对应设置量；如果是施精报备，固定抓取顶缴数量设置量）
        /// </summary>
        public const string enableBuyAmount = "enable_buy_h";
        /// <summary>
        /// 卖为.enable_sell_h
        /// </summary>
        public const string enableSellAmount = "enable_sell_h";
        /// <summary>
        /// 新精增发
        /// </summary>
        public const string FSMode = "7";
        /// <summary>
        /// 新量化交易
        /// </summary>
        public const string JQMode = "6";
    }
}
