/*
 * Holds one price level row. Price and Amount go through the base class's value store, while Title
 * is a plain property that raises nothing when set.
 */
using HSUCF.WPF.Core;

namespace COM.Model
{
    public class FiveStall : ViewModelBase
    {
        public string Title { get; set; }

        public double Price
        {
            get { return GetValue<double>(() => Price); }
            set { SetValue(() => Price, value); }
        }

        public double Amount
        {
            get { return GetValue<double>(() => Amount); }
            set { SetValue(() => Amount, value); }
        }
    }
}
