/*
 * Backs an order-entry panel for spot trading. It holds the entry price and amount, the selected
 * stock and account, a list of latest trades, and a tab index that picks one of four query
 * sub-views. The sub-views are holdings, today's orders, assets and today's deals; their view
 * models are created lazily, and export and paging calls are routed to them by that index. Quote
 * snapshots arrive through UpdatePirce or UpdataTimeAndFive. Each new snapshot's cumulative volume
 * is compared with the previous one to build trade rows, and five-level bid/ask data is pushed to
 * a shared singleton. Balance queries are sent through T2Func.QueryInfo, and its callback fills
 * Fund and MaxAmount.
 */
using COM.Model;
using DB.Database;
using Eirt.Trade.HangCtrl;
using Eirt.Trade.Query.Model;
using Eirt.Trade.Query.ViewModel;
using EIRT.Controls.BizHelper;
using EIRT.Controls.ViewModel;
using Galriro.SpotSale.T2;
using HSUCF.WPF.Core;
using System;
using System.Collections.ObjectModel;
using System.Data;
using System.Windows;
using Eirt.SpotSale.ViewModelBase;
using COM.Interface;
using System.Linq;
using COM.XmlOperate;
using COM.TradeCore;
using H5SDK.Connection;
using HSUCF.Communication;
using Alnonex.Framework.H5Common;
using COM.T2;
using Alnonex.Framework.H5Service;

namespace EntrustAll.ViewModel
{
    public class HangEntrustViewModel : AsyncELRETOREntrustViewModel, ITradeFunc, IExport2FileWithName, IExport2File, ITradeViewModelSet, IUpdataUC, IExTradeFunc,IHandle<TransactionInfo>
    {
        /// <summary>
        /// The first snapshot replaces this list, later trades are inserted into it on the UI
        /// thread, and it is set to null when there is no stock.
        /// </summary>
        private ObservableCollection<TransactionInfo> lstTime;
        /// <summary>
        /// 最新成交记录
        /// </summary>
        public ObservableCollection<TransactionInfo> LstTime
        {
            get { return lstTime; }
            set 
            {
                lstTime = value;
                 OnPropertyChanged("LstTime");
            }
        }

        /// <summary>
        /// While true, enabling the flag and every accepted quote copy latestPrice into Price, and
        /// ClearData leaves Price alone.
        /// </summary>
        private bool isFollow = false;
        /// <summary>
        /// 是否自动跟随
        /// </summary>
        public bool IsFollow
        {
            get { return isFollow; }
            set
            {
                // Only a real change acts: turning the flag on copies latestPrice into Price at
                // once, and turning it off keeps whatever Price holds.
                if (isFollow!=value)
                {
                    isFollow = value;
                    UpdatePriceByAutoFollow(value);
                    OnPropertyChanged("IsFollow");
                }
            }
        }


        private bool lockCode = false;

        /// <summary>
        /// 是否锁定
        /// </summary>
        public bool LockCode
        {
            get { return lockCode; }
            set 
            {
                if (lockCode==value)
                {
                    return;
                }
                lockCode = value;
                OnPropertyChanged("LockCode");
            }
        }

        #region 屏蔽账户名

        private bool isNoName = false;

        /// <summary>
        /// 是否隐藏账户名
        /// </summary>
        public bool IsNoName
        {
            get { return isNoName; }
            set 
            {
                if (isNoName == value)
                {
                    return;
                }
                isNoName = value;
                OnPropertyChanged("IsNoName");
            }
        }
        #endregion -- End --


        /// <summary>
        /// The code maps the values as 0 holdings, 1 today's orders, 2 assets and 3 today's deals.
        /// Export2Excel, GetUseFor, CanExport, GetMore, HasMore and IsMoreGetting all switch on
        /// this field.
        /// </summary>
        int dgIndex = 0;
        /// <summary>
        /// 选择的调出窗口（持仓、资产、委托、成交）0,1,2,3
        /// </summary>
        public int DgIndex
        {
            get { return dgIndex; }
            set
            {

                // Assigning the current index again neither re-queries nor changes visibility;
                // only a new value refreshes the panels.
                if (dgIndex != value)
                {
                    
                        dgIndex = value;

                     OnDgIndexChange(value);
                    OnPropertyChanged("DgIndex");
                }
            }
        }

