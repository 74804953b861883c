// ReSharper disable All 
#region 命名空间引用

using System;

#endregion

namespace Alnonex.Framework.H5Common
{ 
    /// <summary>
    /// 委托信息
    /// </summary>
    [Serializable]
    public class BidOfferInfo
    {
        /// <summary>
        /// 委托价格
        /// </summary>
        public decimal Price { get; set; }
        /// <summary>
        /// 委托数量
        /// </summary>
        public long Amount { get; set; }
    }

}
