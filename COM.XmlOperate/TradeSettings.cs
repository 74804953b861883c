/*
 * Exposes the current trading preferences, and holds the string names used to find configuration
 * files, XML nodes, pages, fields and messages. TradeSettings computes each value on every get by
 * indexing one of two XmlGrobal tables. XmlGrobal.TradeKey holds shortcuts as WPF Key values, and
 * XmlGrobal.OrdRansact holds boolean options. Each lookup first selects the entry for
 * ProgramGrobal.Hang, then the entry named by one of the class's own string constants, and nothing
 * is cached. The continuous-order options check for their key and fall back to a fixed default,
 * while the shortcuts and other options index directly. TxtPathAndXPath holds only constants and
 * is read through the type name.
 */
using System.Windows.Input;

namespace COM.XmlOperate
{
    /// <summary>
    /// Every property is read-only and reads the XmlGrobal tables on each access, so changes to
    /// those tables show up at once. The key constants are public so that code storing values can
    /// use the same strings the getters read.
    /// </summary>
    public static class TradeSettings
    {
        #region 交易快捷键值
        /// <summary>
        /// Two-step lookup: XmlGrobal.TradeKey is indexed by ProgramGrobal.Hang to select one
        /// shortcut set, then by ShutBuy ("buy") to get the WPF Key. No ContainsKey check is made,
        /// so "buy" must already be present in that set.
        /// </summary>
        public static Key ShortCutBuy
        {
            get
            {
                return XmlGrobal.TradeKey[ProgramGrobal.Hang][TradeSettings.ShutBuy];
            }
        }
        /// <summary>
        /// Same two-step lookup as ShortCutBuy, using the "sell" entry of the set chosen by
        /// ProgramGrobal.Hang.
        /// </summary>
        public static Key ShortCutSell
        {
            get
            {
                return XmlGrobal.TradeKey[ProgramGrobal.Hang][TradeSettings.ShutSell];
            }
        }
        /// <summary>
        /// Same lookup as ShortCutBuy, using the "cancel" entry; no existence check and no default.
        /// </summary>
        public static Key ShortCutCancel
        {
            get
            {
                return XmlGrobal.TradeKey[ProgramGrobal.Hang][TradeSettings.ShutCancel];
            }
        }
        /// <summary>
        /// Same lookup, "hold" entry. The first-level index is read again on every get, so a
        /// changed ProgramGrobal.Hang switches the shortcut set at once.
        /// </summary>
        public static Key ShortCutHold
        {
            get
            {
                return XmlGrobal.TradeKey[ProgramGrobal.Hang][TradeSettings.ShutHold];
            }
        }
        /// <summary>
        /// Same lookup, "order" entry of the current shortcut set.
        /// </summary>
        public static Key ShortCutOrder
        {
            get
            {
                return XmlGrobal.TradeKey[ProgramGrobal.Hang][TradeSettings.ShutOrder];
            }
        }
        /// <summary>
        /// Same lookup, "deal" entry of the current shortcut set.
        /// </summary>
        public static Key ShortCutDeal
        {
            get
            {
                return XmlGrobal.TradeKey[ProgramGrobal.Hang][TradeSettings.ShutDeal];
            }
        }
        /// <summary>
        /// Entry names inside each shortcut set. The getters match on these exact lowercase values,
        /// so renaming one makes its property read a different entry.
        /// </summary>
        public const string ShutBuy = "buy";
        public const string ShutSell = "sell";
        public const string ShutCancel = "cancel";
        public const string ShutHold = "hold";
        public const string ShutOrder = "order";
        public const string ShutDeal = "deal";
        #endregion

        #region 交易设置选项
        /// <summary>
        /// Reads XmlGrobal.OrdRansact rather than TradeKey, with the same ProgramGrobal.Hang
        /// selection first, and returns the stored value as a bool. Like every option in this
        /// region, it indexes without ContainsKey, so there is no default when the entry is
        /// missing.
        /// </summary>
        public static bool IsShowFivePostion
        {
            get
            {
                return XmlGrobal.OrdRansact[ProgramGrobal.Hang][TradeSettings.KeyIsShowFivePostion];
            }
        }
        /// <summary>
        /// Same direct lookup as IsShowFivePostion, under the "IsShowTimePostion" entry.
        /// </summary>
        public static bool IsShowTimePostion
        {
            get
            {
                return XmlGrobal.OrdRansact[ProgramGrobal.Hang][TradeSettings.KeyIsShowTimePostion];
            }
        }
        /// <summary>
        /// Each value equals the constant's name without the Key prefix. The getters depend on the
        /// string, not the identifier, so the stored entry must use exactly this spelling.
        /// </summary>
        public const string KeyIsShowFivePostion = "IsShowFivePostion";
        public const string KeyIsShowTimePostion = "IsShowTimePostion";

