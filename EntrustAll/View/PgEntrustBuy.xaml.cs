/*
 * Code-behind for a WPF order-entry page that serves both buy and sell orders, depending on the
 * direction string passed to the constructor. A SpotHangEntrustViewModel is the page's
 * DataContext, and the page hands user input to it: clicked quote prices, typed digits, grid
 * double-clicks and soft-keyboard results. The constructor must store the direction before
 * SetBSSwitch runs, because SetBSSwitch picks the label colour and the label texts from it.
 * Page_Loaded then applies the quote-panel settings and loads the trade accounts. Changing the
 * account type narrows the view model's account list.
 */
using System.CodeDom.Compiler;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Input;
using System.Windows.Media;
using EIRT.Controls.BizHelper;
using EIRT.Controls.ContrlOperate;
using Eirt.Trade.HangCtrl;
using EntrustAll.ViewModel;
using EntrustAll.ViewModel2;
using COM.Interface;
using COM.Model;
using COM.XmlOperate;
using EIRT.Controls.BizObject;
using COM.TradeCore;
using Galriro.SpotSale.T2;

namespace EntrustAll.View
{
    /// <summary>
    /// PgEntrustBuy.xaml 的交互逻辑
    /// </summary>
    public partial class PgEntrustBuy:IUpdataUC
    {
        /// <summary>
        /// The single view model this page owns: it is the page's DataContext, and the page's grids
        /// bind to view models it exposes.
        /// </summary>
        private SpotHangEntrustViewModel _vmEntrustBuy = new SpotHangEntrustViewModel();
        public PgEntrustBuy(string entrustBS)
        {
            this.InitializeComponent();

            // The true branch is empty, so the show-name checkbox keeps its XAML visibility.
            // Otherwise it is Hidden, which still keeps its layout space.
            if (GlobalData.CanNoName)
            {
            }
            else
            {
                this.chkShowName.Visibility = Visibility.Hidden;
            }
            if(!EirtConfig.ShowFollow)
            {
                // The follow checkbox is Collapsed, which frees its space, and a one-way binding
                // then makes txtPrice track txtCode's Width.
                this.chkFollow.Visibility=Visibility.Collapsed;
                Binding binding = new Binding
                {
                    Path = new PropertyPath("Width"),
                    Source = this.txtCode,
                    Mode = BindingMode.OneWay
                };

                this.txtPrice.SetBinding(WidthProperty, binding);
            }
            
            this.DataContext = _vmEntrustBuy;
            // The direction must be set here, before SetBSSwitch, which branches on it.
            _vmEntrustBuy.EntrustDirection = entrustBS;
            SetBSSwitch();
            // Price clicks from both the time-quote control and the position control go to
            // ApplyEntrustParam on the view model.
            ctrlTime.PriceClick += _vmEntrustBuy.ApplyEntrustParam;
            ctrlTime.Close += TimeEntrust_CloseEvent;
            ctrlPostion.PriceClick += _vmEntrustBuy.ApplyEntrustParam;
            txtPrice.KeyDown += TxtPrice_KeyDown;
            // Column layouts are keyed by page name and query function. The order grid uses the
            // "PgEntrustHold" key rather than this page's name.
            COM.XmlOperate.FormatterHelper.DisplayDatagrid(dgDeal.Columns, "PgEntrustBuy", T2FuncCons.QueryTodayDeal);
            COM.XmlOperate.FormatterHelper.DisplayDatagrid(dgAsset.Columns, "PgEntrustBuy", T2FuncCons.QueryAsset);
            COM.XmlOperate.FormatterHelper.DisplayDatagrid(dgHold.Columns, "PgEntrustBuy", T2FuncCons.QueryHold);
            COM.XmlOperate.FormatterHelper.DisplayDatagrid(dgOrder.Columns, "PgEntrustHold", T2FuncCons.QueryTodayOrder);
            // The hold and asset grids share the same EntrustDg source. The deal and order grids
            // each get their own view model.
            dgHold.DataContext = _vmEntrustBuy.EntrustDg;
            dgAsset.DataContext = _vmEntrustBuy.EntrustDg;
            dgDeal.DataContext = _vmEntrustBuy.VmDeal;
            dgOrder.DataContext = _vmEntrustBuy.VmOrder;
            this.txtCode.Focus();
        }
        /// <summary>
        /// 刷新时间报价
        /// </summary>
        public void RefreshTimeEntrust()
        {
            // The time-quote list is set to null first, and then the view model re-queries the
            // quote.
            _vmEntrustBuy.LstTime = null;
            _vmEntrustBuy.RefreshQuote();
        }
        /// <summary>
        /// 如果用户是手工操作关闭的，则修改为未打开，下次还是需要自己打开
        /// </summary>
        void TimeEntrust_CloseEvent()
        {
            // Writes false under the Hang section's KeyIsShowTimePostion entry in
            // XmlGrobal.OrdRansact.
            XmlGrobal.OrdRansact[ProgramGrobal.Hang][TradeSettings.KeyIsShowTimePostion] = false;
        }
        /// <summary>
        /// 按下数字键自动更改价格列表
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void TxtPrice_KeyDown(object sender, KeyEventArgs e)
        {
            // Typing a digit into the price box turns off IsFollow. Other keys leave IsFollow
            // unchanged.
            if (PriceHelper.IsNumberKey(e.Key))
            {
                this._vmEntrustBuy.IsFollow = false;
            }
        }
        /// <summary>
        /// 设置买卖按钮框架
        /// </summary>
        private void SetBSSwitch()
        {
            // Only "0" takes the buy path, with the buy brush and buy texts. Any other value, null
            // included, takes the sell path.
            if (_vmEntrustBuy.EntrustDirection == "0")
            {
                txtCode.LabelFontBrush = Application.Current.Resources["LabelBuyBrush"] as SolidColorBrush;
                var partList = IniOperate.GetPagePartList(enumBizType.BizEntrust, EnumEntrustType.Buy);
                // If there is no part list, the method returns early. Labels keep their XAML
                // defaults and lstBoxFunc stays empty.
                if (partList == null) return;
                txtCode.LabelContent = IniOperate.GetContentStr(partList, "ShareCodePart");
                txtName.Text = IniOperate.GetContentStr(partList, "ShareNamePart");
                cmbAccount.LabelContent = IniOperate.GetContentStr(partList, "CtsPart");
                txtPrice.LabelContent = IniOperate.GetContentStr(partList, "EntrustPricePart");
                txtBalance.Text = IniOperate.GetContentStr(partList, "BalancePart");
                txtAmount.LabelContent = IniOperate.GetContentStr(partList, "EntrustAmountPart");
                txtCanAmount.Text = IniOperate.GetContentStr(partList, "CanBuyAmountPart");

                // The fraction buttons (all, 1/2, 1/3, 1/4) take their texts from the shared
                // LstEntrustBase list, not from the direction's part list.
                btnAll.Content = IniOperate.GetContentStr(CNResource.LstEntrustBase, "AllEntrustPart"); //全
                btn2.Content = IniOperate.GetContentStr(CNResource.LstEntrustBase, "HalfEntrustPart"); //1/2
                btn3.Content = IniOperate.GetContentStr(CNResource.LstEntrustBase, "OneThirdEntrustPart");//1/3
                btn4.Content = IniOperate.GetContentStr(CNResource.LstEntrustBase, "OneQuarterEntrustPart");//1/4
                btnSubmit.Content = IniOperate.GetContentStr(partList, "EntrustPart"); //委托
                // When LstEntrustBase is null, the function list and the checkbox text are
                // skipped.
                if (CNResource.LstEntrustBase == null) return;
                // Items are appended without clearing the list. The constructor is the only caller
                // shown, so the list is filled once.
                lstBoxFunc.Items.Add(IniOperate.GetContentStr(CNResource.LstEntrustBase, "CancelOrderPart"));
                lstBoxFunc.Items.Add(IniOperate.GetContentStr(CNResource.LstEntrustBase, "QueryOrderPart"));
                lstBoxFunc.Items.Add(IniOperate.GetContentStr(CNResource.LstEntrustBase, "TodayDealPart"));
                lstBoxFunc.Items.Add(IniOperate.GetContentStr(CNResource.LstEntrustBase, "HistoryDealPart"));
                chkShowName.Content = IniOperate.GetContentStr(CNResource.LstEntrustBase, "ShowShareNamePart");
            }
            else
            {
                // Sell mode uses LabelSellBrush and the Sell part list. The steps that follow
                // mirror the buy branch.
                txtCode.LabelFontBrush = Application.Current.Resources["LabelSellBrush"] as SolidColorBrush;
                var partList = IniOperate.GetPagePartList(enumBizType.BizEntrust, EnumEntrustType.Sell);
                if (partList == null) return;
                txtCode.LabelContent = IniOperate.GetContentStr(partList, "ShareCodePart");
                txtName.Text = IniOperate.GetContentStr(partList, "ShareNamePart");
                cmbAccount.LabelContent = IniOperate.GetContentStr(partList, "CtsPart");
                txtPrice.LabelContent = IniOperate.GetContentStr(partList, "EntrustPricePart");
                txtBalance.Text = IniOperate.GetContentStr(partList, "BalancePart");
                txtAmount.LabelContent = IniOperate.GetContentStr(partList, "EntrustAmountPart");
                txtCanAmount.Text = IniOperate.GetContentStr(partList, "CanBuyAmountPart");

                btnAll.Content = IniOperate.GetContentStr(CNResource.LstEntrustBase, "AllEntrustPart"); //全
                btn2.Content = IniOperate.GetContentStr(CNResource.LstEntrustBase, "HalfEntrustPart"); //1/2
                btn3.Content = IniOperate.GetContentStr(CNResource.LstEntrustBase, "OneThirdEntrustPart");//1/3
                btn4.Content = IniOperate.GetContentStr(CNResource.LstEntrustBase, "OneQuarterEntrustPart");//1/4
                btnSubmit.Content = IniOperate.GetContentStr(partList, "EntrustPart"); //委托
                if (CNResource.LstEntrustBase == null) return;
                lstBoxFunc.Items.Add(IniOperate.GetContentStr(CNResource.LstEntrustBase, "CancelOrderPart"));
                lstBoxFunc.Items.Add(IniOperate.GetContentStr(CNResource.LstEntrustBase, "QueryOrderPart"));
                lstBoxFunc.Items.Add(IniOperate.GetContentStr(CNResource.LstEntrustBase, "TodayDealPart"));
                lstBoxFunc.Items.Add(IniOperate.GetContentStr(CNResource.LstEntrustBase, "HistoryDealPart"));
                chkShowName.Content = IniOperate.GetContentStr(CNResource.LstEntrustBase, "ShowShareNamePart");
            }
        }
        /// <summary>
        /// 页面载入事件
        /// </summary>
        private void Page_Loaded(object sender, RoutedEventArgs e)
        {
            // Quote-panel visibility is applied first, then the accounts are loaded. Focus and
            // SelectAll on the code box mean the first keystroke replaces any existing code.
            Update();
            _vmEntrustBuy.LoadTradeAccounts();
            this.txtCode.Focus();
            this.txtCode.SelectAll();
        }
        /// <summary>
        /// 更新界面配置
        /// </summary>
        public void Update()
        {
            // ShowHide shows or hides the five-level position panel and the time panel, according
            // to the current TradeSettings flags.
            PriceHelper.ShowHide(ctrlPostion, TradeSettings.IsShowFivePostion);
            PriceHelper.ShowHide(ctrlTime, TradeSettings.IsShowTimePostion);
        }
        /// <summary>
        /// 设置Tab焦点进入，防止焦点进入"现价"文本框
        /// </summary>
        /// <param name="e"></param>
        protected override void OnPreviewKeyDown(KeyEventArgs e)
        {
            base.OnPreviewKeyDown(e);
            var originalSource = e.OriginalSource as UIElement;
            // Buttons are left alone, so Enter on a focused button still activates it.
            if (originalSource is Button)
            {
                return;
            }
            if (e.Key == Key.Return)
            {
                // Enter is swallowed and focus moves to the next element, except inside the
                // show-name checkbox, where Enter passes through unchanged.
                if (!this.chkShowName.IsKeyboardFocusWithin)
                {
                    e.Handled = true;
                    originalSource.MoveFocus(new TraversalRequest(FocusNavigationDirection.Next));
                }
            }
        }
        /// <summary>
        /// 弹出软键盘
        /// </summary>
        private void TxtCode_PreviewKeyDown(object sender, KeyEventArgs e)
        {
            if (TradeSettings.IsUseKeyboard)
            {
                // When the soft keyboard is enabled, the wizard receives the code box, the pressed
                // key, the current text and the view model's Update method.
                TradeOperate.ShowKeyboardWizard(txtCode, e.Key, _vmEntrustBuy.Update, txtCode.Text);
            }
        }
        /// <summary>
        /// 用户双击DataGrid，然后选择Cell，按Enter或DataGrid双击事件中切换到股票代码并加载数据
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void DgHold_MouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            // The selected hold row is passed to the view model. Setting Handled stops the
            // double-click from bubbling to parent elements.
            _vmEntrustBuy.DgDoubleClick(dgHold.SelectedItem);
            e.Handled = true;
        }
        private void cmbAccountType_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // If nothing is selected, or the item is not an AccountTypeModel, the account list is
            // not filtered.
            var accountTypeModel = cmbAccountType.SelectedItem as AccountTypeModel;
            if (accountTypeModel != null)
                GetAccountInAccountType(accountTypeModel.TypeID);
        }
        /// <summary>
        /// 过滤对应的账户类型账号列表
        /// </summary>
        /// <param name="accountType"></param>
        private void GetAccountInAccountType(string accountType)
        {
            // TradeAccount is cleared first, so an empty TradeAccountList leaves it empty and
            // SelectedIndex is not touched.
            _vmEntrustBuy.TradeAccount.Clear();
            if (_vmEntrustBuy.TradeAccountList.Count > 0)
            {
                // Type "0" keeps accounts whose UserCode is "0". Every other type keeps the
                // accounts whose UserCode is not "0". Example: UserCodes "0", "5", "7" give one
                // account for type "0" and two ("5", "7") for type "2".
                if (accountType == "0")
                {
                    List<TradeAccountModel> lst=new List<TradeAccountModel>();
                    foreach (var tg in _vmEntrustBuy.TradeAccountList)
                    {
                        if(tg.UserCode == accountType)
                        {
                            lst.Add(tg);
                        }
                    }
                    // The filtered list replaces the view model's TradeAccount rather than being
                    // added to it.
                    _vmEntrustBuy.TradeAccount = lst;
                }
                else
                {
                    List<TradeAccountModel> lst=new List<TradeAccountModel>();
                    foreach (var tg in _vmEntrustBuy.TradeAccountList)
                    {
                        if (tg.UserCode != "0")
                        {
                            lst.Add(tg);
                        }
                    }
                    _vmEntrustBuy.TradeAccount = lst;
                }
                // The first account is selected when any remain. If none remain, SelectedIndex
                // keeps its previous value.
                if (_vmEntrustBuy.TradeAccount.Count > 0) _vmEntrustBuy.SelectedIndex = 0;
            }
        }


    }
}
