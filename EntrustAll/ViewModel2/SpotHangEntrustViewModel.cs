/*
 * Backs an entry page for hang entrusts on spot goods, and keeps the account list, goods
 * specification, quote snapshot and order form in step with the selected code. A code change
 * clears amount and price, requests the balance, the goods specification and the goods accounts,
 * resolves the shared `Database.QuoteStock` and resubscribes quotes. The T2 requests reply through
 * callbacks that fill `StockName`, `StepPrice`, `UpPrice`, `DownPrice`, `minAmount`, `MaxAmount`
 * and the account lists. Orders are checked against the price band, price step, minimum and
 * maximum amount before a confirmation built from `entrustMsgFormat` is shown and the order is
 * sent on a background task. `LoadPage` attaches the quote handlers and `UnLoadPage` detaches
 * them, so the two must be called in pairs.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using COM.TradeCore;
using COM.Model;
using System.Threading.Tasks;
using COM.T2;
using Eirt.Trade.HangCtrl;
using System.Windows;
using COM.XmlOperate;
using HSUCF.WPF.Controls;
using HSUCF.Communication;
using Galriro.SpotSale.T2;
using DB.Database;
using EIRT.Controls.BizHelper;
using EntrustAll.ViewModel;

namespace EntrustAll.ViewModel2
{
    /// <summary>
    /// Spot-goods form of the hang entrust page; validation, submission and quote wiring are
    /// layered on the base view model's properties and hooks.
    /// </summary>
    class SpotHangEntrustViewModel : HangEntrustViewModel
    {
        /// <summary>
        /// Compared with "1" to pick the sale header for the confirmation text, and passed
        /// unchanged to `GetBalance` and `SubmitHangEntrust`.
        /// </summary>
        public string EntrustDirection = "";
        /// <summary>
        /// Composite format string for the confirmation dialog, built in the constructor and
        /// rebuilt by `GetMsg`; it is empty when the page configuration list cannot be read.
        /// </summary>
        string entrustMsgFormat;

        /// <summary>
        /// Smallest allowed amount, filled from `quantity_minimum` in the goods reply and reset to
        /// 0 when there is no reply; at 0 the floor has no effect because amounts of 0 or less are
        /// already rejected.
        /// </summary>
        private int minAmount = 0;

        /// <summary>
        /// Accounts offered for selection: the loaded accounts except those whose `UserCode` is
        /// "1".
        /// </summary>
        public List<TradeAccountModel> TradeAccount
        {
            get { return GetValue<List<TradeAccountModel>>(() => TradeAccount); }
            set { SetValue(() => TradeAccount, value); }
        }

        /// <summary>
        /// Builds the initial confirmation format. `EntrustDirection` is set to "" just before the
        /// check, so the constructor always takes the buy header; `GetMsg` rebuilds the format with
        /// the direction current at that time.
        /// </summary>
        public SpotHangEntrustViewModel()
        {

            EntrustDirection = "";
            minAmount = 0;
            _quickAmountCmd = null;
            // The instance is registered with `GlobalData` before the configuration is read, so
            // the registration happens even when the method returns early.
            GlobalData.RegesitorUpdateVm(this);

            List<Tuple<string, string>> lstTemp = COM.XmlOperate.IniOperate.GetPagePartList(enumBizType.HangSetting, Eirt.Trade.HangCtrl.CNResource.page_confirm);
            if (lstTemp == null)
            {
                entrustMsgFormat = string.Empty;
                return;
            }
            if (EntrustDirection == "1")
            {
                entrustMsgFormat = PriceHelper.LinkString(new string[] { Eirt.Trade.HangCtrl.CNResource.Msg_Head_Sale,  IniOperate.GetContentStr(lstTemp, Eirt.Trade.HangCtrl.CNResource.Msg_Code),
                        IniOperate.GetContentStr(lstTemp,Eirt.Trade.HangCtrl.CNResource.Msg_Name),  IniOperate.GetContentStr(lstTemp,Eirt.Trade.HangCtrl.CNResource.Msg_Account),    IniOperate.GetContentStr(lstTemp,Eirt.Trade.HangCtrl.CNResource.Msg_Amount), IniOperate.GetContentStr(lstTemp,Eirt.Trade.HangCtrl.CNResource.Msg_Price),    IniOperate.GetContentStr(lstTemp, Eirt.Trade.HangCtrl.CNResource.Msg_AmountUnit)});
            }
            else
            {
                entrustMsgFormat = PriceHelper.LinkString(new string[] {Eirt.Trade.HangCtrl.CNResource.Msg_Head_Buy,IniOperate.GetContentStr(lstTemp, Eirt.Trade.HangCtrl.CNResource.Msg_Code),
                        IniOperate.GetContentStr(lstTemp,Eirt.Trade.HangCtrl.CNResource.Msg_Name),  IniOperate.GetContentStr(lstTemp,Eirt.Trade.HangCtrl.CNResource.Msg_Account),    IniOperate.GetContentStr(lstTemp,Eirt.Trade.HangCtrl.CNResource.Msg_Amount), IniOperate.GetContentStr(lstTemp,Eirt.Trade.HangCtrl.CNResource.Msg_Price),    IniOperate.GetContentStr(lstTemp, Eirt.Trade.HangCtrl.CNResource.Msg_AmountUnit)});
            }
        }


        /// <summary>
        /// 账户显示的前导空格
        /// </summary>
        string SetSpace(int count)
        {
            // Used to indent non-plain accounts in the display list by two spaces.
            return new string(' ', count);
        }

        /// <summary>
        /// Clears the account and account-type lists, then asks T2 for the goods accounts of
        /// `StockCode`. The lists are filled only inside the reply callback, so until that callback
        /// runs the page shows empty lists.
        /// </summary>
        public void LoadTradeAccounts()
        {

            List<TradeAccountModel> listTemp = new List<TradeAccountModel>();
            this.TradeAccountList = listTemp;
            this.TradeAccount = listTemp;

            List<AccountTypeModel> listType = new List<AccountTypeModel>();
            this.AccountTypeList = listType;

            // When the request cannot be sent, the method returns with the lists left empty.
            if (!Galriro.SpotSale.T2.T2Func.GetGoodsAccount(this.StockCode,
                (msg, dt) =>
                {
                    // An empty or missing reply skips the row loop but still rebuilds
                    // `TradeAccount` and the selection below from whatever `TradeAccountList`
                    // holds.
                    if (dt != null && dt.Rows.Count > 0)
                    {
                        List<AccountTypeModel> listTypeTemp = new List<AccountTypeModel>();
                        foreach (System.Data.DataRow row in dt.Rows)
                        {
                            // Only rows whose `exchange_type` is "0" are used; every other row is
                            // skipped before any list changes.
                            if (row["exchange_type"].ToString() != "0")
                            { continue; }
                            // SA and SZA rows both map to account type "0", and B rows to type
                            // "1". The `Find` check keeps each type ID at most once; for example,
                            // rows SA, B, SZA give the types ["0", "1"].
                            if (row["fund_account"].ToString() == T2FuncCons.enumGoodsType.SA.ToString() ||
                                row["fund_account"].ToString() == T2FuncCons.enumGoodsType.SZA.ToString())
                            {
                                if (listTypeTemp.Count < 1)
                                {
                                    listTypeTemp.Add(new AccountTypeModel() { TypeID = "0", TypeName = Eirt.Trade.HangCtrl.CNResource.Page_AccoutTypeA });
                                }
                                else
                                {
                                    AccountTypeModel type = listTypeTemp.Find(a => a.TypeID == "0");
                                    if (type == null)
                                        listTypeTemp.Add(new AccountTypeModel() { TypeID = "0", TypeName = Eirt.Trade.HangCtrl.CNResource.Page_AccoutTypeA });
                                }
                            }
                            if (row["fund_account"].ToString() == T2FuncCons.enumGoodsType.B.ToString())
                            {
                                if (listTypeTemp.Count < 1)
                                {
                                    listTypeTemp.Add(new AccountTypeModel() { TypeID = "1", TypeName = Eirt.Trade.HangCtrl.CNResource.Page_AccoutTypeB });
                                }
                                else
                                {
                                    AccountTypeModel type = listTypeTemp.Find(a => a.TypeID == "1");
                                    if (type == null)
                                        listTypeTemp.Add(new AccountTypeModel() { TypeID = "1", TypeName = Eirt.Trade.HangCtrl.CNResource.Page_AccoutTypeB });

                                }
                            }
                            // One display model is built for every row that passed the exchange
                            // filter, whatever its goods type.
                            TradeAccountModel model = new TradeAccountModel()
                            {
                                UserID = row["user_id"].ToString(),
                                UserCode = row["fund_account"].ToString(),
                                TradeAccount = row["stock_account"].ToString(),
                                Prop = row["stock_prop"].ToString(),
                                MarketID = row["market_no"].ToString(),
                                SettlementAccount = row["seat_no"].ToString()
                            };
                            // F, HA, ND and RZRQ accounts are shown indented by two spaces with
                            // the matching suffix appended to the stock account; SA and all other
                            // types show the bare stock account.
                            switch (row["fund_account"].ToString())
                            {
                                case T2FuncCons.enumGoodsType.F:
                                    model.ShowAccount = this.SetSpace(2) + row["stock_account"].ToString() + T2FuncCons.enumGoodsType.CN_F;
                                    break;
                                case T2FuncCons.enumGoodsType.HA:
                                    model.ShowAccount = this.SetSpace(2) + row["stock_account"].ToString() + T2FuncCons.enumGoodsType.CN_HA;
                                    break;
                                case T2FuncCons.enumGoodsType.ND:
                                    model.ShowAccount = this.SetSpace(2) + row["stock_account"].ToString() + T2FuncCons.enumGoodsType.CN_ND;
                                    break;
                                case T2FuncCons.enumGoodsType.RZRQ:
                                    model.ShowAccount = this.SetSpace(2) + row["stock_account"].ToString() + T2FuncCons.enumGoodsType.CN_RZRQ;
                                    break;
                                case T2FuncCons.enumGoodsType.SA:
                                    model.ShowAccount = row["stock_account"].ToString();
                                    break;
                                default:
                                    model.ShowAccount = row["stock_account"].ToString();
                                    break;
                            }
                            this.TradeAccountList.Add(model);
                        }
                        // Reorders the types so that type "0" comes before type "1", whatever
                        // order the rows arrived in.
                        if (listTypeTemp.Count > 0)
                        {
                            this.AccountTypeList = listTypeTemp.FindAll(a => a.TypeID == "0");
                            foreach (AccountTypeModel type in listTypeTemp)
                            {
                                if (type.TypeID == "1")
                                {
                                    this.AccountTypeList.Add(type);
                                }
                            }
                        }
                    }

                    // Builds the selectable list from `TradeAccountList`, leaving out accounts
                    // whose `UserCode` is "1".
                    List<TradeAccountModel> list = new List<TradeAccountModel>();
                    foreach (TradeAccountModel model in this.TradeAccountList)
                    {
                        if (model.UserCode != "1")
                        {
                            list.Add(model);
                        }
                    }

                    TradeAccount = list;

                    // The first entry is selected only when at least one account was loaded, so an
                    // empty reply leaves the previous selection index as it was.
                    if (this.TradeAccountList.Count > 0)
                    {
                        this.SelectedIndex = 0;
                        SelectIndex = 0;
                    }
                }))
            {
                return;
            }
        }



        /// <summary>
        /// Checks run in this order: the maximum (only when `IsCheckMaxAmount` is on), then amount
        /// 0 or less, then the minimum. The first failure sets `msg` and returns false. For
        /// example, Amount 5 with minAmount 10 fails with the amount_min text formatted with 5 and
        /// 10.
        /// </summary>
        public override bool CheckAmount(ref string msg)
        {
            // `MaxAmount` is 0 until a maximum-quantity reply arrives, so with this check on, any
            // positive amount fails until then.
            if (TradeSettings.IsCheckMaxAmount)
            {
                if (this.Amount > this.MaxAmount)
                {
                    msg = string.Format(IniOperate.GetContentStr(CNResource.LstTipBase, Eirt.Trade.HangCtrl.CNResource.max_amount), this.MaxAmount);
                    return false;
                }
            }
            if (this.Amount <= 0)
            {
                msg = IniOperate.GetContentStr(CNResource.LstTipBase, Eirt.Trade.HangCtrl.CNResource.amount_zero);
                return false;
            }

            // minAmount comes from the goods specification reply; when it is 0 this test never
            // fails, because non-positive amounts were rejected above.
            if (this.Amount < minAmount)
            {
                msg = string.Format(IniOperate.GetContentStr(CNResource.LstTipBase, Eirt.Trade.HangCtrl.CNResource.amount_min), this.Amount, minAmount);
                return false;
            }
            return true;
        }

        /// <summary>
        /// Created lazily by `QuickAmountCmd`; the constructor sets it to null so that the first
        /// read creates the command.
        /// </summary>
        UserCommand _quickAmountCmd;
        /// <summary>
        /// The command parameter is a divisor of the maximum amount. For example, MaxAmount 1000
        /// with parameter "4" sets Amount to 1000 / 4. A parameter of 0 is ignored, and a
        /// non-numeric one makes `Convert.ToInt32` throw.
        /// </summary>
        protected virtual void OnQuickAmountChanged(object p)
        {
            int maxAmountRadio = Convert.ToInt32(p.ToString());
            if (maxAmountRadio == 0)
            {
                return;
            }

            this.Amount = this.MaxAmount / maxAmountRadio;
        }


        /// <summary>
        /// Returns the same command instance on every read after the first.
        /// </summary>
        public UserCommand QuickAmountCmd
        {
            get
            {
                if (_quickAmountCmd == null)
                {
                    _quickAmountCmd = new UserCommand(OnQuickAmountChanged);
                }
                return _quickAmountCmd;
            }
        }

        /// <summary>
        /// Rejects a price of 0 or less in every case. When `IsCheckPrice` is on, it also rejects
        /// prices outside the DownPrice–UpPrice band, and, if `IsTradeGetOnePrice` is set, prices
        /// above the sell-one price of the five-position panel.
        /// </summary>
        public override bool CheckPrice(ref string msg)
        {
            if (this.Price <= 0.0m)
            {
                msg = IniOperate.GetContentStr(CNResource.LstTipBase, Eirt.Trade.HangCtrl.CNResource.price_zero);
                return false;
            }

            if (TradeSettings.IsCheckPrice)
            {
                if (this.Price > this.UpPrice || this.Price < this.DownPrice)
                {
                    msg = string.Format(IniOperate.GetContentStr(CNResource.LstTipBase, Eirt.Trade.HangCtrl.CNResource.price_interval), this.DownPrice, this.UpPrice);
                    return false;
                }

                // The sell-one price is read from the shared five-position view model at check
                // time, so it reflects whatever stock that panel currently shows.
                if (GlobalData.IsTradeGetOnePrice)
                {
                    decimal SellOnePrice = EIRT.Controls.ViewModel.FivePostionViewModel.GetInstance().GetSellOnePrice();
                    if (Price > SellOnePrice)
                    {
                        msg = String.Format(IniOperate.GetContentStr(CNResource.LstTipBase, Eirt.Trade.HangCtrl.CNResource.price_higher_sellprice), SellOnePrice);
                        return false;
                    }
                }
            }
            return true;

        }

        /// <summary>
        /// 发送委托
        /// </summary>
        /// <returns></returns>
        public override bool SendEntrust(out string msg)
        {
            // `IsNoName` selects entrust way "0"; otherwise "1" is sent.
            string entrustWay = IsNoName ? "0" : "1";
            int id = 0;
            this.isOK = Eirt.Trade.HangT2.T2Func.SubmitHangEntrust(this.SelectAccount.TradeAccount, this.StockCode, this.Amount, this.Price,
                this.EntrustDirection, "1", entrustWay, string.Empty, string.Empty, out msg, out id);
            // The quote is refreshed after every attempt, successful or not; `RefreshQuote` needs
            // `curStock` and `Database.QuoteStock` to be set.
            RefreshQuote();
            return this.isOK;
        }


        /// <summary>
        /// 下单
        /// </summary>
        /// <param name="p"></param>
        void OnSubmitOrder(object p)
        {
            // Validation stops at the first failure and shows one message: code, resolved stock,
            // selected account, account check, price, then amount. Price and amount failures also
            // move focus to the failing field.
            if (StockCode == string.Empty)
            {
                string msg1 = IniOperate.GetDisplaySetting(Eirt.Trade.HangCtrl.CNResource.Page, Eirt.Trade.HangCtrl.CNResource.select_goods, enumBizType.TradeSetting);
                HsMessageBox.Show(Application.Current.MainWindow, msg1, EirtConfig.MsgInfo, MessageBoxButton.OK);
                return;
            }

            if (this.curStock == null)
            {
                string msg1 = IniOperate.GetDisplaySetting(Eirt.Trade.HangCtrl.CNResource.Page, Eirt.Trade.HangCtrl.CNResource.stock_no_exit, enumBizType.TradeSetting);
                HsMessageBox.Show(Application.Current.MainWindow, msg1, EirtConfig.MsgInfo, MessageBoxButton.OK);
                return;
            }

            if (this.SelectAccount == null)
            {
                string msg1 = IniOperate.GetDisplaySetting(Eirt.Trade.HangCtrl.CNResource.Page, Eirt.Trade.HangCtrl.CNResource.select_account, enumBizType.TradeSetting);
                HsMessageBox.Show(Application.Current.MainWindow, msg1, EirtConfig.MsgInfo, MessageBoxButton.OK);
                return;
            }

            // A true result from `TradeAccountCheck` blocks the order with the xieyi_entrust_valid
            // message.
            if (T2Operate.TradeAccountCheck(this.SelectAccount, this.StockCode))
            {
                string msg1 = IniOperate.GetDisplaySetting(Eirt.Trade.HangCtrl.CNResource.Page, Eirt.Trade.HangCtrl.CNResource.xieyi_entrust_valid, enumBizType.TradeSetting);
                HsMessageBox.Show(Application.Current.MainWindow, msg1, EirtConfig.MsgInfo, MessageBoxButton.OK);
                return;
            }

            //价格检查
            if (Price <= 0.0m)
            {
                string text = IniOperate.GetDisplaySetting(Eirt.Trade.HangCtrl.CNResource.Page, Eirt.Trade.HangCtrl.CNResource.price_zero, enumBizType.TradeSetting);
                HsMessageBox.Show(Application.Current.MainWindow, text, EirtConfig.MsgInfo, MessageBoxButton.OK);
                SetPriceFocus();
                return;
            }

            // With price checking on, the band is tested first and the price step second. For
            // example, DownPrice 9.00, UpPrice 11.00 and StepPrice 0.05 reject 10.03, because
            // 10.03 % 0.05 leaves 0.03.
            if (TradeSettings.IsCheckPrice)
            {
                if (DownPrice > Price || UpPrice < Price)
                {
                    string text = IniOperate.GetDisplaySetting(Eirt.Trade.HangCtrl.CNResource.Page, Eirt.Trade.HangCtrl.CNResource.price_interval, enumBizType.TradeSetting);
                    string msgTemp = string.Format(text, DownPrice, UpPrice);
                    HsMessageBox.Show(Application.Current.MainWindow, msgTemp, EirtConfig.MsgInfo, MessageBoxButton.OK);
                    SetPriceFocus();
                    return;
                }
                else if (TradeSettings.IsCheckPrice && Price % StepPrice != 0.0m)
                {
                    // Reached only when the price lies inside the band but is not a whole multiple
                    // of `StepPrice`; the message is formatted with the price and the step.
                    HsMessageBox.Show(Application.Current.MainWindow, string.Format(
                        IniOperate.GetContentStr(CNResource.LstTipBase, Eirt.Trade.HangCtrl.CNResource.price_step), Price, StepPrice), EirtConfig.MsgInfo, MessageBoxButton.OK);
                    SetPriceFocus();
                    return;
                }
            }

            //数量检查
            if (this.Amount <= 0)
            {
                string text = IniOperate.GetDisplaySetting(Eirt.Trade.HangCtrl.CNResource.Page, Eirt.Trade.HangCtrl.CNResource.amount_zero, enumBizType.TradeSetting);
                HsMessageBox.Show(Application.Current.MainWindow, text, EirtConfig.MsgInfo, MessageBoxButton.OK);
                SetAmountFocus();
                return;
            }
            if (this.Amount < minAmount)
            {
                string text = IniOperate.GetDisplaySetting(Eirt.Trade.HangCtrl.CNResource.Page, Eirt.Trade.HangCtrl.CNResource.amount_min, enumBizType.TradeSetting);
                HsMessageBox.Show(Application.Current.MainWindow, string.Format(text, this.Amount, minAmount), EirtConfig.MsgInfo, MessageBoxButton.OK);
                SetAmountFocus();
                return;
            }
            // Arguments are passed in the order code, name, account, price, amount; the text is
            // built even when no confirmation is asked for.
            string text1 = string.Format(entrustMsgFormat, this.StockCode, this.StockName, this.SelectAccount.TradeAccount, this.Price, this.Amount);
            // With `SumbitEntrustInfo` on, any answer other than Yes cancels the order; Yes is the
            // default button.
            if (TradeSettings.SumbitEntrustInfo)
            {
                if (MessageBoxResult.Yes != HsMessageBox.Show(Application.Current.MainWindow, text1,
                    EirtConfig.MsgInfo, MessageBoxButton.YesNo, System.Windows.MessageBoxImage.Asterisk, MessageBoxResult.Yes))
                {
                    return;
                }
            }

            // The busy indicator stays on until the continuation below clears it, on success and
            // on failure alike.
            LoadingHelper.IsBusy = true;


            string msg11 = string.Empty;

            bool isOK = false;
            // The submit call runs on a background task and writes its result into the captured
            // `isOK` and `msg11`, which the continuation reads after the task ends.
            Task.Factory.StartNew(() =>
            {
                isOK = Galriro.SpotSale.T2.T2Func.SubmitEntrust(this.SelectAccount.TradeAccount
                   , this.StockCode, this.Amount, this.Price, "0", T2FuncCons.HangType, T2FuncCons.HangType, out msg11);

            }).ContinueWith((t) =>
            {
                // The continuation does not ask for the UI scheduler, so the result dialog below
                // is marshalled through the dispatcher.
                LoadingHelper.IsBusy = false;
                string text = isOK ? IniOperate.GetDisplaySetting(Eirt.Trade.HangCtrl.CNResource.page_confirm, Eirt.Trade.HangCtrl.CNResource.submit_ok, enumBizType.TradeSetting) : IniOperate.GetDisplaySetting(Eirt.Trade.HangCtrl.CNResource.page_confirm, Eirt.Trade.HangCtrl.CNResource.submit_err, enumBizType.TradeSetting);

                // With `DisplayResult` on, the success or error text is shown with the server
                // message on the next line.
                if (TradeSettings.DisplayResult)
                {
                    //直接在UI线程显示信息框
                    Application.Current.Dispatcher.Invoke(
                        new Action(() =>
                        {
                            HsMessageBox.Show(Application.Current.MainWindow, text + System.Environment.NewLine + msg11, EirtConfig.MsgInfo, MessageBoxButton.OK);
                        }));
                }
                // The price is cleared only when `IsClear` is on and the page is not following the
                // latest price; the amount is cleared separately under `IsClearAmount`.
                if (TradeSettings.IsClear)
                {
                    if (!IsFollow)
                    {
                        this.Price = 0.0m;
                    }
                }

                if (TradeSettings.IsClearAmount)
                {
                    this.Amount = 0;
                }

                if (TradeSettings.IsRefresh)
                {
                    Refresh();
                }
            });


        }

        /// <summary>
        /// 现价订阅
        /// </summary>
        /// <param name="stock"></param>
        /// <param name="p"></param>
        protected void OnQuoteStockChanged(Stock stock, EventArgs p)
        {
            // Quote-card changes are ignored unless linking is on and the code is not locked. A
            // null stock clears the code; otherwise the code is taken from the stock's ProdCode.
            if (!TradeSettings.IsLinkHq)
            {
                return;
            }
            if (LockCode)
            {
                return;
            }
            if (stock == null)
            {
                this.StockCode = string.Empty;
                return;
            }
            this.StockCode = stock.ProdCode;
        }

        /// <summary>
        /// Rebuilds `entrustMsgFormat` from the page configuration using the current
        /// `EntrustDirection`, then formats it with code, name, account, price and amount.
        /// `SelectAccount` must be non-null.
        /// </summary>
        public override string GetMsg()
        {
            List<Tuple<string, string>> lstTemp = COM.XmlOperate.IniOperate.GetPagePartList(enumBizType.HangSetting, Eirt.Trade.HangCtrl.CNResource.page_confirm);
            // With no configuration list the format becomes empty, and `string.Format` then
            // returns an empty string.
            if (lstTemp == null)
            {
                entrustMsgFormat = string.Empty;

            }
            else
            {
                if (EntrustDirection == "1")
                {
                    entrustMsgFormat = PriceHelper.LinkString(new string[] { Eirt.Trade.HangCtrl.CNResource.Msg_Head_Sale,  IniOperate.GetContentStr(lstTemp, Eirt.Trade.HangCtrl.CNResource.Msg_Code),
                        IniOperate.GetContentStr(lstTemp,Eirt.Trade.HangCtrl.CNResource.Msg_Name),  IniOperate.GetContentStr(lstTemp,Eirt.Trade.HangCtrl.CNResource.Msg_Account),    IniOperate.GetContentStr(lstTemp,Eirt.Trade.HangCtrl.CNResource.Msg_Amount), IniOperate.GetContentStr(lstTemp,Eirt.Trade.HangCtrl.CNResource.Msg_Price),    IniOperate.GetContentStr(lstTemp, Eirt.Trade.HangCtrl.CNResource.Msg_AmountUnit)});
                }
                else
                {
                    entrustMsgFormat = PriceHelper.LinkString(new string[] {Eirt.Trade.HangCtrl.CNResource.Msg_Head_Buy,IniOperate.GetContentStr(lstTemp, Eirt.Trade.HangCtrl.CNResource.Msg_Code),
                        IniOperate.GetContentStr(lstTemp,Eirt.Trade.HangCtrl.CNResource.Msg_Name),  IniOperate.GetContentStr(lstTemp,Eirt.Trade.HangCtrl.CNResource.Msg_Account),    IniOperate.GetContentStr(lstTemp,Eirt.Trade.HangCtrl.CNResource.Msg_Amount), IniOperate.GetContentStr(lstTemp,Eirt.Trade.HangCtrl.CNResource.Msg_Price),    IniOperate.GetContentStr(lstTemp, Eirt.Trade.HangCtrl.CNResource.Msg_AmountUnit)});
                }
            }


            return string.Format(entrustMsgFormat, this.StockCode, this.StockName, this.SelectAccount.TradeAccount, this.Price, this.Amount);

        }

        /// <summary>
        /// Prepares the page each time it is shown. The market-ID hook runs only once until
        /// `IsLatest` is reset. After that it seeds the price snapshot from the quote card's stock
        /// and, depending on `IsLinkHq`, either follows that stock or keeps the current code.
        /// </summary>
        public override void LoadPage()
        {
            //更改市场ID
            if (!IsLatest)
            {
                OnMarketIdChange(MaketId);
                IsLatest = true;
            }


            latestPrice = HQForTradeHelper.Instance.GetLastPx();
            // Each handler is removed before it is added, so repeated `LoadPage` calls leave one
            // subscription per event.
            HQForTradeHelper.Instance.ReciveCurStock -= UpdatePirce;
            HQForTradeHelper.Instance.ReciveCurStock += UpdatePirce;
            // When `Database.QuoteStock` is null, nothing runs past the subscriptions and the
            // stored latest price.
            Database.OnQuoteStockChangeEvent -= OnQuoteStockChanged;
            Database.OnQuoteStockChangeEvent += OnQuoteStockChanged;

            if (Database.QuoteStock != null)
            {

                if (Database.QuoteStock.HqTypeCode != "")
                {

                    // The part of `HqTypeCode` before the first '.' is the key used to look up the
                    // market number for the snapshot request.
                    string mic = Database.QuoteStock.HqTypeCode.Split('.').First();

                    // 获取商品现价快照
                    int stkMarket = Alnonex.Framework.H5Common.H5CommonData.MicMarketNoDic[mic];
                    // The snapshot for the quote card's product is pushed into the price fields
                    // straight away, before any subscription delivers data.
                    var spotData = Alnonex.Framework.H5Service.H5ServiceCaller.GetSpotQuoteOne(Database.QuoteStock.ProdCode, stkMarket);

                    this.UpdatePirce(spotData, true);

                }

                OnDgIndexChange(DgIndex);

                // With linking on, the card's stock becomes the page's code and
                // `OnStockCodeChange` is run for it explicitly. Without linking, the current code
                // is resubscribed and the five-position panel is refreshed; the panel is
                // reinitialised when no code is set.
                if (TradeSettings.IsLinkHq)
                {
                    OnQuoteStockChanged(Database.QuoteStock, null);

                    this.OnStockCodeChange(Database.QuoteStock.ProdCode);

                }
                else
                {
                    SubHQ(true);

                    EIRT.Controls.ViewModel.FivePostionViewModel.GetInstance().UpdataUI(null, 5);
                    if (string.IsNullOrEmpty(StockCode))
                    {
                        EIRT.Controls.ViewModel.FivePostionViewModel.GetInstance().InitFivePostion(false);
                    }
                }

                // In follow mode the price is set to the latest price read at the start of this
                // method.
                if (IsFollow)
                {
                    this.Price = latestPrice;
                }

                if (this.SelectAccount != null)
                {
                    this.GetBalance(this.StockCode, this.SelectAccount.TradeAccount, EntrustDirection);
                }

            }
        }

        /// <summary>
        /// Detaches the two handlers that `LoadPage` attached.
        /// </summary>
        public override void UnLoadPage()
        {
            Database.OnQuoteStockChangeEvent -= OnQuoteStockChanged;
            HQForTradeHelper.Instance.ReciveCurStock -= UpdatePirce;
        }

        /// <summary>
        /// Resubscribes quotes for the current code, reapplies `DgIndex` and requests the balance
        /// again when an account is selected.
        /// </summary>
        public override void RefreshCurrent()
        {
            SubHQ(true);
            OnDgIndexChange(DgIndex);

            if (this.SelectAccount != null)
            {
                this.GetBalance(this.StockCode, this.SelectAccount.TradeAccount, EntrustDirection);
            }
        }

        /// <summary>
        /// 刷新现价快照
        /// </summary>
        public void RefreshQuote()
        {
            // The market is taken from `curStock`, while the lot size comes from
            // `Database.QuoteStock`; both must be non-null.
            var mic = curStock.HqTypeCode.Split('.').First();
            int stkMarket = Alnonex.Framework.H5Common.H5CommonData.MicMarketNoDic[mic];
            var spotData = Alnonex.Framework.H5Service.H5ServiceCaller.GetSpotQuoteOne(StockCode, stkMarket);
            // Pulls up to 10 ticks in the forward direction into the snapshot before it updates
            // the price fields and the time-and-sales and five-position view.
            Alnonex.Framework.H5Service.H5ServiceCaller.SetLatestTick(spotData, Alnonex.Framework.H5Common.SearchDirection.ENUM_FORWARD, Database.QuoteStock.SharesPerHand, 10);

            this.UpdatePirce(spotData, true);

            UpdataTimeAndFive(spotData);
        }

        #region 根据不同类型属性变化，再获取当前账户能买多少
        /// <summary>
        /// 根据价格属性获取可买多少
        /// </summary>
        /// <param name="v"></param>
        protected override void OnPriceChange(decimal v)
        {
            // A new price triggers a balance request only when a code and an account are both set.
            if (!string.IsNullOrEmpty(this.StockCode) && this.SelectAccount != null)
            {
                this.GetBalance(this.StockCode, this.SelectAccount.TradeAccount, EntrustDirection);
            }
        }

        /// <summary>
        /// 根据账户属性，获取可买多少？
        /// </summary>
        /// <param name="v"></param>
        protected override void OnSelectAccountChange(TradeAccountModel v)
        {
            // A null account, for example while the list is being reloaded, requests nothing.
            if (v != null)
            {
                this.GetBalance(this.StockCode, v.TradeAccount, EntrustDirection);
            }
        }


        /// <summary>
        /// 根据代码属性变化
        /// 1.获取商品账户
        /// 2.获取可买数量
        /// 3.订阅行情快照
        /// </summary>
        /// <param name="v"></param>
        protected override void OnStockCodeChange(string v)
        {

            // Amount is always cleared, and the price is cleared unless the page follows the
            // latest price, so no value from the previous code carries over.
            this.Amount = 0;

            if (!IsFollow)
            {
                this.Price = 0.0m;
            }

            // An empty code only resets the UI; no T2 request or subscription is made.
            if (string.IsNullOrEmpty(v))
            {
                //清空数据
                ResetUIWhenCodeEmpty();
            }
            else
            {
                // The balance request uses the account selected before `LoadTradeAccounts` below
                // replaces the account list.
                if (SelectAccount != null)
                {
                    GetBalance(v, SelectAccount.TradeAccount, EntrustDirection);
                }

                // StepAmount is set to 1 until the goods specification reply supplies
                // `step_quantity`.
                StepAmount = 1;
                //获取商品信息（步长，涨停价格，跌停价格，市场ID)
                GetGoodsInfo(v);
                //获取股票账户信息
                LoadTradeAccounts();

                // Resolves `curStock` and writes it back to `Database.QuoteStock`. When the card
                // already shows this code, its stock object is reused; otherwise the stock is
                // looked up by code.
                if (Database.QuoteStock == null)
                {
                    curStock = EIRT.Controls.Converter.MarketHelper.GetStock(v);
                    Database.QuoteStock = curStock;
                }
                else
                {
                    curStock = Database.QuoteStock.ProdCode == v ? Database.QuoteStock : EIRT.Controls.Converter.MarketHelper.GetStock(v);//行情卡上的股票信息优先  
                    Database.QuoteStock = curStock;
                }


                SubHQ(true);
            }

        }


        /// <summary>
        /// Reply handler for the maximum-quantity request. `MaxAmount` becomes the `max_quantity`
        /// of the first row, or 0 when the reply is missing, empty or lacks that column.
        /// </summary>
        private void OnMaxEntrustReceived(IT2ESBMessage t2msg, System.Data.DataTable dt)
        {
            int MaxAmount = 0;
            // The reply table, which may be null, is recorded under the GetMaxEntrust command
            // before it is read.
            T2Helper.ChangeCMDDateTable(T2FuncCons.GetMaxEntrust, dt);
            if (dt != null && dt.Rows.Count > 0)
            {
                if (dt.Columns.Contains("max_quantity"))
                {
                    MaxAmount = Convert.ToInt32(dt.Rows[0]["max_quantity"]);
                }
            }
            this.MaxAmount = MaxAmount;
        }

        /// <summary>
        /// 获取最大可买数量
        /// </summary>
        /// <param name="_StockCode">商品代码</param>
        /// <param name="_AccountCode">股票账户</param>
        void GetMaxAmount(string _StockCode, string _AccountCode)
        {
            // No request is made while the price is 0 or less or no account code is given, and
            // `MaxAmount` then keeps its previous value.
            if (this.Price <= 0)
            {
                return;
            }

            if (_AccountCode == null || _AccountCode == string.Empty)
            {
                return;
            }
            // The result arrives through `OnMaxEntrustReceived`; if the request cannot be sent,
            // the stored table is cleared and `MaxAmount` is set to 0 at once.
            if (!Galriro.SpotSale.T2.T2Func.GetMaxEntrust(_AccountCode, _StockCode, this.Price, OnMaxEntrustReceived, T2FuncCons.gwtPriceType.LimitPrice))
            {
                T2Helper.ChangeCMDDateTable(T2FuncCons.GetMaxEntrust, null);
                this.MaxAmount = 0;
            }


        }


        /// <summary>
        /// Reply handler for the goods specification. It records the table under the QueryCanApply
        /// command, then fills name, step amount, market, price step, limit prices and minimum
        /// amount from the first row.
        /// </summary>
        private void OnGoodsInfoReceived(IT2ESBMessage t2msg, System.Data.DataTable dt)//WY_T2_GetGoodsInfo 商品信息
        {
            T2Helper.ChangeCMDDateTable(T2FuncCons.QueryCanApply, dt);
            // With no rows, the market and name are cleared, the step price becomes 1, both limit
            // prices become 0 and `minAmount` becomes 0.
            if (dt == null || dt.Rows.Count < 1)
            {
                this.MaketId = string.Empty;
                this.StepPrice = 1m;
                this.UpPrice = 0.0m;
                this.DownPrice = 0.0m;
                minAmount = 0;
                this.StockName = string.Empty;
                return;
            }

            System.Data.DataRow dr = dt.Rows[0];
            this.StockName = FormatterHelper.GetColStringValue(dt, dr, "stock_name");
            this.StepAmount = FormatterHelper.GetColIntValue(dt, dr, "step_quantity", 1, true);
            this.MaketId = FormatterHelper.GetColStringValue(dt, dr, "market_no");
            // `order_step` is divided by 1000 and rounded to three decimals. For example, 50 gives
            // 0.050, which also sets the display format through `GetDecimalFormat`.
            this.StepPrice = Convert.ToDecimal(string.Format("{0:f3}", (Convert.ToDecimal(dr["order_step"]) / 1000)));
            this.FormatPrice = PriceHelper.GetDecimalFormat(this.StepPrice);
            // Both limit prices are divided by 100 and rounded to three decimals. For example,
            // 1234 gives 12.340.
            this.UpPrice = Convert.ToDecimal(string.Format("{0:f3}", (Convert.ToDecimal(dr["limit_up_price"]) / 100)));
            this.DownPrice = Convert.ToDecimal(string.Format("{0:f3}", (Convert.ToDecimal(dr["limit_down_price"]) / 100)));
            // Read last, after the price fields; `CheckAmount` and `OnSubmitOrder` compare amounts
            // against it.
            minAmount = FormatterHelper.GetColIntValue(dt, dr, "quantity_minimum", 1, true);


        }
        //获取规格数据
        void GetGoodsInfo(string v)
        {
             // When the request cannot be sent, the same defaults as an empty reply are applied,
             // except that `StockName` is left unchanged.
             if (!Galriro.SpotSale.T2.T2Func.GetGoodsInfo(v, OnGoodsInfoReceived))
             {
                 this.MaketId = string.Empty;
                 T2Helper.ChangeCMDDateTable(T2FuncCons.QueryCanApply, null);
                 this.StepPrice = 1.0m;
                 this.UpPrice = 0.0m;
                 this.DownPrice = 0.0m;
                 minAmount = 0;
             }
        }
        #endregion
    }
}