        /// <summary>
        /// The property name has no Is prefix, but the stored entry it reads, KeySumbitEntrustInfo,
        /// is "IsSumbitEntrustInfo".
        /// </summary>
        public static bool SumbitEntrustInfo
        {
            get
            {
                return XmlGrobal.OrdRansact[ProgramGrobal.Hang][TradeSettings.KeySumbitEntrustInfo];
            }
        }
        public const string KeySumbitEntrustInfo = "IsSumbitEntrustInfo";

        /// <summary>
        /// As with SumbitEntrustInfo, the property drops the Is prefix while the entry read is
        /// "IsDisplayResult".
        /// </summary>
        public static bool DisplayResult
        {
            get
            {
                return XmlGrobal.OrdRansact[ProgramGrobal.Hang][TradeSettings.KeyDisplayResult];
            }
        }
        public const string KeyDisplayResult = "IsDisplayResult";

        /// <summary>
        /// Direct lookup of "IsRefresh" in the current OrdRansact set; no fallback value.
        /// </summary>
        public static bool IsRefresh
        {
            get
            {
                return XmlGrobal.OrdRansact[ProgramGrobal.Hang][TradeSettings.KeyIsRefresh];
            }
        }
        public const string KeyIsRefresh = "IsRefresh";

        /// <summary>
        /// Direct lookup of "IsCheckMaxAmount" in the current OrdRansact set; no fallback value.
        /// </summary>
        public static bool IsCheckMaxAmount
        {
            get
            {
                return XmlGrobal.OrdRansact[ProgramGrobal.Hang][TradeSettings.KeyIsCheckMaxAmount];
            }
        }
        public const string KeyIsCheckMaxAmount = "IsCheckMaxAmount";

        /// <summary>
        /// Direct lookup of "IsClear". This is a separate entry from "IsClearAmount" read by
        /// IsClearAmount below.
        /// </summary>
        public static bool IsClear
        {
            get
            {
                return XmlGrobal.OrdRansact[ProgramGrobal.Hang][TradeSettings.KeyIsClear];
            }
        }
        public const string KeyIsClear = "IsClear";
        /// <summary>
        /// Direct lookup of "IsUseKeyboard". The continuous-order counterpart,
        /// IsUseKeyboardOfContinuous, reads a different entry and has a default.
        /// </summary>
        public static bool IsUseKeyboard
        {
            get
            {
                return XmlGrobal.OrdRansact[ProgramGrobal.Hang][TradeSettings.KeyIsUseKeyboard];
            }
        }
        public const string KeyIsUseKeyboard = "IsUseKeyboard";
        /// <summary>
        /// Direct lookup of "IsCheckPrice" in the current OrdRansact set.
        /// </summary>
        public static bool IsCheckPrice
        {
            get
            {
                return XmlGrobal.OrdRansact[ProgramGrobal.Hang][TradeSettings.KeyIsCheckPrice];
            }
        }
        public const string KeyIsCheckPrice = "IsCheckPrice";
        /// <summary>
        /// Direct lookup of "IsAdd2Hq". IsAdd2HqAfterEntrustOkOfContinuous reads its own entry, not
        /// this one.
        /// </summary>
        public static bool IsAdd2Hq
        {
            get
            {
                return XmlGrobal.OrdRansact[ProgramGrobal.Hang][TradeSettings.KeyIsAdd2Hq];
            }
        }
        public const string KeyIsAdd2Hq = "IsAdd2Hq";
        /// <summary>
        /// Direct lookup of "IsPriceLinkage" in the current OrdRansact set.
        /// </summary>
        public static bool IsPriceLinkage
        {
            get
            {
                return XmlGrobal.OrdRansact[ProgramGrobal.Hang][TradeSettings.KeyIsPriceLinkage];
            }
        }
        public const string KeyIsPriceLinkage = "IsPriceLinkage";
        /// <summary>
        /// Direct lookup of "IsLinkHq" in the current OrdRansact set.
        /// </summary>
        public static bool IsLinkHq
        {
            get
            {
                return XmlGrobal.OrdRansact[ProgramGrobal.Hang][TradeSettings.KeyIsLinkHq];
            }
        }
        public const string KeyIsLinkHq = "IsLinkHq";
        /// <summary>
        /// Direct lookup of "IsClearAmount" in the current OrdRansact set; no fallback value.
        /// </summary>
        public static bool IsClearAmount
        {
            get
            {
                return XmlGrobal.OrdRansact[ProgramGrobal.Hang][TradeSettings.KeyIsClearAmount];
            }
        }
        public const string KeyIsClearAmount = "IsClearAmount";
        public const string KeyTradeLockTime = "TradeLockTime";
        #endregion

