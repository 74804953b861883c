/*
 * Holds compile-time constants for the configuration code. They cover relative,
 * backslash-separated file paths under folders such as Config, Style and DefaultStyle;
 * slash-separated node paths inside those XML files; chart period codes; request field names;
 * integer plugin and dialog identifiers; and fallback values for column layout attributes. Nothing
 * here reads a file: callers pair a path constant with a node constant, the way DatagridColHelper
 * selects "UserSettings/DatagridGroup" from a loaded document. Because every member is const, its
 * value is copied into each compiled caller, so changing one needs all dependent assemblies
 * rebuilt.
 */
using System.Windows;
using HSUCF.WPF.Core;
using HSUCF.Tools;

namespace COM.XmlOperate
{
    /// <summary>
    /// Every member is a const, so it is reached through the type name and the class holds no
    /// instance state.
    /// </summary>
    public class Const
    {
        /// <summary>
        /// 系统配置文件
        /// </summary>
        public const string SYSTEM_SETTING_PATH = "Config\\user\\UserSettings.xml";

        /// <summary>
        /// 可选板块配置文件
        /// </summary>
        public const string OPTIONAL_PLATE_NODE = "UserSettings/OptionalPlate";

        #region 系统显示页面

        /// <summary>
        /// 显示主页面配置文件
        /// </summary>
        public const string SYSTEM_DISPLAYMAIN_PATH = "Config\\sys\\Dispaly\\DisplayMain.xml";

        /// <summary>
        /// 提示框Node
        /// </summary>
        public const string MSGBOXSHOW_NODE = "MainDisplay/MessageBoxShow";

        #endregion

        #region 系统配置
        /// <summary>
        /// 系统配置文件
        /// </summary>
        public const string SYS_Info_Path = "Config\\sys\\Resources\\SystemSettings.xml";

        /// <summary>
        /// 行情类型
        /// </summary>
        public const string INFOTYPE_NODE = "SystemSetting/InfoType";

        /// <summary>
        /// 交易状态股票代码
        /// </summary>
        public const string STATUSSTOCKLIST_NODE = "SystemSetting/StatusStockList";

        /// <summary>
        /// 是否调用
        /// </summary>
        public const string USE_GetONE_PRICE = "SystemSetting/IsGetOnePrice";

        /// <summary>
        /// 股票代码无名称
        /// </summary>
        public const string CAN_NO_NAME = "SystemSetting/CanNoName";

        /// <summary>
        /// 显示资讯
        /// </summary>
        public const string ZiXUN_NODE = "SystemSetting/ShowZiXun";

        #endregion

        #region 市场管理

        /// <summary>
        /// 市场配置文件
        /// </summary>
        public const string MARKET_SETTING_PATH = "Config\\sys\\SystemFuncAll\\MarketSetting.xml";

        /// <summary>
        /// 板块对应字段Node
        /// </summary>
        public const string QUOTATFIELD_NODE = "Market/QuotationField";

        /// <summary>
        /// 表格右键菜单
        /// </summary>
        public const string MAR_CELL_NODE = "Market/RightMenu/Cell";

        /// <summary>
        /// Sibling of MAR_CELL_NODE under Market/RightMenu; because the first step is Market, it
        /// only matches a document whose root element is named Market.
        /// </summary>
        public const string MAR_DELIST_NODE = "Market/RightMenu/DelistCell";

        /// <summary>
        /// Third entry under Market/RightMenu, alongside Cell and DelistCell.
        /// </summary>
        public const string MAR_RM_HEADER_NODE = "Market/RightMenu/Header";

        /// <summary>
        /// A direct child of the Market root, not of RightMenu.
        /// </summary>
        public const string MAR_MARMENU_NODE = "Market/MarketMenus";

        /// <summary>
        /// H5数据源,MarketMic配置文件
        /// </summary>
        public const string MARKET_MIC_PATH = "HSUCF\\H5\\MarketMic.xml";

        /// <summary>
        /// h5server.ini
        /// </summary>
        public const string H5SERVER_INI_PATH = "HSUCF\\H5\\h5server.ini";
        #endregion

