/*
 * Manages a locally stored list of pre-set buy orders and sends them as entrusts through
 * T2Func.SubmitHangEntrust. The list is loaded from XML at construction and again in LoadPage.
 * SubmitLocal validates the current input and appends it, and the select and cancel commands
 * toggle or remove rows by their IsCheck flags. A batch send sets sendAll and sendCount, then
 * hands the view model to SingleTradeCore as ISendEntrust; GetMsg, SendEntrust and RefreshCurrent
 * read those fields, and SendEntrust rewrites IsCheck so RefreshCurrent can remove the rows that
 * went through. SubmitOne sends a single row on a background task.
 */
using App.HangTrade;
using COM.Interface;
using COM.Model;
using COM.Model.TradeModel;
using COM.TradeCore;
using COM.XmlOperate;
using Eirt.Trade.HangCtrl;
using Eirt.Trade.HangT2;
using EIRT.Controls.BizHelper;
using HSUCF.WPF.Controls;
using HSUCF.WPF.Core;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Threading.Tasks;
using System.Windows;

namespace Trading.PreBuy
{
    class PreBuyEntrustViewModel : SpotHangEntrustViewModel
    {
        #region field define
        /// <summary>
        /// Number of rows about to be sent, formatted into the confirmation text by GetMsg; set by
        /// SubmitAllPre or SubmitCheckedPre.
        /// </summary>
        private int sendCount;
        /// <summary>
        /// True when every row is sent, false for checked rows only; SendEntrust and RefreshCurrent
        /// both branch on it.
        /// </summary>
        private bool sendAll;
        /// <summary>
        /// Result of the last SendEntrust run: false as soon as any row fails.
        /// </summary>
        private bool sendSucceeded;
        private bool enableLocal;
        private ObservableCollection<HangPreBuyModel> lstPreBuy;
        private Visibility visBusy;
        private RelayCommand cmdSubmitLocal;
        private UserCommand selectCmd;
        private UserCommand cancelCmd;
        private RelayCommand<object> submitPreCmd;
        #endregion field define

        #region constructed method
        public PreBuyEntrustViewModel()
        {
            this.sendCount = 0;
            this.sendAll = true;
            this.sendSucceeded = false;
            this.enableLocal = true;
            this.visBusy = System.Windows.Visibility.Collapsed;
            this.cmdSubmitLocal = null;
            this.selectCmd = null;
            this.cancelCmd = null;
            this.submitPreCmd = null;
            // Passes this instance to GlobalData.RegesitorUpdateVm, then fills the field directly
            // from XML, so no property change is raised here; LoadPage reloads through the
            // LstPreBuy setter.
            GlobalData.RegesitorUpdateVm(this);
            this.lstPreBuy = SpotSaleXmlHelper.GetPreLst(PreSellFunc.Name);
        }
        #endregion constructed method

        internal void SubmitOne(HangPreBuyModel a)
        {
            this.SetBusy(true);
            //异步执行提交
            Task.Factory.StartNew(() => 
            {
                string result;
                int entrustNo;
                string entrustWay;
                // IsNoName selects the entrust-way code passed to SubmitHangEntrust; SendEntrust
                // uses the same mapping.
                entrustWay = a.IsNoName ? "1" : "0";
                bool isOk = T2Func.SubmitHangEntrust(a.TradeAccount, a.StockCode, a.OrderAmount, a.OrderPrice, "1", "0", entrustWay, "", "", out result, out entrustNo);
                //提交成功才从预设单中删除
                if (isOk)
                {
                    // The removal is posted to the dispatcher because this code runs on a
                    // background task, so the bound collection is changed on the UI thread; a
                    // failed row stays in the list.
                    Application.Current.Dispatcher.BeginInvoke(new Action(() => this.lstPreBuy.Remove(a)));
                }
                //显示提示
                if (TradeSettings.DisplayResult)
                {
                    string strTips;
                    if (isOk)
                    {
                        strTips = IniOperate.GetDisplaySetting(PreSellFunc.Name, PreSellTipKey.Success, enumBizType.T2);
                    }
                    else
                    {
                        strTips = IniOperate.GetDisplaySetting(PreSellFunc.Name, PreSellTipKey.Failure, enumBizType.T2);
                    }
                    // The message is the configured success or failure text followed by the result
                    // string returned by the submit call.
                    MsgHelper.ShowMsg(string.Format("{0},竞价委托[{1}]！", strTips, result));
                }
                // Runs after success or failure alike, so the input is cleared and the busy
                // indicator hidden in both cases.
                this.ClearData();
                this.SetBusy(false);
            });
        }

