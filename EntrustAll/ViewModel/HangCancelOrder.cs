/*
 * Backs a grid of orders that can be revoked. It queries them page by page through
 * T2Func.QueryCanRevoke and maps each row of the returned DataTable into a CancelModel. The
 * results arrive in callbacks: the first page replaces LstApply, and later pages are appended on
 * the UI dispatcher, while index and isLast track the paging position. Batch revocations run on a
 * background task that walks a snapshot of the list and calls SupplyToanswer for each order; when
 * a submission fails, that task blocks on a dialog asking whether to retry. Double-click
 * revocation instead stores the row in _selStock and goes through the ISendEntrust members, where
 * SendEntrust must run before GetResultStr reads _sendResult.
 */
using COM.Interface;
using COM.Interface.TradeSP;
using COM.Model;
using COM.TradeCore;
using Eirt.SpotSale.T2;
using EIRT.Controls.BizHelper;
using Eirt.Trade.HangCtrl;
using Galriro.SpotSale.T2;
using EntrustAll.Model;
using HSUCF.WPF.Controls;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Data;
using HSUCF.Communication;
using System.Threading;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Threading;
using COM.XmlOperate;
using COM.T2;
using Eirt.SpotSale.ViewModelBase;
using Eirt.Trade.Query;

namespace EntrustAll.ViewModel
{
    public class HangCancelOrder : DataGridViewModelBase, IDoubleClick, ISendEntrust,IExport2FileWithName
    {
        #region 命令
        /// <summary>
        /// Exports the rows currently in LstApply to the given file through ExcelHelper, keyed by
        /// the cancel-order query constant and panel; the outcome text comes back through result.
        /// </summary>
        public bool Export2Excel(string file, out string result)
        {
            return ExcelHelper.GetExprotLst(T2FuncCons.QueryCancelOrder, EnumTradePanel.CancelOrder, LstApply, file, out result);
        }
        public string GetUseFor() {
            return "EirtTradeQuery_HangCancelOrder_UseForName";
        }
        /// <summary>
        /// Export is offered only when at least one row is loaded; the null list left by an empty
        /// query disables it.
        /// </summary>
        public override bool CanExport()
        {
            return LstApply != null && LstApply.Count > 0;
        }
        public override void GetMore()
        {
            // isMoreGetting marks a page request in flight until revicedMoreData finishes or the
            // request cannot be issued.
            isMoreGetting = true;
            // index is the offset of the next page. It is advanced before the call so the request
            // asks for the following rows, e.g. from 0 to one page size.
            this.index += T2Data.OnceQueryAmount;
            this.Visloading = Visibility.Visible;
            // When QueryCanRevoke returns false, the offset is rolled back and the loading state
            // is cleared here.
            if (!T2Func.QueryCanRevoke(revicedMoreData, index))
            {
                this.index -= T2Data.OnceQueryAmount;
                isLast = false;
                isMoreGetting = false;
                this.Visloading = Visibility.Collapsed;
            } 
        }

        /// <summary>
        /// Callback for the follow-on pages started by GetMore; it appends to the existing list
        /// instead of replacing it.
        /// </summary>
        void revicedMoreData(HSUCF.Communication.IT2ESBMessage a, DataTable e)
        {
            T2Helper.ChangeCMDDateTable(T2FuncPara.QueryCancelOrder, e);
            // A null or empty page ends the paging; only the flags and the loading indicator
            // change, and the rows already shown stay.
            if (e == null || e.Rows.Count < 1)
            {
                isLast = true;
                isMoreGetting = false;
                this.Visloading = Visibility.Collapsed;
            }
            else
            {
                // A short page is treated as the last one: with a page size of 50, 30 returned
                // rows set isLast to true, while a full 50 leaves more to fetch.
                if (e.Rows.Count < T2Data.OnceQueryAmount)
                {
                    isLast = true;
                }
                else
                {
                    isLast = false;
                }
                ObservableCollection<CancelModel> arr = FillDatas(e);
                if (arr != null && LstApply != null)
                {
                    // The current collection is captured, so rows go into the list that existed
                    // when this page arrived even if LstApply is replaced before the dispatcher
                    // runs.
                    ObservableCollection<CancelModel> target = LstApply;
                    // The collection is bound to the UI, so additions are posted to the
                    // dispatcher, and isMoreGetting is cleared there only after the rows are in
                    // place.
                    Application.Current.Dispatcher.BeginInvoke(new Action(() =>
                        {
                            foreach (var item in arr)
                            {
                                target.Add(item);
                            }
                            this.Visloading = Visibility.Collapsed;
                            isMoreGetting = false;
                        }
                        ));
                }
            }
        }