        #region 系统菜单的跳转
        /// <summary>
        /// 菜单显示配置文件
        /// </summary>
        public const string DIC2NO_NODE = "root/DicToNo";
        #endregion

        public const string BLOCK_PATH = "Config\\user\\block.xml";

        #region 交易界面
        /// <summary>
        /// 交易窗口配置
        /// </summary>
        public const string TRADEPH_PATH = "Config\\user\\TradePanelHeightSettings.xml";
        #endregion

        #region 操作习惯设置

        /// <summary>
        /// Same string as SYSTEM_SETTING_PATH, so both names point at one file; the node paths that
        /// follow all start at its UserSettings root.
        /// </summary>
        public const string SYSTEMPARAM_PATH = "Config\\user\\UserSettings.xml";
        public const string OPERATE_SYSTEM_NODE = "UserSettings/Operatesetting/System";
        public const string OPERATE_SHORTCUT_NODE = "UserSettings/Operatesetting/ShortcutKeys";
        /// <summary>
        /// Nested under OPERATE_TRADE, so selecting OPERATE_TRADE and then its TradeSetting child
        /// reaches this same node.
        /// </summary>
        public const string OPERATE_ORDRANSACT_NODE = "UserSettings/Operatesetting/Trade/ComSet/TradeSetting";
        public const string OPERATE_TRADE = "UserSettings/Operatesetting/Trade/ComSet";


        #region 交易习惯设置
        public const string OPERATE_TRADEKEY = "UserSettings/Operatesetting/Trade/ShortcutKeySet";
        /// <summary>
        /// Equals OPERATE_TRADEKEY with "/TradeSetting" appended; renaming one without the other
        /// makes them point at different nodes.
        /// </summary>
        public const string SpotKey = "UserSettings/Operatesetting/Trade/ShortcutKeySet/TradeSetting";
        #endregion



        #region 交易设置快捷配置
        /// <summary>
        /// Child ShutKeys of TradeSaveUI, so saving at TradeSaveUI also covers this node.
        /// </summary>
        public const string TradeUI = "UserSettings/TradeUI/ShutKeys";
        public const string TradeSaveUI = "UserSettings/TradeUI";
        #endregion

     

        #endregion


        #region 右键菜单
        /// <summary>
        /// Shares the Config\\sys\\SystemFuncAll folder with MARKET_SETTING_PATH and
        /// DELISTSET_PATH.
        /// </summary>
        public const string SYSTEMMENU_PATH = "Config\\sys\\SystemFuncAll\\SystemMenu.xml";
        #endregion

        #region 挂牌摘牌设置
        public const string DELISTSET_PATH = "Config\\sys\\SystemFuncAll\\DelistSetting.xml";
        #endregion

        #region 构建买卖五档
        /// <summary>
        /// The three plate nodes are children of QUOTEPANEL_NODE under the HangDelist root element.
        /// </summary>
        public const string FOURTHPLATE_NODE = "HangDelist/QuotePanel/FourthPlate";
        public const string FIVETHPLATE_NODE = "HangDelist/QuotePanel/FivePlate";
        public const string SIXPLATE_NODE = "HangDelist/QuotePanel/SixPlate";
        public const string QUOTEPANEL_NODE = "HangDelist/QuotePanel";
        #endregion

        #region 界面颜色设置
        /// <summary>
        /// 当前皮肤，蓝色主题，路径
        /// </summary>
        public const string RESOURCEBLUE_PATH = "Style\\BlueStyle.xaml";

        /// <summary>
        /// 当前皮肤，白色主题，路径
        /// </summary>
        public const string RESOURCEWHITE_PATH = "Style\\WhiteStyle.xaml";

        /// <summary>
        /// 默认皮肤，蓝色主题，路径
        /// </summary>
        public const string DEFAULTRESOURCEBLUE_PATH = "DefaultStyle\\BlueStyle.xaml";

        /// <summary>
        /// 默认皮肤，白色主题，路径
        /// </summary>
        public const string DEFAULTRESOURCEWHITE_PATH = "DefaultStyle\\WhiteStyle.xaml";



        #endregion


        #region 表格相关

