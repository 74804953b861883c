/*
 * Code-behind for a WPF trade-entry page. It builds one SpotHangEntrustViewModel, fills labels
 * from page text resources and hides controls based on global flags. It then routes price clicks
 * from the time and position controls into vm.ApplyEntrustParam, and sets up four data grids bound
 * to parts of that view model. On load it refreshes panel visibility, loads trade accounts and
 * focuses the code box. Key handlers move focus on Enter, and choosing an account type filters
 * vm.TradeAccountList into vm.TradeAccount.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using COM.XmlOperate;
using Eirt.Trade.HangCtrl;
using HSUCF.WPF.Controls;
using EntrustAll.ViewModel;
using System.Windows.Data;
using COM.Model;
using COM.CommonOperate.ClientConfig;
using Galriro.SpotSale.T2;
using System.Windows.Input;
using EIRT.Controls.BizHelper;
using EIRT.Controls.ContrlOperate;
using App.HangTrade;

namespace EntrustAll.View
{
    /// <summary>
    /// 卖出
    /// </summary>
    public partial class PgEntrustSell : Page, COM.Interface.IUpdataUC
    {
        /// <summary>
        /// Single view model shared by the page DataContext, the grids and every handler below.
        /// </summary>
        SpotHangEntrustViewModel vm;
        public PgEntrustSell()
        {
            // Created before InitializeComponent so handlers wired in markup never see a null vm.
            vm = new SpotHangEntrustViewModel();
            InitializeComponent();
            lableInit();

            if (COM.Model.GlobalData.CanNoName == false)
            {
                chkShowName.Visibility = Visibility.Hidden;
            }
            if (EirtConfig.ShowFollow == false)
            {
                chkFollow.Visibility = Visibility.Collapsed;
                // With the follow checkbox collapsed, txtPrice's width is bound one-way to
                // txtCode's width through the StockCons.WidthPath path, so the price box tracks
                // the code box.
                Binding l_bdW = new Binding(StockCons.WidthPath);
                l_bdW.Source = txtCode;
                l_bdW.Mode = BindingMode.OneWay;
                txtPrice.SetBinding(Button.WidthProperty, l_bdW);
            }
            this.DataContext = vm;
            //绑定事件
            ctrlTime.PriceClick += new Action<EntrustParaType, decimal>(vm.ApplyEntrustParam);
            // Closing the time control stores false under the hang settings key for showing the
            // time panel.
            ctrlTime.Close += new Action(ctrlTime_Close);
            ctrlPostion.PriceClick += new Action<EntrustParaType, decimal>(vm.ApplyEntrustParam);
            txtPrice.KeyDown += new KeyEventHandler(txtPrice_KeyDown);
            //查询展示
            FormatterHelper.DisplayDatagrid(dgDeal.Columns, "TodayDeal", T2FuncCons.QueryTodayDeal);
            FormatterHelper.DisplayDatagrid(dgAsset.Columns, "AssetDG", T2FuncCons.QueryAsset);
            FormatterHelper.DisplayDatagrid(dgHold.Columns, "HoldDG", T2FuncCons.QueryHold);
            FormatterHelper.DisplayDatagrid(dgOrder.Columns, "TodayOrder", T2FuncCons.QueryTodayOrder);

            // The hold and asset grids share vm.EntrustDg, while deals and orders each have their
            // own sub-model.
            dgHold.DataContext = vm.EntrustDg;
            dgAsset.DataContext = vm.EntrustDg;
            dgDeal.DataContext = vm.VmDeal;
            dgOrder.DataContext = vm.VmOrder;
        }

        void ctrlTime_Close()
        {
            XmlGrobal.OrdRansact[ProgramGrobal.Hang][TradeSettings.KeyIsShowTimePostion] = false;
        }

        void txtPrice_KeyDown(object sender, KeyEventArgs e)
        {
            // Typing a number key in the price box switches off follow mode on the view model.
            if (PriceHelper.IsNumberKey(e.Key))
            {
                vm.IsFollow = false;
            }
        }

        #region 页面初始化
        ///页面初始化
        ///</summary>
        void lableInit()
        {
            List<Tuple<string, string>> myLstPart = IniOperate.GetPagePartList(COM.XmlOperate.enumBizType.Trade, "EntrustPage");
            // With no page part list, the method returns before setting any label, button text,
            // list item or checkbox text.
            if (myLstPart == null) return;
            txtCode.LabelContent = IniOperate.GetContentStr(myLstPart, "txtCode");
            txtName.Text = IniOperate.GetContentStr(myLstPart, "txtName"); ;
            cmbAccount.LabelContent = IniOperate.GetContentStr(myLstPart, "cmbAccount");
            txtPrice.LabelContent = IniOperate.GetContentStr(myLstPart, "txtPrice");
            txtBalance.Text = IniOperate.GetContentStr(myLstPart, "BalanceDis");

            txtAmount.LabelContent = IniOperate.GetContentStr(myLstPart, "txtAmount");
            txtCanAmount.Text = IniOperate.GetContentStr(myLstPart, "txtCanAmount");

            btnAll.Content = IniOperate.GetContentStr(CNResource.LstEntrustBase, "btnAll");
            btn2.Content = IniOperate.GetContentStr(CNResource.LstEntrustBase, "btn2");
            btn3.Content = IniOperate.GetContentStr(CNResource.LstEntrustBase, "btn3");
            btn4.Content = IniOperate.GetContentStr(CNResource.LstEntrustBase, "btn4");
            btnSubmit.Content = IniOperate.GetContentStr(myLstPart, "btnSubmit");

            // This check skips only the list box items and the name checkbox text; the button
            // texts above are already read from the same list.
            if (CNResource.LstEntrustBase == null) return;
            // Items are added in this order: hold, today order, asset, today deal.
            lstBoxFunc.Items.Add(IniOperate.GetContentStr(CNResource.LstEntrustBase, "HoldDG"));
            lstBoxFunc.Items.Add(IniOperate.GetContentStr(CNResource.LstEntrustBase, "TodayOrder"));
            lstBoxFunc.Items.Add(IniOperate.GetContentStr(CNResource.LstEntrustBase, "AssetDG"));
            lstBoxFunc.Items.Add(IniOperate.GetContentStr(CNResource.LstEntrustBase, "TodayDeal"));

            chkShowName.Content = IniOperate.GetContentStr(CNResource.LstEntrustBase, "CanShowName");
        }
        #endregion

        /// <summary>
        /// 界面从新加载
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void Page_Loaded(object sender, RoutedEventArgs e)
        {
            // Panel visibility is refreshed before accounts load, then the code box is focused
            // with its text selected so typing replaces it.
            Update();
            vm.LoadTradeAccounts();
            txtCode.Focus();
            txtCode.SelectAll();
        }

        /// <summary>
        /// 界面动态更新
        /// </summary>
        public void Update()
        {
            PriceHelper.ShowHide(ctrlPostion, TradeSettings.IsShowFivePostion);
            PriceHelper.ShowHide(ctrlTime, TradeSettings.IsShowTimePostion);
        }

        #region 按键处理
        ///按键处理--回车
        ///</summary>
        protected override void OnPreviewKeyDown(KeyEventArgs e)
        {
            base.OnPreviewKeyDown(e);
            UIElement l_elemt = e.OriginalSource as UIElement;
            // Returning early for buttons leaves Enter on a button unhandled, so the button's own
            // handling is not replaced by the focus move below.
            if (l_elemt is Button) return;
            if (e.Key == Key.Enter)
            {
                // When focus is inside the name checkbox, Enter is left unhandled; elsewhere it is
                // marked handled and moves focus to the next element.
                if (this.chkShowName.IsKeyboardFocusWithin == false)
                {
                    e.Handled = true;
                    l_elemt.MoveFocus(new TraversalRequest(FocusNavigationDirection.Next));
                }
            }
        }
        #endregion

        #region 代码
        ///代码回车查询
        ///</summary>
        void txtCode_PreviewKeyDown(object sender, KeyEventArgs e)
        {
            // The keyboard wizard runs only when the setting is on; it gets the key, the current
            // code text, vm.Update as a callback and the value 1.
            if (TradeSettings.IsUseKeyboard)
            {
                TradeOperate.ShowKeyboardWizard(txtCode, e.Key, vm.Update, txtCode.Text, 1);
            }
            
        }

        #endregion

        #region 持仓双击 放入数量
        ///持仓双击 放入数量
        ///</summary>
        void dgHold_MouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            // The event is marked handled, then the selected holding row is passed to the view
            // model, which may receive null if no row is selected.
            e.Handled = true;
            vm.DgDoubleClick(dgHold.SelectedItem);

        }
        #endregion

        #region 账户类型变化
        ///账户类型变化
        ///</summary>
        void cmbAccountType_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            AccountTypeModel l_atm = cmbAccountType.SelectedItem as AccountTypeModel;
            if (l_atm != null)
                InitAccount(l_atm.TypeID);
        }
        #endregion
        #region 根据账户类型初始化账户信息
        /// <summary>
        /// Filters accounts by type id. Id "1" keeps accounts whose UserCode is "1", and any other
        /// id keeps accounts whose UserCode is not "1". For example, UserCodes {"1","2","3"} with
        /// id "2" give {"2","3"}.
        /// </summary>
        void InitAccount(string a_id)
        {
            // The current list object is emptied first; if the master list is empty, it stays
            // empty and SelectedIndex is not touched.
            vm.TradeAccount.Clear();
            if (vm.TradeAccountList.Count > 0)
            {
                if (a_id == "1")
                {
                    List<TradeAccountModel> l_tam = new List<TradeAccountModel>();

                    foreach (TradeAccountModel l_ta in vm.TradeAccountList)
                    {
                        if (l_ta.UserCode == a_id)
                        {
                            l_tam.Add(l_ta);
                        }
                    }
                    vm.TradeAccount = l_tam;
                }
                else
                {

                    List<TradeAccountModel> l_tam = new List<TradeAccountModel>();

                    foreach (TradeAccountModel l_ta in vm.TradeAccountList)
                    {
                        if (l_ta.UserCode != "1")
                        {
                            l_tam.Add(l_ta);
                        }
                    }
                    vm.TradeAccount = l_tam;
                }
                // The first filtered account is selected only when the filter produced at least
                // one.
                if (vm.TradeAccount.Count > 0)
                    vm.SelectedIndex = 0;
            }
        }
        #endregion

    }
}
