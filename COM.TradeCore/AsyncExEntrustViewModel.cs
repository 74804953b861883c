/*
 * Extends the basic entry view model with fund and maximum-amount figures and a command that fills
 * Amount with a fraction of MaxAmount. UpPrice and DownPrice are plain stored values that raise no
 * change notification, unlike Fund, MaxAmount and MaxSellAmount.
 */
namespace COM.TradeCore
{
    using COM.Model;
    using System;

    public class AsyncExEntrustViewModel : EntrustViewModel
    {
        private UserCommand _quickAmountCmd;
        private decimal _upPrice;
        private decimal _downPrice;
        private decimal _fund;
        private int _maxAmount;
        private int _maxSellAmount;

        /// <summary>
        /// Converts the command parameter's text to an int and uses it as a divisor with integer
        /// division. For example, MaxAmount 1050 and parameter "4" give Amount 262. Zero or a
        /// negative value leaves Amount unchanged. A non-numeric parameter makes Convert.ToInt32
        /// throw.
        /// </summary>
        private void QuickAmount(object o)
        {
            int radio = Convert.ToInt32(o.ToString());
            if (radio > 0)
            {
                base.Amount = this.MaxAmount / radio;
            }
        }

        /// <summary>
        /// Created on first read and then reused, so every binding gets the same command instance.
        /// </summary>
        public UserCommand QuickAmountCmd
        {
            get
            {
                if (_quickAmountCmd == null)
                {
                    _quickAmountCmd = new UserCommand(new Action<object>(this.QuickAmount));
                }
                return _quickAmountCmd;
            }
        }

        public decimal UpPrice
        {
            get
            {
                return _upPrice;
            }
            set
            {
                if (_upPrice != value)
                {
                    _upPrice = value;
                }
            }
        }

        public decimal DownPrice
        {
            get
            {
                return _downPrice;
            }
            set
            {
                if (_downPrice != value)
                {
                    _downPrice = value;
                }
            }
        }


        public decimal Fund
        {
            get
            {
                return _fund;
            }
            set
            {
                if (_fund != value)
                {
                    _fund = value;
                    base.OnPropertyChanged(StringResources.StringLookup.GetString(0));
                }
            }
        }

        public int MaxAmount
        {
            get
            {
                return _maxAmount;
            }
            set
            {
                if (_maxAmount != value)
                {
                    _maxAmount = value;
                    base.OnPropertyChanged(StringResources.StringLookup.GetString(12));
                }
            }
        }

        public int MaxSellAmount
        {
            get
            {
                return _maxSellAmount;
            }
            set
            {
                if (_maxSellAmount != value)
                {
                    _maxSellAmount = value;
                    base.OnPropertyChanged(StringResources.StringLookup.GetString(34));
                }
            }
        }
    }
}
