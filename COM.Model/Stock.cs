/*
 * Defines a quote record for one security and an enum naming what set off a change to it. Most
 * price, volume, ratio and order-book values go through the inherited GetValue and SetValue calls,
 * each keyed by a lambda naming its property, while a handful of properties read and write plain
 * backing fields and skip that path. The order book appears twice: as five flat bid and ask price
 * and volume levels, and as the BidGroup and OfferGroup collections. This class does not keep the
 * two forms in step. Values are stored as set, and none are derived from others here.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace COM.Model
{
    /// <summary>
    /// 证券类
    /// </summary>
    public class Stock : HSUCF.WPF.Core.ViewModelBase
    {
        /// <summary>
        /// Backing field for FirstPinyin with no initializer, so it is null until a list is
        /// assigned; the getter hands out this same list, so edits made by a caller change the
        /// stock's own data.
        /// </summary>
        private List<string> _firstPinyin;


        #region 属性

        /// <summary>
        /// 排序
        /// </summary>
        public int Order
        {
            // The lambda given to GetValue and SetValue refers to the property it sits in, and
            // each lambda-keyed property in this class keeps that pairing. A property copied from
            // here must have both of its lambdas changed to name the new property.
            get { return GetValue(() => Order); }
            set { SetValue(() => Order, value); }
        }

        /// <summary>
        /// 证券代码
        /// </summary>
        public string ProdCode
        {
            get { return GetValue(() => ProdCode); }
            set { SetValue(() => ProdCode, value); }
        }

        /// <summary>
        /// 证券名称
        /// </summary>
        public string ProdName
        {
            get { return GetValue(() => ProdName); }
            set { SetValue(() => ProdName, value); }
        }

        /// <summary>
        /// 市场编码
        /// </summary>
        private string _hqTypeCode;
        /// <summary>
        /// Unlike ProdCode and ProdName, this value lives in a plain field, and the setter never
        /// calls SetValue, so whatever SetValue does on assignment does not happen here.
        /// MarketName, IsSubScribe, FirstPinyin and Date work the same way.
        /// </summary>
        public string HqTypeCode
        {
            get
            {
                return this._hqTypeCode;
            }
            set
            {
                this._hqTypeCode = value;
            }
        }

        /// <summary>
        /// 市场名称
        /// </summary>
        private string _marketName;
        public string MarketName
        {
            get
            {
                return this._marketName;
            }
            set
            {
                this._marketName = value;
            }
        }
        /// <summary>
        /// A bool field defaults to false, so a fund reads as not subscribable until the setter is
        /// called.
        /// </summary>
        private bool _isSubScribe;
        /// <summary>
        /// 基金是否可申购
        /// </summary>
        public bool IsSubScribe
        {
            get
            {
                return this._isSubScribe;
            }
            set
            {
                this._isSubScribe = value;
            }
        }
         /// <summary>
         /// 首拼声母
         /// </summary>
        public List<string> FirstPinyin
        {
            get { return _firstPinyin; }
            // Assignment replaces the list reference, and a null value is stored as is.
            set { _firstPinyin = value; }
        }

        /// <summary>
        /// 涨幅
        /// </summary>
        public decimal PxChangeRate
        {
            // PxChangeRate, PxChange, Amplitude and WavgPx are stored as given. Nothing in this
            // class recalculates them when LastPx, PreclosePrice, HighPrice or LowPrice change, so
            // whoever sets a price must also set these.
            get { return GetValue(() => PxChangeRate); }
            set { SetValue(() => PxChangeRate, value); }
        }


        /// <summary>
        /// 现价
        /// </summary>
        public decimal LastPx
        {
            get { return GetValue(() => LastPx); }
            set { SetValue(() => LastPx, value); }
        }

        /// <summary>
        /// 涨跌
        /// </summary>
        public decimal PxChange
        {
            get { return GetValue(() => PxChange); }
            set { SetValue(() => PxChange, value); }
        }

        /// <summary>
        /// 换手率
        /// </summary>
        public decimal TurnOverRatio
        {
            get { return GetValue(() => TurnOverRatio); }
            set { SetValue(() => TurnOverRatio, value); }
        }

        /// <summary>
        /// 量比
        /// </summary>
        public decimal VolRatio
        {
            get { return GetValue(() => VolRatio); }
            set { SetValue(() => VolRatio, value); }
        }
        /// <summary>
        /// 金额变化
        /// </summary>
       public double AmountDelta
        {
            // Typed double while Amount and the other money values are decimal. C# has no implicit
            // conversion between double and decimal, so arithmetic that mixes this with them needs
            // an explicit cast, and converting a double to decimal throws OverflowException if it
            // is out of decimal's range or is NaN or infinity.
            get { return GetValue(() => AmountDelta); }
            set { SetValue(() => AmountDelta, value); }
        }

        /// <summary>
        /// 金额
        /// </summary>
        public decimal Amount
        {
            get { return GetValue(() => Amount); }
            set { SetValue(() => Amount, value); }
        }
        
        /// <summary>
        /// 结算价
        /// </summary>
        public decimal SettleMent
        {
            get { return GetValue(() => SettleMent); }
            set { SetValue(() => SettleMent, value); }
        }

        /// <summary>
        /// 前结算价
        /// </summary>
        public decimal PrevSettle
        {
            get { return GetValue(() => PrevSettle); }
            set { SetValue(() => PrevSettle, value); }
        }

        /// <summary>
        /// 成交收盘差幅(震幅)
        /// </summary>
        public decimal Amplitude
        {
            get { return GetValue(() => Amplitude); }
            set { SetValue(() => Amplitude, value); }
        }
        /// <summary>
        /// 业务金额
        /// </summary>
        public decimal BusinessAmount
        {
            get { return GetValue(() => BusinessAmount); }
            set { SetValue(() => BusinessAmount, value); }
        }

        /// <summary>
        /// 市面流通(成交额)
        /// </summary>
        public decimal CurrenytAmount
        {
            get { return GetValue(() => CurrenytAmount); }
            set { SetValue(() => CurrenytAmount, value); }
        }

        /// <summary>
        /// 交易金额
        /// </summary>
        public decimal BusinessBalance
        {
            get { return GetValue(() => BusinessBalance); }
            set { SetValue(() => BusinessBalance, value); }
        }

        /// <summary>
        /// 市盈率
        /// </summary>
        public decimal PeRate
        {
            get { return GetValue(() => PeRate); }
            set { SetValue(() => PeRate, value); }
        }

        /// <summary>
        /// 委比
        /// </summary>
        public decimal EntrustRate
        {
            get { return GetValue(() => EntrustRate); }
            set { SetValue(() => EntrustRate, value); }
        }

        /// <summary>
        /// 委差（委买量-委卖量）
        /// </summary>
        public decimal EntrustDiff
        {
            // Stored directly rather than derived from BuyAmount and SellAmount. For example, with
            // a buy volume of 500 and a sell volume of 300 the documented difference is 200, and a
            // negative value means the sell side is larger.
            get { return GetValue(() => EntrustDiff); }
            set { SetValue(() => EntrustDiff, value); }
        }

        /// <summary>
        /// 均价
        /// </summary>
        public decimal WavgPx
        {
            get { return GetValue(() => WavgPx); }
            set { SetValue(() => WavgPx, value); }
        }

        /// <summary>
        /// 成交买入金额
        /// </summary>
        public decimal BusinessAmountIn
        {
            get { return GetValue(() => BusinessAmountIn); }
            set { SetValue(() => BusinessAmountIn, value); }
        }

        /// <summary>
        /// 成交卖出金额
        /// </summary>
        public decimal BusinessAmountOut
        {
            get { return GetValue(() => BusinessAmountOut); }
            set { SetValue(() => BusinessAmountOut, value); }
        }

        public int ChangeCor
        {
            get { return GetValue(() => ChangeCor); }
            set { SetValue(() => ChangeCor, value); }
        }
        /// <summary>
        /// 买档信息
        /// </summary>
        public ObservableCollection<EntrustInfo> BidGroup
        {
            // Setting the property swaps the whole collection through SetValue. Adding or removing
            // entries inside it does not call SetValue; such changes are reported only through the
            // ObservableCollection's own CollectionChanged event.
            get { return GetValue(() => BidGroup); }
            set { SetValue(() => BidGroup, value); }
        }
        /// <summary>
        /// 卖档信息
        /// </summary>
        public ObservableCollection<EntrustInfo> OfferGroup
        {
            // Works like BidGroup: replacing the collection and mutating it are reported by
            // different paths.
            get { return GetValue(() => OfferGroup); }
            set { SetValue(() => OfferGroup, value); }
        }

        /// <summary>
        /// 每手股数
        /// </summary>
        public int SharesPerHand
        {
            get { return GetValue(() => SharesPerHand); }
            set { SetValue(() => SharesPerHand, value); }
        }

        /// <summary>
        /// 最高价
        /// </summary>
        public decimal HighPrice
        {
            get { return GetValue(() => HighPrice); }
            set { SetValue(() => HighPrice, value); }
        }

        /// <summary>
        /// 最低价
        /// </summary>
        public decimal LowPrice
        {
            get { return GetValue(() => LowPrice); }
            set { SetValue(() => LowPrice, value); }
        }
        /// <summary>
        /// 涨停价
        /// </summary>
        public decimal UpPrice
        {
            get { return GetValue(() => UpPrice); }
            set { SetValue(() => UpPrice, value); }
        }

        /// <summary>
        /// 跌停价
        /// </summary>
        public decimal DownPrice
        {
            get { return GetValue(() => DownPrice); }
            set { SetValue(() => DownPrice, value); }
        }
        /// <summary>
        /// 昨收盘
        /// </summary>
        public decimal PreclosePrice
        {
            // Kept apart from TimePreclosePrice, and neither setter touches the other. A caller
            // that needs the two to agree must set both.
            get { return GetValue(() => PreclosePrice); }
            set { SetValue(() => PreclosePrice, value); }
        }
        /// <summary>
        /// 昨收盘(当前闭市日)
        /// </summary>
        public decimal TimePreclosePrice
        {
            get { return GetValue(() => TimePreclosePrice); }
            set { SetValue(() => TimePreclosePrice, value); }
        }
        /// <summary>
        /// 开盘价
        /// </summary>
        public decimal OpenPrice
        {
            get { return GetValue(() => OpenPrice); }
            set { SetValue(() => OpenPrice, value); }
        }

        /// <summary>
        /// 总市值
        /// </summary>
        public decimal MarketValue
        {
            get { return GetValue(() => MarketValue); }
            set { SetValue(() => MarketValue, value); }
        }
        /// <summary>
        /// 流通市值
        /// </summary>
        public decimal CirculationValue
        {
            get { return GetValue(() => CirculationValue); }
            set { SetValue(() => CirculationValue, value); }
        }
        /// <summary>
        /// 流通股数
        /// </summary>
        public decimal CirculationShares
        {
            get { return GetValue(() => CirculationShares); }
            set { SetValue(() => CirculationShares, value); }
        }
        /// <summary>
        /// 交易时段
        /// </summary>
        public int TradeMins
        {
            get { return GetValue(() => TradeMins); }
            set { SetValue(() => TradeMins, value); }
        }
        /// <summary>
        /// 收盘价
        /// </summary>
        public decimal ClosePrice
        {
            get { return GetValue(() => ClosePrice); }
            set { SetValue(() => ClosePrice, value); }
        }
         /// <summary>
         /// 总股本
         /// </summary>
        public decimal TotalShares
        {
            get { return GetValue(() => TotalShares); }
            set { SetValue(() => TotalShares, value); }
        }
        /// <summary>
        /// 市净率
        /// </summary>
        public decimal DynPbRate
        {
            get { return GetValue(() => DynPbRate); }
            set { SetValue(() => DynPbRate, value); }
        }
        /// <summary>
        /// 总买量
        /// </summary>
        public decimal TolBuyAmount
        {
            get { return GetValue(() => TolBuyAmount); }
            set { SetValue(() => TolBuyAmount, value); }
        }
        /// <summary>
        /// 总卖量
        /// </summary>
        public decimal TolSellAmount
        {
            get { return GetValue(() => TolSellAmount); }
            set { SetValue(() => TolSellAmount, value); }
        }
        /// <summary>
        /// 下跌家数
        /// </summary>
        public decimal FallCount
        {
            // FallCount, RiseCount and FlatCount are typed decimal like the prices, so they accept
            // fractional values, and nothing here rounds or checks them.
            get { return GetValue(() => FallCount); }
            set { SetValue(() => FallCount, value); }
        }
        /// <summary>
        /// 上涨家数
        /// </summary>
        public decimal RiseCount
        {
            get { return GetValue(() => RiseCount); }
            set { SetValue(() => RiseCount, value); }
        }
        /// <summary>
        /// 平盘家数
        /// </summary>
        public decimal FlatCount
        {
            get { return GetValue(() => FlatCount); }
            set { SetValue(() => FlatCount, value); }
        }

        /// <summary>
        /// 成交日期yyyymmdd
        /// </summary>
        private long _date;
        /// <summary>
        /// The existing comment gives a yyyymmdd layout packed into a long, so the parts come from
        /// integer division: value / 10000 is the year, (value / 100) % 100 is the month and value
        /// % 100 is the day. The setter does not validate the layout.
        /// </summary>
        public long Date
        {
            get
            {
                return this._date;
            }
            set
            {
                this._date = value;
            }
        }

        /// <summary>
        /// 成交时间hh:mm:ss
        /// </summary>
        public string DateTime
        {
            // Inside Stock, the simple name DateTime binds to this string property rather than to
            // System.DateTime. Code in this class that needs the system type must write
            // System.DateTime in full.
            get { return GetValue(() => DateTime); }
            set { SetValue(() => DateTime, value); }
        }

        /// <summary>
        /// 交易状态
        /// </summary>
        public Alnonex.Framework.H5Common.TradeStatus tradeStatus
        {
            // Unlike the other properties, this name starts lowercase, and because C# member
            // access is case-sensitive, callers must use that exact casing.
            get { return GetValue(() => tradeStatus); }
            set { SetValue(() => tradeStatus, value); }
        }
        /// <summary>
        /// 委买价
        /// </summary>
        public decimal BuyPic
        {
            // BuyPic, SellPic, BuyAmount and SellAmount are separate from the level-one properties
            // such as BuyOnePic and BuyOneAmount, and no setter here copies one into the other.
            get { return GetValue(() => BuyPic); }
            set { SetValue(() => BuyPic, value); }
        }
        /// <summary>
        /// 委卖价
        /// </summary>
        public decimal SellPic
        {
            get { return GetValue(() => SellPic); }
            set { SetValue(() => SellPic, value); }
        }
        /// <summary>
        /// 委买量
        /// </summary>
        public decimal BuyAmount
        {
            get { return GetValue(() => BuyAmount); }
            set { SetValue(() => BuyAmount, value); }
        }
        /// <summary>
        /// 委卖量
        /// </summary>
        public decimal SellAmount
        {
            get { return GetValue(() => SellAmount); }
            set { SetValue(() => SellAmount, value); }
        }
        /// <summary>
        /// 委买价一
        /// </summary>
        public decimal BuyOnePic
        {
            // The bid side is held as five flat levels, one to five, each price paired with the
            // matching BuyOneAmount to BuyFiveAmount. This class does not fill BidGroup from them
            // or the reverse, so code that updates one form must update the other itself.
            get { return GetValue(() => BuyOnePic); }
            set { SetValue(() => BuyOnePic, value); }
        }
        /// <summary>
        /// 委买价二
        /// </summary>
        public decimal BuyTwoPic
        {
            get { return GetValue(() => BuyTwoPic); }
            set { SetValue(() => BuyTwoPic, value); }
        }
        /// <summary>
        /// 委买价三
        /// </summary>
        public decimal BuyThreePic
        {
            get { return GetValue(() => BuyThreePic); }
            set { SetValue(() => BuyThreePic, value); }
        }
        /// <summary>
        /// 委买价四
        /// </summary>
        public decimal BuyFourPic
        {
            get { return GetValue(() => BuyFourPic); }
            set { SetValue(() => BuyFourPic, value); }
        }
        /// <summary>
        /// 委买价五
        /// </summary>
        public decimal BuyFivePic
        {
            get { return GetValue(() => BuyFivePic); }
            set { SetValue(() => BuyFivePic, value); }
        }
        /// <summary>
        /// 委买量一
        /// </summary>
        public decimal BuyOneAmount
        {
            get { return GetValue(() => BuyOneAmount); }
            set { SetValue(() => BuyOneAmount, value); }
        }
        /// <summary>
        /// 委买量二
        /// </summary>
        public decimal BuyTwoAmount
        {
            get { return GetValue(() => BuyTwoAmount); }
            set { SetValue(() => BuyTwoAmount, value); }
        }
        /// <summary>
        /// 委买量三
        /// </summary>
        public decimal BuyThreeAmount
        {
            get { return GetValue(() => BuyThreeAmount); }
            set { SetValue(() => BuyThreeAmount, value); }
        }
        /// <summary>
        /// 委买量四
        /// </summary>
        public decimal BuyFourAmount
        {
            get { return GetValue(() => BuyFourAmount); }
            set { SetValue(() => BuyFourAmount, value); }
        }
        /// <summary>
        /// 委买量五
        /// </summary>
        public decimal BuyFiveAmount
        {
            get { return GetValue(() => BuyFiveAmount); }
            set { SetValue(() => BuyFiveAmount, value); }
        }
        /// <summary>
        /// 委卖价一
        /// </summary>
        public decimal SellOnePic
        {
            // The ask side mirrors the bid levels, with each price paired with the matching
            // SellOneAmount to SellFiveAmount and no link to OfferGroup.
            get { return GetValue(() => SellOnePic); }
            set { SetValue(() => SellOnePic, value); }
        }
        /// <summary>
        /// 委卖价二
        /// </summary>
        public decimal SellTwoPic
        {
            get { return GetValue(() => SellTwoPic); }
            set { SetValue(() => SellTwoPic, value); }
        }
        /// <summary>
        /// 委卖价三
        /// </summary>
        public decimal SellThreePic
        {
            get { return GetValue(() => SellThreePic); }
            set { SetValue(() => SellThreePic, value); }
        }
        /// <summary>
        /// 委卖价四
        /// </summary>
        public decimal SellFourPic
        {
            get { return GetValue(() => SellFourPic); }
            set { SetValue(() => SellFourPic, value); }
        }
        /// <summary>
        /// 委卖价五
        /// </summary>
        public decimal SellFivePic
        {
            get { return GetValue(() => SellFivePic); }
            set { SetValue(() => SellFivePic, value); }
        }
        /// <summary>
        /// 委卖量一
        /// </summary>
        public decimal SellOneAmount
        {
            get { return GetValue(() => SellOneAmount); }
            set { SetValue(() => SellOneAmount, value); }
        }
        /// <summary>
        /// 委卖量二
        /// </summary>
        public decimal SellTwoAmount
        {
            get { return GetValue(() => SellTwoAmount); }
            set { SetValue(() => SellTwoAmount, value); }
        }
        /// <summary>
        /// 委卖量三
        /// </summary>
        public decimal SellThreeAmount
        {
            get { return GetValue(() => SellThreeAmount); }
            set { SetValue(() => SellThreeAmount, value); }
        }
        /// <summary>
        /// 委卖量四
        /// </summary>
        public decimal SellFourAmount
        {
            get { return GetValue(() => SellFourAmount); }
            set { SetValue(() => SellFourAmount, value); }
        }
        /// <summary>
        /// 委卖量五
        /// </summary>
        public decimal SellFiveAmount
        {
            get { return GetValue(() => SellFiveAmount); }
            set { SetValue(() => SellFiveAmount, value); }
        }
        /// <summary>
        /// 股票改变的触发源
        /// </summary>
        public StockChangSource StockChangFlag
        {
            // Since the type is an enum, any int can be cast into it, including one that names no
            // StockChangSource member; the setter does not reject such values.
            get { return GetValue(() => StockChangFlag); }
            set { SetValue(() => StockChangFlag, value); }
        }
        /// <summary>
        /// 股票发行日期
        /// </summary>
        public string Issue_Date
        {
            // Held as free text, unlike the numeric Date, and nothing here checks or parses its
            // format.
            get { return GetValue(() => Issue_Date); }
            set { SetValue(() => Issue_Date, value); }
        }
        #endregion

    }

    /// <summary>
    /// 股票改变的触发源
    /// </summary>
    public enum StockChangSource
    {
        /// <summary>
        /// As the first member, Other has value 0 and is what default(StockChangSource) gives. The
        /// rest follow as 1 to 4 in declaration order, so inserting a member shifts the numbers of
        /// every member after it, which changes any value saved as an int.
        /// </summary>
        Other,
        /// <summary>
        /// 分时图
        /// </summary>
        TimeSharing,
        /// <summary>
        /// K线
        /// </summary>
        Kline,
        /// <summary>
        /// QUOTATION and ANALYSE are uppercase, unlike the other members. Enum.Parse without
        /// ignoreCase matches names exactly, so text must use this casing.
        /// </summary>
        QUOTATION,
        ANALYSE
    }
}