        #region 连续下单交易设置选项
        /// <summary>
        /// Unlike the options above, each continuous-order getter calls ContainsKey first, so a
        /// missing entry yields a default instead of reaching the indexer. Only the inner set is
        /// checked; the ProgramGrobal.Hang lookup is not guarded. Example: if the current set has
        /// no "IsRefreshEntrustInfo" entry, this returns true.
        /// </summary>
        public static bool IsRefreshEntrustInfoOfContinuous
        {
            get
            {
                if (XmlGrobal.OrdRansact[ProgramGrobal.Hang].ContainsKey(TradeSettings.ContinuousKey_IsRefreshEntrustInfo))
                    return XmlGrobal.OrdRansact[ProgramGrobal.Hang][TradeSettings.ContinuousKey_IsRefreshEntrustInfo];
                else
                    return true;
            }
        }
        /// <summary>
        /// Returns the stored "Contnuous_IsShowEntrustConfirmInfo" value when present, otherwise
        /// true.
        /// </summary>
        public static bool IsShowEntrustConfirmInfoOfContinuous
        {
            get
            {
                if (XmlGrobal.OrdRansact[ProgramGrobal.Hang].ContainsKey(TradeSettings.ContinuousKey_IsShowEntrustConfirmInfo))
                    return XmlGrobal.OrdRansact[ProgramGrobal.Hang][TradeSettings.ContinuousKey_IsShowEntrustConfirmInfo];
                else
                    return true;
            }
        }
        /// <summary>
        /// Returns the stored "Contnuous_IsRefreshEnableInfo" value when present, otherwise true.
        /// </summary>
        public static bool IsRefreshEnableInfoOfContinuous
        {
            get
            {
                if (XmlGrobal.OrdRansact[ProgramGrobal.Hang].ContainsKey(TradeSettings.ContinuousKey_IsRefreshEnableInfo))
                    return XmlGrobal.OrdRansact[ProgramGrobal.Hang][TradeSettings.ContinuousKey_IsRefreshEnableInfo];
                else
                    return true;
            }
        }
        /// <summary>
        /// Returns the stored "Contnuous_IsResetInputAfterEntrustOk" value when present, otherwise
        /// true.
        /// </summary>
        public static bool IsResetInputAfterEntrustOkOfContinuous
        {
            get
            {
                if (XmlGrobal.OrdRansact[ProgramGrobal.Hang].ContainsKey(TradeSettings.ContinuousKey_IsResetInputAfterEntrustOk))
                    return XmlGrobal.OrdRansact[ProgramGrobal.Hang][TradeSettings.ContinuousKey_IsResetInputAfterEntrustOk];
                else
                    return true;
            }
        }
        /// <summary>
        /// Returns the stored "Contnuous_IsUseKeyboard" value when present, otherwise true. Each
        /// get performs two lookups, one for ContainsKey and one for the indexer.
        /// </summary>
        public static bool IsUseKeyboardOfContinuous
        {
            get
            {
                if (XmlGrobal.OrdRansact[ProgramGrobal.Hang].ContainsKey(TradeSettings.ContinuousKey_IsUseKeyboard))
                    return XmlGrobal.OrdRansact[ProgramGrobal.Hang][TradeSettings.ContinuousKey_IsUseKeyboard];
                else
                    return true;
            }
        }
        /// <summary>
        /// Returns the stored "Contnuous_IsCheckUpDownPrice" value when present, otherwise true.
        /// </summary>
        public static bool IsCheckUpDownPriceOfContinuous
        {
            get
            {
                if (XmlGrobal.OrdRansact[ProgramGrobal.Hang].ContainsKey(TradeSettings.ContinuousKey_IsCheckUpDownPrice))
                    return XmlGrobal.OrdRansact[ProgramGrobal.Hang][TradeSettings.ContinuousKey_IsCheckUpDownPrice];
                else
                    return true;
            }
        }
        /// <summary>
        /// The only continuous option whose default is false: with no stored entry it is off, while
        /// the other ten continuous options default to true.
        /// </summary>
        public static bool IsAdd2HqAfterEntrustOkOfContinuous
        {
            get
            {
                if (XmlGrobal.OrdRansact[ProgramGrobal.Hang].ContainsKey(TradeSettings.ContinuousKey_IsAdd2HqAfterEntrustOk))
                    return XmlGrobal.OrdRansact[ProgramGrobal.Hang][TradeSettings.ContinuousKey_IsAdd2HqAfterEntrustOk];
                else
                    return false;
            }
        }
        /// <summary>
        /// Reads the "Contnuous_IsResetPrice" entry, defaulting to true when that entry is absent.
        /// </summary>
        public static bool IsResetPriceAfterEntrustOkOfContinuous
        {
            get
            {
                if (XmlGrobal.OrdRansact[ProgramGrobal.Hang].ContainsKey(TradeSettings.ContinuousKey_IsResetPrice))
                    return XmlGrobal.OrdRansact[ProgramGrobal.Hang][TradeSettings.ContinuousKey_IsResetPrice];
                else
                    return true;
            }
        }
        /// <summary>
        /// Reads the entry named by ContinuousKey_IsResetAmont, whose value is
        /// "Contnuous_IsResetAmount"; defaults to true when absent.
        /// </summary>
        public static bool IsResetAmountAfterEntrustOkOfContinuous
        {
            get
            {
                if (XmlGrobal.OrdRansact[ProgramGrobal.Hang].ContainsKey(TradeSettings.ContinuousKey_IsResetAmont))
                    return XmlGrobal.OrdRansact[ProgramGrobal.Hang][TradeSettings.ContinuousKey_IsResetAmont];
                else
                    return true;
            }
        }
        /// <summary>
        /// Reads "Contnuous_IsShowFiveQuoterPanel", defaulting to true when absent.
        /// </summary>
        public static bool IsShowFiveQuoterPanelOfContinuous
        {
            get
            {
                if (XmlGrobal.OrdRansact[ProgramGrobal.Hang].ContainsKey(TradeSettings.ContinuousKey_IsShowFiveQuoterPanel))
                    return XmlGrobal.OrdRansact[ProgramGrobal.Hang][TradeSettings.ContinuousKey_IsShowFiveQuoterPanel];
                else
                    return true;
            }
        }
        /// <summary>
        /// Reads "Contnuous_IsShowDealDetailPanel", defaulting to true when absent.
        /// </summary>
        public static bool IsShowDealDetailPanelOfContinuous
        {
            get
            {
                if (XmlGrobal.OrdRansact[ProgramGrobal.Hang].ContainsKey(TradeSettings.ContinuousKey_IsShowDealDetailPanel))
                    return XmlGrobal.OrdRansact[ProgramGrobal.Hang][TradeSettings.ContinuousKey_IsShowDealDetailPanel];
                else
                    return true;
            }
        }
        /// <summary>
        /// The getters above look up these exact strings, including the "Contnuous_" prefix
        /// spelling. Renaming a value makes its getter miss any entry saved under the old name and
        /// fall back to its default.
        /// </summary>
        public const string ContinuousKey_IsRefreshEntrustInfo = "IsRefreshEntrustInfo";
        public const string ContinuousKey_IsShowEntrustConfirmInfo = "Contnuous_IsShowEntrustConfirmInfo";
        public const string ContinuousKey_IsRefreshEnableInfo = "Contnuous_IsRefreshEnableInfo";
        public const string ContinuousKey_IsResetInputAfterEntrustOk = "Contnuous_IsResetInputAfterEntrustOk";
        public const string ContinuousKey_IsUseKeyboard = "Contnuous_IsUseKeyboard";
        public const string ContinuousKey_IsCheckUpDownPrice = "Contnuous_IsCheckUpDownPrice";
        public const string ContinuousKey_IsAdd2HqAfterEntrustOk = "Contnuous_IsAdd2HqAfterEntrustOk";
        public const string ContinuousKey_IsResetPrice = "Contnuous_IsResetPrice";
        /// <summary>
        /// The identifier ends in Amont but the value ends in Amount; search configuration data by
        /// the string value.
        /// </summary>
        public const string ContinuousKey_IsResetAmont = "Contnuous_IsResetAmount";
        public const string ContinuousKey_IsShowFiveQuoterPanel = "Contnuous_IsShowFiveQuoterPanel";
        public const string ContinuousKey_IsShowDealDetailPanel = "Contnuous_IsShowDealDetailPanel";
        public const string tradeMode = "Hang";
        #endregion
    }

