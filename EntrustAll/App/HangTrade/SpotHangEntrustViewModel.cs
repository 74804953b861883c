/*
 * View model for a listing ("hang") order form, built on HangEntrustViewModel. LoadTradeAccounts
 * asks T2Func for the goods accounts, and OnReceivedAccount fills the account and account-type
 * lists. A change of stock code triggers GetStockInfo, which sets the tick, the price limits and
 * the minimum quantity in ReceivedStockInfo. It also triggers GetMaxAmount and GetBalance, and a
 * change of price or account re-queries them. CheckAmount and CheckPrice validate the entry
 * against those values before SendEntrust submits it and GetMsg formats the confirmation text.
 * LoadPage subscribes to quote and price events that UnLoadPage removes, so the two calls must be
 * paired.
 */
using COM.Model;
using COM.T2;
using COM.XmlOperate;
using DB.Database;
using EntrustAll.ViewModel;
using EIRT.Controls.BizHelper;
using EIRT.Controls.Converter;
using EIRT.Controls.ViewModel;
using Galriro.SpotSale.T2;
using Eirt.Trade.HangCtrl;
using Alnonex.Framework.H5Common;
using HSUCF.Communication;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq.Expressions;
using System.Windows;

namespace App.HangTrade
{
    /// <summary>
    /// 挂牌委托
    /// </summary>
    class SpotHangEntrustViewModel : HangEntrustViewModel
    {

        /// <summary>
        /// Format template for the confirmation message, built once in the constructor; GetMsg
        /// fills it with five arguments and returns an empty string when the INI section was
        /// missing.
        /// </summary>
        private string entrustMsg;

        /// <summary>
        /// 最小成交数量
        /// </summary>
        private int MinQty;

        /// <summary>
        /// 交易账户列表
        /// </summary>
        public List<TradeAccountModel> TradeAccount
        {
            get
            {
                // Holds the subset of TradeAccountList whose UserCode is not "3";
                // OnReceivedAccount replaces it with a new list rather than editing it in place.
                return GetValue(() => TradeAccount);
            }
            set
            {
                SetValue(() => TradeAccount, value);
            }
        }



        #region 初始化

        /// <summary>
        /// 构造函数
        /// </summary>
        public SpotHangEntrustViewModel()
        {
            MinQty = 0;
            GlobalData.RegesitorUpdateVm(this);

            // The existing list is cleared and then replaced by a new list built from
            // GlobalData.LstTradeAccout, so later Add or Clear calls on LstAccount do not change
            // the global list, although the account objects are shared.
            if (LstAccount != null)
            {
                LstAccount.Clear();
            }
            LstAccount = new List<TradeAccountModel>(GlobalData.LstTradeAccout);

            var lst = IniOperate.GetPagePartList(enumBizType.PAGEHANGENTRUST, "委托信息");
            // The message template is assembled from the keyed parts of the page's INI section;
            // without that section entrustMsg stays empty.
            if (lst == null)
                entrustMsg = string.Empty;
            else
                entrustMsg = PriceHelper.LinkString(
                 IniOperate.GetContentStr(lst, "委托标题"),
                 IniOperate.GetContentStr(lst, "证券代码"),
                 IniOperate.GetContentStr(lst, "证券名称"),
                 IniOperate.GetContentStr(lst, "交易账户"),
                 IniOperate.GetContentStr(lst, "委托价格"),
                 IniOperate.GetContentStr(lst, "委托数量"),
               IniOperate.GetContentStr(lst, "委托成功"));
        }

        /// <summary>
        /// reset交易账户 
        /// </summary>
        public void LoadTradeAccounts()
        {


            // One empty list instance is assigned to both properties so the form shows no accounts
            // while the query runs; OnReceivedAccount later appends to TradeAccountList and gives
            // TradeAccount a new filtered list, so the two diverge.
            List<TradeAccountModel> lstAccount = new List<TradeAccountModel>();
            TradeAccountList = lstAccount;
            TradeAccount = lstAccount;

            List<AccountTypeModel> lstAccountType = new List<AccountTypeModel>();
            this.AccountTypeList = lstAccountType;
            // The account rows arrive through the OnReceivedAccount callback; the lists set above
            // stay empty until then.
            if (T2Func.GetGoodsAccount(this.StockCode, OnReceivedAccount))
            {

            }


        }

