// 替身：UcfContext 的 T2 连接、当前用户与消息订阅
using HSUCF.Communication;

namespace HSUCF.WPF.Core
{
    public static partial class UcfContext
    {
        private static readonly T2Connection t2 = new T2Connection();

        /// <summary>T2 连接（启动时 Connect 配置中的地址）</summary>
        public static T2Connection T2
        {
            get { return t2; }
        }

        /// <summary>当前账号：程序不读回，替身不保存</summary>
        public static void SetUser(string account)
        {
        }

        /// <summary>取得某主题的 MC2 订阅者；T2 未连接时抛出 MC2Exception</summary>
        public static IMC2Subscriber GetSubscriber(string topic, int timeout)
        {
            if (!t2.Connected)
            {
                throw new MC2Exception("T2未连接，不能订阅主题 " + topic);
            }
            return new MC2Subscriber(t2.Server);
        }
    }
}
