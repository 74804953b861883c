namespace Trading.PreBuy
{
    /// <summary>
    /// 预约卖出的功能名：提示文字的配置节（ReportType T2），也是预约单列表的用途名
    /// </summary>
    internal static class PreSellFunc
    {
        public const string Name = "PreSell";
    }

    /// <summary>
    /// 提示文字的键
    /// </summary>
    internal static class PreSellTipKey
    {
        public const string Success = "success";
        public const string Failure = "failure";
        public const string SendCount = "sendCount";
        public const string SendConfirm = "sendConfirm";
        public const string AddOk = "addOk";
    }

    /// <summary>
    /// 表格列布局中预约单表格的名称
    /// </summary>
    internal static class PreOrderGrid
    {
        public const string Name = "PreBuyDG";
    }

    /// <summary>
    /// 通知界面的属性名
    /// </summary>
    internal static class enumFieldName
    {
        public const string enableLocal = "EnableLocal";
        public const string LstPreBuy = "LstPreBuy";
        public const string VisBusy = "VisBusy";
    }
}
