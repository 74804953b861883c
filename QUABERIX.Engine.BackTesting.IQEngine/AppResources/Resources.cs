// 字符串表：IQEContext 按编号取消息字典的键、类型别名和时间格式，与 Python 端推送的字典一致
using System.Collections.Generic;

namespace AppResources
{
    internal static class Resources
    {
        private static readonly Dictionary<int, string> Strings = new Dictionary<int, string>
        {
            { 1158, "type" },
            { 1172, "datetime" },
            { 1192, "yyyy-MM-dd HH:mm:ss.ffffff" },
            { 1248, "state" },
            { 1278, "data" },
            { 1310, "user_log" },
            { 1506, "debug" },
            { 1664, "yyyy-MM-dd HH:mm:ss" },
            { 1706, "card" }
        };

        public static string GetString(int id)
        {
            return Strings[id];
        }
    }
}
