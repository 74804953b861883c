/*
 * Application-wide static store for configuration such as menus, shortcut keys, blocks, markets
 * and H5 servers, together with two startup routines. InitialXml runs a fixed sequence of
 * configuration readers and then chooses the trade market from the H5 server list. InitBlockXml
 * reads query schemes and, when the face file exists, blocks. The fields have no locking. Most
 * start null, and only HqDatagridHelper, HangPlateList, GB_BlockDic and H5_Server start with
 * instances.
 */
using HSUCF.Tools;
using HSUCF.WPF.Core;
using COM.Model;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Windows.Input;
using Alnonex.Service.H5Sdk;

namespace COM.XmlOperate
{
    /// <summary>
    /// 全局变量集合
    /// </summary>
    public static class XmlGrobal
    {
        /// <summary>
        /// 行情右键菜单项
        /// </summary>
        public static Dictionary<string, string> GB_RightMenuCell;
        /// <summary>
        /// 表格文件配置
        /// </summary>
        public static Dictionary<string, string> GB_OptionExcelFile;
        /// <summary>
        /// 已摘牌行情右键菜单项
        /// </summary>
        public static Dictionary<string, string> GB_DelistRightMenuCell;
        /// <summary>
        /// 添加自选股右键菜单项
        /// </summary>
        public static Dictionary<string, string> GB_OptionalMenuCell;
        /// <summary>
        /// 行情右键菜单表头（暂不支持自选和市场区分）
        /// </summary>
        public static List<string> GB_RightMenuHeader;
        /// <summary>
        /// 行情右键菜单市场
        /// </summary>
        public static Dictionary<string, string> GB_MarketMenus;
        /// <summary>
        /// 市场快照接口字段
        /// </summary>
        public static Dictionary<string, string> GB_MarQuotField;
        /// <summary>
        /// 自选股板块
        /// </summary>
        public static Dictionary<string, List<StockXMLIn>> GB_OptionalPlate;
        public static List<StockColumns> User_StockColumn;

        public static DatagridColHelper HqDatagridHelper = new DatagridColHelper();
        /// <summary>
        /// 消息标题的键值对
        /// </summary>
        public static Dictionary<string, string> GB_MessageBoxDic;
        /// <summary>
        /// 快捷键操作映射
        /// </summary>
        public static Dictionary<string, string> OperateSystem;
        /// <summary>
        /// 快捷键键配置列表
        /// </summary>
        public static List<ShortcutKeySet> ShortcutKeySets;
        /// <summary>
        /// 交易快捷键，各委托子业务是否存在快捷键
        /// key为委托业务:btMakeDeal;内部Key为功能名：ENTGTrustTipInput
        /// </summary>
        public static Dictionary<string, Dictionary<string, bool>> OrdRansact;

        /// <summary>
        /// 交易快捷键
        /// key为委托业务；内部key为功能名，值为按键
        /// </summary>
        public static Dictionary<string, Dictionary<string, Key>> TradeKey;
        /// <summary>
        /// 交易Ui标识
        /// key为委托业务；内部key为功能名；内部值为标识对应按键
        /// </summary>
        public static Dictionary<string, List<TradeKUiKeyModel>> TradeUI;
        /// <summary>
        /// 已加载的系统菜单
        /// </summary>
        public static ObservableCollection<MenuInfo> SystemMenuList;
        /// <summary>
        /// 行业集合 只读取一次
        /// </summary>
        public static Dictionary<string, List<HangConfig>> HangPlateList = new Dictionary<string, List<HangConfig>>();
        /// <summary>
        /// 板块
        /// </summary>
        public static List<System.Tuple<string, BlockInfo>> GB_BlockDic = new List <System.Tuple<string, BlockInfo> > ();
        /// <summary>
        /// 查询方案
        /// </summary>
        public static Dictionary<string, string> GB_QueryScheme;
        /// <summary>
        /// 接口中配置的市场标识
        /// </summary>
        public static List<MarketBelong> marketBelongList;

