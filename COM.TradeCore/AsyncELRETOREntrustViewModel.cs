/*
 * Holds the state for a trade entry that adds account selection and price and amount step sizes on
 * top of the async entry model. On submit it passes itself to SingleTradeCore as checker, focus
 * setter and sender. Validation therefore runs the base code, price and amount checks and then the
 * account check defined here. Account and step fields raise change notifications for bound views,
 * and SelectAccount also calls the OnSelectAccountChange hook before it notifies.
 */
namespace COM.TradeCore
{
    using COM.Model;
    using System.Collections.Generic;
    using COM.XmlOperate;
    using System.Linq.Expressions;

    public class AsyncELRETOREntrustViewModel : AsyncExEntrustViewModel, IXHTYCheckInput, ICheckInput, IXHTYSetFocus, ISetTradeFocus
    {
        /// <summary>
        /// A shared static cache from which every instance reads the tip texts written into result
        /// when a check fails.
        /// </summary>
        static readonly XMLCacheList CNResource = new XMLCacheList(enumBizType.HangSetting);
        private bool _focusAccount;
        private COM.Model.TradeAccountModel _selectAccount;
        private decimal _stepPrice;
        private int _stepAmount;

        /// <summary>
        /// Declaring this parameter as the view model type makes the call pick the three-interface
        /// overload, so the trade-account check is added to input validation before anything is
        /// sent.
        /// </summary>
        protected override void SubmitTrade(object obj)
        {
            SingleTradeCore.SendSingleEntrust(this);
        }

        /// <summary>
        /// Empty hook that the SelectAccount setter calls after storing the new account and before
        /// raising the notification.
        /// </summary>
        protected virtual void OnSelectAccountChange(TradeAccountModel model)
        {
        }

        /// <summary>
        /// Setting true and then false makes a real change twice, so the view sees a rising edge
        /// each time. If the flag were left true, a second call would change nothing and raise
        /// nothing.
        /// </summary>
        public void SetTradeAccountFocus()
        {
            this.FocusAccount = true;
            this.FocusAccount = false;
        }

        /// <summary>
        /// Fails only when StockCode equals string.Empty. In that case it writes a tip text into
        /// result, which CheckInputCore leaves for its caller to show.
        /// </summary>
        public override bool CheckCode(ref string result)
        {
            if (base.StockCode == string.Empty)
            {
                result = IniOperate.GetContentStr(CNResource.LstTipBase, StringResources.StringLookup.GetString(64));
                return false;
            }
            return true;
        }


        /// <summary>
        /// Virtual, so a subclass can add rules. The base rule only fails when no account is
        /// selected.
        /// </summary>
        public virtual bool CheckTradeAccount(ref string result)
        {
            if (this.SelectAccount == null)
            {
                result = IniOperate.GetContentStr(CNResource.LstTipBase, StringResources.StringLookup.GetString(92));
                return false;
            }
            return true;
        }

        public bool FocusAccount
        {
            get
            {
                return _focusAccount;
            }
            set
            {
                if (_focusAccount != value)
                {
                    _focusAccount = value;
                    base.OnPropertyChanged(StringResources.StringLookup.GetString(126));
                }
            }
        }

        /// <summary>
        /// Unlike the fields above, this property and the list and index properties below have no
        /// backing field. The base GetValue and SetValue store them, keyed by the property
        /// expression.
        /// </summary>
        public List<COM.Model.TradeAccountModel> LstAccount
        {
            get
            {
                return base.GetValue<List<COM.Model.TradeAccountModel>>(() => this.LstAccount);
            }
            set
            {
                base.SetValue<List<COM.Model.TradeAccountModel>>(() => this.LstAccount, value);
            }
        }

        public int SelectIndex
        {
            get
            {
                return base.GetValue<int>(() => this.SelectIndex);
            }
            set
            {
                base.SetValue<int>(() => this.SelectIndex, value);
            }
        }


        public List<TradeAccountModel> TradeAccountList
        {
            get
            {
                return base.GetValue<List<COM.Model.TradeAccountModel>>(() => this.TradeAccountList);
            }
            set
            {
                base.SetValue<List<COM.Model.TradeAccountModel>>(() => this.TradeAccountList, value);
            }
        }

        public List<AccountTypeModel> AccountTypeList
        {
            get
            {
                return base.GetValue<List<COM.Model.AccountTypeModel>>(() => this.AccountTypeList);
            }
            set
            {
                base.SetValue<List<COM.Model.AccountTypeModel>>(() => this.AccountTypeList, value);
            }
        }

        public int SelectedIndex
        {
            get
            {
                return base.GetValue<int>(() => this.SelectedIndex);
            }
            set
            {
                base.SetValue<int>(() => this.SelectedIndex, value);
            }
        }

        /// <summary>
        /// Compares by reference, so assigning the same account again does nothing. On a real
        /// change the order is store, then hook, then notify.
        /// </summary>
        public COM.Model.TradeAccountModel SelectAccount
        {
            get
            {
                return _selectAccount;
            }
            set
            {
                if (_selectAccount != value)
                {
                    _selectAccount = value;
                    OnSelectAccountChange(value);
                    base.OnPropertyChanged(StringResources.StringLookup.GetString(154));
                }
            }
        }

        /// <summary>
        /// Starts at 1 from the constructor and raises a notification only on a real change.
        /// </summary>
        public decimal StepPrice
        {
            get
            {
                return _stepPrice;
            }
            set
            {
                if (_stepPrice != value)
                {
                    _stepPrice = value;
                    base.OnPropertyChanged(StringResources.StringLookup.GetString(184));
                }
            }
        }

        public int StepAmount
        {
            get
            {
                return _stepAmount;
            }
            set
            {
                if (_stepAmount != value)
                {
                    _stepAmount = value;
                    base.OnPropertyChanged(StringResources.StringLookup.GetString(206));
                }
            }
        }

        /// <summary>
        /// Sets both step fields directly, so construction raises no change notifications.
        /// </summary>
        public AsyncELRETOREntrustViewModel()
        {
            _stepPrice = decimal.One;
            _stepAmount = 1;
        }
    }
}
