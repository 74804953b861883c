// 替身：行情SDK的配置读取（Alnonex.Service.H5Sdk.H5SdkConfigManager），读程序目录下 H5Sdk/H5SdkConfig.xml
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Linq;

namespace Alnonex.Service.H5Sdk
{
    public static class H5SdkConfigManager
    {
        /// <summary>
        /// 配置与数据文件所在目录
        /// </summary>
        internal static string Folder
        {
            get { return Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "H5Sdk"); }
        }

        internal static XElement Load()
        {
            return XDocument.Load(Path.Combine(Folder, "H5SdkConfig.xml")).Root;
        }

        /// <summary>
        /// 得到行情服务器列表（地址及市场）
        /// </summary>
        public static List<H5Session> GetH5Server()
        {
            return Load().Elements("Server").Select(s => new H5Session
            {
                Name = (string)s.Attribute("Name"),
                Ip = (string)s.Attribute("Ip"),
                Port = (ushort)(int)s.Attribute("Port"),
                Markets = s.Elements("Market").Select(m => new H5Market { Mic = (string)m.Attribute("Mic") }).ToList()
            }).ToList();
        }
    }
}
