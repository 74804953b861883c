/*
 * Asks the server for a login check code by sending the caller's token as the single "Token"
 * parameter through T2Operate.AsyncSendT2. The reply goes to the supplied callback, not to the
 * return value.
 */
using COM.Model.T2Model;
using COM.T2.T2Components;
using HSUCF.Communication;
using System.Collections.Generic;
using Alnonex.Framework.PackDataFactory;

namespace COM.T2
{
    public class LoginBiz
    {
        /// <summary>
        /// 获取登录的验证码
        /// </summary>
        /// <param name="token">唯一的随机数</param>
        /// <returns></returns>
        public static bool GetLoginCheckCode(string token, OnReceivedDataTableDelegate callback)
        {
            List<string> para = new List<string>()
                                {
                                    "Token"
                                };
            List<object> value = new List<object>()
                                {
                                    token
                                };

            // AsyncSendT2 reports send errors through this ref argument. True therefore means only
            // that the request left without a reported exception, not that a code arrived.
            T2Exception exce = null;
            T2Operate.AsyncSendT2(314322, "LoginBiz.GetLoginCheckCode", para, value, callback, ref exce, null);
            if (exce == null)
            {
                return true;
            }
            else
            {
                return false;
            }
        }
    }
}
