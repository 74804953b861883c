// ReSharper disable All 
#region 命名空间引用

using System.Collections.Generic;

#endregion

namespace Alnonex.Framework.H5Common
{
    /// <summary>
    /// 证券对象基类
    /// </summary>
    public class SpotSecu
    {
        /// <summary>
        /// Backing field for SecuCode. GetSubKey reads it directly instead of going through the
        /// property.
        /// </summary>
        private string _SecuCode;
        private string _SecuName;
        private int _MarketNo;

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="secu_code">证券代码</param>
        /// <param name="market_no">市场代码</param>
        public SpotSecu(string secu_code, int market_no)
        {
            this.SecuCode = "";
            this.SecuCode = secu_code;
            this.MarketNo = market_no;
            // The MIC is filled from the number-to-MIC map by indexer, so the map must already
            // hold market_no before this constructor is called. This keeps MarketNo and MarketMic
            // in step.
            MarketMic = H5CommonData.MarketNoMicDic[market_no];
        }

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="secu_code">证券代码</param>
        /// <param name="marketMic">市场Mic</param>
        public SpotSecu(string secu_code, string marketMic)
        {
            this.SecuCode = "";
            this.SecuCode = secu_code;
            this.MarketMic = marketMic;
            // This is the reverse of the other constructor: the MIC is given and the number is
            // read from the MIC-to-number map. That map must contain marketMic so that GetSubKey
            // can use a real market number.
            MarketNo = H5CommonData.MicMarketNoDic[marketMic];
        }

        #region IQuoteData 接口字段

        /// <summary>
        /// IQuoteData.SecuCode 证券代码
        /// </summary>
        public string SecuCode
        {
            get { return _SecuCode; }
            set
            {
                // The write happens only when the value differs, so the end state is the same as a
                // plain assignment. Null is stored as given.
                if (_SecuCode != value)
                {
                    _SecuCode = value;
                }
            }
        }

        /// <summary>
        /// IQuoteData.SecuName 证券名称
        /// </summary>
        public string ProdName
        {
            get
            {
                return _SecuName;
            }
            set { if (_SecuName != value) { _SecuName = value; } }
        }

        /// <summary>
        /// IQuoteData.MarketNo 市场代码
        /// </summary>
        public int MarketNo {
            get
            {
                return _MarketNo;
            }
            set
            {
                // The same compare-then-assign pattern is used, so setting an equal number changes
                // nothing.
                if (_MarketNo != value)
                {
                    _MarketNo = value;
                }
            }
        }

        /// <summary>
        /// 获取订阅的唯一Key值
        /// </summary>
        public string GetSubKey
        {
            get
            {
                // The subscription key joins the code and the market number with a pipe. For
                // example, code "600030" with market 1 gives "600030|1". A null code gives "|1",
                // because string concatenation treats null as empty.
                return _SecuCode + "|" + _MarketNo.ToString();
            }
        }        

        /// <summary>
        /// IQuoteData.HqTypeCode 证券的行情分类, 2014-02-11弃用
        /// </summary>
        public string HqTypeCode { get; set; }

        /// <summary>
        /// 金融品种所属国家、地区市场，如，金融品种为沪深A股、B股，则Mic为sse或szse，
        /// 如果金融品种为新加坡交易所A股、B股，则Mic为sgx，如果金融品种为纽约交易所A股、B股，
        /// 则Mic为nyse
        /// </summary>
        public string MarketMic { get; set; }


        /// <summary>
        /// 该特殊标记表示改产品已经关闭报价。 主要现象是上证指数、深成指数更新不了，5007会有标记=32。
        /// 这个消息另外表示：在证券类产品中，该产品的推送系统内部关闭。
        /// </summary>
        public long SpecialMarker { get; set; }

        /// <summary>
        /// 品种对应的主推品种汉语拼音分组
        /// </summary>
        public List<ChiSpelling> ChiSpellingGroup { get; set; }

        #endregion
    }
}