    /// <summary>
    /// Holds only constants: relative file paths, XPath location paths and the name strings of
    /// windows, pages, fields and prompts. C# const values are copied into the code that uses them,
    /// so a changed value reaches other assemblies only after they are rebuilt.
    /// </summary>
    public class TxtPathAndXPath
    {
        /// <summary>
        /// There is nothing to initialize, since the class has no instance state and every member
        /// is reached through the type name.
        /// </summary>
        public TxtPathAndXPath()
        {
        }

        #region 文件路径
        /// <summary>
        /// A relative path with Windows backslash separators. If passed to file APIs unchanged, it
        /// resolves against the process's current directory. The folder segment is spelled Dispaly,
        /// so the folder on disk must use that name.
        /// </summary>
        public const string pathSpotSale = "Config\\sys\\Dispaly\\DisplayTrade.xml";

        /// <summary>
        /// Lives in the same Config\sys\Dispaly folder as pathSpotSale and is relative in the same
        /// way.
        /// </summary>
        public const string pathMain = "Config\\sys\\Dispaly\\DisplayMain.xml";
        #endregion

        #region 节点信息

        #region 登录
        /// <summary>
        /// 结点:登录窗口结点
        /// </summary>
        public const string xpathLogin = "MainDisplay/LoginWnd/Display";
        /// <summary>
        /// 结点:通讯设置结点
        /// </summary>
        public const string xpathCommuniSet = "MainDisplay/CommuniSet/Display";
        /// <summary>
        /// 结点:交易结点
        /// </summary>
        public const string xpathTradeInfo = "Trade/Info/Display";
        #endregion