        /// <summary>
        /// 根据自动跟随的开关更新价格
        /// </summary>
        /// <param name="follow"></param>
        private void UpdatePriceByAutoFollow(bool follow)
        {
                // If no quote has arrived yet, latestPrice is still 0, so turning follow on then
                // sets Price to 0.
                if (follow)
                {
                    Price = latestPrice;
                }

                
                
        }



        #region 获取五档数据

        /// <summary>
        /// 委托界面切换，显示持仓、资产、委托、成交记录
        /// </summary>
        /// <param name="value"></param>
        protected void OnDgIndexChange(int value)
        {
            // vmHold is created only by the EntrustDg getter, so until that has run a tab change
            // just stores the index.
            if (this.vmHold == null)
            {
                return;
            }
            //预防出问题，先把所有的查询显示改为隐藏，然后根据要求再放开
            this.vmHold.VisAsset = Visibility.Hidden;
            this.vmHold.VisHold = Visibility.Hidden;
            this.vmOrder.VisOrder = Visibility.Hidden;
            this.vmDeal.VisDeal = Visibility.Hidden;
            // Exactly one panel is made visible and refreshed per known value. Any other value
            // falls through to default, which shows holdings without querying.
            switch (value)
            {
                case 0:
                    //查询持仓
                    this.vmHold.VisHold = Visibility.Visible;
                    this.vmHold.QueryHold();
                    break;

                case 1:
                    //查询委托
                    this.vmOrder.VisOrder = Visibility.Visible;
                    this.vmOrder.Refresh();
                    break;

                case 2:
                    //查询资产
                    this.vmHold.VisAsset = Visibility.Visible;
                    this.vmHold.RefreshAsset();
                    break;

                case 3:
                    //查询成交
                    this.vmDeal.VisDeal = Visibility.Visible;
                    this.vmDeal.Refresh();
                    break;

                default:
                    this.vmHold.VisHold = Visibility.Visible;
                    break;
            }
        }

        /// <summary>
        /// 更新买卖五档的数据
        /// 
        /// </summary>
        protected void SubHQ(bool refresh=false)
        {
            // Hands curStock to the shared HQForTradeHelper in three cases: it has no stock,
            // refresh is forced, or its product code differs from StockCode. Example: the helper
            // holds "600000", StockCode is "600000" and refresh is false, so nothing is reset and
            // repeated calls for the same code are cheap.
            if (HQForTradeHelper.Instance.CurStock == null)
            {
                HQForTradeHelper.Instance.SetCurrentStock(curStock, true);
            }
            else if (refresh || HQForTradeHelper.Instance.CurStock.ProdCode != this.StockCode)
            {
                //清空数据重新获取
                HQForTradeHelper.Instance.SetCurrentStock(curStock, true);
            }

        }

        /// <summary>
        /// 更新价格
        /// </summary>
        /// <param name="stock"></param>
        protected void UpdatePirce(SpotData stock,bool isFirst)
        {
            // A null stock goes to the else branch, which clears the trade list and latestPrice;
            // Price itself is not touched there.
            if (stock != null)
            {
                // A snapshot without a transaction list gets the latest 10 ticks fetched backward.
                // isFirst is then forced so the list is replaced instead of appended to.
                if (stock.Transactions == null)
                {
                    isFirst = true;
                    H5ServiceCaller.SetLatestTick(stock, SearchDirection.ENUM_BACKWARD, Database.QuoteStock.SharesPerHand, 10);
                }
                UpdatePriceAndTransaction(stock, isFirst);
                // The last trade price is used, falling back to the previous close when last is 0.
                // Example: last 0 and preClose 10.25 give latestPrice 10.25.
                latestPrice = stock.last == 0 ? stock.preClose : stock.last;
                if (isFollow)
                {
                    Price = latestPrice;
                }
            }
            else
            {
                LstTime = null;
                latestPrice = 0;
            }
        }
        #region 更新最新要购买时间及价格

