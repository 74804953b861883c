using HSUCF.WPF.Core;

namespace COM.Model
{
    /// <summary>
    /// 买卖档位信息（一档的价格与数量）
    /// </summary>
    public class EntrustInfo : ViewModelBase
    {
        public decimal Price
        {
            get { return GetValue<decimal>(() => Price); }
            set { SetValue(() => Price, value); }
        }

        public decimal Amount
        {
            get { return GetValue<decimal>(() => Amount); }
            set { SetValue(() => Amount, value); }
        }
    }
}
