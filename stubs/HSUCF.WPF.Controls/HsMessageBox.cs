// 替身：HSUCF.WPF.Controls 的消息框 HsMessageBox（交给 WPF 的 MessageBox 显示）
using System.Windows;

namespace HSUCF.WPF.Controls
{
    public static class HsMessageBox
    {
        public static MessageBoxResult Show(string message, string caption, MessageBoxButton button)
        {
            return MessageBox.Show(message, caption, button);
        }

        public static MessageBoxResult Show(Window owner, string message, string caption = "", MessageBoxButton button = MessageBoxButton.OK,
            MessageBoxImage image = MessageBoxImage.None, MessageBoxResult defaultResult = MessageBoxResult.None)
        {
            return MessageBox.Show(owner, message, caption, button, image, defaultResult);
        }
    }
}