        /// <summary>
        /// 最新成交记录        
        /// </summary>
        /// <param name="stock"></param>
        public void UpdataTimeAndFive(SpotData stock)
        {
            // Always treated as a first snapshot: the list is replaced and the volume baseline
            // restarts from this stock's vol.
            UpdatePriceAndTransaction(stock, true);
        }

        /// <summary>
        /// 上次查询得到的成交量，用于后续查询的计算
        /// </summary>
        decimal lastVol = 0;
        /// <summary>
        /// 求出最新买卖详细,买卖五档
        /// </summary>
        private void UpdatePriceAndTransaction(SpotData iStock, bool isFirst)
        {
            if (iStock == null)
            {
                return;

            }
            // Quotes for any code other than StockCode are dropped before the lock, so they touch
            // neither the trade list nor the five-level panel.
            if (iStock.ProdCode != this.StockCode)
            {
                //行情推送不是自己选中的股票，放弃处理
                return;
            }

           
            // lockListTime is static, so quote processing is serialized across every instance of
            // this class, not just this one.
            lock (lockListTime)
            {
                // Everything below reads the clone and hands the clone to the five-level panel;
                // only the baseline assignment reads iStock.
                SpotData stock = iStock.DeepClone();
                if (isFirst)
                {
                    LstTime = SnapShotCaches.Instance.copy(stock.Transactions);
                    lastVol = iStock.vol;
                }
                else
                {
                    decimal newVol =stock.vol;
                    // A row is made only when there is a baseline and volume has risen. Example:
                    // lastVol 12000 and vol 12500 give a row with BusinessAmount 500. Equal or
                    // lower volume produces no row.
                    if (lastVol != 0 && stock.vol > lastVol)
                    {
                        TransactionInfo entrustInfo = new TransactionInfo();
                        entrustInfo.BusinessAmount = stock.vol - lastVol;// 成交量                                
                        entrustInfo.BusinessTime = stock.dataTimeStamp;// 成交时间                               
                        entrustInfo.HqPrice = stock.last;
                        // SetFlag is given the last price, the best buy and sell entries of the
                        // five-level singleton, and bidInfos[0].Price, so each of these lists
                        // needs at least one element. Per the trailing comment, 0 means buy and 1
                        // means sell; any other result leaves BusinessDictStr unset.
                        entrustInfo.BusinessDirection = HQForTradeHelper.Instance.SetFlag(stock.last, FivePostionViewModel.GetInstance().BuyPostion[0].EntrustPx, FivePostionViewModel.GetInstance().SellPostion[0].EntrustPx, stock.bidInfos[0].Price);// 买(0)卖(1)方向

                        if (entrustInfo.BusinessDirection == 0)
                        {
                            entrustInfo.BusinessDictStr = SdkConnection.Instance.BS_Dic[0];
                        }
                        else if (entrustInfo.BusinessDirection == 1)
                        {
                            entrustInfo.BusinessDictStr = SdkConnection.Instance.BS_Dic[1];
                        }
                        entrustInfo.PriceChgFlag = 0;
                        // Compares with the newest row already in the list: a higher price gives
                        // 1, a lower one gives -1, and an equal price or an empty list keeps 0.
                        // Example: last row 10.20 and new 10.22 give 1.
                        if (LstTime != null && LstTime.Count > 0)
                        {
                            if (entrustInfo.HqPrice > LstTime.Last().HqPrice)
                            {
                                entrustInfo.PriceChgFlag = 1; //1表示上涨
                            }
                            else if (entrustInfo.HqPrice < LstTime.Last().HqPrice)
                            {
                                entrustInfo.PriceChgFlag = -1; //-1表示下跌
                            }
                            else
                                entrustInfo.PriceChgFlag = 0; //与最新成交价相等的价格不改变原类型值
                        }
                        //向主线程抛出任务，解决zorder影响问题
                        Application.Current.Dispatcher.BeginInvoke(new Action(() =>
                            {
                                HQForTradeHelper.Instance.InsertTransaction(entrustInfo, LstTime, 10);// 更新实时成交记录
                            }));

                    }
                    // The baseline advances even when no row was made, so a drop in volume becomes
                    // the new reference instead of blocking later rows.
                    lastVol = newVol;
                }  

                // Runs for every accepted snapshot, first or not, using the configured number of
                // levels.
                FivePostionViewModel.GetInstance().UpdataUI(stock, EirtConfig.FivePostionCount);
            }
            

        }





