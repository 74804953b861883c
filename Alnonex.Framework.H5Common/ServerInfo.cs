// ReSharper disable All 
using System.Collections.Generic;

namespace Alnonex.Framework.H5Common
{
    /// <summary>
    /// 服务器信息
    /// </summary>
    public class ServerInfo
    {
        /// <summary>
        /// 服务器名称
        /// </summary>
        public string SrvName { get; set; }

        /// <summary>
        /// 服务器时间
        /// </summary>
        public long SrvTime { get; set; }

        /// <summary>
        /// 服务器拥有的金融品种/地区集合
        /// </summary>
        public List<Finance> FinanceGrp { get; set; }
    }
}
