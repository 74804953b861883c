namespace COM.Model
{
    /// <summary>
    /// 通知类型
    /// </summary>
    public class NoticeTypes
    {
        /// <summary>
        /// 系统通知
        /// </summary>
        public static readonly string SYS_NOTICE = "SYSNTC";

        /// <summary>
        /// 系统消息
        /// </summary>
        public static readonly string SYS_MSG = "SYSMSG";

        /// <summary>
        /// 货运动态
        /// </summary>
        public static readonly string SYS_NEWS = "SYSNEWS";
    }
}