        /// <summary>
        /// 辅助功能菜单项(整机版1.0.9.5)
        /// </summary>
        public static List<MenuInfo> GB_menuInfoList;
        public static Dictionary<string, int> H5_Mic;

        public static bool NeverShowWelcome;
        /// <summary>
        /// 动态增加tab页信息（委托查询 资金调整 签约解约）
        /// </summary>
        public static string InfoType;
        /// <summary>
        /// 状态余额证券展示列表
        /// </summary>
        public static Dictionary<string, string> StatusStockList;
        /// <summary>
        /// T+2回转登录许可证是否从本地获取  1为本地 0否
        /// </summary>
        public static int IsT2LisenceFromLocal = 0;

        /// <summary>
        /// H5服务列表
        /// </summary>
        public static List<H5Session> H5_Server = new List<H5Session>();

        /// <summary>
        /// H5是否初始化成功
        /// </summary>
        public static bool H5InitSuccess;

        /// <summary>
        /// 读取xml配置信息
        /// </summary>
        public static void InitialXml()
        {
            // All steps share one try block, so an exception in any reader skips every later step
            // and is only logged.
            try
            {
                // 此处有要注意:
                // 1、这里只能读取固定的信息，不能读取变化的如: 名称等文本都有变化的
                // 2、这个位置是在程序首次启动时会调用到此处一定要明白一点
                SpotSaleXmlHelper.GetHangMenus();//初始化行业数据
                //初始化市场列表，将行情接口和xml配置的市场列表信息取交集，保存到GlobalData.tradeMarketDic.
                XMLOperate xmlOperate = new XMLOperate();
                // Per the existing comment, the market list is initialised here, ahead of the
                // system setting reads that follow.
                xmlOperate.ReadMarketSetting();
                // 程序启动时，初始化XML配置.初始化左侧导航菜单栏，并设置菜单的叶子节点点击事件处理(切换公共组件页面)
                xmlOperate.ReadSystemSetting();
                xmlOperate.ReadSysTemParam();
                xmlOperate.LoadDic2No();
                xmlOperate.GetNeverShowWelcome();
                xmlOperate.GetInfoType();
                xmlOperate.GetStatusStockList();
                xmlOperate.GetOptionExcelFileDic();
                xmlOperate.ReadDelistSettingXml();
                xmlOperate.ReadTradePanelHeight();
                // The server list is replaced by whatever GetH5Server returns, which can be null
                // or empty, as the checks below allow for.
                H5_Server = H5SdkConfigManager.GetH5Server();
                if (H5_Server != null && H5_Server.Count > 0)
                {
                    // The trade market is set from the first market of the first server only when
                    // both lists are non-empty; otherwise GlobalData.tradeMarket keeps its
                    // previous value.
                    if (H5_Server[0].Markets != null && H5_Server[0].Markets.Count > 0)
                    {
                        //H5目前一个服务只有一个market 是这个market标识绑定的服务
                        GlobalData.tradeMarket = H5_Server[0].Markets[0].Mic;
                    }
                }
            }
            catch (System.Exception ex)
            {
                UcfContext.LogError(ex.ToString());
            }
        }

        /// <summary>
        /// 初始化板块
        /// </summary>
        public static void InitBlockXml()
        {
            try
            {
                XMLOperate xmlOperate = new XMLOperate();
                // Query schemes are always read, whether or not the block file is present.
                xmlOperate.ReadQueryScheme();
                // The relative path is resolved against the current working directory, so the
                // block read depends on where the process was started from.
                if (System.IO.File.Exists("Framework/face.xml"))
                {
                    xmlOperate.ReadBlock();
                }
                
            }
            catch (System.Exception ex)
            {
                // Failures are logged and swallowed, so callers cannot tell whether schemes or
                // blocks were loaded.
                UcfContext.LogError(ex.ToString());
            }
        }
    }

}
