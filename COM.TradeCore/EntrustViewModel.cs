/*
 * Acts as the base trade-entry view model, holding code, name, price, amount and focus flags and
 * implementing the checking, focusing and sending interfaces that SingleTradeCore drives. Its
 * defaults refuse everything: every check returns false, and SendEntrust returns false with a
 * lookup message. The show, clear and refresh answers come from TradeSettings, and ClearData uses
 * the same settings to choose which fields to reset after a send. Setters raise change
 * notifications and call virtual hooks for code, price and amount.
 */
namespace COM.TradeCore
{
    using COM.Model;
    using COM.XmlOperate;
    using HSUCF.WPF.Core;

    public class EntrustViewModel : ViewModelBase, ICheckInput, ISendEntrust, ISetTradeFocus
    {
        private string _strCodeError;
        private bool _focusCode;
        private bool _focusAmount;
        private bool _focusPrice;
        private string _stockCode;
        private string _stockName;
        private decimal _price;
        private string _formatPrice;
        private int _amount;
        private int _holdAmount;
        private UserCommand _submitTradeCmd;

        /// <summary>
        /// Empty hooks, each called after its field is stored on a real change. OnAmountChange
        /// receives the int amount widened to decimal.
        /// </summary>
        protected virtual void OnStockCodeChange(string code)
        {
        }

        protected virtual void OnPriceChange(decimal value)
        {
        }

        protected virtual void OnAmountChange(decimal value)
        {
        }

        /// <summary>
        /// The default submit takes the sender-only path, so no input checks run unless a subclass
        /// overrides this.
        /// </summary>
        protected virtual void SubmitTrade(object obj)
        {
            SingleTradeCore.SendSingleEntrust(this);
        }

        public virtual bool IsShowMsg()
        {
            return TradeSettings.SumbitEntrustInfo;
        }

        public virtual string GetMsg()
        {
            return string.Empty;
        }

        /// <summary>
        /// The default does not send: it reports failure and sets result to a looked-up message.
        /// </summary>
        public virtual bool SendEntrust(out string result)
        {
            result = StringResources.StringLookup.GetString(230);
            return false;
        }

        public virtual bool IsShowResult()
        {
            return TradeSettings.DisplayResult;
        }

        /// <summary>
        /// Returns true if either setting is on. ClearData then resets only the matching fields;
        /// for example, IsClear on and IsClearAmount off sets Price to 0 and leaves Amount alone.
        /// SingleTradeCore calls ClearData from its background task.
        /// </summary>
        public virtual bool IsClearData()
        {
            return TradeSettings.IsClear || TradeSettings.IsClearAmount;
        }

        public virtual void ClearData()
        {
            if (TradeSettings.IsClear)
            {
                this.Price = decimal.Zero;
            }
            if (TradeSettings.IsClearAmount)
            {
                this.Amount = 0;
            }
        }

        public virtual bool IsRefresh()
        {
            return TradeSettings.IsRefresh;
        }

        public virtual void RefreshCurrent()
        {
        }

        /// <summary>
        /// All three checks default to false. Until a subclass overrides them, CheckInput stops at
        /// the code check and moves focus to the code field.
        /// </summary>
        public virtual bool CheckCode(ref string result)
        {
            return false;
        }

        public virtual bool CheckPrice(ref string result)
        {
            return false;
        }

        public virtual bool CheckAmount(ref string result)
        {
            return false;
        }

        /// <summary>
        /// Each focus setter pulses its flag true then false, so every call gives a bound view a
        /// fresh change to react to.
        /// </summary>
        public void SetCodeFocus()
        {
            this.FocusCode = true;
            this.FocusCode = false;
        }

        public void SetAmountFocus()
        {
            this.FocusAmount = true;
            this.FocusAmount = false;
        }

        public void SetPriceFocus()
        {
            this.FocusPrice = true;
            this.FocusPrice = false;
        }

