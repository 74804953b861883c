/*
 * Holds one trading-calendar entry for a trading platform: its identifier, its name, an initial
 * date, a count of trading time and a time of day. All of them are stored as given, with no
 * validation or conversion.
 */
namespace Alnonex.Framework.H5Common
{
    /// <summary>
    /// 财经日历数据
    /// </summary>
    public class Finance
    {
        private string _FinanceMic;//交易平台MIC(市场不唯一)

        /// <summary>
        /// 交易平台MIC(市场不唯一)
        /// </summary>
        public string FinanceMic
        {
            get { return _FinanceMic; }
            set { _FinanceMic = value; }
        }

        private string _FinanceName;//交易平台名称

        /// <summary>
        /// 交易平台名称
        /// </summary>
        public string FinanceName
        {
            get { return _FinanceName; }
            set { _FinanceName = value; }
        }

        private int _InitDate;//初始日期

        /// <summary>
        /// 初始日期
        /// </summary>
        public int InitDate
        {
            get { return _InitDate; }
            set { _InitDate = value; }
        }

        /// <summary>
        /// Example: 100 minutes of trading gives 100/15 = 6.67, rounded up to 7. The class does no
        /// rounding itself and stores whatever count it is given.
        /// </summary>
        private int _BusinessTime;//交易时间数=实际交易时间/15分钟，按照向上取整。
        /// <summary>
        /// 交易时间数=实际交易时间/15分钟，按照向上取整。
        /// </summary>
        public int BusinessTime
        {
            get { return _BusinessTime; }
            set { _BusinessTime = value; }
        }

        /// <summary>
        /// Because this is an int, 09:31 is held as 931, so the leading zero must be put back when
        /// the value is formatted.
        /// </summary>
        private int _Time;//交易时间点(格式：HHMM 例如：0931):

        /// <summary>
        /// 交易时间点(格式：HHMM 例如：0931):
        /// </summary>
        public int Time
        {
            get { return _Time; }
            set { _Time = value; }
        }
    }
}