        #region 行情
        /// <summary>
        /// 结点：设置列菜单结点
        /// </summary>
        public const string xpathColSet = "MainDisplay/MarketUc/ColSet/Display";
        /// <summary>
        /// 结点：行情栏分析右键菜单结点
        /// </summary>
        public const string xpathAnalyseMenu = "MainDisplay/MarketUc/AnalyseMenu/Display";
        /// <summary>
        /// 结点：分时主图基础结点
        /// </summary>
        public const string xpathTimeLineBase = "MainDisplay/MarketUc/TimeLine/Base/Display";
        /// <summary>
        /// 结点：分时主图信息版图结点
        /// </summary>
        public const string xpathTimeInfoPanel = "MainDisplay/MarketUc/TimeLine/InfoPanel/Display";
        /// <summary>
        /// 结点：分时主图使用时间结点
        /// </summary>
        public const string xpathDateTimeType = "MainDisplay/MarketUc/TimeLine/Base/DateType/Display";
        /// <summary>
        /// 结点：分时主图使用时分时多日结点
        /// </summary>
        public const string xpathMulteType = "MainDisplay/MarketUc/TimeLine/Base/MulteType/Display";
        /// <summary>
        /// 结点：分时分析图分时表标头显示
        /// </summary>
        public const string xpathFenshiExcelTitle = "MainDisplay/MarketUc/TimeLine/Base/ExcelFenshiTitle/Display";
        /// <summary>
        /// 结点：分时分析图分笔表标头显示
        /// </summary>
        public const string xpathFenbiExcelTitle = "MainDisplay/MarketUc/TimeLine/Base/ExcelFenbiTitle/Display";
        /// <summary>
        /// 结点：K线主图基础结点
        /// </summary>
        public const string xpathKLineBase = "MainDisplay/MarketUc/KLine/Base/Display";
        /// <summary>
        /// 结点：K线主图周期结点
        /// </summary>
        public const string xpathKLinePeriod = "MainDisplay/MarketUc/KLine/Base/KLinePeriod/Display";
        /// <summary>
        /// 结点：K线图片路径
        /// </summary>
        public const string xpathKLinePic = "MainDisplay/MarketUc/KLine/Base/KLinePic/Display";
        /// <summary>
        /// 结点：K线历史数据导出Excel存储路径商品配置文件
        /// </summary>
        public const string xpathKLineOutExcel = "MainDisplay/MarketUc/KLine/Base/KLineOutExcel/Display";
        /// <summary>
        /// 结点：K线主图信息版图结点
        /// </summary>
        public const string xpathKLineInfoPanel = "MainDisplay/MarketUc/KLine/InfoPanel/Display";
        /// <summary>
        /// 结点：行情栏基本信息结点
        /// </summary>
        public const string xpathBaseInfo = "MainDisplay/MarketUc/BaseInfo/Display";
        /// <summary>
        /// 结点：加减价格栏基础结点
        /// </summary>
        public const string xpathPriceStep = "MainDisplay/MarketUc/PriceStep/Display";
        /// <summary>
        /// 结点：多周期结点
        /// </summary>
        public const string xpathMultePeriod = "MainDisplay/MarketUc/MultePeriodPic/Display";
        /// <summary>
        /// 结点：报价买盘连接结点
        /// </summary>
        public const string xpathFiveBuy = "MainDisplay/MarketUc/H5Connect/FiveBuy/Display";
        /// <summary>
        /// 结点：报价卖盘连接结点
        /// </summary>
        public const string xpathFiveSell = "MainDisplay/MarketUc/H5Connect/FiveSell/Display";
        /// <summary>
        /// 结点：摘牌报价卖盘连接结点
        /// </summary>
        public const string xpathDelistFiveSell = "MainDisplay/MarketUc/H5Connect/DelistFiveSell/Display";
        /// <summary>
        /// 结点：摘牌报价买盘连接结点
        /// </summary>
        public const string xpathDelistFiveBuy = "MainDisplay/MarketUc/H5Connect/DelistFiveBuy/Display";
        /// <summary>
        /// 结点：买卖标志连接结点
        /// </summary>
        public const string xpathBuySellFlag = "MainDisplay/MarketUc/H5Connect/BuyAndSell/Display";
        /// <summary>
        /// 结点：行情栏代码连接结点
        /// </summary>
        public const string xpathMarketCodeName = "MainDisplay/MarketUc/H5Connect/MarketCodeName/Display";
        /// <summary>
        /// 结点：行情栏市场状态连接结点
        /// </summary>
        public const string xpathMarketState = "MainDisplay/MarketUc/H5Connect/MarketState/Display";
        /// <summary>
        /// 结点：市场面板自选股
        /// </summary>
        public const string xpathIndexstock = "MainDisplay/MarketUc/QuotePanel/IndexStock/Display";
        #endregion