        /// <summary>
        /// Sets the static LoadingHelper.IsBusy. SingleTradeCore turns it on before starting the
        /// send task and off as that task's last step.
        /// </summary>
        public virtual void SetBusy(bool isBusy)
        {
            LoadingHelper.IsBusy = isBusy;
        }

        public virtual string GetResultStr()
        {
            return string.Empty;
        }

        /// <summary>
        /// Plain storage; setting it raises no change notification.
        /// </summary>
        public string StrCodeError
        {
            get
            {
                return _strCodeError;
            }
            set
            {
                _strCodeError = value;
            }
        }

        public bool FocusCode
        {
            get
            {
                return _focusCode;
            }
            set
            {
                if (_focusCode != value)
                {
                    _focusCode = value;
                    base.OnPropertyChanged(StringResources.StringLookup.GetString(248));
                }
            }
        }

        public bool FocusAmount
        {
            get
            {
                return _focusAmount;
            }
            set
            {
                if (_focusAmount != value)
                {
                    _focusAmount = value;
                    base.OnPropertyChanged(StringResources.StringLookup.GetString(270));
                }
            }
        }

        public bool FocusPrice
        {
            get
            {
                return _focusPrice;
            }
            set
            {
                if (_focusPrice != value)
                {
                    _focusPrice = value;
                    base.OnPropertyChanged(StringResources.StringLookup.GetString(296));
                }
            }
        }

        /// <summary>
        /// Unlike the other setters, this one notifies even when the value is unchanged, so
        /// re-entering the same code still refreshes bindings. The hook runs only on a real change.
        /// </summary>
        public string StockCode
        {
            get
            {
                return _stockCode;
            }
            set
            {
                if (_stockCode != value)
                {
                    _stockCode = value;
                    OnStockCodeChange(value);
                }
                base.OnPropertyChanged(StringResources.StringLookup.GetString(320));
            }
        }

        public string StockName
        {
            get
            {
                return _stockName;
            }
            set
            {
                if (_stockName != value)
                {
                    _stockName = value;
                    base.OnPropertyChanged(StringResources.StringLookup.GetString(342));
                }
            }
        }

        /// <summary>
        /// On a real change the order is store, then OnPriceChange, then notify. ClearData may set
        /// this to zero.
        /// </summary>
        public decimal Price
        {
            get
            {
                return _price;
            }
            set
            {
                if (_price != value)
                {
                    _price = value;
                    OnPriceChange(value);
                    base.OnPropertyChanged(StringResources.StringLookup.GetString(364));
                }
            }
        }

        public string FormatPrice
        {
            get
            {
                return _formatPrice;
            }
            set
            {
                if (_formatPrice != value)
                {
                    _formatPrice = value;
                    base.OnPropertyChanged(StringResources.StringLookup.GetString(378));
                }
            }
        }

        /// <summary>
        /// Set directly by bindings, by QuickAmount in the derived model and by ClearData. On a
        /// real change the hook runs before the notification.
        /// </summary>
        public int Amount
        {
            get
            {
                return _amount;
            }
            set
            {
                if (_amount != value)
                {
                    _amount = value;
                    OnAmountChange(value);
                    base.OnPropertyChanged(StringResources.StringLookup.GetString(404));
                }
            }
        }

        public int HoldAmount
        {
            get
            {
                return _holdAmount;
            }
            set
            {
                if (_holdAmount != value)
                {
                    _holdAmount = value;
                    base.OnPropertyChanged(StringResources.StringLookup.GetString(420));
                }
            }
        }

        /// <summary>
        /// Created on first read and then reused. It runs the virtual SubmitTrade, so derived
        /// models pick their own submit path.
        /// </summary>
        public UserCommand SubmitTradeCmd
        {
            get
            {
                if (_submitTradeCmd == null)
                {
                    _submitTradeCmd = new UserCommand(SubmitTrade);
                }
                return _submitTradeCmd;
            }
        }
    }
}
