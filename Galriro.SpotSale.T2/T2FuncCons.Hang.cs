namespace Galriro.SpotSale.T2
{
    /// <summary>
    /// 挂牌委托用到的常量
    /// </summary>
    public partial class T2FuncCons
    {
        /// <summary>
        /// 挂牌委托的委托方式
        /// </summary>
        public const string HangType = "挂牌";

        /// <summary>
        /// 商品账户类型（T2 返回的 fund_account）及其显示后缀
        /// </summary>
        public static class enumGoodsType
        {
            public const string SA = "SA";
            public const string SZA = "SZA";
            public const string B = "B";
            public const string F = "F";
            public const string HA = "HA";
            public const string ND = "ND";
            public const string RZRQ = "RZRQ";
            public const string CN_F = "(期货)";
            public const string CN_HA = "(沪港通)";
            public const string CN_ND = "(三板)";
            public const string CN_RZRQ = "(信用)";
        }

        /// <summary>
        /// 查询最大可委托量的价格类型
        /// </summary>
        public static class gwtPriceType
        {
            /// <summary>
            /// 限价
            /// </summary>
            public const string LimitPrice = "0";
        }
    }
}
