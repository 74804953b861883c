/*
 * Code-behind for a WPF entry page bound to a PreBuyEntrustViewModel. The constructor sets labels
 * from its own HangTrade configuration section, hides controls according to GlobalData and
 * EirtConfig flags, then creates the view model and connects the time panel, position panel and
 * price box to it. Page_Loaded and Update show or hide the two panels from TradeSettings, and a
 * double-clicked grid row is passed to the view model's SubmitOne.
 */
using COM.Interface;
using COM.Model;
using COM.Model.TradeModel;
using COM.XmlOperate;
using EIRT.Controls.BizHelper;
using EIRT.Controls.ContrlOperate;
using Eirt.Trade.HangCtrl;
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Input;
using Trading.PreBuy;

namespace EntrustAll.View
{
    /// <summary>
    /// PgPreSell.xaml 的交互逻辑
    /// </summary>
    public partial class PgPreSell : Page, IUpdataUC
    {
        /// <summary>
        /// Set once in the constructor; every wired handler and the XAML bindings go through this
        /// instance.
        /// </summary>
        private PreBuyEntrustViewModel viewModel = null;

        public PgPreSell()
        {
            InitializeComponent();
            InitLabels();
            if (!GlobalData.CanNoName)
            {
                chkShowName.Visibility = Visibility.Hidden;
            }
            if (!EirtConfig.ShowFollow)
            {
                chkFollow.Visibility = Visibility.Collapsed;
                Binding widthBinding = new Binding();
                // With the follow checkbox collapsed, the price box's width follows a property of
                // txtCode one way, so the two boxes stay the same size.
                widthBinding.Path = new PropertyPath(StringTable.GetString(352), new object[0]);
                widthBinding.Source = txtCode;
                widthBinding.Mode = BindingMode.OneWay;
                txtPrice.SetBinding(FrameworkElement.WidthProperty, widthBinding);
            }
            FormatterHelper.DisplayDatagrid(dgHold.Columns, StringTable.GetString(1102), 990000);

            // Must exist before the PriceClick hookups, which bind straight to its
            // ApplyEntrustParam; unlike some entry pages, no EntrustDirection is assigned here.
            viewModel = new PreBuyEntrustViewModel();
            this.DataContext = viewModel;
            ctrlTime.PriceClick += new Action<EntrustParaType, decimal>(viewModel.ApplyEntrustParam);
            ctrlTime.Close += new Action(CtrlTime_Close);
            ctrlPostion.PriceClick += new Action<EntrustParaType, decimal>(viewModel.ApplyEntrustParam);
            txtPrice.KeyDown += new KeyEventHandler(TxtPrice_KeyDown);
        }

        private void CtrlTime_Close()
        {
            // Stores false in a nested XmlGrobal.OrdRansact entry when the time panel raises
            // Close.
            XmlGrobal.OrdRansact[StringTable.GetString(466)][StringTable.GetString(478)] = false;
        }

        /// <summary> 手动输入价格时取消跟价 </summary>
        private void TxtPrice_KeyDown(object sender, KeyEventArgs e)
        {
            // A typed digit means the user chose a price by hand, so following is switched off;
            // other keys leave it unchanged.
            if (PriceHelper.IsNumberKey(e.Key))
            {
                viewModel.IsFollow = false;
            }
        }

        /// <summary> 按配置设置界面文字 </summary>
        private void InitLabels()
        {
            List<Tuple<string, string>> partList = IniOperate.GetPagePartList(enumBizType.HangTrade, StringTable.GetString(904));
            // If the configuration section is not found, every label keeps its existing content.
            if (partList == null) return;
            txtCode.LabelContent = IniOperate.GetContentStr(partList, StringTable.GetString(550));
            txtName.Text = IniOperate.GetContentStr(partList, StringTable.GetString(562));
            cmbAccount.LabelContent = IniOperate.GetContentStr(partList, StringTable.GetString(574));
            txtPrice.LabelContent = IniOperate.GetContentStr(partList, StringTable.GetString(592));
            txtBalance.Text = IniOperate.GetContentStr(partList, StringTable.GetString(606));
            txtAmount.LabelContent = IniOperate.GetContentStr(partList, StringTable.GetString(636));
            txtCanAmount.Text = IniOperate.GetContentStr(partList, StringTable.GetString(652));
            btnAll.Content = IniOperate.GetContentStr(CNResource.LstEntrustBase, StringTable.GetString(688));
            btn2.Content = IniOperate.GetContentStr(CNResource.LstEntrustBase, StringTable.GetString(716));
            btn3.Content = IniOperate.GetContentStr(CNResource.LstEntrustBase, StringTable.GetString(740));
            btn4.Content = IniOperate.GetContentStr(CNResource.LstEntrustBase, StringTable.GetString(764));
            btnSubmit.Content = IniOperate.GetContentStr(partList, StringTable.GetString(788));
            chkShowName.Content = IniOperate.GetContentStr(CNResource.LstEntrustBase, StringTable.GetString(862));
        }

        private void Page_Loaded(object sender, RoutedEventArgs e)
        {
            // Applies panel visibility on every load, then focuses the code box with its text
            // selected so new input overwrites it.
            Update();
            txtCode.Focus();
            txtCode.SelectAll();
        }

        public void Update()
        {
            // Reads TradeSettings fresh on each call, so an IUpdataUC caller can refresh the
            // panels after a settings change.
            PriceHelper.ShowHide(ctrlPostion, TradeSettings.IsShowFivePostion);
            PriceHelper.ShowHide(ctrlTime, TradeSettings.IsShowTimePostion);
        }

        private void TxtCode_PreviewKeyDown(object sender, KeyEventArgs e)
        {
            if (TradeSettings.IsUseKeyboard)
            {
                // Only when keyboard input is enabled does each key, with the current code text,
                // go to the wizard, which calls viewModel.Update back.
                TradeOperate.ShowKeyboardWizard(txtCode, e.Key, new Action(viewModel.Update), txtCode.Text, 1);
            }
        }

        /// <summary> 回车切换到下一个控件 </summary>
        protected override void OnPreviewKeyDown(KeyEventArgs e)
        {
            base.OnPreviewKeyDown(e);
            UIElement source = e.OriginalSource as UIElement;
            // Return on a button is not intercepted, so the button still handles it.
            if (source is Button)
            {
            }
            else if (e.Key == Key.Return)
            {
                // Return inside chkShowName keeps its default behaviour; anywhere else it is
                // consumed and focus moves to the next control.
                if (!chkShowName.IsKeyboardFocusWithin)
                {
                    e.Handled = true;
                    source.MoveFocus(new TraversalRequest(FocusNavigationDirection.Next));
                }
            }
        }

        /// <summary> 双击持仓行直接委托 </summary>
        private void DgHold_MouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            // Any failed guard ends the handler quietly; only a selected HangPreBuyModel row is
            // submitted.
            if (viewModel == null)
            {
                return;
            }
            object selected = dgHold.SelectedItem;
            if (selected == null)
            {
                return;
            }
            HangPreBuyModel model = selected as HangPreBuyModel;
            if (model == null)
            {
                return;
            }
            viewModel.SubmitOne(model);
        }
    }
}
