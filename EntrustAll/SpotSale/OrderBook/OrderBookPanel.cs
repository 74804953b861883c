/*
 * View model for one side of a spot-sale order book: the constructor fixes buy or sell, and that
 * choice decides which side of each quote is shown and which size enables the panel. LoadPage
 * subscribes to the quote helper's feed, applies the database's current quote stock, forces a
 * helper sync, refreshes the five-position view and loads today's orders. After that it listens
 * for stock changes. A stock change flows through SetCurrentStock into LoadStock, which updates
 * the code and name display and re-syncs the helper. Export and paging calls are forwarded to a
 * lazily obtained order view model, and UnLoadPage removes both subscriptions.
 */
using System;
using HSUCF.WPF.Core;
using Alnonex.Framework.H5Common;
using COM.Model;
using EIRT.Controls.ViewModel;
using COM.Interface;
using DB.Database;

namespace SpotSale.OrderBook
{
    internal class OrderBookPanel : ViewModelBase, ITradeFunc, IExport2FileWithName, IExport2File, IExTradeFunc
    {
        #region 构造函数 与 方法
        /// <summary>
        /// The flag stays fixed for the panel's lifetime and is read on every quote callback.
        /// </summary>
        public OrderBookPanel(bool isBuy)
        {
            m_isBuy = isBuy;
        }
        public void LoadPage()
        {
            EIRT.Controls.BizHelper.HQForTradeHelper.Instance.ReciveCurStock += new EIRT.Controls.BizHelper.HQForTradeHelper.OnRecivedHq(OnReceivedQuote);
            // The current database stock is applied before the change event is subscribed at the
            // end, so the panel starts with whatever stock is already selected.
            Database_QuoteStockChangeHandle(DB.Database.Database.QuoteStock, null);
            // If the previous line changed the stock, LoadStock has already forced a sync, so the
            // helper can receive the same stock twice here.
            SyncCurrentStock(true);
            EIRT.Controls.ViewModel.FivePostionViewModel.GetInstance().UpdataUI(null, 5);
            GetOrderViewModel().LoadPage();
            DB.Database.Database.OnQuoteStockChangeEvent += new Action<Stock, EventArgs>(Database_QuoteStockChangeHandle);
        }
        void Database_QuoteStockChangeHandle(Stock stock, EventArgs e)
        {
            SetCurrentStock(stock);
        }
        /// <summary>
        /// For example, a buy panel with buysize 300 becomes enabled, with buysize 0 it is
        /// disabled, and null data updates the buy side with null and disables the panel.
        /// </summary>
        private void OnReceivedQuote(SpotData data, bool isFirst)
        {
            if (m_isBuy == true)
            {
                EIRT.Controls.ViewModel.FivePostionViewModel.GetInstance().UpdataBuyUI(data, EirtConfig.FivePostionCount);
                if (data == null || data.buysize == 0)
                {
                    Enable = false;
                }
                else
                {
                    Enable = true;
                }
            }
            else
            {
                EIRT.Controls.ViewModel.FivePostionViewModel.GetInstance().UpdataSellUI(data, EirtConfig.FivePostionCount);
                if (data == null || data.sellsize == 0)
                {
                    Enable = false;
                }
                else
                {
                    Enable = true;
                }
            }
        }
        /// <summary>
        /// The helper is set when either stock is null, or when they differ or isForce is true. So
        /// a non-forced call with equal, non-null stocks does nothing.
        /// </summary>
        protected void SyncCurrentStock(bool isForce = false)
        {
            if (EIRT.Controls.BizHelper.HQForTradeHelper.Instance.CurStock == null || GetCurrentStock() == null)
            {
                EIRT.Controls.BizHelper.HQForTradeHelper.Instance.SetCurrentStock(GetCurrentStock(), true);
            }
            else if (isForce == true || EIRT.Controls.BizHelper.HQForTradeHelper.Instance.CurStock != GetCurrentStock())
            {
                EIRT.Controls.BizHelper.HQForTradeHelper.Instance.SetCurrentStock(GetCurrentStock(), true);
            }
        }

        public void Refresh()
        {
            GetOrderViewModel().Refresh();
        }

        public void UnLoadPage()
        {
            // Removing a newly built delegate works because delegate equality compares target and
            // method, not instance.
            DB.Database.Database.OnQuoteStockChangeEvent -= new Action<Stock, EventArgs>(Database_QuoteStockChangeHandle);
            EIRT.Controls.BizHelper.HQForTradeHelper.Instance.ReciveCurStock -= new EIRT.Controls.BizHelper.HQForTradeHelper.OnRecivedHq(OnReceivedQuote);
        }
        #endregion 构造函数 与 方法