        #region override define 
        public override void SetBusy(bool a)
        {
            if (a)
            {
                this.VisBusy = Visibility.Visible;
            }
            else
            {
                this.VisBusy = Visibility.Collapsed;
            }
        }

        public override string GetMsg()
        {
            // Joins two configured texts with PriceHelper.LinkString and formats sendCount into
            // the result as argument {0}.
            string strMsgformat = PriceHelper.LinkString(IniOperate.GetDisplaySetting(PreSellFunc.Name, PreSellTipKey.SendCount, enumBizType.T2), IniOperate.GetDisplaySetting(PreSellFunc.Name, PreSellTipKey.SendConfirm, enumBizType.T2));
            return string.Format(strMsgformat, this.sendCount);
        }

        public override bool SendEntrust(out string strMsg)
        {
            // Starts optimistic; any failed row turns it false, and errMsg keeps only the message
            // of the last failure.
            this.sendSucceeded = true;
            string errMsg = string.Empty;
            string ret;
            int entrustNo;
            if (this.sendAll)
            {
                foreach (var item in this.lstPreBuy)
                {
                    string entrustWay = item.IsNoName ? "1" : "0" ;
                    this.isOK = T2Func.SubmitHangEntrust(item.TradeAccount, item.StockCode, item.OrderAmount, item.OrderPrice, "1", "0", entrustWay, "", "", out ret, out entrustNo);
                    // In send-all mode the check flag is overwritten with the outcome, so
                    // afterwards checked means sent, which RefreshCurrent relies on. Example:
                    // three rows, the second fails, flags become true/false/true and RemoveChecked
                    // leaves just the second row.
                    item.IsCheck = this.isOK;

                    if (!this.isOK)
                    {
                        errMsg = ret;
                        sendSucceeded = false;
                    }
                }
            }
            else
            {
                foreach (var item in this.lstPreBuy)
                {
                    // Unchecked rows are skipped and never sent.
                    if (item.IsCheck)
                    {
                        string entrustWay = item.IsNoName ? "1" : "0"; 
                        this.isOK = T2Func.SubmitHangEntrust(item.TradeAccount, item.StockCode, item.OrderAmount, item.OrderPrice, "1", "0", entrustWay, "", "", out ret, out entrustNo);
                        if (!this.isOK)
                        {
                            // A failed row is unchecked so the later RemoveChecked keeps it, while
                            // sent rows stay checked and are removed.
                            item.IsCheck = false;
                            errMsg = ret;
                            sendSucceeded = false;
                        }
                    }
                }
            }
            strMsg = errMsg;

            return sendSucceeded;
        }

        /// <summary>
        /// 发送完委托之后刷新，显示当前预设单列表
        /// </summary>
        public override void RefreshCurrent()
        {
            // Only a full send with no failure clears the list; every other case removes just the
            // checked rows, which after SendEntrust are the sent ones. Both changes are posted to
            // the UI dispatcher.
            if (this.sendAll && this.sendSucceeded)
            {
                //全部发送成功删除全部记录，否则只删除发送成功的（已选）记录
                System.Windows.Application.Current.Dispatcher.BeginInvoke(new Action(ClearPreBuy));
            }
            else
            {
                Application.Current.Dispatcher.BeginInvoke(new Action(RemoveChecked));
            }
        }

        public override void Refresh()
        {
            // SubHQ(false) is called first; the balance query then runs only when an account is
            // selected, using the current StockCode.
            this.SubHQ(false);
            if (this.SelectAccount != null)
            {
                this.GetBalance(this.StockCode, this.SelectAccount.TradeAccount, "S");
            }
        }

        /// <summary>
        /// 加载页面
        /// </summary>
        public override void LoadPage()
        {
            //从xml中读取预设单记录
            this.LstPreBuy = SpotSaleXmlHelper.GetPreLst(PreSellFunc.Name);
            // Replaces the list through the setter so bound views get a change notification, then
            // runs the base load.
            base.LoadPage();
        }

