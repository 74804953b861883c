/*
 * Holds one trade record row. Every property except LineFlag is stored through the base class's
 * GetValue/SetValue value store. LineFlag uses a plain private field and raises nothing when set,
 * so a change made after a view has bound to it goes through a different path from the other
 * properties.
 */
using HSUCF.WPF.Core;

namespace COM.Model
{
    public class TransactionInfo : ViewModelBase
    {
        /// <summary>
        /// 成交金额
        /// </summary>
        public decimal BusinessAmount
        {
            get { return GetValue<decimal>(() => BusinessAmount); }
            set { SetValue(() => BusinessAmount, value); }
        }
        /// <summary>
        /// 成交方向
        /// </summary>
        public int BusinessDirection
        {
            get { return GetValue<int>(() => BusinessDirection); }
            set { SetValue(() => BusinessDirection, value); }
        }

        /// <summary>
        /// 买卖文本
        /// </summary>
        public string BusinessDictStr
        {
            get { return GetValue<string>(() => BusinessDictStr); }
            set { SetValue(() => BusinessDictStr, value); }
        }

        /// <summary>
        /// 成交时间
        /// </summary>
        public long BusinessTime
        {
            get { return GetValue<long>(() => BusinessTime); }
            set { SetValue(() => BusinessTime, value); }
        }
        /// <summary>
        ///  成交价格
        /// </summary>
        public decimal HqPrice
        {
            get { return GetValue<decimal>(() => HqPrice); }
            set { SetValue(() => HqPrice, value); }
        }
        /// <summary>
        /// 涨跌标记
        /// </summary>
        public int PriceChgFlag
        {
            get { return GetValue<int>(() => PriceChgFlag); }
            set { SetValue(() => PriceChgFlag, value); }
        }
        /// <summary>
        /// This backing field sits outside the base value store, which is why LineFlag behaves
        /// differently from the other properties of this row.
        /// </summary>
        bool lineFlag;
        /// <summary>
        /// 	分割线
        /// </summary>
        public bool LineFlag
        {
            get { return lineFlag; }
            set { lineFlag = value; }
        }
    }
}