        /// <summary>
        /// Builds account models from the response, and runs its final filtering and selection even
        /// when Data is null or empty.
        /// </summary>
        private void OnReceivedAccount(IT2ESBMessage sender, DataTable Data)
        {
            if (Data != null && Data.Rows.Count > 0)
            {
                List<AccountTypeModel> lstAccountType = new List<AccountTypeModel>();
                foreach (DataRow row in Data.Rows)
                {
                    // Only rows whose FUND_ACCOUNT_TYPE is "5" go on to be turned into accounts;
                    // every other row is skipped.
                    if (row["FUND_ACCOUNT_TYPE"].ToString() != "5")
                        continue;
                    TradeAccountModel model;
                    // INVESTOR_TYPE "0" or "4" contributes account type "5", and "3" contributes
                    // type "3"; both the empty-list branch and the Find branch add each type at
                    // most once, whatever the number of rows.
                    if (row["INVESTOR_TYPE"].ToString() == "0" || row["INVESTOR_TYPE"].ToString() == "4")
                    {
                        if (lstAccountType.Count < 1)
                        {
                            AccountTypeModel aType = new AccountTypeModel() { TypeID = "5", TypeName = "挂牌账户" };
                            lstAccountType.Add(aType);
                        }
                        else
                            if (lstAccountType.Find(a => a.TypeID == "5") == null)
                            {
                                AccountTypeModel aType = new AccountTypeModel() { TypeID = "5", TypeName = "挂牌账户" };
                                lstAccountType.Add(aType);
                            }

                    }
                    if (row["INVESTOR_TYPE"].ToString() == "3")
                    {
                        if (lstAccountType.Count < 1)
                        {
                            AccountTypeModel aType = new AccountTypeModel() { TypeID = "3", TypeName = "现货账户" };
                            lstAccountType.Add(aType);
                        }
                        else
                            if (lstAccountType.Find(a => a.TypeID == "3") == null)
                            {
                                AccountTypeModel aType = new AccountTypeModel() { TypeID = "3", TypeName = "现货账户" };
                                lstAccountType.Add(aType);
                            }
                    }
                    model = new TradeAccountModel()
                    {
                        UserID = row["FUND_ACCOUNT_ID"].ToString(),
                        UserCode = row["FUND_ACCOUNT_TYPE"].ToString(),
                        TradeAccount = row["FUND_ACCOUNT"].ToString(),
                        Prop = row["FUND_ACCOUNT_PROP"].ToString(),
                        MarketID = row["STKEX_CODE"].ToString(),
                        SettlementAccount = row["BANK_ACCOUNT"].ToString(),
                    };
                    // The display text is the account number in brackets with a one-character
                    // prefix per account type; for example type "5" and account "A1" give "[挂A1]",
                    // and an unlisted type shows the bare number.
                    switch (row["FUND_ACCOUNT_TYPE"].ToString())
                    {
                        case "3":
                            model.ShowAccount = "[现" + row["FUND_ACCOUNT"].ToString() + "]";
                            break;
                        case "4":
                            model.ShowAccount = "[保" + row["FUND_ACCOUNT"].ToString() + "]";
                            break;
                        case "5":
                            model.ShowAccount = "[挂" + row["FUND_ACCOUNT"].ToString() + "]";
                            break;
                        case "6":
                            model.ShowAccount = "[融" + row["FUND_ACCOUNT"].ToString() + "]";
                            break;
                        case "7":
                            model.ShowAccount = "[授" + row["FUND_ACCOUNT"].ToString() + "]";
                            break;
                        default:
                            model.ShowAccount = row["FUND_ACCOUNT"].ToString();
                            break;
                    }

                    // Appends to the list that LoadTradeAccounts assigned, so that call must come
                    // first for the lists to start empty.
                    TradeAccountList.Add(model);

                }
                // Orders the account types with "5" first and "3" after it; for example collected
                // types [3, 5] become [5, 3]. With no types found, AccountTypeList keeps the empty
                // list from LoadTradeAccounts.
                if (lstAccountType.Count > 0)
                {
                    this.AccountTypeList = lstAccountType.FindAll(a => a.TypeID == "5");
                    foreach (AccountTypeModel atype in lstAccountType)
                    {
                        if (atype.TypeID == "3")
                        {
                            this.AccountTypeList.Add(atype);
                        }
                    }
                }
            }
            // TradeAccount is rebuilt from TradeAccountList without UserCode "3" entries, even
            // when the response held no rows.
            List<TradeAccountModel> lstAccount = new List<TradeAccountModel>();
            foreach (TradeAccountModel m in TradeAccountList)
            {
                if (m.UserCode != "3")
                    lstAccount.Add(m);
            }
            TradeAccount = lstAccount;
            // The first entry is selected only when there is at least one account, so an empty
            // result leaves the selection untouched.
            if (TradeAccountList.Count > 0)
            {
                SelectedIndex = 0;
                SelectIndex = 0;
            }

        }
        #endregion

