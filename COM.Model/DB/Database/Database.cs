using COM.Model;
using System;
using System.Collections.Generic;

namespace DB.Database
{
    /// <summary>
    /// 客户端本地数据：当前选中的股票及全部股票列表
    /// </summary>
    public static class Database
    {
        private static Stock _quoteStock;

        /// <summary>
        /// 当前选中的股票改变时通知
        /// </summary>
        public static event Action<Stock, EventArgs> OnQuoteStockChangeEvent;

        /// <summary>
        /// 全部股票列表
        /// </summary>
        public static List<Stock> AllStockList { get; set; }

        /// <summary>
        /// 当前选中的股票
        /// </summary>
        public static Stock QuoteStock
        {
            get { return _quoteStock; }
            set
            {
                if (_quoteStock == value) return;
                _quoteStock = value;
                Action<Stock, EventArgs> handler = OnQuoteStockChangeEvent;
                if (handler != null)
                    handler(value, EventArgs.Empty);
            }
        }
    }
}
