/*
 * Runs the buy or the sell page of a spot-sale order screen. It tracks the selected stock, pushes
 * it to the shared quote helper, and fills the five-level quote panel and the Enable flag from
 * incoming quotes. LoadPage subscribes to the helper's quote event and the database's quote-stock
 * change event, and UnLoadPage removes both, so the two calls should be paired. Picking a new
 * stock through SetCurrentStock refreshes the code and name display properties and re-syncs the
 * helper. Order list, export and paging calls are forwarded to a TodayOrderViewModel fetched on
 * first use.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using HSUCF.WPF.Core;
using COM.Interface;
using COM.Model;
using EIRT.Controls.BizHelper;
using Alnonex.Framework.H5Common;
using Eirt.SpotSale.ViewModelBase;
using Eirt.Trade.Query.ViewModel;
using System.Windows.Controls.Primitives;
using COM.XmlOperate;
using EIRT.Controls.ViewModel;

class SpotSaleOrderPageViewModel : ViewModelBase, ITradeFunc, IExport2FileWithName, IExport2File, IExTradeFunc
{
    #region 构造函数
    public SpotSaleOrderPageViewModel(bool isBuy)
    {
        this.isBuy = isBuy;
    }

    #endregion

    #region 函数

    public void LoadPage()
    {
        // 刷新五档UI
        HQForTradeHelper.Instance.ReciveCurStock += OnCurrentStockQuoteReceived;
        // Applies the stock the database already holds, so the page starts on the current
        // selection before any change event arrives.
        OnQuoteStockChanged(DB.Database.Database.QuoteStock, null);
        // Passing true forces the helper to take this page's stock even when it already holds the
        // same one.
        SyncCurrentStock(true);
        FivePostionViewModel.GetInstance().UpdataUI(null, 5);
        GetOrderViewModel().LoadPage();
        DB.Database.Database.OnQuoteStockChangeEvent += OnQuoteStockChanged;
    }

    void OnQuoteStockChanged(Stock objStock,EventArgs e)
    {
        SetCurrentStock(objStock);
    }

    /// <summary>
    /// Only the side this page trades is refreshed. Enable is false when no quote arrived or that
    /// side's size is zero, so a buy page whose quote has buysize 0 is disabled.
    /// </summary>
    private void OnCurrentStockQuoteReceived(SpotData hqData, bool isFirst)
    {
        //影响买卖五档的数据处理为null的情况
        if (isBuy)
        {
            FivePostionViewModel.GetInstance().UpdataBuyUI(hqData, EirtConfig.FivePostionCount);
            if (hqData == null || hqData.buysize == 0)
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
            FivePostionViewModel.GetInstance().UpdataSellUI(hqData, EirtConfig.FivePostionCount);
            if (hqData == null || hqData.sellsize == 0)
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
    /// Both branches make the same call, so the helper is skipped only when both stocks are
    /// non-null, equal, and isInit is false.
    /// </summary>
    protected void SyncCurrentStock(bool isInit = false)
    {
        //行情处理         
        if (HQForTradeHelper.Instance.CurStock == null || this.currentStock == null)
        {
            HQForTradeHelper.Instance.SetCurrentStock(this.currentStock, true);
        }
        else if (isInit || HQForTradeHelper.Instance.CurStock != this.currentStock)
        {
            HQForTradeHelper.Instance.SetCurrentStock(this.currentStock, true);
        }
    }

    public void Refresh()
    {
        GetOrderViewModel().Refresh();
    }
    /// <summary>
    /// Detaches the same two handlers LoadPage attached; the shared helper and database otherwise
    /// keep calling into this instance.
    /// </summary>
    public void UnLoadPage()
    {
        DB.Database.Database.OnQuoteStockChangeEvent -= OnQuoteStockChanged;
        HQForTradeHelper.Instance.ReciveCurStock -= OnCurrentStockQuoteReceived;
    }

    #endregion
    #region 变量
    /// <summary>
    /// Set once in the constructor and chooses which quote side drives the panel and Enable.
    /// </summary>
    private bool isBuy;//true:buy,false:sell

    private TodayOrderViewModel orderViewModel;
    /// <summary>
    /// Calls TodayOrderViewModel.GetVm on first use and caches the result for every later call.
    /// </summary>
    public TodayOrderViewModel GetOrderViewModel()
    {
        if (orderViewModel == null)
        {
            orderViewModel = TodayOrderViewModel.GetVm();
        }
        return orderViewModel;
    }

    //当前选择的证券
    private Stock currentStock;
    public Stock GetCurrentStock()
    {
        return this.currentStock;
    }
    /// <summary>
    /// Only a different value triggers OnCurrentStockChanged, so setting the same stock again does
    /// not resync.
    /// </summary>
    public void SetCurrentStock(Stock value)
    {
        if (currentStock != value)
        {
            currentStock = value;
            OnCurrentStockChanged(value);
        }
    }

    private string stockCode;
    public string StockCode
    {
        get
        {
            // The display format comes from settings, gets the fixed suffix appended, and then
            // takes stockCode as argument {0}.
            string isNameFormat = IniOperate.GetDisplaySetting(OrderDisplayConst.OrderFlag, OrderDisplayConst.StockCode, enumBizType.TWOTypes);
            isNameFormat = isNameFormat + "=#विशेष木#";
            return string.Format(isNameFormat, stockCode); ;
        }
        set
        {
            // The comparison uses the raw field, while the getter returns formatted text.
            if (stockCode != value)
            {
                stockCode = value;
                OnPropertyChanged("StockCode");
            }
        }
    }

    private string stockName;

    public string StockName
    {
        get
        {
            string isNameFormat = IniOperate.GetDisplaySetting(OrderDisplayConst.OrderFlag, OrderDisplayConst.StockName, enumBizType.TWOTypes);
            isNameFormat = isNameFormat + "=#विशेष木#";
            return string.Format(isNameFormat, stockName); ;
        }
        set
        {
            if (stockName != value)
            {
                stockName = value;
                OnPropertyChanged("StockName");
            }
        }
    }

    private bool enable;
    public bool Enable
    {
        get
        {
            return enable;
        }
        set
        {
            if (enable != value)
            {
                enable = value;
                OnPropertyChanged("Enable");
            }
        }
    }
    /// <summary>
    /// A null stock resets the panel and empties the code and name. Otherwise it copies ProdCode
    /// and ProdName and forces a resync with the helper.
    /// </summary>
    private void OnCurrentStockChanged(Stock value)
    {
        if (value == null)
        {
            FivePostionViewModel.GetInstance().InitFivePostion(false);
            ClearFivePosition();
            StockCode = string.Empty;
            StockName = string.Empty;
        }
        else
        {
            StockCode = value.ProdCode;
            StockName = value.ProdName;
            SyncCurrentStock(true);
        }
    }
    /// <summary>
    /// Pushes the current stock, which may be null, then redraws the panel with no data at depth 5.
    /// </summary>
    protected void ClearFivePosition()
    {
        SyncCurrentStock(true);
        FivePostionViewModel.GetInstance().UpdataUI(null, 5);
    }
    #endregion

    #region 拓展交易

    /// <summary>
    /// Every member from here on forwards unchanged to the cached order view model.
    /// </summary>
    public string GetUseFor()
    {
        return GetOrderViewModel().GetUseFor();
    }

    public bool Export2Excel(string sfilePath, out string message)
    {
        return GetOrderViewModel().Export2Excel(sfilePath, out message);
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

    #endregion
}
