/*
 * Carries one futures quote snapshot. It has identity fields (code, name, market number and MIC,
 * quote type code), figures for the latest trade and the best bid and offer, lists of order-book
 * depth, and fields used only by futures for open position and settlement. Every property is a
 * plain store, and the class derives nothing from the others. Values such as change, change
 * percent or amplitude must therefore be filled in consistently by whoever builds the object. Most
 * setters compare before they assign, which only skips a redundant write and triggers nothing
 * else.
 */
using System;
using System.Collections.Generic;

namespace Alnonex.Framework.H5Common
{
    /// <summary>
    /// 期货报价信息
    /// </summary>
    public class FutureData : IFutureData, IQuoteData, ISimpleQuoteData
    {
        /// <summary>
        /// The constructor sets this to an empty string, so it stays non-null unless a caller
        /// assigns null.
        /// </summary>
        private string _ProdCode;         ///代码

        public string ProdCode
        {
            get { return this._ProdCode; }
            set { if (this._ProdCode != value) this._ProdCode = value; }
        }

        private string _ProdName;           ///名称

        public string ProdName
        {
            get { return this._ProdName; }
            set { if (this._ProdName != value) this._ProdName = value; }
        }

        /// <summary>
        /// MarketNo and MarketMic are independent stores; nothing here keeps them matching the
        /// mappings in H5CommonData.
        /// </summary>
        private int _MarketNo;

        public int MarketNo
        {
            get { return _MarketNo; }
            set { _MarketNo = value; }
        }

        private string _HqTypeCode;

        /// <summary>
        /// 行情
        /// </summary>
        public string HqTypeCode
        {
            get { return this._HqTypeCode; }
            set { if (this._HqTypeCode != value) this._HqTypeCode = value; }
        }

        private string _MarketMic;          ///交易所mic

        public string MarketMic
        {
            get { return this._MarketMic; }
            set { if (this._MarketMic != value) this._MarketMic = value; }
        }

        private string _MarketDetails;

        /// <summary>
        /// 交易平台的Mic详细信息，用于取平台名称，对应WDF51119的FinancialEvent发布的数据
        /// </summary>
        public string MarketDetails
        {
            get { return _MarketDetails; }
            set { _MarketDetails = value; }
        }

        /// <summary>
        /// No unit or epoch is enforced; the value is stored exactly as given.
        /// </summary>
        private long _dataTimeStamp;      //最后更新时间

        public long dataTimeStamp
        {
            get { return this._dataTimeStamp; }
            set { if (this._dataTimeStamp != value) this._dataTimeStamp = value; }
        }

        /// <summary>
        /// preClose is never used to compute chg, chgPct or amplitude; those are separate stored
        /// fields.
        /// </summary>
        private decimal _preClose;         ///昨收

        public decimal preClose
        {
            get { return this._preClose; }
            set { if (this._preClose != value) this._preClose = value; }
        }

        private int _sharesPerHand;     ///每手股数

        public int sharesPerHand
        {
            get { return this._sharesPerHand; }
            set { if (this._sharesPerHand != value) this._sharesPerHand = value; }
        }

        private int _mins;              ///分钟线

        public int mins
        {
            get { return this._mins; }
            set { if (this._mins != value) this._mins = value; }
        }

        private decimal _open;              ///开盘价

        public decimal open
        {
            get { return this._open; }
            set { if (this._open != value) this._open = value; }
        }

        private decimal _last;             ///现价

        public decimal last
        {
            get { return this._last; }
            set { if (this._last != value) this._last = value; }
        }

        /// <summary>
        /// Converts the decimal last price to double for callers that need a floating value. Digits
        /// beyond double precision are rounded away, so the result can differ slightly from last.
        /// </summary>
        public double getLastPrice()
        {
            return Convert.ToDouble(this._last);
        }

        private decimal _high;             ///最高价

        public decimal high
        {
            get { return this._high; }
            set { if (this._high != value) this._high = value; }
        }

        private decimal _low;              ///最低价