        #endregion


        /// <summary>
        /// Remembers the side of the last balance request, because OnBalanceReceived only receives
        /// the message and the table. A newer request overwrites it before an older reply arrives.
        /// </summary>
        private string entrustBS = "";

        /// <summary>
        /// 获取资金与可用总量
        /// </summary>
        protected void GetBalance(string code, string account, string entrustBS = "1")
        {
            this.entrustBS = entrustBS;

            // A true result means the request went out and OnBalanceReceived fills the values
            // later. A false result clears the stored command table and zeroes Fund and MaxAmount
            // immediately.
            if (T2Func.QueryInfo(account, QueryConstant.QUERY_METHOD_CODE_FUND, code, Price, new OnReceivedDataTableDelegate(OnBalanceReceived)))
            {

            }
            else
            {
                COM.T2.T2Helper.ChangeCMDDateTable(T2FuncCons.QueryInfo, null);
                Fund = 0;
                MaxAmount = 0;
            }
        }

        void OnBalanceReceived(IT2ESBMessage e, DataTable results)
        {
            // The raw result, even null, is stored through ChangeCMDDateTable before any parsing.
            COM.T2.T2Helper.ChangeCMDDateTable(T2FuncCons.QueryInfo, results);
            decimal result;
           
            result = 0;
            if (results != null && results.Rows.Count > 0)
            {
                if (results.Columns.Contains("enable_balance"))
                {
                    // Only the first row is read. Example: enable_balance 1234500 divided by 100
                    // gives Fund 12345.00.
                    result = Convert.ToDecimal(results.Rows[0]["enable_balance"]) / 100;
                }
                // Only the buy constant reads max_qty; any other side reads exchange_qty. When the
                // expected column is absent, MaxAmount keeps its previous value.
                if (entrustBS == QueryConstant.QUERY_METHOD_CODE_BUY)
                {
                    //买取得最大可买量             
                    if (results.Columns.Contains("max_qty"))
                    {
                        MaxAmount = Convert.ToInt32(results.Rows[0]["max_qty"]);
                    }
                }
                else
                {
                    //卖取得最大可卖量              
                    if (results.Columns.Contains("exchange_qty"))
                    {
                        MaxAmount = Convert.ToInt32(results.Rows[0]["exchange_qty"]);
                    }
                }
            }
                // Fund is always assigned, and it is 0 for a null or empty table or a missing
                // enable_balance column.
                Fund = result;
        }



        #region 市场变化方法
        /// <param name="value"></param>
        protected void OnMarketIdChange(string value)
        {
            // The old list is cleared before being replaced by the market's accounts. The first
            // account, or null when there are none, is then selected.
            if (this.LstAccount != null) this.LstAccount.Clear();
            this.LstAccount = GlobalData.GetMarketTradeAccount(value);
            TradeAccountModel account = null;
            //重新取得账户列表
            if (this.LstAccount == null || this.LstAccount.Count < 1)
            {
                account = null;

            }
            else
            {
                account = this.LstAccount[0];
            }
            // The selection is posted to the UI dispatcher, so SelectAccount changes only after
            // this method has returned.
            Application.Current.Dispatcher.BeginInvoke(new Action(() =>
                        {
                this.SelectAccount = account;
            }));
        }
        #endregion
        #endregion

        #region ITradeViewModel ------缺乏设计

        /// <summary>
        /// Empty virtual hooks; LoadPage and UnLoadPage do nothing unless a subclass overrides
        /// them.
        /// </summary>
        public virtual void LoadPage()
        {

        }
        /// <summary>
        /// 加载完成之后调用这个进行刷新新代码
        /// </summary>
        public virtual void Refresh()
        {
            // Delegates to the base class's RefreshCurrent.
            this.RefreshCurrent();
        }

        /// <summary>
        /// 切换不会立即卸载页面，先不实现
        /// </summary>
        public virtual void UnLoadPage()
        {

        }
        #endregion