        #region 交易
        /// <summary>
        /// 赎道配置文件
        /// </summary>
        public const string xpathTradeMain = "Trade/SpotSale/Main/Display";
        /// <summary>
        /// 买盘配置文件
        /// </summary>
        public const string xpathBuy = "Trade/SpotSale/Buy/Display";
        /// <summary>
        /// 异化专有操作
        /// </summary>
        public const string xpathFinance = "Trade/SpotSale/Finance/Display";
        /// <summary>
        /// 卖盘配置文件
        /// </summary>
        public const string xpathSell = "Trade/SpotSale/Sell/Display";
        /// <summary>
        /// 申购配置文件
        /// </summary>
        public const string xpathApply = "Trade/SpotSale/Apply/Display";
        /// <summary>
        /// 撤单配置文件
        /// </summary>
        public const string xpathCancel = "Trade/SpotSale/Cancel/Display";
        /// <summary>
        /// 撤消申购配置文件
        /// </summary>
        public const string xpathCancelApply = "Trade/SpotSale/CancelApply/Display";
        /// <summary>
        /// 通兑买卖操作
        /// </summary>
        public const string xpathDelivery = "Trade/SpotSale/Delivery/Display";
        /// <summary>
        /// 配号买卖操作
        /// </summary>
        public const string xpathRation = "Trade/SpotSale/Ration/Display";
        /// <summary>
        /// 历史成交查询
        /// </summary>
        public const string xpathHistoryDealQuery = "Trade/SpotSale/HistoryDealQuery/Display";

        /// <summary>
        /// 成交查询
        /// </summary>
        public const string xpathMatchQuery = "Trade/SpotSale/MatchQuery/Display";
        /// <summary>
        /// 配号查询
        /// </summary>
        public const string xpathLuckQuery = "Trade/SpotSale/LuckQuery/Display";
        /// <summary>
        /// 通兑查询
        /// </summary>
        public const string xpathDeliveryQuery = "Trade/SpotSale/DeliveryQuery/Display";
        #endregion

        #endregion

        #region 可变窗口
        /// <summary>
        /// Connection-state name strings. Each value is the identifier without its str prefix, e.g.
        /// strT2Connecting is "T2Connecting".
        /// </summary>
        public const string strT2Connecting = "T2Connecting";
        public const string strT2Connected = "T2Connected";
        public const string strT2ConnectFail = "T2ConnectFail";
        public const string strT2Disconnect = "T2Disconnect";

        /// <summary>
        /// Names for empty or wrong login input, again the identifier minus str, e.g.
        /// strInfoEmptyPwd is "InfoEmptyPwd".
        /// </summary>
        public const string strInfoEmptyAccount = "InfoEmptyAccount";
        public const string strInfoEmptyPwd = "InfoEmptyPwd";
        public const string strInfoEmptyCaptche = "InfoEmptyCaptche";
        public const string strInfoErrorCaptche = "InfoErrorCaptche";

        /// <summary>
        /// Names in this group up to strInfoExitLogin follow the same rule: value equals identifier
        /// minus str.
        /// </summary>
        public const string strInfoAccountLogined = "InfoAccountLogined";
        public const string strInfoCheckAccount = "InfoCheckAccount";
        public const string strInfoGetMenuFail = "InfoGetMenuFail";
        public const string strInfoExitLogin = "InfoExitLogin";
        /// <summary>
        /// From here the values drop the T2 part and can differ from the identifier:
        /// strT2LoginSuccess is "LoginSuccess" and strT2GetTradeAccountFail is "NoAccount". Match
        /// by value.
        /// </summary>
        public const string strT2LoginSuccess = "LoginSuccess";
        public const string strT2LoginFail = "LoginFail";
        public const string strT2GetTradeAccountFail = "NoAccount";
        public const string strT2GetTradeAccountSuccess = "GetAccount";

        /// <summary>
        /// Values equal the identifier without str, e.g. strIPNotCorrect is "IPNotCorrect".
        /// </summary>
        public const string strNotRemoveLast = "NotRemoveLast";
        public const string strIPNotCorrect = "IPNotCorrect";
        public const string strPointNotCorrect = "PointNotCorrect";
        public const string strConnected = "Connected";
        public const string strSpeedResult = "SpeedResult";

        public const string strRestart = "Restart";