        /// <summary>
        /// Refreshing reloads from the first page, discarding any pages appended by GetMore.
        /// </summary>
        public override void RefreshCurrent()
        {
            MarketGridRefresh();
        }

        protected override void Query(object obj)
        {
            MarketGridRefresh();
        }

        /// <summary>
        /// Starts a fresh query at offset 0; results arrive in revicedData, which replaces the
        /// whole list.
        /// </summary>
        private void MarketGridRefresh()
        {
            this.Visloading = Visibility.Visible;
            index = 0;
            // If the request cannot be sent, the command table entry and the list are cleared so
            // the grid shows nothing.
            if (!T2Func.QueryCanRevoke(revicedData, 0))
            {
                this.Visloading = Visibility.Collapsed;
                T2Helper.ChangeCMDDateTable(T2FuncCons.QueryCancelOrder, null);
                LstApply = null;
            }
        }

        /// <summary>
        /// Callback for the first page of a query started by MarketGridRefresh.
        /// </summary>
        void revicedData(HSUCF.Communication.IT2ESBMessage a, DataTable e)
        {
            T2Helper.ChangeCMDDateTable(T2FuncCons.QueryCancelOrder, e);
            // No rows sets LstApply to null rather than to an empty collection, so CanExport and
            // the selection and cancel commands all see no data.
            if (e == null || e.Rows.Count < 1)
            {
                LstApply = null;
                isLast = true;
                this.Visloading = Visibility.Collapsed;
            }
            else
            {
                if (e.Rows.Count < T2Data.OnceQueryAmount)
                {
                    isLast = true;
                }
                else
                {
                    isLast = false;
                }
                // The list is replaced as a whole; the setter raises its change notification
                // because a new collection instance is assigned.
                LstApply = FillDatas(e);
                this.Visloading = Visibility.Collapsed;
            }
        }

        /// <summary>
        /// Turns each DataTable row into an unchecked CancelModel; a null table yields an empty
        /// collection, not null.
        /// </summary>
        private ObservableCollection<CancelModel> FillDatas(DataTable Lst)
        {
            ObservableCollection<CancelModel> data = new ObservableCollection<CancelModel>();
            if (Lst == null)
                return data;
            // The column lookup is built on the first call and kept in _dicCanRevoke for all later
            // pages; every key read below has to be in this list, or the dictionary indexer throws
            // KeyNotFoundException.
            if (_dicCanRevoke == null)
                _dicCanRevoke = FormatterHelper.GetT2OutParaDic(T2FuncCons.QueryCancelOrder, EnumTradePanel.CancelOrder,
                    new List<string>() {
                        T2FuncPara.OrderNo,
                        T2FuncPara.EntrustNo,
                        T2FuncPara.OrderStatus,
                        T2FuncPara.StockNo,
                        T2FuncPara.StockName,
                        T2FuncPara.EntrustTime,
                        T2FuncPara.EntrustBs,
                        T2FuncPara.EntrustPrice,
                        T2FuncPara.EntrustAmount,
                        T2FuncPara.DealPrice,
                        T2FuncPara.DealAmount,
                        T2FuncPara.StockHolder,
                        T2FuncPara.EntrustWay,
                        T2FuncPara.Market
                    });

            foreach (DataRow r in Lst.Rows)
            {
                CancelModel GridData = new CancelModel();
                GridData.IsCheck=false;
                GridData.OrderNo = FormatterHelper.GetColStringValue(Lst, r, _dicCanRevoke[T2FuncPara.OrderNo]);
                GridData.OrderTime = FormatterHelper.DealTime(FormatterHelper.GetColStringValue(Lst, r, _dicCanRevoke[T2FuncPara.EntrustTime]));
                GridData.EntrustNo = FormatterHelper.GetColStringValue(Lst, r, _dicCanRevoke[T2FuncPara.EntrustNo]);
                GridData.EntrustBs = FormatterHelper.GetColStringValue(Lst, r, _dicCanRevoke[T2FuncPara.EntrustBs]);
                GridData.OrderStatus = FormatterHelper.GetColStringValue(Lst, r, _dicCanRevoke[T2FuncPara.OrderStatus]);
                GridData.StockCode = FormatterHelper.GetColStringValue(Lst, r, _dicCanRevoke[T2FuncPara.StockNo]);
                GridData.StockName = FormatterHelper.GetColStringValue(Lst, r, _dicCanRevoke[T2FuncPara.StockName]);
                // The raw entrust price is divided by 100, so a stored 1234 becomes 12.34.
                GridData.OrderPrice = FormatterHelper.GetColDecimalValue(Lst, r, _dicCanRevoke[T2FuncPara.EntrustPrice])/100;
                GridData.OrderAmount = FormatterHelper.GetColIntValue(Lst, r, _dicCanRevoke[T2FuncPara.EntrustAmount], 0, false);
                GridData.DealPrice = FormatterHelper.GetColDecimalValue(Lst, r, _dicCanRevoke[T2FuncPara.DealPrice]);
                GridData.DealAmount = FormatterHelper.GetColIntValue(Lst, r, _dicCanRevoke[T2FuncPara.DealAmount], 0, false);
                GridData.TradeAccount = FormatterHelper.GetColStringValue(Lst, r, _dicCanRevoke[T2FuncPara.StockHolder]);
                GridData.EntrustWay = FormatterHelper.GetColStringValue(Lst, r, _dicCanRevoke[T2FuncPara.EntrustWay]);
                GridData.MarketId = FormatterHelper.GetColStringValue(Lst, r, _dicCanRevoke[T2FuncPara.Market]);
                data.Add(GridData);
            }
            return data;
        }



