namespace COM.Model
{
    /// <summary>
    /// 程序的提示配置（即 PrivirioConfig：同一个类的两个名字，调用方统一用 EirtConfig）
    /// </summary>
    public static partial class EirtConfig
    {
        /// <summary>
        /// T2未连接时的提示
        /// </summary>
        public static string T2Disconnect = "与交易服务器的连接已断开，请重新登录";

        /// <summary>
        /// T2应答为空时的提示
        /// </summary>
        public static string T2ReturnNull = "交易服务器未返回数据";
    }
}