        /// <summary>
        /// strAdded through strTimeout are plain name strings; code that looks them up sees only
        /// the value, not the identifier.
        /// </summary>
        public const string strAdded = "Added";
        public const string strAddFail = "AddFail";
        public const string strInputName = "InputName";
        public const string strRemoveOk = "RemoveOk";
        public const string strRemoveFail = "RationFail";
        public const string strServerNotExist = "ServerNotExist";
        public const string strTimeout = "Timeout";

        /// <summary>
        /// Value equals identifier minus str for both names here.
        /// </summary>
        public const string strSameFile = "SameFile";
        public const string strExportOk = "ExportOk";
        #endregion

        #region 交易功能菜单
        #region 气泡
        /// <summary>
        /// Page name strings. Each value is the identifier without the Page prefix, e.g. PageBuy is
        /// "Buy". TipBase has no Page prefix, and its value equals its full name.
        /// </summary>
        public const string PageDeliver = "Deliver";
        public const string PageBuy = "Buy";
        public const string PageSell = "Sell";
        public const string PageApply = "Apply";
        public const string PageMain = "Main";
        public const string PageChangeOrder = "ChangeOrder";
        public const string PageSpanQueryBase = "SpanQueryBase";
        public const string PageFinance = "Finance";
        public const string PageEntrustBase = "EntrustBase";
        public const string TipBase = "TipBase";
        #endregion
        #endregion
        #region 交易买卖操作
        /// <summary>
        /// Same Page naming rule, e.g. PageBatchBuy is "BatchBuy" and PageCancelOrder is
        /// "CancelOrder".
        /// </summary>
        public const string PageBatchBuy = "BatchBuy";
        public const string PagePreBuy = "PreBuy";
        public const string PageBatchSell = "BatchSell";
        public const string PageCancelApply = "CancelApply";
        public const string PageCancelOrder = "CancelOrder";
        //预卖出
        public const string PagePreSell = "PreSell";
        public const string PageRation = "Ration";

        #endregion
        #region 交易信息窗口
        /// <summary>
        /// Field and control names in the trade windows. Many values drop the Trade part of the
        /// identifier, e.g. strTradeRefresh is "Refresh", so short values such as "Code" are what a
        /// lookup must match.
        /// </summary>
        public const string strTradeRefresh = "Refresh";
        #region 双向委托
        /// <summary>
        /// Value equals identifier minus str: "Way" and "EntrustNo".
        /// </summary>
        public const string strWay = "Way";
        public const string strEntrustNo = "EntrustNo";
        #endregion
        #region 买卖操作
        /// <summary>
        /// strTradeCode, strTradeName and strTradeAccount become "Code", "Name" and "Account". The
        /// entrust names keep their full words.
        /// </summary>
        public const string strTradeCode = "Code";
        public const string strTradeName = "Name";
        public const string strTradeAccount = "Account";
        public const string strEntrustPrice = "EntrustPrice";
        public const string strEntrustAmount = "EntrustAmount";
        #endregion
        #region 配号窗口
        /// <summary>
        /// strTradePrice is "Price", a separate name from strEntrustPrice ("EntrustPrice").
        /// </summary>
        public const string strTradePrice = "Price";
        public const string strTradeCanUseBalance = "CanUseBalance";
        #endregion
        #region 申购窗口
        public const string strTradeAmount = "Amount";
        #endregion
        #region 撤单
        /// <summary>
        /// strTradeCanEntrustAmount is "CanEntrustAmount", with the Trade part dropped like the
        /// others in this class.
        /// </summary>
        public const string strTradeCanEntrustAmount = "CanEntrustAmount";
        #endregion
        #region 撤消申购
        /// <summary>
        /// Button names keep the Btn prefix in their values, e.g. strTradeBtnAmountAll is
        /// "BtnAmountAll".
        /// </summary>
        public const string strTradeBtnAmountAll = "BtnAmountAll";
        public const string strTradeBtnAmount2 = "BtnAmount2";
        public const string strTradeBtnAmount3 = "BtnAmount3";
        public const string strTradeBtnAmount4 = "BtnAmount4";
        #endregion
        /// <summary>
        /// strTradeBtnSubmit and strTradeBtnReset keep Btn; strTradeUnit and strTradeDate become
        /// "Unit" and "Date".
        /// </summary>
        public const string strTradeBtnSubmit = "BtnSubmit";
        public const string strTradeUnit = "Unit";
        public const string strTradeDate = "Date";
        public const string strTradeBtnReset = "BtnReset";
        #region 历史查询
        /// <summary>
        /// Query field names with Trade dropped: "No", "Condition", "StartDate", "EndDate".
        /// </summary>
        public const string strTradeNo = "No";
        public const string strTradeCondition = "Condition";
        public const string strTradeStartDate = "StartDate";
        public const string strTradeEndDate = "EndDate";
        #endregion
        #region 通兑操作
        /// <summary>
        /// Value equals identifier minus str for both.
        /// </summary>
        public const string strProdCode = "ProdCode";
        public const string strEntrustBs = "EntrustBs";
        #endregion
        /// <summary>
        /// strStop and strClear have values with a Btn prefix the identifiers lack: "BtnStop" and
        /// "BtnClear".
        /// </summary>
        public const string strTradeBtnQuery = "BtnQuery";
        public const string strStop = "BtnStop";
        public const string strClear = "BtnClear";
        //托管
        public const string strGather = "Gather";
        /// <summary>
        /// Values here do not follow the identifiers: strGatherCode is "GatherCodeOp",
        /// strGatherCodeDate is "GatherDateOpCode" and strPDF is "PDGContract". Match by value.
        /// </summary>
        public const string strCancelGather = "CancelGather";
        public const string strGatherCode = "GatherCodeOp";
        public const string strGatherCodeDate = "GatherDateOpCode";
        public const string strPDF = "PDGContract";

