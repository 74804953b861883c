using System;
using System.Collections.Generic;
using COM.XmlOperate;

namespace Eirt.Trade.HangCtrl
{
    /// <summary>
    /// 挂牌交易页面的文字：提示与按钮文字取自配置（XMLCacheList），其余为配置中的键或固定文字
    /// </summary>
    public static class CNResource
    {
        private static readonly XMLCacheList cacheList = new XMLCacheList(enumBizType.HangSetting);

        /// <summary>
        /// 输入检查的提示
        /// </summary>
        public static List<Tuple<string, string>> LstTipBase
        {
            get { return cacheList.LstTipBase; }
        }

        /// <summary>
        /// 委托页面的按钮文字
        /// </summary>
        public static List<Tuple<string, string>> LstEntrustBase
        {
            get { return cacheList.LstEntrustBase; }
        }

        #region 配置节与键
        /// <summary>
        /// 挂牌委托提示所在的配置节
        /// </summary>
        public const string Page = "HangEntrustPage";
        /// <summary>
        /// 委托确认信息所在的配置节
        /// </summary>
        public const string page_confirm = "HangConfirm";
        public const string Msg_Code = "Msg_Code";
        public const string Msg_Name = "Msg_Name";
        public const string Msg_Account = "Msg_Account";
        public const string Msg_Amount = "Msg_Amount";
        public const string Msg_Price = "Msg_Price";
        public const string Msg_AmountUnit = "Msg_AmountUnit";
        public const string max_amount = "max_amount";
        public const string amount_zero = "amount_zero";
        public const string amount_min = "amount_min";
        public const string price_zero = "price_zero";
        public const string price_interval = "price_interval";
        public const string price_higher_sellprice = "price_higher_sellprice";
        public const string price_step = "price_step";
        public const string select_goods = "select_goods";
        public const string stock_no_exit = "stock_no_exit";
        public const string select_account = "select_account";
        public const string xieyi_entrust_valid = "xieyi_entrust_valid";
        public const string submit_ok = "submit_ok";
        public const string submit_err = "submit_err";
        #endregion

        #region 固定文字
        public const string Msg_Head_Buy = "挂牌买入委托确认";
        public const string Msg_Head_Sale = "挂牌卖出委托确认";
        public const string Page_AccoutTypeA = "A类账户";
        public const string Page_AccoutTypeB = "B类账户";
        #endregion
    }

    /// <summary>
    /// 查询用的常量
    /// </summary>
    public static class QueryConstant
    {
        /// <summary>
        /// 查询可用资金与最大可委托量的商品交易模式
        /// </summary>
        public const string QUERY_METHOD_CODE_FUND = "19";

        /// <summary>
        /// 买入方向
        /// </summary>
        public const string QUERY_METHOD_CODE_BUY = "0";
    }
}
