namespace PreBuyEntrust
{
    /// <summary>
    /// 预约买入页面的常量：提示文字的配置节与键、预约单列表的用途名、导出表格名
    /// </summary>
    internal static class Resources
    {
        /// <summary>
        /// 提示文字所在的配置节（ReportType Hang）
        /// </summary>
        public const string TipSection = "ENTGTrustTipInput";
        /// <summary>
        /// 预约单列表的用途名（预约单文件中 usage 的 name）
        /// </summary>
        public const string PreOrderUsage = "PreBuy";
        /// <summary>
        /// 表格列布局中预约单表格的名称
        /// </summary>
        public const string PreOrderGrid = "PreBuyDG";
        public const string IniKey_HangResult_OK = "hangOk";
        public const string IniKey_HangResult_False = "hangFalse";
        public const string IniKey_PreBuy_Count = "preBuyCount";
        public const string IniKey_PreBuy_Confirm = "preBuyConfirm";
        public const string IniKey_PreBuy_Add = "preBuyAdd";
        public const string TradePublic_2parameter = "{0}\r\n{1}";
        public const string useFor_ExportPreBuyList = "预约买入";
    }
}
