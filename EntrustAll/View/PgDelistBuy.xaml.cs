/*
 * Builds a sell-side order entry page. The constructor creates an order book panel model with
 * false and binds three things: the shared five-level quote view model to the quote area, the
 * panel's order view model to the order grid, and the panel itself to the page. Clicking a quote
 * price, or pressing commit after typing an amount, opens a modal WinHangTrade dialog for the
 * panel's current stock with the FunCancelOffset function code. Both paths stop when no current
 * stock is set, and commit validates the typed amount first.
 */
using Galriro.SpotSale.T2;
using EIRT.Controls.Dialog.View;
using COM.XmlOperate;
using EIRT.Controls.ViewModel;
using HSUCF.WPF.Controls;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using COM.Model;
using SpotSale.OrderBook;

namespace EntrustAll.View {
	public partial class PgDelistBuy : Page {
		/// <summary>
		/// Page model created once in the constructor. Every handler asks it for the current stock,
		/// which can be null until a stock is chosen.
		/// </summary>
		private OrderBookPanel m_AllModel;

		public PgDelistBuy() {
			InitializeComponent();

			// 显示列转化
			COM.XmlOperate.FormatterHelper.DisplayDatagrid(this.dgOrder.Columns, "TodayOrder", Galriro.SpotSale.T2.T2FuncCons.QueryTodayOrder);

			//初始化实体新版
			this.m_AllModel = new OrderBookPanel(true);
			// The quote area gets its context from FivePostionViewModel.GetInstance rather than
			// from this page's panel.
			this.postion.DataContext = FivePostionViewModel.GetInstance();
			this.dgOrder.DataContext = this.m_AllModel.GetOrderViewModel();
			this.DataContext = this.m_AllModel;
		}

		// 页面加载后选中数量
		private void OnLoaded_Page(object sender, RoutedEventArgs e) {
			this.numAmount.SelectAll();
			this.numAmount.Focus();
		}

		#region  价格部分

		// 处理价格鼠标左击
		private void OnMouseDown_Price(object sender, MouseButtonEventArgs e) {
			var lbPrice = sender as TextBlock;
			if (lbPrice == null) return;

			// The clicked price's DataContext must be a quote row; clicks on anything else are
			// ignored.
			var dataModel = lbPrice.DataContext as FivePostionModel;
			if (dataModel == null) return;

			// A row with a zero or negative amount cannot prefill a trade, so focus goes to the
			// amount box for manual entry instead.
			if (dataModel.EntrustAmount <= 0) {
				this.numAmount.Focus();
				return;
			}

			if (this.m_AllModel.GetCurrentStock() == null) {
				return;
			}

			// Prefills the dialog from the clicked row: its index and its amount cast to int, plus
			// the configured PickFlag. ShowDialog blocks until the dialog closes.
			var frmTrade = new WinHangTrade(this.m_AllModel.GetCurrentStock(), Galriro.SpotSale.T2.T2FuncCons.FunCancelWithhold, EirtConfig.PickFlag, dataModel.EntrustIndex, false, (int)dataModel.EntrustAmount);
			frmTrade.Owner = Application.Current.MainWindow;
			frmTrade.ShowDialog();
		}

		#endregion

		#region 委托界面按钮

		// 处理button点击
		private void OnButtin_Commit(object sender, RoutedEventArgs e) {
			e.Handled = true;
			// An empty box reads as 0, the same as a typed zero.
			decimal value = this.numAmount.Value.GetValueOrDefault();
			bool isEmpty = value == 0;

			// 再次检查
			int amount = 0;
			try {
				// The decimal-to-int cast truncates toward zero, so 12.7 gives 12 and 0.5 gives 0.
				// Values outside the int range throw OverflowException, which the catch reports.
				amount = (int)value;
			} catch {
				if (!isEmpty) {
					var enMessage = IniOperate.GetDisplaySetting(XmlConstString.msgTranCount, BizTypeMsg.BizType_None, enumBizType.Trade);
					HsMessageBox.Show(Application.Current.MainWindow, enMessage, EirtConfig.MsgInfo, MessageBoxButton.OK);
					return;
				}
			}

			// Rejects zero, negatives and entries below one after truncation, for example 0.5
			// becoming 0.
			if (amount <= 0) {
				var enMessage = IniOperate.GetDisplaySetting(XmlConstString.msgTranCount, BizTypeMsg.BizType_Zero, enumBizType.Trade);
				HsMessageBox.Show(Application.Current.MainWindow, enMessage, EirtConfig.MsgInfo, MessageBoxButton.OK); // "委托股数须大于零，请重新填写."
				this.numAmount.Focus();
				return;
			}

			if (this.m_AllModel.GetCurrentStock() == null) {
				var enMessage = IniOperate.GetDisplaySetting(XmlConstString.msgTranCount, BizTypeMsg.BizType_NoAccout, enumBizType.Trade);
				HsMessageBox.Show(Application.Current.MainWindow, enMessage, EirtConfig.MsgInfo, MessageBoxButton.OK);
				return;
			}

			// Unlike the price click, no quote row is involved: the flag is false, the index is 0,
			// and only the typed amount is passed.
			var frmTrade = new WinHangTrade(this.m_AllModel.GetCurrentStock(), Galriro.SpotSale.T2.T2FuncCons.FunCancelWithhold, false, 0, false, amount);
			frmTrade.Owner = Application.Current.MainWindow;
			frmTrade.ShowDialog();
		}

		#endregion
	}
}
