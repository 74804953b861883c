/*
 * Groups the string values sent on logout: the login IP, session ID, user account and user ID.
 */
namespace COM.Model
{
    /// <summary>
    /// 退出
    /// </summary>
    public class LogOutParam
    {
        public string loginIp { get; set; }
        public string sessionId { get; set; }
        public string userAccount { get; set; }
        public string userId { get; set; }
    }
}
