using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Alnonex.Framework.H5Service;
using Alnonex.Service.H5Sdk;
using COM.Model;
using COM.T2;
using COM.XmlOperate;
using H5SDK.Connection;
using TraderExe;
using Xunit;

namespace Program.Tests.Start
{
    [Collection("T2")]
    public class TraderStartTests
    {
        [Fact]
        public void Start_LogsInWithItsConfig_FillsMarkets_ExitLogsOut()
        {
            Environment.CurrentDirectory = AppDomain.CurrentDomain.BaseDirectory;
            T2FuncPara.ReadT2Para("Config\\T2FuncPara.xml");
            // InitialXml 的这一步（其余步骤建 WPF 菜单，Mono 下不能运行）
            XmlGrobal.H5_Server = H5SdkConfigManager.GetH5Server();

            GlobalData.LstTradeAccout = new List<TradeAccountModel>();
            string result;
            Assert.True(TraderStart.LoginT2(out result), result);
            Assert.Equal("trader01", GlobalData.Account);
            for (int i = 0; i < 100 && GlobalData.LstTradeAccout.Count == 0; i++)
                System.Threading.Thread.Sleep(50);
            Assert.Equal("1:A10001", string.Join(";", GlobalData.LstTradeAccout.Select(a => a.MarketID + ":" + a.TradeAccount)));
            Assert.True(TraderStart.LoginH5());
            Assert.Equal("CNAEQUEMKT", SnapShotCaches.Instance.AllmarketList[0].FinanceMic);

            TraderStart.Exit();
            Assert.Null(H5ServiceCaller.GetSpotQuoteOne("600570", 1));
            // 注销请求异步发送：等T2后台结束该会话
            for (int i = 0; i < 100 && T2Operate.LoginUserHeartBeat(); i++)
                System.Threading.Thread.Sleep(50);
            Assert.False(T2Operate.LoginUserHeartBeat());
        }

        /// <summary>再次启动：股票状态文件的 CRC 已记在 Config/DataCheck.xml，文件未变就不再下载</summary>
        [Fact]
        public void SecondStart_LeavesTheUnchangedStockStatusFile()
        {
            Environment.CurrentDirectory = AppDomain.CurrentDomain.BaseDirectory;
            XmlGrobal.H5_Server = H5SdkConfigManager.GetH5Server();
            Assert.True(TraderStart.LoginH5());
            string file = Path.Combine("Config", "StockStatus.xml");
            DateTime stamp = new DateTime(2026, 1, 1, 0, 0, 0, DateTimeKind.Utc);
            File.SetLastWriteTimeUtc(file, stamp);
            Assert.True(TraderStart.LoginH5());
            Assert.Equal(stamp, File.GetLastWriteTimeUtc(file));
        }
    }
}
