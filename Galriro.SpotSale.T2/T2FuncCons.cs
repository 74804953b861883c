/*
 * Collects in one static class the names the spot-sale T2 screens use: constant DataGridView
 * control names and integer function numbers. The function numbers are not stored here; each
 * static property forwards to the member of the same name on COM.XmlOperate.T2FuncPara, so a
 * change there shows up on the next read. Grid names and function numbers pair by meaning, e.g.
 * DgTodayOrder with QueryTodayOrder and DgLuck with QueryLuck. Because the grid names are const,
 * their strings are compiled into every calling assembly, while the function numbers are looked up
 * at run time through these getters.
 */
namespace Galriro.SpotSale.T2
{
    /// <summary>
    /// 功能Code
    /// T2功能Code，定义modeCoode使用的datagrid名字及MessageBox所用Caption
    /// </summary>
    public partial class T2FuncCons
    {
        #region 现货功能中涉及的datagrid控件名字
        /// <summary>
        /// 查询小票
        /// </summary>
        public const string DgQueryReceipt = "dgvSpotSaleReceipt";
        /// <summary>
        /// 持仓查询
        /// </summary>
        public const string DgHold = "dgvSpotSaleHold";
        /// <summary>
        /// 现货资产查询
        /// </summary>
        public const string DgAsset = "dgvSpotSaleQuery";
        /// <summary>
        /// 撤单
        /// </summary>
        public const string DgCancelOrder = "dgvSpotSaleRevokeCancel";
        /// <summary>
        /// 申请撤单
        /// </summary>
        public const string DgCancelApply = "dgvSpotSaleKillApplyQuery";
        /// <summary>
        /// 提货
        /// </summary>
        public const string DgDelivery = "dgvSpotSaleDelivery";
        /// <summary>
        /// 确认增发
        /// </summary>
        public const string DgConfirmAddition = "dgvSpotSaleConfirmRationQeuty";
        /// <summary>
        /// 当日委托
        /// </summary>
        public const string DgTodayOrder = "dgvSpotSaleQueryOrder";
        /// <summary>
        /// 当日成交
        /// </summary>
        public const string DgTodayDeal = "dgvSpotSaleNowDayDeal";
        /// <summary>
        /// 历史委托
        /// </summary>
        public const string DgHistoryOrder = "dgvSpotSaleHistoryOrder";
        /// <summary>
        /// 资金活动
        /// </summary>
        public const string DgFundsDetail = "dgvSpotSaleFundsDetail";
        /// <summary>
        /// 历史成交
        /// </summary>
        public const string DgHistoryDeal = "dgvSpotSaleHistoryDeal";
        /// <summary>
        /// 汇总操作
        /// </summary>
        public const string DgGatherOp = "dgvSpotSaleGatherOp";
        /// <summary>
        /// 货标日期汇总操作
        /// </summary>
        public const string DgGatherOpDate = "dgvSpotSaleGatherOpDate";

        /// <summary>
        /// 商品配号数据显示表格
        /// </summary>
        public const string DgMatch = "dgvSpotSalePeiHao";
        /// <summary>
        /// 中签查询显示表格
        /// </summary>
        public const string DgLuck = "dgvSpotSaleZhongQian";
        #endregion

        #region 现货功能中涉及的Codecode
        /// <summary>
        /// 程序运行指定时会自动发送查询汇总指令的时间
        /// </summary>
        public const int SubmitIntime = 305658;

