using System;
using System.Windows;
using System.Windows.Controls;
using COM.Model;
using EIRT.Controls.ViewModel;

namespace EIRT.Controls.View
{
    /// <summary>
    /// 买卖五档，点击价格带入委托价格
    /// </summary>
    public partial class CtrlFivePostion : UserControl
    {
        /// <summary>
        /// 点击某档价格
        /// </summary>
        public event Action<EntrustParaType, decimal> PriceClick;

        public CtrlFivePostion()
        {
            InitializeComponent();
            this.DataContext = FivePostionViewModel.GetInstance();
        }

        private void Price_Click(object sender, RoutedEventArgs e)
        {
            FivePostionModel model = ((FrameworkElement)sender).DataContext as FivePostionModel;
            if (model != null && model.EntrustPx > 0 && PriceClick != null)
            {
                PriceClick(EntrustParaType.Price, model.EntrustPx);
            }
        }
    }
}