        /// <summary>
        /// 是否可用导出
        /// </summary>
        /// <returns></returns>
        public override bool CanExport()
        {
            // Export is offered only for a loaded, non-empty list.
            return (this.lstPreBuy != null) && (this.lstPreBuy.Count > 0);
        }

        public override string GetUseFor()
        {
            return "T2,";
        }

        /// <summary>
        /// 导出Excel到指定目录
        /// </summary>
        public override bool Export2Excel(string dir, out string ret)
        {
            // Delegates to ExcelHelper.GetExprotLst with the current list and target directory;
            // the error text comes back in ret.
            return ExcelHelper.GetExprotLst(990000, PreOrderGrid.Name, this.lstPreBuy, dir, out ret);
        }

        public override bool CanGetMore()
        {
            // Paging is never offered for this list.
            return false; 
        }
        #endregion override define

        #region Usine define
        /// <summary>
        /// 是否使用本地委托
        /// </summary>
        public bool EnableLocal
        {
            get { return this.enableLocal; }
            set
            {
                // Equal values return early, so no notification is raised for a no-op set.
                if (this.enableLocal == value)
                {
                    return;
                }

                this.enableLocal = value;
                base.OnPropertyChanged(enumFieldName.enableLocal);
            }
        }

        /// <summary>
        /// 本地预设委托
        /// </summary>
        public ObservableCollection<HangPreBuyModel> LstPreBuy
        {
            get { return this.lstPreBuy; }
            set
            {
                // Compares by reference: assigning the same collection does nothing, and changes
                // inside the collection are reported by the collection itself.
                if (this.lstPreBuy == value)
                {
                    return;
                }

                this.lstPreBuy = value;

                this.OnPropertyChanged(enumFieldName.LstPreBuy);
            }
        }

        /// <summary>
        /// 可见性
        /// </summary>
        public Visibility VisBusy
        {
            get { return this.visBusy; }
            set
            {
                if (this.visBusy == value)
                {
                    return;
                }

                this.visBusy = value;

                this.OnPropertyChanged(enumFieldName.VisBusy);
            }
        }

        #region 调用command
        public RelayCommand CmdSubmitLocal
        {
            get
            {
                // Each command is created on first read and cached, so bindings receive the same
                // instance.
                if (this.cmdSubmitLocal == null)
                {
                    this.cmdSubmitLocal = new RelayCommand(new Action(SubmitLocal));
                }
                return this.cmdSubmitLocal;
            }
        }

        public UserCommand SelectCmd
        {
            get
            {
                if (this.selectCmd == null)
                {
                    this.selectCmd = new UserCommand(new Action<object>(this.Select));
                }

                return this.selectCmd;
            }
        }

        public UserCommand CancelCmd
        {
            get
            {
                if (this.cancelCmd == null)
                {
                    this.cancelCmd = new UserCommand(new Action<object>(this.CancelOrder));
                }

                return this.cancelCmd;
            }
        }

        public RelayCommand<object> SubmitPreCmd
        {
            get
            {
                if (this.submitPreCmd == null)
                {
                    this.submitPreCmd = new RelayCommand<object>(new Action<object>(this.SubmitPre));
                }

                return this.submitPreCmd;
            }
        }
        #endregion
        #endregion Usine define

        #region 本地调用subMethod define

        private void SubmitLocal()
        {
            // Disables local entry while input is checked and saved; both the failure path and the
            // success path turn it back on.
            this.EnableLocal = false;
            string str = string.Empty;
            // On failure str holds the message shown to the user, and nothing is saved.
            bool b = CheckInputCore.CheckELRETORInput(this, this, ref str);
            if (!b)
            {
                HsMessageBox.Show(Application.Current.MainWindow, str, COM.Model.EirtConfig.MsgInfo, MessageBoxButton.OK);
                this.EnableLocal = true;
                return;
            }
            this.SaveCurrentAsPreBuy();
            HsMessageBox.Show(Application.Current.MainWindow, IniOperate.GetDisplaySetting(PreSellFunc.Name, PreSellTipKey.AddOk, enumBizType.T2), COM.Model.EirtConfig.MsgInfo, MessageBoxButton.OK);
            this.ClearData();
            this.EnableLocal = true;
        }

