// 替身：HSUCF 框架的全局上下文 UcfContext（日志、程序配置）
using System;
using System.Collections.Specialized;
using System.Configuration;
using System.Diagnostics;

namespace HSUCF.WPF.Core
{
    public static partial class UcfContext
    {
        /// <summary>程序配置文件的 appSettings</summary>
        public static NameValueCollection ConfigSettings
        {
            get { return ConfigurationManager.AppSettings; }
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
