/*
 * Holds the shared constants and static settings that the request code uses: identifier strings,
 * the entrust way code, a default page size, and one Chinese remark text for each trade or query
 * operation. The three push-topic names at the end are the same strings MCHelper.SubscribeTopic
 * compares against to decide which filter to set. The FuncIds namespace adds FuncIdTable, whose
 * property and methods return function numbers read from COM.XmlOperate.T2FuncPara on every access
 * instead of from values stored here.
 */
using HSUCF.Communication;
using COM.Model.TradeModel;
using COM.Model;
using HSUCF.WPF.Core;

namespace COM.T2
{
    public class T2Data
    {
        public const string ExchangeID = "0";
        /// <summary>
        /// Not initialised here, so it stays null until some other code assigns it.
        /// </summary>
        public static string otcexchTypeStr;
        public const string BizType = "pcClient";
        /// <summary>
        /// Mutable, unlike the const fields, so the default of 500 can be changed at run time and
        /// every later reader sees the new value.
        /// </summary>
        public static int OnceQueryAmount = 500;

        public const string OpEntrustWay = "7";

        /// <summary>
        /// The remark constants only carry descriptive text for each operation; their values are
        /// the Chinese phrases shown, and some names are spelled Ramrk.
        /// </summary>
        public const string RemarkCanUseBalance = "可用资金查询";
        public const string RemarkBuy = "普通委托";
        public const string RemarkBuyfs = "发售委托";
        public const string RemarkIntime = "即期委托";

        public const string RemarkQueryGoodInfo = "委托商品信息查询";
        public const string RemarkQueryInfo = "用户最大交易量查询";
        public const string RemarkFinanceEvaluate = "融资评估";
        public const string RemarkFinanceMatch = "融资匹配";
        public const string RemarkSaveFinanceOrder = "融资下单";
        public const string RamrkApply = "申购操作";
        public const string RemarkCanApply = "市场查询";
        public const string RemarkCancel = "撤单操作";

        public const string RemarkQueryCancel = "撤单查询";
        public const string RamrkCancelApply = "申购撤单操作";
        public const string RemarkQueryCancelApply = "申购撤单查询";
        public const string RemarkSubmitRation = "确认增发配售操作";
        public const string RemarkRation = "增发配售查询";
        public const string RamrkDelivery = "交收操作";
        public const string RemarkHold = "持仓查询";
        public const string RemarkAsset = "资金查询";
        public const string RemarkTodayEntrust = "当日委托查询";
        public const string RemarkTodayDeal = "当日成交查询";
        public const string RemarkHistoryEntrust = "历史委托查询";
        public const string RemarkHistoryDeal = "历史成交查询";
        public const string RemarkMatch = "商品配号查询";
        public const string RemarkLuck = "中签查询";
        public const string RemarkDeliveryQuery = "交收查询";
        public const string RemarkQueryFinance = "融资成交信息查询";
        public const string RemarkQueryReceipt = "仓单查询";

        public const string RemarkFinanceMatchCancel = "融资匹配取消";

        public const string RemarkWhreceiptToStockAmount = "根据仓单查询可份额化数量";

        /// <summary>
        /// Verbatim topic names; MCHelper.SubscribeTopic matches these exact strings to add a
        /// customerID filter for the first two and a ysycustomerId filter for the third.
        /// </summary>
        public const string EntrustStatusInfo = @"exchange.uft.report.fs.match";
        public const string MarketStatusChange = @"exchange.uc.tradegoodsname.sync";
        /// <summary>
        /// The third topic filters on a different field name than the other two, so the filter
        /// field does not follow from the topic constant alone.
        /// </summary>
        public const string ContractTradeTranState = @"EXCH_TRADE_DISCONTINUOUS_NOTICE";
    }
}

namespace FuncIds
{
    /// <summary>
    /// T2函数编号
    /// 用于客户端向后台请求数据,区分请求类型
    /// </summary>
    internal class FuncIdTable
    {
        /// <summary>
        /// 登录
        /// </summary>
        public static int Login
        {
            // The getter reads T2FuncPara on every call, so callers get whatever value that class
            // holds at that moment.
            get
            {
                return COM.XmlOperate.T2FuncPara.Login;
            }
        }

        /// <summary>
        /// 退出
        /// </summary>
        public static int GetExitFunctionId()
        {
            // Unlike Login, which is a property, this and the remaining IDs are exposed as methods
            // and need parentheses at the call site.
            return COM.XmlOperate.T2FuncPara.Exit;
        }

        /// <summary>
        /// 心跳
        /// </summary>
        public static int GetHeartBeatFunctionId()
        {
            return COM.XmlOperate.T2FuncPara.HeartBeat;
        }

        /// <summary>
        /// 获取公告信息列表
        /// </summary>
        public static int GetNoticeListFunctionId()
        {
            return COM.XmlOperate.T2FuncPara.GetNoticeInfoList;
        }

        /// <summary>
        /// 根据编号获取公告信息
        /// </summary>
        public static int GetNoticeInfoFunctionId()
        {
            return COM.XmlOperate.T2FuncPara.GetNoticeInfoByCode;
        }

        /// <summary>
        /// 获取消息列表
        /// </summary>
        public static int GetMailInfoListFunctionId()
        {
            return COM.XmlOperate.T2FuncPara.GetMailInfoList;
        }

        /// <summary>
        /// 获取具体消息
        /// </summary>
        public static int GetReadMailFunctionId()
        {
            return COM.XmlOperate.T2FuncPara.GetMailInfoById;
        }

        /// <summary>
        /// 获取市场信息
        /// </summary>
        public static int GetMarketInfoFunctionId()
        {
            return COM.XmlOperate.T2FuncPara.GetMarketInfo;
        }

        /// <summary>
        /// 商品信息
        /// </summary>
        public static int QueryGoodInfoFunctionId()
        {
            return COM.XmlOperate.T2FuncPara.QueryGoodInfo;
        }

        /// <summary>
        /// 获取身份列表
        /// </summary>
        public static int GetBizRoleFunctionId()
        {
            return COM.XmlOperate.T2FuncPara.GetBizRole;
        }
    }
}