        private void SaveCurrentAsPreBuy()
        {
            // Copies the current input into a new pre-buy row; SelectAccount must be set, since
            // its TradeAccount is read here.
            HangPreBuyModel model = new HangPreBuyModel
            {
                StockCode = this.StockCode,
                StockName = this.StockName,
                OrderAmount = this.Amount,
                OrderPrice = this.Price,
                IsNoName = this.IsNoName,
                TradeAccount = this.SelectAccount.TradeAccount,
            };
            this.AddPreBuy(model);
        }

        /// <summary>
        /// 增加一笔预设委托
        /// </summary>
        /// <param name="model"></param>
        private void AddPreBuy(HangPreBuyModel model)
        {
            // Creates an empty collection when none was loaded, assigning the field directly.
            if (this.lstPreBuy == null)
            {
                this.lstPreBuy = new ObservableCollection<HangPreBuyModel>();
            }

            this.lstPreBuy.Add(model);
        }

        private void Select(object mode)
        {
            if (mode == null)
            {
                return;
            }

            if ((this.lstPreBuy == null) || (this.lstPreBuy.Count < 1))
            {
                return;
            }

            // Mode 1 checks every row, 0 unchecks every row and 10 inverts each flag; any other
            // number does nothing.
            switch (Convert.ToInt32(mode))
            {
                case 1:
                    this.SelectAll();
                    break;
                case 0:
                    this.ClearSelection();
                    break;
                case 10:
                    this.InvertSelection();
                    break;
            }
        }

        private void InvertSelection()
        {
            foreach (var item in this.lstPreBuy)
            {
                item.IsCheck = !item.IsCheck;
            }
        }

        private void ClearSelection()
        {
            foreach (var item in this.lstPreBuy)
            {
                item.IsCheck = false;
            }
        }

        private void SelectAll()
        {
            foreach (var item in this.lstPreBuy)
            {
                item.IsCheck = true;
            }
        }

        private void CancelOrder(object obj)
        {
            if ((this.lstPreBuy == null) || (this.lstPreBuy.Count < 1))
            {
                return;
            }

            // A null parameter removes only checked rows; any non-null parameter clears the whole
            // list.
            if (obj == null)
            {
                this.RemoveChecked();
                return;
            }

            this.RemoveAll();
        }

        private void RemoveChecked()
        {
            // After RemoveAt the next row shifts into index i, so i is stepped back to test it.
            // Example: rows A(checked), B(checked), C; A is removed at 0, i returns to 0, B is
            // removed, then C is tested and kept.
            for (int i = 0; i < this.lstPreBuy.Count; i++)
            {
                if (this.lstPreBuy[i].IsCheck)
                {
                    this.lstPreBuy.RemoveAt(i);
                    i--;
                }
            }
        }

        private void RemoveAll()
        {
            this.lstPreBuy.Clear();
        }

        private void SubmitPre(object obj)
        {
            if ((this.lstPreBuy == null) || (this.lstPreBuy.Count < 1))
            {
                return;
            }

            // Same convention as CancelOrder: null sends checked rows, any non-null value sends
            // all rows.
            if (obj == null)
            {
                this.SubmitCheckedPre();
                return;
            }

            this.SubmitAllPre();
        }

        private void SubmitAllPre()
        {
            // sendAll and sendCount are set before the view model is passed to SendSingleEntrust
            // as ISendEntrust, because GetMsg, SendEntrust and RefreshCurrent read them.
            this.sendAll = true;
            this.sendCount = this.lstPreBuy.Count;
            SingleTradeCore.SendSingleEntrust((ISendEntrust)this);
        }

        private void SubmitCheckedPre()
        {
            this.sendCount = 0;
            foreach (var item in this.lstPreBuy)
            {
                if (item.IsCheck)
                {
                    this.sendCount++;
                }
            }
            // With nothing checked no send starts, and sendAll keeps its previous value.
            if (this.sendCount < 1)
            {
                return;
            }
            this.sendAll = false;
            SingleTradeCore.SendSingleEntrust((ISendEntrust)this);
        }
        #endregion subMethod define
        #region dispatch define 

        /// <summary>
        /// Dispatcher target for RefreshCurrent after a fully successful send-all.
        /// </summary>
        private void ClearPreBuy() => this.lstPreBuy.Clear();

        #endregion
    }
}
