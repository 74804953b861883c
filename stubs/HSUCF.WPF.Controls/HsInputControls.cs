// 替身：HSUCF.WPF.Controls 的输入、列表控件（WPF 控件的子类，仅含用到的成员；标签显示在控件前）
using System.Globalization;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Media;

namespace HSUCF.WPF.Controls
{
    public partial class HsTextBox
    {
        public static readonly DependencyProperty LabelContentProperty =
            DependencyProperty.Register("LabelContent", typeof(object), typeof(HsTextBox), new PropertyMetadata(null, HsLabel.OnLabelChanged));

        public static readonly DependencyProperty LabelFontBrushProperty =
            DependencyProperty.Register("LabelFontBrush", typeof(Brush), typeof(HsTextBox), new PropertyMetadata(null, HsLabel.OnLabelChanged));

        /// <summary>标签文字</summary>
        public object LabelContent
        {
            get { return GetValue(LabelContentProperty); }
            set { SetValue(LabelContentProperty, value); }
        }

        /// <summary>标签文字颜色</summary>
        public Brush LabelFontBrush
        {
            get { return (Brush)GetValue(LabelFontBrushProperty); }
            set { SetValue(LabelFontBrushProperty, value); }
        }
    }

    public class HsComboBox : ComboBox
    {
        public static readonly DependencyProperty LabelContentProperty =
            DependencyProperty.Register("LabelContent", typeof(object), typeof(HsComboBox), new PropertyMetadata(null, HsLabel.OnLabelChanged));

        /// <summary>标签文字</summary>
        public object LabelContent
        {
            get { return GetValue(LabelContentProperty); }
            set { SetValue(LabelContentProperty, value); }
        }
    }

    /// <summary>
    /// 数值输入框：Value 与文本同步，默认双向绑定
    /// </summary>
    public class HsNumericUpDown : TextBox
    {
        public static readonly DependencyProperty LabelContentProperty =
            DependencyProperty.Register("LabelContent", typeof(object), typeof(HsNumericUpDown), new PropertyMetadata(null, HsLabel.OnLabelChanged));

        public static readonly DependencyProperty ValueProperty =
            DependencyProperty.Register("Value", typeof(decimal?), typeof(HsNumericUpDown),
                new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault, OnValueChanged));

        /// <summary>标签文字</summary>
        public object LabelContent
        {
            get { return GetValue(LabelContentProperty); }
            set { SetValue(LabelContentProperty, value); }
        }

        public decimal? Value
        {
            get { return (decimal?)GetValue(ValueProperty); }
            set { SetValue(ValueProperty, value); }
        }

        private static void OnValueChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            HsNumericUpDown box = (HsNumericUpDown)d;
            decimal current;
            bool same = decimal.TryParse(box.Text, NumberStyles.Number, CultureInfo.CurrentCulture, out current) && (decimal?)current == box.Value;
            if (!same)
            {
                box.Text = box.Value.HasValue ? box.Value.Value.ToString(CultureInfo.CurrentCulture) : string.Empty;
            }
        }

        protected override void OnTextChanged(TextChangedEventArgs e)
        {
            base.OnTextChanged(e);
            decimal value;
            if (decimal.TryParse(Text, NumberStyles.Number, CultureInfo.CurrentCulture, out value))
            {
                if (Value != value)
                {
                    Value = value;
                }
            }
            else if (string.IsNullOrEmpty(Text))
            {
                Value = 0;
            }
        }
    }

    public class HsListBox : ListBox
    {
    }

    public class HsDataGrid : DataGrid
    {
    }

    public class HsProgressRing : ProgressBar
    {
        public HsProgressRing()
        {
            IsIndeterminate = true;
        }
    }

    /// <summary>
    /// 标签：控件装入窗口后，在其前面放一个显示 LabelContent 的 Label
    /// </summary>
    internal static class HsLabel
    {
        internal static void OnLabelChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            FrameworkElement element = (FrameworkElement)d;
            if (element.IsLoaded)
            {
                Show(element);
            }
            else
            {
                element.Loaded -= Element_Loaded;
                element.Loaded += Element_Loaded;
            }
        }

        private static void Element_Loaded(object sender, RoutedEventArgs e)
        {
            Show((FrameworkElement)sender);
        }

        private static void Show(FrameworkElement element)
        {
            Panel panel = element.Parent as Panel;
            if (panel == null)
            {
                return;
            }
            Label label = element.Tag as Label;
            if (label == null)
            {
                label = new Label() { Padding = new Thickness(0, 0, 4, 0), VerticalAlignment = VerticalAlignment.Center };
                int index = panel.Children.IndexOf(element);
                StackPanel row = new StackPanel() { Orientation = Orientation.Horizontal };
                Grid.SetRow(row, Grid.GetRow(element));
                Grid.SetColumn(row, Grid.GetColumn(element));
                panel.Children.RemoveAt(index);
                row.Children.Add(label);
                row.Children.Add(element);
                panel.Children.Insert(index, row);
                element.Tag = label;
            }
            label.Content = element.GetValue(element is HsTextBox ? HsTextBox.LabelContentProperty
                : element is HsComboBox ? HsComboBox.LabelContentProperty : HsNumericUpDown.LabelContentProperty);
            Brush brush = element is HsTextBox ? ((HsTextBox)element).LabelFontBrush : null;
            if (brush != null)
            {
                label.Foreground = brush;
            }
        }
    }
}
