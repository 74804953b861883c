/*
 * Describes one quote type: its code in the Q0P0C0 form, a display name, a unit name for the
 * financial calendar, the price decimal count and volume scale, an initial date and a list of
 * trade sections. It is a plain holder. Nothing parses HQTypeCode into PXScale or PXPrecision, so
 * whoever fills the object must set the numeric fields to match the code.
 */
using System.Collections.Generic;

namespace Alnonex.Framework.H5Common
{
    /// <summary>
    /// 行情类型(对应行情服务器的HQTypeCode:Q0P0C0)
    ///行情服务器HQTypeCode格式(字母含义)：Q0P0C0
    ///Q:实时系数、0:实时行情、3:三秒刷新行情、1:一秒刷新行情、2:二秒刷新行情、n秒
    ///P:小数点精度、0:无小数点、1:1位小数点、2:2位小数点...n位小数点
    ///C:手数缩放比、0:无比例、1:缩小10倍、2:缩小100倍...n:缩小10^n
    /// </summary>
    public class HQType
    {
        private string _HQTypeCode = null;

        /// <summary>
        /// 格式化后的行情类型编码
        /// </summary>
        public string HQTypeCode
        {
            get { return _HQTypeCode; }
            set { _HQTypeCode = value; }
        }

        private string _HQTypeName;

        /// <summary>
        /// 行情类型名称
        /// </summary>
        public string HQTypeName
        {
            get { return _HQTypeName; }
            set { _HQTypeName = value; }
        }

        private string _FinanceUnitName;

        /// <summary>
        /// 财经日历单位名称
        /// </summary>
        public string FinanceUnitName
        {
            get { return _FinanceUnitName; }
            set { _FinanceUnitName = value; }
        }

        /// <summary>
        /// Example: for code Q3P2C1, the P digit 2 belongs here, giving two decimal places.
        /// </summary>
        private int _PXScale;

        /// <summary>
        /// 小数位精度
        /// 为1,代表小数点1位
        /// </summary>
        public int PXScale
        {
            get { return _PXScale; }
            set { _PXScale = value; }
        }

        /// <summary>
        /// For the same code Q3P2C1, the C digit 1 belongs here, so a raw volume of 5000 hands
        /// reads as 500.
        /// </summary>
        private int _PXPrecision;

        /// <summary>
        /// 手数的刻度值
        /// 1为缩小10倍，2为缩小100倍
        /// </summary>
        public int PXPrecision
        {
            get { return _PXPrecision; }
            set { _PXPrecision = value; }
        }

        private int _InitDate;//初始化

        /// <summary>
        /// 初始化
        /// </summary>
        public int InitDate
        {
            get { return _InitDate; }
            set { _InitDate = value; }
        }

        /// <summary>
        /// The class never creates this list; it stays null until one is assigned.
        /// </summary>
        private List<TradeSection> _TradeSectionGroup;

        /// <summary>
        /// 上午交易时间段
        /// </summary>
        public List<TradeSection> TradeSectionGroup
        {
            get { return _TradeSectionGroup; }
            set { _TradeSectionGroup = value; }
        }
    }
}
