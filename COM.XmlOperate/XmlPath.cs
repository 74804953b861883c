namespace COM.XmlOperate
{
    /// <summary>
    /// 配置文件路径及节点路径
    /// </summary>
    public static class XmlPath
    {
        /// <summary>系统设置</summary>
        public const string XMLPATH_SystemSetting = "Config\\SystemSetting.xml";
        public const string XMLNODEPATH_CustomProducts_SystemSetting = "/settings/CustomProducts";
        public const string XMLNODEPATH_ShortcutKey = "/settings/ShortcutKey";
        public const string XMLNODEPATH_RansactKey = "/settings/TradeKeyCfg/ord_ransact";
        public const string XMLNODEPATH_TradeKey = "/settings/TradeKeyCfg/tradekey";
        public const string XMLNODEPATH_TradeKeyUI = "/settings/TradeKeyCfg/TradeUIKeys";
        /// <summary>交易面板高度</summary>
        public const string XMLPATH_TRANDE_PANLE = "Config\\TradePanelHeight.xml";
        /// <summary>摘牌设置</summary>
        public const string XMLPATH_DelistSetting = "Config\\DelistSetting.xml";
        public const string XMLNODEPATH_DelistSetting = "/settings/DelistSetting";
        /// <summary>证券状态文件（服务端文件名、本地文件）</summary>
        public const string XMLPATH_StockStatus = "StockStatus.xml";
        public const string XMLPATH_Data_StockStatus = "Config\\StockStatus.xml";
        /// <summary>本地数据文件校验</summary>
        public const string XMLPATH_DataCheck = "Config\\DataCheck.xml";
        public const string XMLNODEPATH_DataCheck = "/DataFiles/DataFile";
    }
}
