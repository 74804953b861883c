// 替身：HSUCF.WPF.Controls 的基础控件（沿用 WPF 控件的依赖属性 IsChecked、Text、Content、Width）
using System.Windows.Controls;

namespace HSUCF.WPF.Controls
{
    public class HsCheckBox : CheckBox
    {
    }

    public partial class HsTextBox : TextBox
    {
    }

    public class HsButton : Button
    {
    }
}
