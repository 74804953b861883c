namespace COM.Model
{
    /// <summary>
    /// 程序配置：与交易服务器（T2）通讯时的提示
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
