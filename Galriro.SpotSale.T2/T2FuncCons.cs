namespace Galriro.SpotSale.T2
{
    /// <summary>
    /// ÂäüËÉΩCode
    /// T2ÂäüËÉΩCodeÔºåÂÆö‰πâmodeCoode‰ΩøÁî®ÁöÑdatagridÂêçÂ≠ó‰∏éƒ10ÂèäMessageBoxÊâÄÁî®Caption
    /// </summary>
    public partial class T2FuncCons
    {
        #region Áé∞Ë¥ßÂäüËÉΩ‰∏≠Ê∂âÂèäÁöÑdatagridÊéß‰ª∂ÂêçÂ≠ó
        /// <summary>
        /// Êü•ËØ¢Â∞èÁ•®
        /// </summary>
        public const string DgQueryReceipt = "dgvSpotSaleReceipt";
        /// <summary>
        /// ‰∏≠ÁôΩÂÜªÁªì
        /// </summary>
        public const string DgHold = "dgvSpotSaleHold";
        /// <summary>
        /// Áé∞Ë¥ßËµÑ‰∫ßÊü•ËØ¢
        /// </summary>
        public const string DgAsset = "dgvSpotSaleQuery";
        /// <summary>
        /// Êí§Âçï
        /// </summary>
        public const string DgCancelOrder = "dgvSpotSaleRevokeCancel";
        /// <summary>
        /// Áî≥ËØ∑Êí§Âçï
        /// </summary>
        public const string DgCancelApply = "dgvSpotSaleKillApplyQuery";
        /// <summary>
        /// ÊèêË¥ß
        /// </summary>
        public const string DgDelivery = "dgvSpotSaleDelivery";
        /// <summary>
        /// Á°ÆËÆ§Â¢ûÂèë
        /// </summary>
        public const string DgConfirmAddition = "dgvSpotSaleConfirmRationQeuty";
        /// <summary>
        /// ÂΩìÊó•Âßî‰ª£
        /// </summary>
        public const string DgTodayOrder = "dgvSpotSaleQueryOrder";
        /// <summary>
        /// ÂΩìÊó•ÊàêÊú¨
        /// </summary>
        public const string DgTodayDeal = "dgvSpotSaleNowDayDeal";
        /// <summary>
        /// ÂéÜÂè≤Âßî‰ª£
        /// </summary>
        public const string DgHistoryOrder = "dgvSpotSaleHistoryOrder";
        /// <summary>
        /// ËµÑÈáëÊ¥ªÂä®
        /// </summary>
        public const string DgFundsDetail = "dgvSpotSaleFundsDetail";
        /// <summary>
        /// ÂéÜÂè≤ÊàêÊú¨
        /// </summary>
        public const string DgHistoryDeal = "dgvSpotSaleHistoryDeal";
        /// <summary>
        /// Ê±áÊÄªÊìç‰Ωú
        /// </summary>
        public const string DgGatherOp = "dgvSpotSaleGatherOp";
        /// <summary>
        /// Ë¥ßÊ†áÊó•ÊúüÊ±áÊÄªÊìç‰Ωú
        /// </summary>
        public const string DgGatherOpDate = "dgvSpotSaleGatherOpDate";

        /// <summary>
        /// ÈÖçÈÖçÊï∞ÊçÆÊòæÁ§∫Ê†ºÂ≠ó
        /// </summary>
        public const string DgMatch = "dgvSpotSalePeiHao";
        /// <summary>
        /// ‰∏≠ÁõäÊü•ËØ¢ÊòæÁ§∫Ê†ºÂ≠ó
        /// </summary>
        public const string DgLuck = "dgvSpotSaleZhongQian";
        #endregion

        #region Áé∞Ë¥ßÂäüËÉΩ‰∏≠Ê∂âÂèäÁöÑCodecode
        /// <summary>
        /// Á®ãÂ∫èËøêË°åÊåáÂÆöÊó∂‰ºöËá™Âä®ÂèëÈÄÅÊü•ËØ¢Ê±áÊÄªÊåá‰ª§ÁöÑÊó∂Èó¥
        /// </summary>
        public const int SubmitIntime = 305658;

        #region staticÊÄùË∑ØÊúâÈóÆÈ¢òÔºåip:Â±ûÊÄß‰æøÁî®Ëøô‰∏™
        /// <summary>
        /// Êü•ËØ¢Â∞èÁ•®constÂÄº
        /// </summary>
        public static int QueryReceipt
        {
            get { return COM.XmlOperate.T2FuncPara.QueryReceipt; }
        }
        /// <summary>
        /// ‰∏≠ÁôΩÂÜªÁªì
        /// </summary>
        public static int QueryHold
        {
            get { return COM.XmlOperate.T2FuncPara.QueryHold; }
        }
        /// <summary>
        /// Áé∞Ë¥ßËµÑ‰∫ßÊü•ËØ¢
        /// </summary>
        public static int QueryAsset
        {
            get { return COM.XmlOperate.T2FuncPara.QueryAsset; }
        }
        /// <summary>
        /// Êí§Âçï
        /// </summary>
        public static int QueryCancelOrder
        {
            get { return COM.XmlOperate.T2FuncPara.QueryCancelOrder; }
        }
        /// <summary>
        /// Êü•ËØ¢Á¢éÁ•®
        /// </summary>
        public static int QueryCancelApply
        {
            get { return COM.XmlOperate.T2FuncPara.QueryCancelApply; }
        }
        /// <summary>
        /// Êü•ËØ¢ÊèêË¥ß
        /// </summary>
        public static int QueryDelivery
        {
            get { return COM.XmlOperate.T2FuncPara.QueryDelivery; }
        }
        /// <summary>
        ///  Êü•ËØ¢Á°ÆËÆ§Â¢ûÂèë
        /// </summary>
        public static int QueryConfirmAddition
        {
            get { return COM.XmlOperate.T2FuncPara.QueryConfirmAddition; }
        }
        /// <summary>
        /// ÂΩìÊó•ÂßîÊâòÊü•ËØ¢
        /// </summary>
        public static int QueryTodayOrder
        {
            get { return COM.XmlOperate.T2FuncPara.QueryTodayOrder; }
        }
        /// <summary>
        /// ÂΩìÊó•Êàê‰∫§Êü•ËØ¢
        /// </summary>
        public static int QueryTodayDeal
        {
            get { return COM.XmlOperate.T2FuncPara.QueryTodayDeal; }
        }
        /// <summary>
        /// ÂéÜÂè≤ÂßîÊâòÊü•ËØ¢
        /// </summary>
        public static int QueryHistoryOrder
        {
            get { return COM.XmlOperate.T2FuncPara.QueryHistoryOrder; }
        }
        /// <summary>
        /// ËµÑÈáëÊ¥ªÂä®
        /// </summary>
        public static int QueryFundsDetail
        {
            get { return COM.XmlOperate.T2FuncPara.QueryFundsDetail; }
        }
        /// <summary>
        /// ÂéÜÂè≤Êàê‰∫§Êü•ËØ¢
        /// </summary>
        public static int QueryHistoryDeal
        {
            get { return COM.XmlOperate.T2FuncPara.QueryHistoryDeal; }
        }
        /// <summary>
        /// ÈÖçÂîÆ‰∏ã‰º†
        /// </summary>
        public static int SubmitRation
        {
            get { return COM.XmlOperate.T2FuncPara.SubmitRation; }
        }
        /// <summary>
        /// ÈÖçÈÖçÊü•ËØ¢
        /// </summary>
        public static int QueryMatch
        {
            get { return COM.XmlOperate.T2FuncPara.QueryMatch; }
        }
        /// <summary>
        /// ‰∏≠ÁõäÊü•ËØ¢
        /// </summary>
        public static int QueryLuck
        {
            get { return COM.XmlOperate.T2FuncPara.QueryLuck; }
        }
        /// <summary>
        /// ÊèêË¥ß‰∏ä‰º†
        /// </summary>
        public static int SubmitDeliver
        {
            get { return COM.XmlOperate.T2FuncPara.SubmitDeliver; }
        }
        /// <summary>
        /// Âïè‰ª∑Ôºå‰∏ãÂçïÂßîÊâò
        /// </summary>
        public static int SubmitEntrust
        {
            get { return COM.XmlOperate.T2FuncPara.SubmitEntrust; }
        }
        /// <summary>
        /// Âïè‰ª∑Ôºå‰∏ãÂçïÂßîÊâòÔºàÊñΩÁ≤æÂ¢ûÂèëÔºâ
        /// </summary>
        public static int SubmitEntrustFs
        {
            get { return COM.XmlOperate.T2FuncPara.SubmitEntrustFs; }
        }
        /// <summary>
        /// 摘牌：摘买方挂牌（PgDelistBuy）
        /// </summary>
        public static int FunCancelWithhold
        {
            get { return COM.XmlOperate.T2FuncPara.FunCancelWithhold; }
        }
        /// <summary>
        /// 摘牌：摘卖方挂牌（PgDelistSell）
        /// </summary>
        public static int FunCancelOffset
        {
            get { return COM.XmlOperate.T2FuncPara.FunCancelOffset; }
        }
        /// <summary>
        /// 查询商品的挂牌委托（摘牌对象）
        /// </summary>
        public static int QueryHangList
        {
            get { return COM.XmlOperate.T2FuncPara.QueryHangList; }
        }
        /// <summary>
        /// Êí§ÂçïÊí§Êâ©
        /// </summary>
        public static int SubmitCancel
        {
            get { return COM.XmlOperate.T2FuncPara.SubmitCancel; }
        }
        /// <summary>
        /// Áî≥ËØ∑Êí§Âçï
        /// </summary>
        public static int SubmitApplyCancel
        {
            get { return COM.XmlOperate.T2FuncPara.SubmitApplyCancel; }
        }
        /// <summary>
        /// ÊúÄÂ§ßÂßîÊâòÊï∞Èáè
        /// </summary>
        public static int GetMaxEntrust
        {
            get { return COM.XmlOperate.T2FuncPara.GetMaxEntrust; }
        }
        /// <summary>
        /// Êü•ËØ¢ÂïÜÂìÅ‰ø°ÊÅØ
        /// </summary>
        public static int QueryGoodInfo
        {
            get { return COM.XmlOperate.T2FuncPara.QueryGoodInfo; }
        }
        /// <summary>
        /// ÂèØÁî≥Ë¥≠Êü•ËØ¢
        /// </summary>
        public static int QueryCanApply
        {
            get { return COM.XmlOperate.T2FuncPara.QueryCanApply; }
        }
        /// <summary>
        /// ÂèØÁî≥Ë¥≠Êèê‰∫§
        /// </summary>
        public static int SubmitApply
        {
            get { return COM.XmlOperate.T2FuncPara.SubmitApply; }
        }
        /// <summary>
        /// Èáë‰ø°ÈÖçÈÖçËØÑ‰º∞‰ª∑Ê†ºÊü•ËØ¢
        /// </summary>
        public static int FinanceEvaluate
        {
            get { return COM.XmlOperate.T2FuncPara.FinanceEvaluate; }
        }
        /// <summary>
        /// Èáë‰ø°ÈÖçÈÖçÊü•ËØ¢
        /// </summary>
        public static int FinanceMatch
        {
            get { return COM.XmlOperate.T2FuncPara.FinanceMatch; }
        }
        /// <summary>
        /// Èáë‰ø°ÈÖçÈÖçÊèê‰∫§
        /// </summary>
        public static int SaveFinanceOrder
        {
            get { return COM.XmlOperate.T2FuncPara.SaveFinanceOrder; }
        }
        /// <summary>
        /// Èáë‰ø°ÈÖçÈÖçÊü•ËØ¢
        /// </summary>
        public static int QueryFinance
        {
            get { return COM.XmlOperate.T2FuncPara.QueryFinance; }
        }
        /// <summary>
        /// Èáë‰ø°ÈÖçÈÖçÊí§Âçï
        /// </summary>
        public static int FinanceMatchCancel
        {
            get { return COM.XmlOperate.T2FuncPara.FinanceMatchCancel; }
        }
        /// <summary>
        /// ËµÑÈáë‰ø°ÊÅØ
        /// </summary>
        public static int QueryInfo
        {
            get { return COM.XmlOperate.T2FuncPara.QueryInfo; }
        }

        /// <summary>
        /// Â∫ìÂ≠òÊåÅ‰ªìËΩ¨Êç¢Êü•ËØ¢
        /// </summary>
        public static int QueryWhreceiptToStockAmount
        {
            get { return COM.XmlOperate.T2FuncPara.QueryWhreceiptToStockAmount; }
        }
        #endregion

        #endregion

        #region QueryCode
        /// <summary>
        /// ÂèØÁî≥Ë¥≠Êü•ËØ¢
        /// </summary>
        public const string DgQueryCanApply = "dgvSpotSaleNewShareQuery";
        /// <summary>
        /// Èáë‰ø°ÈÖçÈÖç
        /// </summary>
        public const string DgFinanceMatch = "DgFinanceMatch";
        /// <summary>
        /// Èáë‰ø°ÈÖçÈÖçÊü•ËØ¢
        /// </summary>
        public const string DgQueryFinance = "dgvQueryFinance";
        #endregion

    }
}
