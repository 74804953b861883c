using System.Collections.Generic;

namespace Resources
{
    /// <summary>
    /// 字符串表（OrderBookPanel 使用）：属性名、文本配置的节与键、格式串
    /// </summary>
    internal static class StringTable
    {
        private static readonly Dictionary<int, string> strings = new Dictionary<int, string>
        {
            { 540, "ENTGQuery" }, { 550, "stockCode" }, { 562, "stockName" }, { 1326, "{0}" },
            { 1336, "StockCode" }, { 1358, "StockName" }, { 1380, "Enable" }
        };

        public static string GetString(int id)
        {
            string value;
            return strings.TryGetValue(id, out value) ? value : string.Empty;
        }
    }
}