        #endregion

        #region 字段

        #region 命令

        /// <summary>
        /// Backing fields for the commands, each created on first access by its property below.
        /// </summary>
        UserCommand _selectCmd = null;
        UserCommand _cancelCmd = null;
        UserCommand _cancelPropCmd = null;
        UserCommand _cancelAllCmd = null;

        #endregion 命令

        bool _sendResult = false;
        /// <summary>
        /// Cache of parameter name to result column, filled once by FillDatas.
        /// </summary>
        Dictionary<string, string> _dicCanRevoke = null;

        /// <summary>
        /// Batch outcome flag. It is set true at the start of each cancel task and set false by
        /// SupplyToanswer on a failed submission, and a successful retry restores it; it decides
        /// whether the success message is shown.
        /// </summary>
        bool _blnOneOrBatch = true;
        /// <summary>
        /// 判断是否继续批量撤单
        /// </summary>
        private static AutoResetEvent autoReset = new AutoResetEvent(false);
        /// <summary>
        /// 错误说明
        /// </summary>
        private string errorinfo = string.Empty;
        #endregion 字段

        #region 构造

        public HangCancelOrder()
            : base()
        {
            _selectCmd = null;
            _cancelCmd = null;
            _cancelPropCmd = null;
            _cancelAllCmd = null;

            _sendResult = false;
            _dicCanRevoke = null;

            _blnOneOrBatch = true;

            this.errorinfo = string.Empty;
        }

        #endregion 构造

        #region 属性

        #region 命令

        public UserCommand SelectCmd
        {
            get
            {
                if (_selectCmd == null)
                    _selectCmd = new UserCommand(h_SelectData);
                return _selectCmd;
            }
        }

        /// <summary>
        /// CancelCmd revokes the checked rows, CancelPropCmd the rows of one buy or sell side, and
        /// CancelAllCmd every loaded row.
        /// </summary>
        public UserCommand CancelCmd
        {
            get
            {
                if (_cancelCmd == null)
                    _cancelCmd = new UserCommand(CancelOrder);
                return _cancelCmd;
            }
        }

        public UserCommand CancelPropCmd
        {
            get
            {
                if (_cancelPropCmd == null)
                    _cancelPropCmd = new UserCommand(h_CancelPropOrder);
                return _cancelPropCmd;
            }
        }

        public UserCommand CancelAllCmd
        {
            get
            {
                if (_cancelAllCmd == null)
                    _cancelAllCmd = new UserCommand(h_CancelAllOrder);
                return _cancelAllCmd;
            }
        }

