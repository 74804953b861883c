using System;
using System.IO;
using System.Windows;
using COM.XmlOperate;

namespace TraderExe
{
    /// <summary>
    /// 程序入口：启动时加载配置，登录后显示主窗口
    /// </summary>
    public partial class App : Application
    {
        protected override void OnStartup(StartupEventArgs e)
        {
            // 配置文件按相对路径读取，以程序目录为当前目录
            Directory.SetCurrentDirectory(AppDomain.CurrentDomain.BaseDirectory);
            LoadSettings();
            base.OnStartup(e);
        }

        /// <summary>
        /// 加载设置、功能号、文本、字典与表格布局
        /// </summary>
        private static void LoadSettings()
        {
            XmlGrobal.InitialXml();
            XmlGrobal.InitBlockXml();
            T2FuncPara.ReadT2Para("Config\\T2FuncPara.xml");
            XMLForTxtHelper.SaveMainTxt();
            XMLForTxtHelper.SaveSpotSaleTxt();
            TradeKeyValues.LoadTradeKeyValuesFromXml("Config\\TradeKeyValues.xml");
            MyColumnLayout.CreateInstance().LoadLayout();
            FormatterHelper.InitHorAliStyle();
        }
    }
}
