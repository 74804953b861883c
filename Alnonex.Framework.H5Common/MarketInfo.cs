// ReSharper disable All 
using System;
using System.Collections.Generic;

namespace Alnonex.Framework.H5Common
{
    /// <summary>
    /// 市场信息集合
    /// </summary>
    public class MarketInfo
    {
        /// <summary>
        /// 市场Mic
        /// </summary>
        public string FinanceMic { get; set; }

        /// <summary>
        /// 市场名称
        /// </summary>
        public string FinanceName { get; set; }

        /// <summary>
        /// 市场日期
        /// </summary>
        public int MarketDate { get; set; }

        /// <summary>
        /// 市场启动日期
        /// </summary>
        public int InitDate { get; set; }

        /// <summary>
        /// 市场时区区间
        /// </summary>
        public int TimeZone { get; set; }

        /// <summary>
        /// 市场时区
        /// </summary>
        public string TimeZoneCode { get; set; }

        /// <summary>
        /// 市场夏令时标记
        /// </summary>
        public int DSTFlag { get; set; }

        /// <summary>
        /// 市场所属品种集合
        /// </summary>
        public List<HQType> HQTypeGroup { get; set; }
    }
}
