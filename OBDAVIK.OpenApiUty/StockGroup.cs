/*
 * Holds a group type and a list of decimal key-value price pairs, the list starting empty when an
 * instance is constructed.
 */
using System.Collections.Generic;

namespace OBDAVIK.OpenApiUty
{
    /// <summary>
    /// 股票分组
    /// </summary>
    public class StockGroup
    {
        public StockGroup(StockGroupType stockGroupType)
        {
            this.StockGroupType = stockGroupType;
            // An empty list keeps PriceGroup non-null after construction, although its public
            // setter can still replace it with null.
            this.PriceGroup = new List<KeyValuePair<decimal, decimal>>();
        }

        /// <summary>
        /// 组类型
        /// </summary>
        public StockGroupType StockGroupType { get; set; }
        /// <summary>
        /// 价格分组
        /// </summary>
        public List<KeyValuePair<decimal, decimal>> PriceGroup { get; set; }
    }
}
