namespace COM.Model
{
    /// <summary>
    /// Property names mix camel and snake case; use them exactly as spelled.
    /// </summary>
    public class SessionFailFlagParam
    {
        /// <summary>
        /// 会话ID
        /// </summary>
        public string sessionId { get; set; }
        /// <summary>
        /// 用户ID
        /// </summary>
        public string user_id { get; set; }

        /// <summary>
        /// 用户登录验证token
        /// </summary>
        public string user_token { get; set; }

    }
}