        public decimal low
        {
            get { return this._low; }
            set { if (this._low != value) this._low = value; }
        }

        private decimal _close;            ///收盘价

        public decimal close
        {
            get { return this._close; }
            set { if (this._close != value) this._close = value; }
        }

        private long _lastVol;             ///现量

        public long lastVol
        {
            get { return this._lastVol; }
            set { if (this._lastVol != value) this._lastVol = value; }
        }

        /// <summary>
        /// Stored as given. For example, with last at 105 and preClose at 100, a caller would set
        /// chg to 5 and chgPct to 5, but nothing here checks either value.
        /// </summary>
        private decimal _chg;               ///涨跌

        public decimal chg
        {
            get { return this._chg; }
            set { if (this._chg != value) this._chg = value; }
        }

        private decimal _chgPct;            ///涨跌幅(%)

        public decimal chgPct
        {
            get { return this._chgPct; }
            set { if (this._chgPct != value) this._chgPct = value; }
        }

        /// <summary>
        /// Not derived from high and low here; it holds whatever the producer sends.
        /// </summary>
        private decimal _amplitude;         ///振幅(%)

        public decimal amplitude
        {
            get { return this._amplitude; }
            set { if (this._amplitude != value) this._amplitude = value; }
        }

        private decimal _orderPct;          ///委比(%)

        public decimal orderPct
        {
            get { return this._orderPct; }
            set { if (this._orderPct != value) this._orderPct = value; }
        }

        private decimal _orderDiff;        ///委差

        public decimal orderDiff
        {
            get { return this._orderDiff; }
            set { if (this._orderDiff != value) this._orderDiff = value; }
        }

        private decimal _volRatio;          ///量比

        public decimal volRatio
        {
            get { return this._volRatio; }
            set { if (this._volRatio != value) this._volRatio = value; }
        }

        private long _vol;             ///总量

        public long vol
        {
            get { return this._vol; }
            set { if (this._vol != value) this._vol = value; }
        }

        private decimal _turnover;        ///换手率(%)

        public decimal turnover
        {
            get { return this._turnover; }
            set { if (this._turnover != value) this._turnover = value; }
        }

        /// <summary>
        /// The limit prices default to zero, so a zero cannot be told apart from a limit that was
        /// never set.
        /// </summary>
        private decimal _uppx;         ///涨停价

        public decimal uppx
        {
            get { return this._uppx; }
            set { if (this._uppx != value) this._uppx = value; }
        }

        private decimal _downpx;         ///跌停价

        public decimal downpx
        {
            get { return this._downpx; }
            set { if (this._downpx != value) this._downpx = value; }
        }

        /// <summary>
        /// bidVol and bidPrice are kept apart from bidInfos, and the same holds for offerVol and
        /// offerPrice against offerInfos. Replacing a depth list changes none of them, so both must
        /// be written together to stay consistent.
        /// </summary>
        private long _bidVol;              ///买1量

        public long bidVol
        {
            get { return this._bidVol; }
            set { if (this._bidVol != value) this._bidVol = value; }
        }

        private decimal _bidPrice;         ///买1价

        public decimal bidPrice
        {
            get { return this._bidPrice; }
            set { if (this._bidPrice != value) this._bidPrice = value; }
        }

        /// <summary>
        /// The setter replaces the list reference and accepts null, after which the empty list made
        /// by the constructor is gone.
        /// </summary>
        private List<BidOfferInfo> _bidInfos;

        /// <summary>
        /// 买档数据
        /// </summary>
        public List<BidOfferInfo> bidInfos
        {
            get { return _bidInfos; }
            set { _bidInfos = value; }
        }

        /// <summary>
        /// Follows the same rules as bidInfos: the constructor creates it empty, and the setter
        /// replaces it as a whole.
        /// </summary>
        private List<BidOfferInfo> _offerInfos;

        /// <summary>
        /// 卖档数据
        /// </summary>
        public List<BidOfferInfo> offerInfos
        {
            get { return _offerInfos; }
            set { _offerInfos = value; }
        }