        #endregion 命令

        private ObservableCollection<CancelModel> _LstApply;
        /// <summary>
        /// The setter raises the notification under EirtConfig.DataPropertyName rather than the
        /// property's own name, and only when a different instance is assigned, so adding to the
        /// same collection does not raise it here.
        /// </summary>
        public ObservableCollection<CancelModel> LstApply
        {
            get { return _LstApply; }
            set
            {
                if (_LstApply != value)
                {
                    _LstApply = value;
                    OnPropertyChanged(EirtConfig.DataPropertyName);
                }
            }
        }

        #endregion 属性

        #region 命令实现
        #region 选择按钮 点击 h_SelectData
        /// <summary>
        /// obj goes through Convert.ToInt32: 1 checks every row, 0 unchecks all, 10 inverts each
        /// row, and any other number does nothing. A non-numeric string makes Convert.ToInt32
        /// throw.
        /// </summary>
        private void h_SelectData(object obj)
        {
            if (obj == null)
                return;
            if (LstApply == null || LstApply.Count < 1)
                return;
            switch (Convert.ToInt32(obj))
            {
                case 1:
                    SelectAll();
                    break;
                case 0:
                    h_btnItemNone();
                    break;
                case 10:
                    h_btnItemInvert();
                    break;
                default:
                    break;
            }
        }
        private void h_btnItemNone()
        {
            foreach (CancelModel item in LstApply)
            {
                item.IsCheck = false;
            }
        }
        /// <summary>
        /// Each row is flipped on its own, so with row A checked and row B unchecked, the result is
        /// A unchecked and B checked.
        /// </summary>
        private void h_btnItemInvert()
        {
            foreach (CancelModel item in LstApply)
            {
                item.IsCheck = !item.IsCheck;
            }
        }
        private void SelectAll()
        {
            foreach (CancelModel item in LstApply)
            {
                item.IsCheck = true;
            }
        }
        #endregion
        #region 撤单
        /// <summary>
        /// Revokes the checked rows after the confirmation the selection count calls for; the
        /// submissions themselves run on a background task.
        /// </summary>
        private void CancelOrder(object obj)
        {
            if (LstApply == null || LstApply.Count < 1)
            {
                HsMessageBox.Show(Application.Current.MainWindow, EirtConfig.List_NoData, EirtConfig.MsgInfo, MessageBoxButton.OK, MessageBoxImage.Asterisk, MessageBoxResult.OK); 
                return;
            }
            int selCount = 0;
            CancelModel result = null;
            // selCount counts the checked rows, and result keeps the last checked one, which is
            // the row shown in the single-order confirmation.
            foreach (CancelModel item in LstApply)
            {
                if (item.IsCheck)
                {
                    selCount++;
                    result = item;
                }
            }
            if (result == null)
            {
                HsMessageBox.Show(Application.Current.MainWindow, T2FuncPara.Entrust_Select_Error, EirtConfig.MsgInfo, MessageBoxButton.OK, MessageBoxImage.Asterisk, MessageBoxResult.OK); 
                return;
            }
            if (selCount < 1)
            {
                HsMessageBox.Show(Application.Current.MainWindow, EirtConfig.NotSelect, EirtConfig.MsgInfo, MessageBoxButton.OK); 
            }
            else if (selCount == 1)
            {
                // A single order is confirmed only when HangSettings.SumbitEntrustInfo is on;
                // several orders are confirmed with the count formatted into a configured message.
                if (HangSettings.SumbitEntrustInfo)
                {
                    string str = GetConfirmMsg(result);
                    if (MessageBoxResult.Yes != HsMessageBox.Show(Application.Current.MainWindow, str, EirtConfig.MsgInfo, MessageBoxButton.YesNo, MessageBoxImage.Asterisk, MessageBoxResult.Yes))
                        return;
                }
            }
            else
            {
                //批量撤单
                string str = string.Format(IniOperate.GetDisplaySetting(MouldHelper.CurrentMould, T2FuncPara.Entrust_Batch_Submit, enumBizType.CancelEntrust), selCount);
                if (MessageBoxResult.Yes != HsMessageBox.Show(Application.Current.MainWindow, str, EirtConfig.MsgInfo, MessageBoxButton.YesNo, MessageBoxImage.Asterisk, MessageBoxResult.Yes))
                    return;
            }
            // The list is copied so the background task iterates a fixed snapshot; a refresh that
            // replaces or changes LstApply meanwhile does not disturb the loop.
            List<CancelModel> items = new List<CancelModel>(LstApply);
            // Submissions run off the UI thread because SupplyToanswer blocks while waiting for
            // the user's retry answer; dialogs are marshalled back with Dispatcher.Invoke.
            Task.Factory.StartNew(()=>
            {
                  _blnOneOrBatch = true;
                  foreach (CancelModel item in items)
                    {
                        if (!item.IsCheck)
                            continue;
                        // Unchecked rows are skipped, and the loop stops at the first failed order
                        // the user chooses not to retry.
                        if (!SupplyToanswer(item))
                        {
                           break;
                        }
                    }
                  // When every submission succeeded, several selected orders show the configured
                  // success text, while a single one goes to ShowMessage.
                  if (_blnOneOrBatch)
                  {
                      if (selCount > 1)
                      {
                          Application.Current.Dispatcher.Invoke(new Action(() =>
                          {
                              HsMessageBox.Show(Application.Current.MainWindow, IniOperate.GetDisplaySetting(MouldHelper.CurrentMould, T2FuncPara.Answer_Success, enumBizType.CancelEntrust), EirtConfig.MsgInfo, MessageBoxButton.OK);
                          })); 
                      }
                      else
                      {
                          Application.Current.Dispatcher.Invoke(new Action(ShowMessage)); 
                      }
                  }
                    LoadingHelper.IsBusy=false;
                    // The reload happens only when the refresh setting is on; RefreshCurrent is
                    // called from this worker thread and its rows arrive through revicedData.
                    if (HangSettings.IsRefresh)
                        RefreshCurrent();
            });
        }
        /// <summary>
        /// Submits one revocation and returns whether the batch should continue. On failure it
        /// shows errorinfo and asks whether to retry: Yes calls itself again for the same item, so
        /// each retry nests one more call, and No returns false. Example: a failure, then Yes, then
        /// success sets _blnOneOrBatch back to true and returns true.
        /// </summary>
        private bool SupplyToanswer(CancelModel item)
        {
            bool t2BoleanFlag = false;
            // errorinfo is a field, so it holds the message from the most recent submission, which
            // the dialog below and ShowMessage read.
            t2BoleanFlag = T2Func.HangSubmitRevoke(item.TradeAccount, item.EntrustNo, out errorinfo);
            if (!t2BoleanFlag)
            {
                _blnOneOrBatch = false;
                // The dialog has to run on the UI thread; its answer is written into t2BoleanFlag,
                // which the lambda captures.
                Application.Current.Dispatcher.Invoke(new Action(() =>
                       {
                           string msg = IniOperate.GetDisplaySetting(MouldHelper.CurrentMould, T2FuncPara.Entrust_Submit_Failure, enumBizType.CancelEntrust);
                           if (MessageBoxResult.Yes == HsMessageBox.Show(Application.Current.MainWindow, msg + Environment.NewLine + errorinfo + Environment.NewLine + IniOperate.GetDisplaySetting(MouldHelper.CurrentMould, T2FuncPara.Supply_To_Answer_Or_Wait, enumBizType.CancelEntrust), EirtConfig.MsgInfo, MessageBoxButton.YesNo))
                           {
                               t2BoleanFlag = true;
                           }
                           else
                           {
                               t2BoleanFlag = false;
                           }
                           // autoReset is static and starts unsignalled; Set here releases the
                           // WaitOne below, so the worker reads the answer only after the dialog
                           // has closed.
                           autoReset.Set();
                       }));
                autoReset.WaitOne();
                if (t2BoleanFlag)
                {
                    _blnOneOrBatch = SupplyToanswer(item);
                }
                return _blnOneOrBatch;
            }
            else
            {
                return true;
            }
        }
        /// <summary>
        /// a carries the buy or sell flag; only rows whose EntrustBs equals it exactly are revoked,
        /// whether they are checked or not.
        /// </summary>
        private void h_CancelPropOrder(object a)
        {
            if (a == null || a.ToString() == string.Empty)
                return;
            if (LstApply == null || LstApply.Count < 1)
            {
                return;
            }
            int selCount = 0;
            string strBs = a.ToString();
            foreach (CancelModel item in LstApply)
            {
                if (item.EntrustBs == strBs)
                {
                    selCount++;
                }
            }
            // When no row matches, the tip is looked up in the display settings with the flag
            // itself as the key.
            if (selCount < 1)
            {
                string strTipAppend = IniOperate.GetDisplaySetting(MouldHelper.CurrentMould, strBs, enumBizType.CancelEntrust);
                HsMessageBox.Show(Application.Current.MainWindow, strTipAppend, EirtConfig.MsgInfo, MessageBoxButton.OK);
            }
            else
            {
                // The confirmation text depends on the flag; a value that is neither the sell
                // constant nor the buy constant leaves it empty.
                string strMsg = "";
                if (strBs == T2FuncCons.EntrustBs_Sell)
                    strMsg = T2FuncPara.Entrust_CancelProp_SaleNo;
                if (strBs == T2FuncCons.EntrustBs_Buy)
                    strMsg = T2FuncPara.Entrust_CancelProp_BuyNo;
              if (MessageBoxResult.Yes != HsMessageBox.Show(Application.Current.MainWindow, strMsg, EirtConfig.MsgInfo, MessageBoxButton.YesNo, MessageBoxImage.Asterisk, MessageBoxResult.Yes))
                    return;

                // The busy indicator is set before the task and cleared when it ends, and the list
                // is reloaded afterwards regardless of HangSettings.IsRefresh.
                LoadingHelper.IsBusy=true;
                List<CancelModel> items = new List<CancelModel>(LstApply);
                Task.Factory.StartNew(()=>
                {
                    _blnOneOrBatch = true;
                    foreach (CancelModel item in items)
                    {
                        if (item.EntrustBs != strBs)
                            continue;
                        if (!SupplyToanswer(item))
                        {
                            break;
                        }
                    }
                    if (_blnOneOrBatch)
                    {
                        Application.Current.Dispatcher.Invoke(new Action(()=>{
                          HsMessageBox.Show(Application.Current.MainWindow, IniOperate.GetDisplaySetting(MouldHelper.CurrentMould, T2FuncPara.Answer_Success, enumBizType.CancelEntrust), EirtConfig.MsgInfo, MessageBoxButton.OK);
                        
                        }));
                       
                    }
                    LoadingHelper.IsBusy=false;
                    RefreshCurrent();
                
                });
            }
        }
        /// <summary>
        /// Revokes every loaded row, ignoring IsCheck, after one confirmation; it uses the same
        /// snapshot, retry and success flow as the other cancel commands.
        /// </summary>
        private void h_CancelAllOrder(object a)
        {
            if (LstApply == null || LstApply.Count < 1)
            {
                return;
            }
            string msg = T2FuncPara.Entrust_CancelAll_No;
            if (MessageBoxResult.Yes != HsMessageBox.Show(Application.Current.MainWindow, msg, EirtConfig.MsgInfo, MessageBoxButton.YesNo, MessageBoxImage.Asterisk, MessageBoxResult.Yes))
                return;
            LoadingHelper.IsBusy=true;
            List<CancelModel> items = new List<CancelModel>(LstApply);

            Task.Factory.StartNew(()=>{

                _blnOneOrBatch = true;
               foreach (CancelModel item in items)
                {
                    if (!SupplyToanswer(item))
                    {
                        break;
                    }
                }
                if (_blnOneOrBatch)
                {
                    Application.Current.Dispatcher.Invoke(new Action(() =>
                    {
                       HsMessageBox.Show(Application.Current.MainWindow, IniOperate.GetDisplaySetting(MouldHelper.CurrentMould, T2FuncPara.Answer_Success, enumBizType.CancelEntrust), EirtConfig.MsgInfo, MessageBoxButton.OK);

                    }));

                }
                LoadingHelper.IsBusy=false;
                // Reloads unconditionally, unlike CancelOrder, which checks HangSettings.IsRefresh
                // first.
                RefreshCurrent();
            });
        }
        /// <summary>
        /// 弹出提示信息
        /// </summary>
        private void ShowMessage()
        {
            // The text joins the configured OrderSubmit_Error entry with errorinfo from the most
            // recent HangSubmitRevoke call.
            HsMessageBox.Show(Application.Current.MainWindow, IniOperate.GetDisplaySetting(MouldHelper.CurrentMould, T2FuncPara.OrderSubmit_Error, enumBizType.CancelEntrust) + Environment.NewLine + errorinfo, EirtConfig.MsgInfo, MessageBoxButton.OK);
        }
        #endregion
        #endregion

