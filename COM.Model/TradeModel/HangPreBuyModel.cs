/*
 * Holds one row of a selectable order list: stock code and name, trade account, price, amount, a
 * no-name flag and three fund-related strings. IsCheck is the only property that raises change
 * notification through ViewModelBase. A bound view therefore sees selection changes, but not later
 * changes made through the other setters.
 */
using HSUCF.WPF.Core;

namespace COM.Model.TradeModel
{
    public class HangPreBuyModel : ViewModelBase
    {
        private bool _isCheck;

        public bool IsCheck
        {
            get => _isCheck;
            set
            {
                // Returning on an equal value limits notification to real changes, so setting true
                // twice in a row raises the event once.
                if (_isCheck == value)
                {
                    return;
                }

                _isCheck = value;
                OnPropertyChanged(nameof(IsCheck));
            }
        }

        public string StockCode
        {
            get;
            set;
        }

        public string StockName
        {
            get;
            set;
        }

        public string TradeAccount
        {
            get;
            set;
        }

        public decimal OrderPrice
        {
            get;
            set;
        }


        public int OrderAmount
        {
            get;
            set;
        }

        public bool IsNoName
        {
            get;
            set;
        }

        /// <summary>
        /// 基金公司交易账户
        /// </summary>
        public string JqNoInfo
        {
            get;
            set;
        }

        /// <summary>
        /// 基金公司基金提留编号
        /// </summary>
        public string JqNumInfo
        {
            get;
            set;
        }

        /// <summary>
        /// 基金标识或基金转出账号
        /// </summary>
        public string MarkOrTransfer
        {
            get;
            set;
        }
        }
}