        #region 功能号（取自 T2FuncPara）
        /// <summary>
        /// 查询小票const值
        /// </summary>
        public static int QueryReceipt
        {
            // The getter runs on every access and keeps no copy, so callers get whatever
            // T2FuncPara holds at that moment; results of this query belong in the DgQueryReceipt
            // grid.
            get { return COM.XmlOperate.T2FuncPara.QueryReceipt; }
        }
        /// <summary>
        /// 持仓查询
        /// </summary>
        public static int QueryHold
        {
            // Its results are meant for the DgHold grid.
            get { return COM.XmlOperate.T2FuncPara.QueryHold; }
        }
        /// <summary>
        /// 现货资产查询
        /// </summary>
        public static int QueryAsset
        {
            // Its results go to DgAsset, whose control name is "dgvSpotSaleQuery", so locate that
            // grid through the constant rather than by an asset-like control name.
            get { return COM.XmlOperate.T2FuncPara.QueryAsset; }
        }
        /// <summary>
        /// 撤单
        /// </summary>
        public static int QueryCancelOrder
        {
            // Fills DgCancelOrder with orders that can be cancelled; the cancel itself is sent
            // with the separate SubmitCancel number.
            get { return COM.XmlOperate.T2FuncPara.QueryCancelOrder; }
        }
        /// <summary>
        /// 申购撤单查询
        /// </summary>
        public static int QueryCancelApply
        {
            // Lists cancel requests for DgCancelApply; sending a new request uses
            // SubmitApplyCancel instead.
            get { return COM.XmlOperate.T2FuncPara.QueryCancelApply; }
        }
        /// <summary>
        /// 查询提货
        /// </summary>
        public static int QueryDelivery
        {
            // Fills DgDelivery; the delivery itself is sent with SubmitDeliver, a separate number.
            get { return COM.XmlOperate.T2FuncPara.QueryDelivery; }
        }
        /// <summary>
        ///  查询确认增发
        /// </summary>
        public static int QueryConfirmAddition
        {
            // Its results are shown in DgConfirmAddition.
            get { return COM.XmlOperate.T2FuncPara.QueryConfirmAddition; }
        }
        /// <summary>
        /// 当日委托查询
        /// </summary>
        public static int QueryTodayOrder
        {
            // Today's orders go to DgTodayOrder, while older orders use QueryHistoryOrder with its
            // own grid.
            get { return COM.XmlOperate.T2FuncPara.QueryTodayOrder; }
        }
        /// <summary>
        /// 当日成交查询
        /// </summary>
        public static int QueryTodayDeal
        {
            // Today's deals go to DgTodayDeal, while older deals use QueryHistoryDeal.
            get { return COM.XmlOperate.T2FuncPara.QueryTodayDeal; }
        }
        /// <summary>
        /// 历史委托查询
        /// </summary>
        public static int QueryHistoryOrder
        {
            // Pairs with the DgHistoryOrder grid.
            get { return COM.XmlOperate.T2FuncPara.QueryHistoryOrder; }
        }
        /// <summary>
        /// 资金活动
        /// </summary>
        public static int QueryFundsDetail
        {
            // Its rows are shown in DgFundsDetail.
            get { return COM.XmlOperate.T2FuncPara.QueryFundsDetail; }
        }
        /// <summary>
        /// 历史成交查询
        /// </summary>
        public static int QueryHistoryDeal
        {
            // Pairs with the DgHistoryDeal grid.
            get { return COM.XmlOperate.T2FuncPara.QueryHistoryDeal; }
        }
        /// <summary>
        /// 配售下传
        /// </summary>
        public static int SubmitRation
        {
            // A submit number that none of the grid constants in this class pairs with, since it
            // sends data rather than filling a table.
            get { return COM.XmlOperate.T2FuncPara.SubmitRation; }
        }
        /// <summary>
        /// 商品配号查询
        /// </summary>
        public static int QueryMatch
        {
            // Its results go to the DgMatch grid.
            get { return COM.XmlOperate.T2FuncPara.QueryMatch; }
        }
        /// <summary>
        /// 中签查询
        /// </summary>
        public static int QueryLuck
        {
            // Its results go to the DgLuck grid.
            get { return COM.XmlOperate.T2FuncPara.QueryLuck; }
        }
        /// <summary>
        /// 提货上传
        /// </summary>
        public static int SubmitDeliver
        {
            // Send counterpart of QueryDelivery.
            get { return COM.XmlOperate.T2FuncPara.SubmitDeliver; }
        }
        /// <summary>
        /// 問价，下单委托
        /// </summary>
        public static int SubmitEntrust
        {
            // Ordinary order entry and issue orders (SubmitEntrustFs) use two separate numbers, so
            // the caller must choose the one that fits the order type.
            get { return COM.XmlOperate.T2FuncPara.SubmitEntrust; }
        }
        /// <summary>
        /// 发售委托
        /// </summary>
        public static int SubmitEntrustFs
        {
            // Kept apart from SubmitEntrust; sending an issue order with the other number would
            // call a different function.
            get { return COM.XmlOperate.T2FuncPara.SubmitEntrustFs; }
        }
        /// <summary>
        /// 摘牌：摘买方挂牌（PgDelistBuy）
        /// </summary>
        public static int FunCancelWithhold
        {
            // Delisting uses two numbers, this one and FunCancelOffset, one for each side of the
            // listing, so the caller picks by the side being taken.
            get { return COM.XmlOperate.T2FuncPara.FunCancelWithhold; }
        }
        /// <summary>
        /// 摘牌：摘卖方挂牌（PgDelistSell）
        /// </summary>
        public static int FunCancelOffset
        {
            // Counterpart of FunCancelWithhold for the other side of the listing.
            get { return COM.XmlOperate.T2FuncPara.FunCancelOffset; }
        }
        /// <summary>
        /// 查询商品的挂牌委托（摘牌对象）
        /// </summary>
        public static int QueryHangList
        {
            // Supplies the listing rows that the two delist numbers above act on.
            get { return COM.XmlOperate.T2FuncPara.QueryHangList; }
        }
        /// <summary>
        /// 撤单操作
        /// </summary>
        public static int SubmitCancel
        {
            // Sends the cancel for a row chosen from the QueryCancelOrder results.
            get { return COM.XmlOperate.T2FuncPara.SubmitCancel; }
        }
        /// <summary>
        /// 申请撤单
        /// </summary>
        public static int SubmitApplyCancel
        {
            // Sends a cancel request; existing requests are listed through QueryCancelApply.
            get { return COM.XmlOperate.T2FuncPara.SubmitApplyCancel; }
        }
        /// <summary>
        /// 最大委托数量
        /// </summary>
        public static int GetMaxEntrust
        {
            // Despite its method-like name, this is a plain int property; reading it does no more
            // than return the T2FuncPara value.
            get { return COM.XmlOperate.T2FuncPara.GetMaxEntrust; }
        }
        /// <summary>
        /// 查询商品信息
        /// </summary>
        public static int QueryGoodInfo
        {
            // Function number for product details, read from T2FuncPara on each access.
            get { return COM.XmlOperate.T2FuncPara.QueryGoodInfo; }
        }
        /// <summary>
        /// 可申购查询
        /// </summary>
        public static int QueryCanApply
        {
            // Results go to DgQueryCanApply; the application itself is sent with SubmitApply.
            get { return COM.XmlOperate.T2FuncPara.QueryCanApply; }
        }
        /// <summary>
        /// 可申购提交
        /// </summary>
        public static int SubmitApply
        {
            // Sends an application for an item found through QueryCanApply.
            get { return COM.XmlOperate.T2FuncPara.SubmitApply; }
        }
        /// <summary>
        /// 融资评估价格查询
        /// </summary>
        public static int FinanceEvaluate
        {
            // One of the financing numbers, alongside FinanceMatch, SaveFinanceOrder, QueryFinance
            // and FinanceMatchCancel.
            get { return COM.XmlOperate.T2FuncPara.FinanceEvaluate; }
        }
        /// <summary>
        /// 融资匹配查询
        /// </summary>
        public static int FinanceMatch
        {
            // Its results go to the DgFinanceMatch grid, whose control name is the same as the
            // constant's own name.
            get { return COM.XmlOperate.T2FuncPara.FinanceMatch; }
        }
        /// <summary>
        /// 融资下单
        /// </summary>
        public static int SaveFinanceOrder
        {
            // Sends a financing order; each financing step has its own number here.
            get { return COM.XmlOperate.T2FuncPara.SaveFinanceOrder; }
        }
        /// <summary>
        /// 融资成交信息查询
        /// </summary>
        public static int QueryFinance
        {
            // Its results go to the DgQueryFinance grid.
            get { return COM.XmlOperate.T2FuncPara.QueryFinance; }
        }
        /// <summary>
        /// 融资匹配取消
        /// </summary>
        public static int FinanceMatchCancel
        {
            // Cancels a financing match, the undo step for FinanceMatch.
            get { return COM.XmlOperate.T2FuncPara.FinanceMatchCancel; }
        }
        /// <summary>
        /// 资金信息
        /// </summary>
        public static int QueryInfo
        {
            // Has no grid constant of its own in this class.
            get { return COM.XmlOperate.T2FuncPara.QueryInfo; }
        }

        /// <summary>
        /// 库存持仓转换查询
        /// </summary>
        public static int QueryWhreceiptToStockAmount
        {
            // Like every other number here, it comes from the same-named T2FuncPara member.
            get { return COM.XmlOperate.T2FuncPara.QueryWhreceiptToStockAmount; }
        }
        #endregion

        #endregion

        #region QueryCode
        /// <summary>
        /// 可申购查询
        /// </summary>
        public const string DgQueryCanApply = "dgvSpotSaleNewShareQuery";
        /// <summary>
        /// 融资匹配
        /// </summary>
        public const string DgFinanceMatch = "DgFinanceMatch";
        /// <summary>
        /// 融资成交信息查询
        /// </summary>
        public const string DgQueryFinance = "dgvQueryFinance";
        #endregion

    }
}
