using System;
using System.Globalization;
using System.Windows.Data;

namespace COM.XmlOperate.KeyValueCvt
{
    /// <summary>
    /// 配置字符串转值
    /// </summary>
    public static class String2Value
    {
        /// <summary>"true"/"1" 为真</summary>
        public static bool String2Bool(string value)
        {
            bool result;
            if (bool.TryParse(value, out result))
                return result;
            return value != null && value.Trim() == "1";
        }
    }

    /// <summary>
    /// 交易字典转换：以列的 CoverterPara 为字典名，把值换成 TradeKeyValues 中的显示文本
    /// </summary>
    public class String2TradeValue : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (value == null || parameter == null)
                return value;
            string text = TradeKeyValues.GetDictionValue(parameter.ToString(), value.ToString());
            return text == string.Empty ? value : text;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return Binding.DoNothing;
        }
    }
}
