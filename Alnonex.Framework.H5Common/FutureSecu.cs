/*
 * Identifies a futures instrument by its security code and market. It keeps both the market number
 * and the MIC, looking one up from the other in H5CommonData at construction. GetSubKey joins the
 * code and the market number into one string key.
 */
using Alnonex.Framework.H5Common;

namespace Alnonex.Framework.H5Common
{
    /// <summary>
    /// 期货证券
    /// </summary>
    public class FutureSecu
    {
        /// <summary>
        /// Indexes MarketNoMicDic directly, so a market number missing from the map, such as 5,
        /// throws KeyNotFoundException.
        /// </summary>
        public FutureSecu(string secu_code, int market_no, bool combined_contract=false )
        {
            _secu_code = "";
            _secu_code = secu_code;
            _market_no = market_no;
            _combined_contract = combined_contract;
            this.MarketMic = H5CommonData.MarketNoMicDic[market_no];
        }

        /// <summary>
        /// The MIC is looked up exactly as given, without FormatMicString, so a value with a suffix
        /// such as "DZQIHVMKT.X" throws KeyNotFoundException.
        /// </summary>
        public FutureSecu(string secu_code, string marketMic, bool combined_contract = false)
        {
            _secu_code = "";
            _secu_code = secu_code;
            MarketMic = marketMic;  
            _combined_contract = combined_contract;
            _market_no = H5CommonData.MicMarketNoDic[marketMic];
        }

        private string _secu_code;

        public string SecuCode
        {
            get { return _secu_code; }
            set
            {
                if (_secu_code != value)
                {
                    _secu_code = value;
                }
            }
        }


        /// <summary>
        /// Changing MarketNo or MarketMic later does not update the other, so the pair set by the
        /// constructor can drift apart.
        /// </summary>
        private int _market_no;

        public int MarketNo
        {
            get { return _market_no; }
            set
            {
                if (_market_no != value)
                {
                    _market_no = value;
                }
            }
        }

        private string _marketMic;
        public string MarketMic
        {
            get { return _marketMic; }
            set { _marketMic = value; }
        }

        /// <summary>
        /// Example: code "IF2106" on market 7 gives "IF2106_7". The key uses the market number, not
        /// the MIC.
        /// </summary>
        public string GetSubKey
        {
            get { return _secu_code + "_" + _market_no; }
        }


        private bool _combined_contract;
        public bool CombinedContract
        {
            get { return _combined_contract; }
            set
            {
                if (_combined_contract != value)
                {
                    _combined_contract = value;
                }
            }
        }

    }
}
