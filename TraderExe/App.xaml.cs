using System;
using System.IO;
using System.Windows;
using System.Windows.Threading;
using COM.Model;
using COM.T2;
using COM.XmlOperate;
using HSUCF.WPF.Core;

namespace TraderExe
{
    /// <summary>
    /// 程序入口：启动时加载配置，登录后显示主窗口
    /// </summary>
    public partial class App : Application
    {
        private DispatcherTimer heartBeatTimer;

        protected override void OnStartup(StartupEventArgs e)
        {
            // 配置文件按相对路径读取，以程序目录为当前目录
            Directory.SetCurrentDirectory(AppDomain.CurrentDomain.BaseDirectory);
            TraderStart.LoadSettings();
            FormatterHelper.InitHorAliStyle();
            string result;
            if (!TraderStart.LoginT2(out result))
            {
                MessageBox.Show(result);
                Shutdown();
                return;
            }
            if (!TraderStart.LoginH5())
            {
                UcfContext.LogError("行情登录失败");
            }
            // 定时心跳保持T2会话
            heartBeatTimer = new DispatcherTimer { Interval = TimeSpan.FromSeconds(Convert.ToInt32(UcfContext.ConfigSettings["T2HeartBeatSeconds"])) };
            heartBeatTimer.Tick += (s, args) =>
            {
                if (!T2Operate.LoginUserHeartBeat())
                {
                    UcfContext.LogError(EirtConfig.T2Disconnect);
                }
            };
            heartBeatTimer.Start();
            base.OnStartup(e);
        }

        protected override void OnExit(ExitEventArgs e)
        {
            if (heartBeatTimer != null)
            {
                heartBeatTimer.Stop();
                TraderStart.Exit();
            }
            base.OnExit(e);
        }
    }
}