        #region ITradeFunc接口

        /// <summary>
        /// 导出委托的信息
        /// </summary>
        /// <param name="file"></param>
        /// <param name="result"></param>
        /// <returns></returns>
        public virtual bool Export2Excel(string file, out string result)
        {
            // Tab 2 exports assets through the holdings view model. An unknown index exports
            // nothing, returns false and gives an empty result.
            switch (dgIndex)
            {
                case 0:
                    return vmHold.Export2Excel(file, out result); ;
                case 1:
                    return vmOrder.Export2Excel(file, out result);

                case 2:
                    return vmHold.ExportAsset2Excel(file, out result);

                case 3:
                    return vmDeal.Export2Excel(file, out result);

                default:
                    result = string.Empty;
                    return false;
            }
        }

        /// <summary>
        /// 获取文件名称
        /// </summary>
        /// <returns></returns>
        public virtual string GetUseFor()
        {
            // Returns the file-name text of the active tab, or an empty string for an unknown
            // index.
            string str;
            switch (dgIndex)
            {
                case 0:
                    str = vmHold.GetUseFor();
                    break;

                case 1:
                    str = vmOrder.GetUseFor();
                    break;

                case 2:
                    str = vmHold.GetUseAssetFor();
                    break;

                case 3:
                    str = vmDeal.GetUseFor();
                    break;

                default:
                    str = string.Empty;
                    break;

            }
            return str;
        }

        public virtual bool CanExport()
        {
            // A sub view model that was never created makes this return false instead of calling
            // into null.
            switch (dgIndex)
            {
                case 0:
                    if (vmHold == null)
                    {
                        return false;
                    }
                     return vmHold.CanExport();
                case 1:
                     if (vmOrder == null)
                    {
                        return false;
                    }
                     return vmOrder.CanExport();

                case 2:
                    if (vmHold == null)
                    {
                        return false;
                    }
                    return vmHold.CanExprotAsset();

                case 3:
                    if (vmDeal == null)
                    {
                        return false;
                    }
                    return vmDeal.CanExport();

                default:
                    return false;
            }
        }
        #endregion

        #region IExTradeFunc接口实现

        public void SetIsLatest(bool set)
        {
            this.IsLatest = set;
        }

        public void Update()
        {
            this.StockCode = Database.QuoteStock?.ProdCode;
        }

        /// <summary>
        /// Only the asset tab is reported as non-pageable; GetMore and HasMore likewise have no
        /// case for 2, so they do nothing or return false there.
        /// </summary>
        public virtual bool CanGetMore()
        {
            if (DgIndex == 2)
            {
                return false;
            }
            return true;
        }
        public void GetMore()
        {
            switch (dgIndex)
            {
                case 0:
                    if (this.vmHold != null)
                    {
                        this.vmHold.GetMore();
                    }
                    break;
                case 1:
                    if (this.vmOrder != null)
                    {
                        this.vmOrder.GetMore();
                    }
                    break;

                case 3:
                    if (this.vmDeal != null)
                    {
                        this.vmDeal.GetMore();
                    }
                    break;

                default:
                    break;
            }
        }

        public bool HasMore()
        {
             // Stays false when the tab's view model is null or the index has no paging case.
             bool hasMore = false;
            switch (dgIndex)
            {
                case 0:
                    if (this.vmHold != null)
                    {
                      hasMore= this.vmHold.HasMore();
                    }
                    break;
                case 1:
                    if (this.vmOrder != null)
                    {
                      hasMore= this.vmOrder.HasMore();
                    }
                    break;

                case 3:
                    if (this.vmDeal != null)
                    {
                        hasMore= this.vmDeal.HasMore();
                    }
                    break;

                default:
                    break;
            }
            return hasMore;
        }

        public bool IsMoreGetting()
        {
            // Tab 2 and unknown values report false.
            bool hasMore = false;
            switch (dgIndex)
            {
                case 0:
                    if (this.vmHold != null)
                    {
                        hasMore = this.vmHold.IsMoreGetting();
                    }
                    break;
                case 1:
                    if (this.vmOrder != null)
                    {
                        hasMore = this.vmOrder.IsMoreGetting();
                    }
                    break;

                case 2:
                  
                    break;

                case 3:
                    if (this.vmDeal != null)
                    {
                        hasMore = this.vmDeal.IsMoreGetting();
                    }
                    break;

                default:
                    break;
            }
            return hasMore;
        }

