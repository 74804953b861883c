/*
 * Groups the four string values a login request carries: the account, pwdCode, bizType and the
 * login IP.
 */
namespace COM.Model
{
    /// <summary>
    /// 登录参数
    /// </summary>
    public class LogInParam
    {
        public string userAccount { get; set; }
        public string pwdCode { get; set; }
        public string bizType { get; set; }
        public string loginIp { get; set; }
    }
}
