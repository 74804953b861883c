namespace EIRT.Controls.BizObject
{
    /// <summary>
    /// 委托方向对应的页面配置节名
    /// </summary>
    public static class EnumEntrustType
    {
        /// <summary>
        /// 买入
        /// </summary>
        public const string Buy = "EntrustBuy";

        /// <summary>
        /// 卖出
        /// </summary>
        public const string Sell = "EntrustSell";
    }
}