        #endregion



        #region 交易原始下单用的方法
        public override bool IsClearData()
        {
            // True when either clear setting is on; ClearData then applies each setting
            // independently.
            return (TradeSettings.IsClear || TradeSettings.IsClearAmount);
        }
        public override void ClearData()
        {
            if (TradeSettings.IsClear)
            {
                //清空价格和数量
                if (IsFollow)
                {
                    //跟随涨跌时，价格不清空
                }
                else
                {
                    // Price is reset only in the non-follow branch; the amount is handled
                    // separately below.
                    Price = 0;
                }
               
            }
            if (TradeSettings.IsClearAmount)
            {
                Amount = 0;
            }
          
        }
        /// <summary>
        /// 成交后是否刷新
        /// </summary>
        /// <returns></returns>
        public override bool IsRefresh()
        {
            return TradeSettings.IsRefresh;
        }
        /// <summary>
        /// 下单前，是否修改成弹出确认框
        /// </summary>
        /// <returns></returns>
        public override bool IsShowMsg()
        {
            return TradeSettings.SumbitEntrustInfo;
        }

        /// <summary>
        /// 提交后，显示的结果信息
        /// </summary>
        /// <returns></returns>
        public override string GetResultStr()
        {
            // isOK selects between the success and failure message keys, and the text is read from
            // the display settings at GlobalData.ConfigPath.
            return isOK ? IniOperate.GetDisplaySetting(GlobalData.ConfigPath, "EntrustOKMsg", enumBizType.Entrust) : IniOperate.GetDisplaySetting(GlobalData.ConfigPath, "EntrustFailMsg", enumBizType.Entrust);
        }

        /// <summary>
        /// 下单后，是否应该显示结果
        /// </summary>
        /// <returns></returns>
        public override bool IsShowResult()
        {
            return TradeSettings.DisplayResult;
        }

        /// <summary>
        /// 检测股票代码
        /// </summary>
        /// <param name="result"></param>
        /// <returns></returns>
        public override bool CheckCode(ref string result)
        {
            // The base check runs first. Even when it passes, the check fails with the
            // "AbsSelCode" resource text when no stock object is loaded.
            if (base.CheckCode(ref result))
            {
                if (curStock == null)
                {
                    result = IniOperate.GetContentStr(CNResource.LstTipBase, "AbsSelCode");
                    return false;
                }
                else
                {
                    return true;
                }

            }
            return false;
        }
        #endregion


        #region 实例化和属性

        public bool IsLatest
        {
            get { return isLatest; }
            set { isLatest = value; }
        }

        /// <summary>
        /// 最终决定需要查询的委托与资产
        /// </summary>
        public HangAssetAndHoldViewModel EntrustDg
        {
            // Creating vmHold here is also what lets OnDgIndexChange stop returning early.
            get
            {
                if (vmHold == null)
                {
                    this.vmHold = HangAssetAndHoldViewModel.GetHoldVm();
                }
                return vmHold;
            }
        }


        public TodayOrderViewModel VmOrder
        {
            get
            {
                if (vmOrder == null)
                {
                    this.vmOrder = TodayOrderViewModel.GetVm();
                }
                return vmOrder;
            }
        }

        public TodayDealViewModel VmDeal
        {
            get
            {
                if (vmDeal == null)
                {
                    this.vmDeal = TodayDealViewModel.GetVm();
                }
                return vmDeal;
            }
        }
        bool isLatest = true;
        protected bool isOK = false;
        /// <summary>
        /// Last trade price of the current quote, or its previous close when no trade is present,
        /// and 0 when there is no quote; IsFollow copies it into Price.
        /// </summary>
        protected decimal latestPrice = 0;
        protected Stock curStock = null;
        private HangAssetAndHoldViewModel vmHold = null;
        private TodayOrderViewModel vmOrder = null;
        private TodayDealViewModel vmDeal = null;
        /// <summary>
        /// Shared by every instance because it is static; guards trade-list and baseline updates in
        /// UpdatePriceAndTransaction.
        /// </summary>
        private static object lockListTime = new object();
        /// <summary>
        ///市场代码
        /// </summary>
        private string marketId;
        /// <summary>
        /// 市场代码
        /// </summary>
        public string MaketId
        {
            get { return marketId; }
            set
            {
                // Only a different market id reloads the account list; assigning the same id does
                // nothing.
                if (marketId != value)
                {
                    marketId = value;
                    OnMarketIdChange(value);
                }
            }
        }

