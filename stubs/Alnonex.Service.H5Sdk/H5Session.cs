// 替身：行情SDK的服务器会话描述（Alnonex.Service.H5Sdk.H5Session），由 H5Sdk/H5SdkConfig.xml 读出
using System.Collections.Generic;

namespace Alnonex.Service.H5Sdk
{
    /// <summary>
    /// 行情服务器（地址与其所挂市场）
    /// </summary>
    public class H5Session
    {
        public string Name { get; set; }
        public string Ip { get; set; }
        public ushort Port { get; set; }
        public List<H5Market> Markets { get; set; }

        /// <summary>
        /// 已建立的连接（登录后才有）
        /// </summary>
        public H5Connection Session { get; set; }
    }

    /// <summary>
    /// 服务器所挂市场
    /// </summary>
    public class H5Market
    {
        public string Mic { get; set; }
    }

    /// <summary>
    /// 连接的对端地址
    /// </summary>
    public class H5Connection
    {
        public string PeerIP { get; set; }
        public ushort PeerPort { get; set; }
    }
}