        private long _offerVol;             ///卖1量

        public long offerVol
        {
            get { return this._offerVol; }
            set { if (this._offerVol != value) this._offerVol = value; }
        }

        private decimal _offerPrice;         ///卖1价

        public decimal offerPrice
        {
            get { return this._offerPrice; }
            set { if (this._offerPrice != value) this._offerPrice = value; }
        }

        private long _invol;             ///内盘

        public long invol
        {
            get { return this._invol; }
            set { if (this._invol != value) this._invol = value; }
        }

        private long _outvol;              ///外盘

        public long outvol
        {
            get { return this._outvol; }
            set { if (this._outvol != value) this._outvol = value; }
        }

        private decimal _wavg;               ///均价

        public decimal wavg
        {
            get { return this._wavg; }
            set { if (this._wavg != value) this._wavg = value; }
        }

        /// <summary>
        /// Being a long, amount holds whole numbers only.
        /// </summary>
        private long _amount;              ///金额

        public long amount
        {
            get { return this._amount; }
            set { if (this._amount != value) this._amount = value; }
        }
        //======================期货数据专用=======================//

        private long _preAmount;       //昨持仓

        /// <summary>
        /// preAmount and amountDelta are independent stores; the class never derives one from the
        /// other.
        /// </summary>
        public long preAmount
        {
            get { return this._preAmount; }
            set { if (this._preAmount != value) this._preAmount = value; }
        }

        private long _amountDelta;     //增仓

        public long amountDelta
        {
            get { return this._amountDelta; }
            set { if (this._amountDelta != value) this._amountDelta = value; }
        }

        /// <summary>
        /// prevSettlement and settlement are separate from preClose and close, so one quote can
        /// carry settlement prices and closing prices side by side.
        /// </summary>
        private decimal _prevSettlement;   //昨结

        public decimal prevSettlement
        {
            get { return this._prevSettlement; }
            set { if (this._prevSettlement != value) this._prevSettlement = value; }
        }

        private decimal _settlement;       //结算价

        public decimal settlement
        {
            get { return this._settlement; }
            set { if (this._settlement != value) this._settlement = value; }
        }

        private decimal _avgPrice;         //公允均价

        public decimal avgPrice
        {
            get { return this._avgPrice; }
            set { if (this._avgPrice != value) this._avgPrice = value; }
        }

        private long _totalBuyAmount;      //买方总量

        public long totalBuyAmount
        {
            get { return this._totalBuyAmount; }
            set { if (this._totalBuyAmount != value) this._totalBuyAmount = value; }
        }

        private long _totalSellAmount;     //卖方总量

        public long totalSellAmount
        {
            get { return this._totalSellAmount; }
            set { if (this._totalSellAmount != value) this._totalSellAmount = value; }
        }

        /// <summary>
        /// Unlike most setters here, tradeStatus and levelMode assign without comparing first; the
        /// effect is the same.
        /// </summary>
        private TradeStatus _tradeStatus;

        public TradeStatus tradeStatus
        {
            get { return _tradeStatus; }
            set { _tradeStatus = value; }
        }

        private QuoteLevel _levelMode;
        /// <summary>
        /// 行情类型
        /// </summary>
        public QuoteLevel levelMode
        {
            get
            {
                return _levelMode;
            }
            set
            {
                _levelMode = value;
            }
        }

        /// <summary>
        /// Only the identity strings and the depth lists are set up here. Every numeric field stays
        /// zero, and tradeStatus and levelMode keep their default until assigned.
        /// </summary>
        public FutureData()
        {
            // Empty strings let callers compare or concatenate code, name and details without null
            // checks. HqTypeCode and MarketMic are not set and remain null.
            this.ProdCode = "";
            this.ProdName = "";
            this.MarketDetails = "";
            // Each instance gets its own lists, so depth data is shared between quote objects only
            // if a caller assigns the same list to both.
            bidInfos = new List<BidOfferInfo>();
            offerInfos = new List<BidOfferInfo>();
        }
    }
}
