/*
 * Holds one order record for display in a list. Only Index and IsChecked are stored through the
 * base class's GetValue/SetValue value store. The other properties are plain auto-properties and
 * raise nothing when they are set, so they are meant to be filled before the record is shown.
 * IsChecked marks the record for batch cancellation. Its setter stores the value through SetValue
 * and then also raises this class's own PropertyChanged event.
 */
using HSUCF.WPF.Core;
using System;
using System.ComponentModel;
using System.Linq;

namespace COM.Model
{
    public class EntrustInfoModel : ViewModelBase
    {
        public EntrustInfoModel()
        {
        }

        /// <summary>
        /// Stored through the base value store, unlike the plain order fields that follow, so a new
        /// Index goes through SetValue.
        /// </summary>
        public int Index
        {
            get { return base.GetValue<int>(() => this.Index); }
            set { base.SetValue(() => Index, value); }
        }

        public string MarketID { get; set; }

        public string TradeAccount { get; set; }

        public string ProdCode { get; set; }

        public string EntrustDirection { get; set; }

        public string ProdName { get; set; }

        public string EntrustWay { get; set; }

        public decimal EntrustPrice { get; set; }

        public decimal EntrustAmount { get; set; }

        public decimal BusinessAmount { get; set; }

        public decimal SurplusFrozenBail { get; set; }

        public decimal SurplusFrozenCommission { get; set; }

        public decimal WithdrawAmount { get; set; }

        public string EntrustStatus { get; set; }

        public decimal EntrustNo { get; set; }

        public string EntrustPreNo { get; set; }

        public string EntrustDate { get; set; }

        public string EntrustTime { get; set; }

        public string WithdrawTime { get; set; }

        /// <summary>
        /// 批量撤单项：新增选择项标识，判断当前记录是否选择批量撤单
        /// </summary>
        public bool IsChecked
        {
            get { return GetValue<bool>(() => IsChecked); }
            set 
            {
                SetValue(() => IsChecked, value);
                // The handler is copied to a local first, so that a subscriber removed between the
                // null check and the call cannot cause a null invocation.
                PropertyChangedEventHandler handler = PropertyChanged;
                if (handler != null)
                {
                    // This event is raised after SetValue has stored the value, so subscribers
                    // that read IsChecked get the new value.
                    handler(this, new PropertyChangedEventArgs("IsChecked"));
                }
            }
        }

        /// <summary>
        /// Within this class, only the IsChecked setter raises this event. Subscribers to it hear
        /// nothing about any other property.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;
    }
}
