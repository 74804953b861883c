namespace COM.Model
{
    /// <summary>
    /// 交易信息 
    /// </summary>
    public static class TradeDataContext
    {
        /// <summary>
        /// 更新信息单请求句柄
        /// </summary>
        public const int IDFinance = 18;

        private static int _pageId;
        /// <summary>
        /// 页面ID
        /// </summary>
        public static int PageId
        {
            get { return _pageId; }
            set
            {
                if (_pageId != value)
                {
                    _pageId = value;
                    if (OnPageIDChanged != null)
                    {
                        OnPageIDChanged(value);
                    }
                }
            }
        }

        /// <summary>
        /// 证券代码
        /// </summary>
        public static string StockCode;

        /// <summary>
        /// 证券名称
        /// </summary>
        public static string StockName;

        /// <summary>
        /// 资金账号
        /// </summary>
        public static TradeAccountModel TradeAccount;

        /// <summary>
        /// 价格
        /// </summary>
        public static decimal Price;

        /// <summary>
        /// 数量
        /// </summary>
        public static int Amount;

        /// <summary>
        /// 逐笔业务大类
        /// </summary>
        public static int ExchangUnit;

        /// <summary>
        /// 页面ID改变事件
        /// </summary>
        public static event System.Action<int> OnPageIDChanged;
    }
}