        #endregion

        #region 交易提示信息
        /// <summary>
        /// Prompt names; each value is the identifier minus str, except strFinancePrice, which is
        /// "FinancePriceNotRight".
        /// </summary>
        public const string strEntrustOK = "EntrustOK";
        public const string strEntrustFail = "EntrustFail";
        public const string strConfirmEntrust = "ConfirmEntrust";
        public const string strFinancePrice = "FinancePriceNotRight";
        #region 公式验证
        /// <summary>
        /// Validation prompt names. strTradeCodeNotExist, strTradeCodeNotInput and
        /// strTradeNameNotExist drop Trade ("CodeNotExist" and so on), while the rest keep the
        /// identifier minus str.
        /// </summary>
        public const string strTradeCodeNotExist = "CodeNotExist";
        public const string strTradeCodeNotInput = "CodeNotInput";
        public const string strStockNotAllowed = "StockNotAllowed";
        public const string strTradeNameNotExist = "NameNotExist";
        public const string strAccountNotExist = "AccountNotExist";
        public const string strPriceNotExist = "PriceNotExist";
        public const string strPriceLT0 = "PriceLT0";
        public const string strUpDownPriceNull = "UpDownPriceNull";
        public const string strUpDownPriceNotRight = "UpDownPriceNotRight";
        public const string strPriceGTSell1 = "PriceGTSell1";
        public const string strPriceLTBuy1 = "PriceLTBuy1";
        public const string strAmountNotExist = "AmountNotExist";
        public const string strAmountNotLegal = "AmountNotLegal";
        public const string strAmountLT0 = "AmountLT0";
        public const string strAmountNotTimes = "AmountNotTimes";
        public const string strApplyAmountNotLegal = "ApplyAmountNotLegal";
        public const string strAmountGTMax = "AmountGTMax";
        public const string strAmountLTMin = "AmountLTMin";
        /// <summary>
        /// This value starts with a lowercase p ("priceNotTimes"), unlike its neighbours, so a
        /// case-sensitive match must use that exact case.
        /// </summary>
        public const string strPriceNotTimes = "priceNotTimes";
        /// <summary>
        /// strTradeDateNull is "DateNull" and strTradeDateMoreToday is "DateMoreToday", with Trade
        /// dropped.
        /// </summary>
        public const string strTradeDateNull = "DateNull";
        public const string strTradeDateMoreToday = "DateMoreToday";
        #endregion
        #region 委托信息
        /// <summary>
        /// strDeliveryOk's value is "DeliverySuccess", not "DeliveryOk". The other result names
        /// below equal the identifier minus str.
        /// </summary>
        public const string strDeliveryOk = "DeliverySuccess";
        public const string strDeliveryFail = "DeliveryFail";
        public const string strApplyOk = "ApplyOk";
        public const string strApplyFail = "ApplyFail";
        public const string strBuyOk = "BuyOk";
        public const string strBuyFail = "BuyFail";
        public const string strFinanceOk = "FinanceOk";
        public const string strFinanceFail = "FinanceFail";
        public const string strKillApplyOk = "KillApplyOk";
        public const string strKillApplyFail = "KillApplyFail";
        public const string strKillOk = "KillOk";
        public const string strKillFail = "KillFail";
        public const string strRationOk = "RationOk";
        public const string strRationFail = "RationFail";
        public const string strRationNoNotSelect = "RationNoNotSelect";
        /// <summary>
        /// Return-name strings for each operation kind, each value being the identifier without
        /// str, e.g. strEntrustReturn is "EntrustReturn".
        /// </summary>
        public const string strFinanceReturn = "FinanceReturn";
        public const string strDeliveryReturn = "DeliveryReturn";
        public const string strEntrustReturn = "EntrustReturn";
        public const string strApplyReturn = "ApplyReturn";
        public const string strRationReturn = "RationReturn";
        public const string strKillApplyReturn = "KillApplyReturn";
        #endregion
        #endregion
    }
}
