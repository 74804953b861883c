// 替身：HSUCF 框架的 ViewModelBase（属性值按属性名保存，设置时发出 PropertyChanged；T2 应答的线程也设置属性，存取加锁）
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq.Expressions;

namespace HSUCF.WPF.Core
{
    public class ViewModelBase : INotifyPropertyChanged
    {
        private readonly Dictionary<string, object> _values = new Dictionary<string, object>();

        public event PropertyChangedEventHandler PropertyChanged;

        protected T GetValue<T>(Expression<Func<T>> property)
        {
            object value;
            lock (_values)
            {
                return _values.TryGetValue(GetName(property), out value) ? (T)value : default(T);
            }
        }

        protected void SetValue<T>(Expression<Func<T>> property, T value)
        {
            string name = GetName(property);
            lock (_values)
            {
                _values[name] = value;
            }
            OnPropertyChanged(name);
        }

        public virtual void OnPropertyChanged(string propertyName)
        {
            PropertyChangedEventHandler handler = PropertyChanged;
            if (handler != null)
            {
                handler(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        private static string GetName<T>(Expression<Func<T>> property)
        {
            return ((MemberExpression)property.Body).Member.Name;
        }
    }
}
