using System;
using System.Windows;
using System.Windows.Controls;
using COM.Model;

namespace EIRT.Controls.View
{
    /// <summary>
    /// 分时成交明细（绑定页面视图模型的 LstTime），点击价格带入委托价格
    /// </summary>
    public partial class CtrlTimeEntrust : UserControl
    {
        /// <summary>
        /// 点击成交价格
        /// </summary>
        public event Action<EntrustParaType, decimal> PriceClick;

        /// <summary>
        /// 用户关闭明细
        /// </summary>
        public event Action Close;

        public CtrlTimeEntrust()
        {
            InitializeComponent();
        }

        private void Price_Click(object sender, RoutedEventArgs e)
        {
            TransactionInfo info = ((FrameworkElement)sender).DataContext as TransactionInfo;
            if (info != null && PriceClick != null)
            {
                PriceClick(EntrustParaType.Price, info.HqPrice);
            }
        }

        private void Close_Click(object sender, RoutedEventArgs e)
        {
            this.Visibility = Visibility.Collapsed;
            if (Close != null)
            {
                Close();
            }
        }
    }
}
