namespace COM.CommonOperate.ClientConfig
{
    /// <summary>
    /// 页面绑定用的属性名
    /// </summary>
    public static class StockCons
    {
        /// <summary>
        /// 价格框宽度跟随代码框的宽度
        /// </summary>
        public const string WidthPath = "Width";
    }
}
