namespace EntrustAll.View
{
    using System.Collections.Generic;

    /// <summary>
    /// 字符串表（COM.T2 的 StringTable 命名空间占了这个名字，放在页面的命名空间）：
    /// 预约买入/卖出页面（PgPreBuy、PgPreSell）用到的属性名、配置键、文字配置节与表格名
    /// </summary>
    internal static class StringTable
    {
        private static readonly Dictionary<int, string> Strings = new Dictionary<int, string>
        {
            { 352, "Width" },
            { 466, "Hang" },
            { 478, "IsShowTimePostion" },
            { 516, "LabelBuyBrush" },
            { 550, "ShareCodePart" },
            { 562, "ShareNamePart" },
            { 574, "CtsPart" },
            { 592, "EntrustPricePart" },
            { 606, "BalancePart" },
            { 636, "EntrustAmountPart" },
            { 652, "CanBuyAmountPart" },
            { 688, "AllEntrustPart" },
            { 716, "HalfEntrustPart" },
            { 740, "OneThirdEntrustPart" },
            { 764, "OneQuarterEntrustPart" },
            { 788, "EntrustPart" },
            { 862, "ShowShareNamePart" },
            { 904, "PreSell" },
            { 1102, "PreBuyDG" },
            { 1140, "PreBuy" },
        };

        public static string GetString(int id)
        {
            return Strings[id];
        }
    }
}
