using System;
using System.Windows;
using System.Windows.Input;

namespace EIRT.Controls.BizHelper
{
    /// <summary>
    /// 价格输入与界面显示的帮助方法
    /// </summary>
    public static class PriceHelper
    {
        /// <summary>
        /// 是否数字键（主键盘、小键盘的数字及小数点）
        /// </summary>
        public static bool IsNumberKey(Key key)
        {
            return (key >= Key.D0 && key <= Key.D9) || (key >= Key.NumPad0 && key <= Key.NumPad9)
                || key == Key.Decimal || key == Key.OemPeriod;
        }

        /// <summary>
        /// 显示或隐藏控件
        /// </summary>
        public static void ShowHide(UIElement element, bool isShow)
        {
            element.Visibility = isShow ? Visibility.Visible : Visibility.Collapsed;
        }

        /// <summary>
        /// 把各行文字连成一段（每段一行），用作提示信息的格式串
        /// </summary>
        public static string LinkString(params string[] parts)
        {
            return string.Join(Environment.NewLine, parts);
        }

        /// <summary>
        /// 按价格步长得到价格显示格式，如 0.01 -> F2
        /// </summary>
        public static string GetDecimalFormat(decimal step)
        {
            decimal normal = step / 1.000000000000000000000000000000000m;
            int scale = (decimal.GetBits(normal)[3] >> 16) & 0xFF;
            return "F" + scale;
        }
    }
}