        #region IDoubleClick 成员
        /// <summary>
        /// Row picked by double-click. GetMsg and SendEntrust read it, so it has to be set before
        /// they run.
        /// </summary>
        CancelModel _selStock = null;
        public void MouseDoubleClick(object obj)
        {
            // Anything that is not a CancelModel leaves _selStock null and returns before
            // SendSingleEntrust is reached.
            _selStock = obj as CancelModel;
            if (_selStock == null)
                return;
            //双击用于撤单
            SingleTradeCore.SendSingleEntrust(this);

        }
        #endregion
        #region ISendEntrust 成员

        /// <summary>
        /// The same setting also decides whether CancelOrder prompts for a single checked row.
        /// </summary>
        public bool IsShowMsg()
        {
            return HangSettings.SumbitEntrustInfo;
        }

        public string GetMsg()
        {
            return GetConfirmMsg(_selStock);
        }

        /// <summary>
        /// Builds the confirmation template by joining configured parts with
        /// PriceHelper.LinkString, then fills positional placeholders with account, order number,
        /// code, name, price and amount in that order. Without a configured part list it returns an
        /// empty string.
        /// </summary>
        private string GetConfirmMsg(CancelModel item)
        {
            List<Tuple<String, String>> list = IniOperate.GetPagePartList(enumBizType.CancelEntrust, MouldHelper.CurrentMould);
            if (list == null)
                return string.Empty;
            string msg = PriceHelper.LinkString(IniOperate.GetContentStr(list, "HangTrade_CancelOrder_OpenSetting_Model"),
                                    IniOperate.GetContentStr(list, "HangTrade_CancelOrder_OpenSetting_OrderNo"),
                                    IniOperate.GetContentStr(list, T2FuncPara.OrderNo),
                                    IniOperate.GetContentStr(list, "HangTrade_CancelOrder_OpenSetting_CodeName"),
                                    IniOperate.GetContentStr(list, "HangTrade_CancelOrder_OpenSetting_Name"),
                                    IniOperate.GetContentStr(list, T2FuncPara.EntrustPrice),
                                    IniOperate.GetContentStr(list, T2FuncPara.EntrustAmount),
                                    IniOperate.GetContentStr(list, "HangTrade_CancelOrder_Opensetting_Ask"));
            // A template that refers to a placeholder beyond index 5 makes string.Format throw
            // FormatException.
            return string.Format(msg, item.TradeAccount, item.OrderNo, item.StockCode, item.StockName, item.OrderPrice, item.OrderAmount);
        }

        /// <summary>
        /// The outcome is kept in _sendResult, so GetResultStr, called after this, reports success
        /// or failure of this submission.
        /// </summary>
        public bool SendEntrust(out string result)
        {
            _sendResult =T2Func.HangSubmitRevoke(_selStock.TradeAccount, _selStock.EntrustNo, out result);
            return _sendResult;
        }

        public void SetBusy(bool isBusy)
        {
            // The busy state is shown through the same loading indicator the queries use.
            Visloading = isBusy ? Visibility.Visible : Visibility.Collapsed;
        }

        public bool IsShowResult()
        {
            return HangSettings.DisplayResult;
        }

        public string GetResultStr()
        {
            return _sendResult ? IniOperate.GetDisplaySetting(MouldHelper.CurrentMould, T2FuncPara.Entrust_Submit_Success, enumBizType.CancelEntrust) : IniOperate.GetDisplaySetting(MouldHelper.CurrentMould, T2FuncPara.Entrust_Submit_Failure, enumBizType.CancelEntrust);
        }

        public bool IsClearData()
        {
            return false;
        }

        public void ClearData()
        {
        }

        public bool IsRefresh()
        {
            return HangSettings.IsRefresh;
        }

        #endregion

    }
}
