// 替身：HSUCF 框架的全局上下文 UcfContext（日志、程序配置）
using System;
using System.Collections.Specialized;
using System.IO;
using System.Xml;
using System.Diagnostics;

namespace HSUCF.WPF.Core
{
    public static partial class UcfContext
    {
        private static NameValueCollection configSettings;

        /// <summary>程序配置文件的 appSettings</summary>
        public static NameValueCollection ConfigSettings
        {
            get
            {
                if (configSettings == null)
                {
                    NameValueCollection settings = new NameValueCollection();
                    string file = AppDomain.CurrentDomain.SetupInformation.ConfigurationFile;
                    if (File.Exists(file))
                    {
                        XmlDocument doc = new XmlDocument();
                        doc.Load(file);
                        foreach (XmlElement add in doc.SelectNodes("/configuration/appSettings/add"))
                        {
                            settings[add.GetAttribute("key")] = add.GetAttribute("value");
                        }
                    }
                    configSettings = settings;
                }
                return configSettings;
            }
        }

        public static void LogInfo(string message, Exception ex = null)
        {
            Trace.WriteLine(DateTime.Now.ToString("HH:mm:ss.fff") + " INFO  " + message + (ex == null ? "" : " " + ex));
        }

        public static void LogError(string message, Exception ex = null)
        {
            Trace.WriteLine(DateTime.Now.ToString("HH:mm:ss.fff") + " ERROR " + message + (ex == null ? "" : " " + ex));
        }
    }
}
