/*
 * Describes one tradable goods item with its code, name, unit, type, trading parameters, price
 * limits and market id. Only Index is kept in the ViewModelBase value store through GetValue and
 * SetValue. Every other property is a plain backing field, so any behavior the base class attaches
 * to SetValue applies to Index alone. No property validates its input.
 */
using HSUCF.WPF.Core;


//////////////////////////////////////////////////////////////////////
// 说明:商品属性类
//////////////////////////////////////////////////////////////////////

namespace COM.Model
{
    public class GoodsInfo : ViewModelBase
    {
        /// <summary>
        /// Index has no backing field here; the getter and setter pass a lambda naming the
        /// property, so the base class can look up and store the value under that property.
        /// </summary>
        public int Index
        {
            get
            {
                return GetValue(() => Index);
            }
            set
            {
                SetValue(() => Index, value);
            }
        }

        /// <summary>
        /// 商品代码
        /// </summary>
        private string _GoodsCode;
        /// <summary>
        /// 商品代码
        /// </summary>
        public string GoodsCode
        {
            get { return _GoodsCode; }
            // GoodsCode and the other string fields below start as null and accept any value,
            // including empty strings.
            set { _GoodsCode = value; }
        }

        /// <summary>
        /// 商品名称
        /// </summary>
        private string _GoodsName;
        /// <summary>
        /// 商品名称
        /// </summary>
        public string GoodsName
        {
            get { return _GoodsName; }
            set { _GoodsName = value; }
        }

        /// <summary>
        /// 计量单位
        /// </summary>
        private string _GoodsUnit;
        /// <summary>
        /// 计量单位
        /// </summary>
        public string GoodsUnit
        {
            get { return _GoodsUnit; }
            set { _GoodsUnit = value; }
        }

        /// <summary>
        /// 商品类型
        /// </summary>
        private string _GoodsType;
        /// <summary>
        /// 商品类型
        /// </summary>
        public string GoodsType
        {
            get { return _GoodsType; }
            set { _GoodsType = value; }
        }

        /// <summary>
        /// 交割方式
        /// </summary>
        private decimal _DeliveryMode;
        /// <summary>
        /// 交割方式
        /// </summary>
        public decimal DeliveryMode
        {
            // DeliveryMode and TradeMode are stored as decimals, not enums, so any numeric value
            // is accepted.
            get { return _DeliveryMode; }
            set { _DeliveryMode = value; }
        }

        /// <summary>
        /// 买卖规则
        /// </summary>
        private decimal _TradeMode;
        /// <summary>
        /// 买卖规则
        /// </summary>
        public decimal TradeMode
        {
            get { return _TradeMode; }
            set { _TradeMode = value; }
        }

        /// <summary>
        /// 最小波动价位
        /// </summary>
        private decimal _MinimumSpread;
        /// <summary>
        /// 最小波动价位
        /// </summary>
        public decimal MinimumSpread
        {
            // MinimumSpread, ExchangeUnit and MinDeliveryAmount default to 0 and are not checked
            // against each other or against the prices.
            get { return _MinimumSpread; }
            set { _MinimumSpread = value; }
        }

        /// <summary>
        /// 交易统一计量单位
        /// </summary>
        private decimal _ExchangeUnit;
        /// <summary>
        /// 交易统一计量单位
        /// </summary>
        public decimal ExchangeUnit
        {
            get { return _ExchangeUnit; }
            set { _ExchangeUnit = value; }
        }

        /// <summary>
        /// 最小交割单位
        /// </summary>
        private decimal _MinDeliveryAmount;
        /// <summary>
        /// 最小交割单位
        /// </summary>
        public decimal MinDeliveryAmount
        {
            get { return _MinDeliveryAmount; }
            set { _MinDeliveryAmount = value; }
        }

        /// <summary>
        /// 涨停板价
        /// </summary>
        private decimal _UpPrice;
        /// <summary>
        /// 涨停板价
        /// </summary>
        public decimal UpPrice
        {
            // UpPrice and DownPrice are independent, and nothing here keeps DownPrice below
            // UpPrice; a caller comparing a price to these limits must allow for unset values of
            // 0.
            get { return _UpPrice; }
            set { _UpPrice = value; }
        }

        /// <summary>
        /// 跌停板价
        /// </summary>
        private decimal _DownPrice;
        /// <summary>
        /// 跌停板价
        /// </summary>
        public decimal DownPrice
        {
            get { return _DownPrice; }
            set { _DownPrice = value; }
        }

        /// <summary>
        /// 市场账户系统编号
        /// </summary>
        private string _MarketId;
        /// <summary>
        /// 市场账户系统编号
        /// </summary>
        public string MarketId
        {
            get { return _MarketId; }
            // MarketId is stored as given, without trimming or checks.
            set { _MarketId = value; }
        }
    }
}
