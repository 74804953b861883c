/*
 * Holds one order row: a check flag that raises a change notification, plus plain account, order,
 * stock, price, amount and status values. Only IsCheck notifies bound views; every other member is
 * an auto-property, so changing it after binding does not refresh a view.
 */
using COM.Model;
using HSUCF.WPF.Core;

namespace EntrustAll.Model
{
    public class CancelModel : ViewModelBase
    {
        private bool isCheck;
        
        public bool IsCheck
        {
            get { return this.isCheck; }
            set 
            {
                // Skips the notification when the value is unchanged, so setting the same state
                // repeatedly raises no event.
                if (this.isCheck != value)
                {
                    this.isCheck = value;
                    this.OnPropertyChanged(enumFieldName.isCheck);
                }
            }
        }

        public string TradeAccount
        {
            get; set; 
        }

        public string OrderNo
        {
            get; set; 
        }
        
        public string EntrustNo
        {
            get; set;  
        }
        
        public string EntrustBs
        {
            get; set; 
        }
        
        public string OrderTime
        {
            get; set; 
        }
        
        public string OrderStatus
        {
            get; set;
        }
        
        public string StockCode
        {
            get;set;
        }
        
        public string StockName
        {
            get; set;
        }

        public decimal OrderPrice
        {
            get; set; 
        }

        public int OrderAmount
        {
            get; set;
        }

        public decimal DealPrice
        {
            get; set; 
        }
        public int DealAmount
        {
            get;set;
        }
        
        public string EntrustProp
        {
            get; set; 
        }
        
        public string EntrustWay
        {
            get;set;
        }

        public string MarketId
        {
            get; set; 
        }
    }
}
