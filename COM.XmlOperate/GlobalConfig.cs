namespace COM.XmlOperate
{
    /// <summary>
    /// Process-wide mutable statics with no locking; a change made anywhere is seen by every later
    /// reader.
    /// </summary>
    class GlobalConfig
    {
        /// <summary>
        /// 是否需要同步到分仓
        /// </summary>
        public static bool Need4Synchronize = true;

        /// <summary>
        /// OTC条款默认同意
        /// </summary>
        public static bool OTC_EnsureAgree = false;

        /// <summary>
        /// 最低价比率
        /// </summary>
        public static double Min_Valprice_Ratio = 100;

        /// <summary>
        /// 协议保存的目录
        /// </summary>
        public static string OTC_Template_Path = "E:\\";

        /// <summary>
        /// 协议保存方式
        /// </summary>
        public static int OTC_Template_Mode = 0;

        /// <summary>
        /// The default is a prompt message, not a usable AccessID.
        /// </summary>
        public static string About_AccessID = "请在下方输入OTC系统的AccessID！";

        public static string Web_AccessID = "请在下方输入OTC系统的AccessID！";
    }
}
