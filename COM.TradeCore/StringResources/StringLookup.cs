namespace COM.TradeCore.StringResources
{
    using System.Collections.Generic;

    /// <summary>
    /// 字符串表：属性名（通知界面用）、提示信息的键、结果格式
    /// </summary>
    internal static class StringLookup
    {
        private static readonly Dictionary<int, string> Strings = new Dictionary<int, string>
        {
            { 0, "Fund" },
            { 12, "MaxAmount" },
            { 34, "MaxSellAmount" },
            { 64, "AbsInputCode" },
            { 92, "AbsSelAccount" },
            { 126, "FocusAccount" },
            { 154, "SelectAccount" },
            { 184, "StepPrice" },
            { 206, "StepAmount" },
            { 230, "未实现委托发送" },
            { 248, "FocusCode" },
            { 270, "FocusAmount" },
            { 296, "FocusPrice" },
            { 320, "StockCode" },
            { 342, "StockName" },
            { 364, "Price" },
            { 378, "FormatPrice" },
            { 404, "Amount" },
            { 420, "HoldAmount" },
            { 444, "LstData" },
            { 462, "IsChecked" },
            { 484, "{0}\r\n{1}" },
        };

        public static string GetString(int id)
        {
            return Strings[id];
        }
    }
}