        #region 属性
        Eirt.Trade.Query.ViewModel.TodayOrderViewModel v_orderViewModel;
        /// <summary>
        /// 返回的数据
        /// </summary>
        public Eirt.Trade.Query.ViewModel.TodayOrderViewModel GetOrderViewModel()
        {
            // The order view model is fetched once on first use and then reused by every
            // forwarding method below.
            if (v_orderViewModel == null)
            {
                v_orderViewModel = Eirt.Trade.Query.ViewModel.TodayOrderViewModel.GetVm();
            }
            return v_orderViewModel;
        }

        Stock v_curStock;
        public Stock GetCurrentStock()
        {
            return v_curStock;
        }
        public void SetCurrentStock(Stock stock)
        {
            // Setting the same stock again does nothing, so LoadStock and its forced sync run only
            // on a real change.
            if (v_curStock != stock)
            {
                v_curStock = stock;
                LoadStock(stock);
            }
        }

        /// <summary>
        /// 证券代码
        /// </summary>
        private string _stockCode;
        public string StockCode
        {
            get
            {
                // The getter returns formatted display text built from a display setting and a
                // string-table suffix, not the raw code that the setter stores.
                string stockKey = COM.XmlOperate.IniOperate.GetDisplaySetting(Resources.StringTable.GetString(540), Resources.StringTable.GetString(550), COM.XmlOperate.enumBizType.TraderView);
                return string.Format(stockKey + Resources.StringTable.GetString(1326), _stockCode);
            }
            set
            {
                if (_stockCode != value)
                {
                    _stockCode = value;
                    // The notified property name comes from the string table, so it must match the
                    // bound property name for the view to refresh.
                    OnPropertyChanged(Resources.StringTable.GetString(1336));
                }
            }
        }

        /// <summary>
        /// 股票名称
        /// </summary>
        private string _stockName;
        public string StockName
        {
            get
            {
                // As with StockCode, the read value is formatted text and differs from the value
                // last assigned.
                string stockKey = COM.XmlOperate.IniOperate.GetDisplaySetting(Resources.StringTable.GetString(540), Resources.StringTable.GetString(562), COM.XmlOperate.enumBizType.TraderView);
                return string.Format(stockKey + Resources.StringTable.GetString(1326), _stockName);
            }
            set
            {
                if (_stockName != value)
                {
                    _stockName = value;
                    OnPropertyChanged(Resources.StringTable.GetString(1358));
                }
            }
        }
        private bool mbenable;
        public bool Enable
        {
            get
            {
                return mbenable;
            }
            set
            {
                // Quote callbacks set this on every tick, and the check limits change
                // notifications to real flips.
                if (mbenable != value)
                {
                    mbenable = value;
                    OnPropertyChanged(Resources.StringTable.GetString(1380));
                }
            }
        }
        /// <summary>
        /// 是否买入界面
        /// </summary>
        private bool m_isBuy;
        #endregion 属性

        #region 私有方法
        /// <summary>
        /// 加载股票信息
        /// </summary>
        private void LoadStock(Stock v_curStock)
        {
            // A null stock resets the five-position view, forces a sync of null to the helper, and
            // blanks the code and name.
            if (v_curStock == null)
            {
                EIRT.Controls.ViewModel.FivePostionViewModel.GetInstance().InitFivePostion(false);

                ResetFivePosition();

                StockCode = String.Empty;
                StockName = String.Empty;
            }
            else
            {
                StockCode = v_curStock.ProdCode;
                StockName = v_curStock.ProdName;

                // A forced sync makes the helper's current stock follow the newly loaded one even
                // if the helper already holds an equal value.
                SyncCurrentStock(true);
            }
        }
        /// <summary>
        /// 清空股票信息
        /// </summary>
        protected void ResetFivePosition()
        {
            // The sync runs before the five-position refresh, so the helper already holds the
            // panel's stock when the view is refreshed.
            SyncCurrentStock(true);
            EIRT.Controls.ViewModel.FivePostionViewModel.GetInstance().UpdataUI(null, 5);
        }
 
        #endregion 私有方法

        /// <summary>
        /// This and the remaining members forward to the order view model unchanged.
        /// </summary>
        public string GetUseFor()
        {
            return GetOrderViewModel().GetUseFor();
        }

        public bool Export2Excel(string childPath, out string resultMsg)
        {
            return GetOrderViewModel().Export2Excel(childPath, out resultMsg);
        }

        public bool CanExport()
        {
            return GetOrderViewModel().CanExport();
        }

        public bool CanGetMore()
        {
            return GetOrderViewModel().CanGetMore();
        }

        public void GetMore()
        {
            GetOrderViewModel().GetMore();
        }

        public bool HasMore()
        {
            return GetOrderViewModel().HasMore();
        }

        public bool IsMoreGetting()
        {
            return GetOrderViewModel().IsMoreGetting();
        }
    }
}
