namespace Galriro.SpotSale.T2
{
    /// <summary>
    /// ËæìÂá∫ÂèÇÊï∞
    /// </summary>
    public class T2OutCons
    {
        /// <summary>
        /// ÊúÄÂ∞èÂßîÊâòÊï∞Èáè
        /// </summary>
        public const string minAmount = "min_limit_amount";
        /// <summary>
        /// ‰π∞ÂÖ•ÂèØÂßîÊâòÊï∞ÈáèÔºàÂØπÂ∫îËÆæÁΩÆÈáèÔºõÂ¶ÇÊûúÊòØÊñΩÁ≤æÊä•Â§áÔºåÂõ∫ÂÆöÊäìÂèñÈ°∂Áº¥Êï∞ÈáèËÆæÁΩÆÈáèÔºâ
        /// </summary>
        public const string enableBuyAmount = "enable_buy_h";
        /// <summary>
        /// Âçñ‰∏∫.enable_sell_h
        /// </summary>
        public const string enableSellAmount = "enable_sell_h";
        /// <summary>
        /// Êñ∞Á≤æÂ¢ûÂèë
        /// </summary>
        public const string FSMode = "7";
        /// <summary>
        /// Êñ∞ÈáèÂåñ‰∫§Êòì
        /// </summary>
        public const string JQMode = "6";
    }
}