        /// <summary>
        /// One-character labels from the table region; code that compares cell text against them
        /// needs the exact character.
        /// </summary>
        public const string STR_PICK = "摘";
        public const string STR_CHECK = "查";

        #endregion

        #region K线形态周期
        /// <summary>
        /// 分时
        /// </summary>
        public const string CONST_TRENDCHART = "TRENDCHART";

        /// <summary>
        /// Together with CONST_TRENDCHART there are ten distinct period code strings, so code
        /// switching over them can treat any other string as unknown.
        /// </summary>
        public const string K_ONE_MINUTE = "K_ONE_M";
        public const string K_FIVE_MINUTE = "K_FIVE_M";
        public const string K_FIFTEEN_MINUTE = "K_FIF_M";
        public const string K_THIRTY_MINUTE = "K_THR_M";
        public const string K_SIXTY_MINUTE = "K_SIXT_M";
        public const string K_DAY = "K_DAY";
        public const string K_WEEK = "K_WEEK";
        public const string K_MONTH = "K_MONTH";
        public const string K_YEAR = "K_YEAR";
        #endregion

        #region k线数据库
        /// <summary>
        /// k线数据库
        /// </summary>
        public const string QUOTATION_DB_PATH = "Config\\sys\\DataBase";
        #endregion

        #region h5sdk请求
        /// <summary>
        /// 股票名称
        /// </summary>
        public const string QT_STOCK_NAME = "QT_STOCK_NAME";
        /// <summary>
        /// 市场代码
        /// </summary>
        public const string S_MARKET = "S_MARKET";
        /// <summary>
        /// 板块代码
        /// </summary>
        public const string S_PLATE = "S_PLATE";

        /// <summary>
        /// Like the other request names here, the value repeats the constant's own name.
        /// </summary>
        public const string S_MARKETINFO = "S_MARKETINFO";
        #endregion

        #region 天狼插件ID
        /// <summary>
        /// Plugin identifiers run consecutively from 1000 to 1005; a new plugin needs a value not
        /// already taken here.
        /// </summary>
        public const int QUOTATION_PLUGIN_ID = 1000;
        public const int TRADE_PLUGIN_ID = 1001;
        public const int OPTIONAL_PLUGIN_ID = 1002;
        public const int ANALYSE_PLUGIN_ID = 1003;
        public const int MULTLECODE_PLUGIN_ID = 1004;
        public const int MULTLEPERIOD_PLUGIN_ID = 1005;
        #endregion

        #region 弹框
        /// <summary>
        /// 主页面
        /// </summary>
        public const int CONTINUE_MAIN = 11110;

        /// <summary>
        /// 连续销售
        /// </summary>
        public const int CONTINU_SALE = 11111;

        /// <summary>
        /// 连续选股
        /// </summary>
        public const int CONTINU_SE = 11112;

        /// <summary>
        /// 分时切换连续
        /// </summary>
        public const int DIS_CONTINUOUS = 11113;

        /// <summary>
        /// 交易挂单情况
        /// </summary>
        public const int TRADE_HANG = 11114;

        /// <summary>
        /// 归集行情界面
        /// </summary>
        public const int BROWSE_QUOTE = 11116;
        #endregion

        #region 涉及到的表格

        /// <summary>
        /// 交易用表格的横向展示配置
        /// </summary>
        public const string DataGridConfig_Path = "Config\\sys\\DataConfig\\ColumnLayout.xml";

        /// <summary>
        /// 交易功能表格配置
        /// </summary>
        public const string T2Config_Path = "Config\\sys\\DataConfig\\Function.xml";

        #endregion

        #region 布局文件中列属性的缺省值

        /// <summary>
        /// Per the region heading, these are fallbacks for a layout column attribute that is
        /// absent: shown, not frozen, width 80, right aligned, summary type 0 and empty format
        /// strings.
        /// </summary>
        public const bool defaultVisible = true;
        public const bool defaultFrozen = false;
        public const double defaultWidth = 80;
        public const string defaultHalignment = "Right";
        public const string defaultSummaryDispalyFormat = "";
        public const int defaultSummaryType = 0;
        public const string defaultDisplayFormat = "";

        #endregion

    }
}