        #endregion



        /// <summary>
        /// 为空时更新页面
        /// </summary>
        protected void ResetUIWhenCodeEmpty()
        {
            // curStock is nulled before SubHQ(true), so the quote helper is reset with a null
            // stock. The five-level panel is then cleared with a fixed count of 5 rather than the
            // configured count.
            latestPrice = 0;

            curStock = null;
            SubHQ(true);
            LstTime = null;
            FivePostionViewModel.GetInstance().UpdataUI(null, 5);

            StockName = string.Empty;
            MaxAmount = 0;
            //如果是跟随的话，清空价格
            if (IsFollow)
            {
               Price = 0;
            }
        }
        /// <summary>
        /// 从双击的持仓记录同步数据过来
        /// </summary>
        /// <param name="obj"></param>
        public void DgDoubleClick(object obj)
        {
            
            // Acts only when price linkage is enabled and the argument is a HoldModel; anything
            // else is ignored.
            if (obj == null)
            {
                return;
	        }
			

            if (TradeSettings.IsPriceLinkage)
            {
                HoldModel model= obj as HoldModel;
                if (null == model )
                {
                    return;
                 }
                if (LstAccount != null)
                {
                    // The account is matched by TradeAccount, and the selection is posted to the
                    // UI dispatcher, so it can land after StockCode and Price are set.
                    TradeAccountModel account = LstAccount.FirstOrDefault(a => a.TradeAccount == model.TradeAccount);
                    if (account != null)
                    {
                        Application.Current.Dispatcher.BeginInvoke(new Action(() =>
                            {
                                this.SelectAccount = account;
                            }));
                    }
                }
                StockCode = model.StockCode;
                // A "--" price sets Price to 0, and text that fails conversion is logged and also
                // gives 0.
                if (model.CurrentPrice == "--")
                {
                    Price = 0;
                }
                else
                {
                    try
                    {
                        Price = Convert.ToDecimal(model.CurrentPrice);
                    }
                    catch (Exception ex)
                    {
                        UcfContext.LogInfo(ex.Message);
                        Price = 0;
                    }
                }
               
            }
        }

        internal void ApplyEntrustParam(EntrustParaType entrustPara, decimal value)
        {
            switch (entrustPara)
            {
                case EntrustParaType.Number:
                    // The cast truncates toward zero, so 150.7 becomes an Amount of 150.
                    this.Amount = (int)value;
                    break;
                case EntrustParaType.Price:
                    this.Price = value;
                    break;
                default:
                    break;
            }
        }

        private UserCommand quickPriceCmd;
        public UserCommand QuickPriceCmd
        {
            get
            {
                if (this.quickPriceCmd == null)
                {
                    // Created once on first access. A null parameter is ignored; otherwise its
                    // string form is parsed as a decimal and written to Price.
                    this.quickPriceCmd = new UserCommand(new Action<object>(((a) =>
                        {
                            if (a != null)
                            {
                                this.Price = decimal.Parse(a.ToString());
                            }
                        })));
                }
                return this.quickPriceCmd;
            }
        }

        /// <summary>
        /// Compared against the source id that MsgHandle receives.
        /// </summary>
        private const string PriceChangeMsgHanleID = "PriceChangeMsgHanleID";

        void IHandle<TransactionInfo>.MsgHandle(TransactionInfo value, string srcHandleID)
        {
            if (srcHandleID == PriceChangeMsgHanleID)
            {
                if (value == null)
                    return;
            }
        }

        private void ReceiveTransactionInfo(TransactionInfo value)
        {

        }
    }
}
