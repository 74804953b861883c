namespace COM.XmlOperate
{
    /// <summary>
    /// 文本配置的业务类型，与文本文件中 ReportType 的 name 一致
    /// </summary>
    public enum enumBizType
    {
        BizEntrust,
        CancelEntrust,
        Entrust,
        Hang,
        HangSetting,
        HangTrade,
        PAGEHANGENTRUST,
        T2,
        TWOTypes,
        Trade,
        TradeSetting,
        TraderView
    }
}