        #region override
        /// <summary>
        /// Checks run in order: zero or negative amount, below MinQty, then above MaxAmount if that
        /// check is enabled. For example Amount 50 with MinQty 100 fails with both numbers in the
        /// message. MaxAmount is 0 after a failed query, so with the maximum check on any positive
        /// amount is then rejected.
        /// </summary>
        public override bool CheckAmount(ref string msg)
        {
            if (Amount <= 0)
            {
                msg = IniOperate.GetContentStr(CNResource.LstTipBase, "委托数量为0");
                return false;
            }
            if (Amount < MinQty)
            {
                msg = string.Format(IniOperate.GetContentStr(CNResource.LstTipBase, "小于单笔最低委托数量"), Amount, MinQty);
                return false;
            }
            if (TradeSettings.IsCheckMaxAmount)
            {
                if (Amount > MaxAmount)
                {
                    msg = string.Format(IniOperate.GetContentStr(CNResource.LstTipBase, "单笔最大委托数量"), MaxAmount);
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// The range check is inclusive; for example with DownPrice 9.5 and UpPrice 10.5, a price
        /// of 10.6 fails. If stock info failed, both limits are 0 and any positive price fails
        /// while IsCheckPrice is on. The buy-one check applies only inside the IsCheckPrice branch.
        /// </summary>
        public override bool CheckPrice(ref string msg)
        {
            if (Price <= 0)
            {
                msg = IniOperate.GetContentStr(CNResource.LstTipBase, "委托价格小于或等于0");
                return false;
            }

            if (TradeSettings.IsCheckPrice)
            {
                if (Price > UpPrice || Price < DownPrice)
                {
                    msg = string.Format(IniOperate.GetContentStr(CNResource.LstTipBase, "挂牌委托范围"), DownPrice, UpPrice);
                    return false;
                }
                if (GlobalData.IsTradeGetOnePrice)
                {
                    decimal buyOnePrice = FivePostionViewModel.GetInstance().GetBuyOnePrice();
                    if (Price < buyOnePrice)
                    {
                        msg = string.Format(IniOperate.GetContentStr(CNResource.LstTipBase, "挂牌最低委托价格"), buyOnePrice);
                        return false;
                    }
                }
            }
            return true;

        }

        /// <summary>
        /// SelectAccount must be set, since its TradeAccount is read directly. The entrust way is
        /// "0" when IsNoName is set and "1" otherwise. The result is stored in isOK as well as
        /// returned, and the error number is discarded.
        /// </summary>
        public override bool SendEntrust(out string msg)
        {
            string entrustWay = IsNoName ? "0" : "1";
            int eno;
            isOK = Eirt.Trade.HangT2.T2Func.SubmitHangEntrust(SelectAccount.TradeAccount, StockCode,
                Amount, Price, "1", "1", entrustWay,
                string.Empty, string.Empty, out msg, out eno);
            return isOK;
        }

        /// <summary>
        /// Argument order matches the template: code, name, account, price, amount; SelectAccount
        /// must not be null.
        /// </summary>
        public override string GetMsg()
        {
            return string.Format(entrustMsg, StockCode, StockName,
                SelectAccount.TradeAccount, Price, Amount);
        }
        #endregion

        #region IQuotationObserver
        /// <summary>
        /// The page market is refreshed only when IsLatest is false. In linked mode the current
        /// quote stock is pushed through OnQuoteStockChange; otherwise the five-level panel is
        /// cleared when no code is set.
        /// </summary>
        public override void LoadPage()
        {
            if (!IsLatest)
            {
                OnMarketIdChange(MaketId);
            }
            latestPrice = EIRT.Controls.BizHelper.HQForTradeHelper.Instance.GetLastPx();
            OnDgIndexChange(DgIndex);

            if (TradeSettings.IsLinkHq)
            {
                OnQuoteStockChange(DB.Database.Database.QuoteStock, null);
            }
            else
            {
                if (string.IsNullOrEmpty(StockCode))
                {
                    FivePostionViewModel.GetInstance().UpdataUI(null, 5);
                    FivePostionViewModel.GetInstance().InitFivePostion(true);
                }
                SubHQ(true);
            }
            // Runs after the code handling above, so a following price is set from the latest
            // price read at the start of this method.
            if (IsFollow)
            {
                Price = latestPrice;
            }

            if (SelectAccount != null)
            {
                GetBalance(StockCode, this.SelectAccount.TradeAccount, "1");
                GetMaxAmount(StockCode, this.SelectAccount.TradeAccount);
            }
            // Each LoadPage call adds another handler, so UnLoadPage must run before the page is
            // loaded again to avoid duplicate callbacks.
            DB.Database.Database.OnQuoteStockChangeEvent += OnQuoteStockChange;
            HQForTradeHelper.Instance.ReciveCurStock += UpdatePirce;

        }

        public override void UnLoadPage()
        {
            DB.Database.Database.OnQuoteStockChangeEvent -= OnQuoteStockChange;
            HQForTradeHelper.Instance.ReciveCurStock -= UpdatePirce;
        }
        /// <summary>
        /// Re-reads the market data, balance and maximum amount for the current code and account
        /// without changing the input.
        /// </summary>
        public override void RefreshCurrent()
        {
            SubHQ(false);
            OnDgIndexChange(DgIndex);
            if (SelectAccount != null)
            {
                GetBalance(StockCode, SelectAccount.TradeAccount, "1");
                GetMaxAmount(StockCode, SelectAccount.TradeAccount);
            }
        }

        #endregion

        /// <summary>
        /// The maximum-amount query sends the current Price, so each price change re-queries it
        /// when a code and account are set.
        /// </summary>
        protected override void OnPriceChange(decimal obj)
        {
            if (!string.IsNullOrEmpty(StockCode))
            {
                if (SelectAccount != null)
                {
                    GetMaxAmount(StockCode, SelectAccount.TradeAccount);
                }
            }
        }

        protected override void OnSelectAccountChange(TradeAccountModel obj)
        {

            if (obj != null)
            {
                GetMaxAmount(StockCode, obj.TradeAccount);
                GetBalance(StockCode, obj.TradeAccount, "1");
            }
        }

        /// <summary>
        /// The amount always resets to 0, and the price resets unless it follows the market. The
        /// queries below therefore see that reset price.
        /// </summary>
        protected override void OnStockCodeChange(string obj)
        {
            Amount = 0;
            if (!IsFollow)
            {
                Price = 0;
            }
            if (string.IsNullOrEmpty(obj))
            {
                ResetUIWhenCodeEmpty();
            }
            else
            {
                if (SelectAccount != null)
                {
                    GetMaxAmount(obj, SelectAccount.TradeAccount);
                    GetBalance(obj, this.SelectAccount.TradeAccount, "1");
                }
                GetStockInfo(obj);

                // The shared quote stock is reused when its ProdCode matches the new code;
                // otherwise the stock is looked up by code. The result is written back as the
                // shared quote stock.
                if (DB.Database.Database.QuoteStock == null)
                {
                    curStock = MarketHelper.GetStock(obj);
                }
                else
                {
                    curStock = DB.Database.Database.QuoteStock.ProdCode == obj ? DB.Database.Database.QuoteStock : MarketHelper.GetStock(obj);
                }
                DB.Database.Database.QuoteStock = curStock;


                SubHQ(true);
            }
        }

        /// <summary>
        /// 选择当前行情
        /// </summary>
        /// <param name="s"></param>
        /// <param name="e"></param>
        protected void OnQuoteStockChange(Stock s, EventArgs e)
        {
            // Quote selections are ignored unless the form is linked to quotes and the code is not
            // locked; a null stock clears the code, which goes on to reset the form through
            // OnStockCodeChange.
            if (!TradeSettings.IsLinkHq)
            {
                return;
            }
            if (LockCode)
            {
                return;
            }
            if (s == null)
            {
                StockCode = string.Empty;
            }
            else
            {
                StockCode = s.ProdCode;
            }
        }

        /// <summary>
        /// 查询最大委托量
        /// </summary>	
        /// <param name="stockCode"></param>
        /// <param name="accountCode"></param>
        private void GetMaxAmount(string stockCode, string accountCode)
        {
            // With no account nothing is sent and MaxAmount keeps its old value; if sending fails,
            // the cached result table is cleared and MaxAmount drops to 0.
            if (string.IsNullOrEmpty(accountCode))
            {
                return;
            }
            bool isSent = T2Func.GetMaxEntrust(accountCode, stockCode, Price, ReceivedMaxAmount, "查询最大委托量");
            if (!isSent)
            {
                T2Helper.ChangeCMDDateTable(T2FuncCons.GetMaxEntrust, null);
                MaxAmount = 0;
            }
        }

        /// <summary>
        /// Reads enable_sell_h from the first row only; an empty response or a missing column sets
        /// MaxAmount to 0.
        /// </summary>
        void ReceivedMaxAmount(IT2ESBMessage sender, DataTable Data)
        {
            int maxAmount = 0;
            T2Helper.ChangeCMDDateTable(T2FuncCons.GetMaxEntrust, Data);
            if (Data != null && Data.Rows.Count > 0)
            {
                if (Data.Columns.Contains("enable_sell_h"))
                {
                    maxAmount = Convert.ToInt32(Data.Rows[0]["enable_sell_h"]);
                }
            }
            MaxAmount = maxAmount;
        }

        /// <summary>
        /// When the request cannot be sent, the market is cleared, StepPrice falls back to 1, both
        /// limits and MinQty to 0. StockName is left as it was, unlike the empty-response case.
        /// </summary>
        private void GetStockInfo(string stockCode)
        {
            if (!T2Func.GetGoodsInfo(stockCode, ReceivedStockInfo))
            {
                MaketId = "";
                T2Helper.ChangeCMDDateTable(T2FuncCons.QueryCanApply, null);
                this.StepPrice = 1;
                this.UpPrice = 0;
                this.DownPrice = 0;
                MinQty = 0;
            }
        }


        /// <summary>
        /// The raw tick is divided by 1000 and the limits by 100, then rounded to six decimals
        /// through the F6 format. For example PRICE_TICK 10 gives 0.01 and LIMIT_PRICE_UP 1050
        /// gives 10.5. StepAmount comes from MIN_QTY and MinQty from ENTRUST_MIN_QTY.
        /// </summary>
        void ReceivedStockInfo(IT2ESBMessage sender, DataTable Data)
        {
            T2Helper.ChangeCMDDateTable(T2FuncCons.QueryCanApply, Data);
            if (Data == null || Data.Rows.Count < 1)
            {
                MaketId = "";
                this.StepPrice = 1;
                this.UpPrice = 0;
                this.DownPrice = 0;
                MinQty = 0;
                StockName = string.Empty;
                return;
            }
            DataRow row = Data.Rows[0];
            StockName = FormatterHelper.GetColStringValue(Data, row, "PROD_NAME");
            StepAmount = FormatterHelper.GetColIntValue(Data, row, "MIN_QTY", 1, true);
            MaketId = FormatterHelper.GetColStringValue(Data, row, "STKEX_CODE");
            this.StepPrice = Convert.ToDecimal(string.Format("{0:F6}", Convert.ToDecimal(row["PRICE_TICK"]) / 1000));
            FormatPrice = PriceHelper.GetDecimalFormat(this.StepPrice);
            this.UpPrice = Convert.ToDecimal(string.Format("{0:F6}", Convert.ToDecimal(row["LIMIT_PRICE_UP"]) / 100));
            this.DownPrice = Convert.ToDecimal(string.Format("{0:F6}", Convert.ToDecimal(row["LIMIT_PRICE_DOWN"]) / 100));
            MinQty = FormatterHelper.GetColIntValue(Data, row, "ENTRUST_MIN_QTY", 1, true);
        }

    }
}
