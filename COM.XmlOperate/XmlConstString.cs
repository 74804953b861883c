namespace COM.XmlOperate
{
    /// <summary>
    /// 文本配置（ExchangeSpotSaleText.xml）中提示信息的节名
    /// </summary>
    public static class XmlConstString
    {
        /// <summary>委托数量的提示</summary>
        public const string msgTranCount = "tranCount";
    }

    /// <summary>
    /// 提示信息节中按情况区分的键
    /// </summary>
    public static class BizTypeMsg
    {
        /// <summary>数量格式不对</summary>
        public const string BizType_None = "none";
        /// <summary>数量为零</summary>
        public const string BizType_Zero = "zero";
        /// <summary>没有选中商品</summary>
        public const string BizType_NoAccout = "noAccount";
    }
}
