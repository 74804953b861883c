/*
 * Holds the logged-in user's account, password values, login IP, token, session ID and user ID in
 * static properties shared across the whole process, so any code can read or overwrite them
 * without passing an instance. Nothing here clears or validates them.
 */
namespace COM.Model
{
    /// <summary>
    /// 用户账号
    /// </summary>
    public static class UserIdentity
    {
        public static string AccountType { get; set; }

        /// <summary>
        /// 用户账号
        /// </summary>
        public static string UserAccount { get; set; }

        public static string UserPassword { get; set; }

        /// <summary>
        /// Stored beside UserPassword; this class never derives one value from the other.
        /// </summary>
        public static string RsaUserPassword { get; set; }

        public static string RetPassword { get; set; }

        public static string LoginIp { get; set; }

        public static string Token { get; set; }

        /// <summary>
        /// 会话号
        /// </summary>
        public static string SessionId { get; set; }

        /// <summary>
        /// 用户ID
        /// </summary>
        public static string UserId { get; set; }

        /// <summary>
        /// 是否已加载连续交易程序
        /// </summary>
        public static bool IsLoadContTradingExe { get; set; }
    }
}
