/*
 * Key and Name are stored and read through ViewModelBase's GetValue and SetValue, keyed by the
 * property expression instead of private fields.
 */
using HSUCF.WPF.Core;

namespace COM.Model
{
    public class ViewMode : ViewModelBase
    {
        public string Key
        {
            get { return GetValue(() => Key); }
            set { SetValue(() => Key, value); }
        }

        public string Name
        {
            get { return GetValue(() => Name); }
            set { SetValue(() => Name, value); }
        }
    }
}
