namespace COM.XmlOperate
{
    /// <summary>
    /// 现货菜单、挂牌菜单及预埋单文件的路径与元素名
    /// </summary>
    public static class SpotSaleElementConstants
    {
        public const string SpotSaleFilePath = "Config\\SpotSaleMenu.xml";
        public const string SpotSaleXsbdFilePath = "Config\\HangMenu.xml";
        public const string SpotSalePreFilePath = "Config\\SpotSalePre.xml";
        public const string SelectMenuElement = "/settings/menu";
        public const string SelectHangMenuElement = "/settings/menu";

        public const string RootName = "settings";
        public const string PreUsersElement = "users";
        public const string PreUserElement = "user";
        public const string SelectPreUsersElement = "/settings/users";
        public const string SelectPreUserElement = "/settings/users/user";
        public const string UserIdAttribute = "userId";
        public const string PreUsageElement = "usage";
        public const string Usage = "name";
        public const string PreStockElement = "stock";
        public const string Code = "code";
        public const string Name = "stockName";
        public const string IsNoNameAttribute = "isNoName";
        public const string TradeAccount = "tradeAccount";
        public const string OrderCount = "orderCount";
        public const string OrderPrice = "orderPrice";
        public const string JqNoInfo = "jqNoInfo";
        public const string JqNumInfo = "jqNumInfo";
        public const string MarkOrTransfer = "markOrTransfer";
    }
}
