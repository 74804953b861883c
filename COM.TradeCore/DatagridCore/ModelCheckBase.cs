/*
 * Serves as the base row type for checkable grid items. IsChecked raises a change notification
 * only when its value actually changes.
 */
namespace COM.TradeCore.DatagridCore
{
    using HSUCF.WPF.Core;

    public class ModelCheckBase : ViewModelBase
    {
        private bool _isChecked;

        public bool IsChecked
        {
            get
            {
                return _isChecked;
            }
            set
            {
                if (_isChecked != value)
                {
                    _isChecked = value;
                    base.OnPropertyChanged(StringResources.StringLookup.GetString(462));
                }
            }
        }
    }
}
