using System;
using System.IO;
using System.Linq;
using System.Threading;
using System.Xml;
using COM.Model;
using COM.Model.TradeModel;
using COM.T2;
using COM.XmlOperate;
using EIRT.Controls.BizHelper;
using TraderExe;
using Xunit;

namespace Program.Tests.PreBuy
{
    /// <summary>
    /// 预约买入/卖出页面的预约单：按用户保存在预约单文件中（退出时保存，登录后读取），导出按表格布局 990000
    /// （两个视图模型有 Visibility 字段，Mono 下不能加载，提交路径不在这里运行）
    /// </summary>
    [Collection("T2")]
    public class PreOrderTests
    {
        private const string PreFile = "Config\\SpotSalePre.xml";

        private static HangPreBuyModel Row()
        {
            return new HangPreBuyModel() { StockCode = "600001", StockName = "白银现货", TradeAccount = "A10001", OrderPrice = 10.5m, OrderAmount = 200, IsNoName = true };
        }

        private static void Exit()
        {
            TraderStart.Exit();
            // 注销请求异步发送：等T2后台结束该会话
            for (int i = 0; i < 100 && T2Operate.LoginUserHeartBeat(); i++)
                Thread.Sleep(50);
        }

        private static string Rows()
        {
            return string.Join(";", SpotSaleXmlHelper.GetPreLst(PreBuyEntrust.Resources.PreOrderUsage)
                .Select(a => string.Join(" ", a.StockCode, a.StockName, a.TradeAccount, a.OrderPrice, a.OrderAmount, a.IsNoName)));
        }

        /// <summary>在新应用程序域中运行（全局状态与 T2 后台替身都是新的）：登录、加入预约单、退出、换用户读取、再登录读回、删除后退出</summary>
        private static void SaveAndReadBack()
        {
            T2FuncPara.ReadT2Para("Config\\T2FuncPara.xml");
            string result;
            TraderStart.LoginT2(out result);
            SpotSaleXmlHelper.GetPreLst(PreBuyEntrust.Resources.PreOrderUsage).Add(Row());
            Exit();
            XmlElement stock = (XmlElement)DESCryptoService.GetDocument(PreFile).SelectSingleNode("/settings/users/user[@userId='10001']/usage[@name='PreBuy']/stock");
            string saved = stock == null ? "" : string.Join(" ", new[] { "code", "stockName", "tradeAccount", "orderPrice", "orderCount", "isNoName" }.Select(stock.GetAttribute));

            GlobalData.UserId = "10002";
            SpotSaleXmlHelper.LoadPreXml();
            string other = Rows();

            TraderStart.LoginT2(out result);
            string readBack = Rows();
            // 已有该用户的记录：删除后保存即替换
            SpotSaleXmlHelper.GetPreLst(PreBuyEntrust.Resources.PreOrderUsage).Clear();
            Exit();
            SpotSaleXmlHelper.LoadPreXml();
            AppDomain.CurrentDomain.SetData("result", string.Join("|", saved, other, readBack, Rows()));
        }

        [Fact]
        public void PreOrders_SavedAtExit_ReadBackAtLoginForTheirUserOnly()
        {
            Environment.CurrentDirectory = AppDomain.CurrentDomain.BaseDirectory;
            string kept = File.ReadAllText(PreFile);
            try
            {
                // 保存写到程序目录下：程序目录以分隔符结尾（同程序运行时；Mono 下测试的应用程序域没有）
                AppDomain domain = AppDomain.CreateDomain("PreOrder", null, new AppDomainSetup
                {
                    ApplicationBase = AppDomain.CurrentDomain.BaseDirectory.TrimEnd('/', '\\') + Path.DirectorySeparatorChar,
                    ConfigurationFile = AppDomain.CurrentDomain.SetupInformation.ConfigurationFile
                });
                domain.DoCallBack(SaveAndReadBack);
                Assert.Equal("600001 白银现货 A10001 10.5 200 True||600001 白银现货 A10001 10.5 200 True|", domain.GetData("result"));
            }
            finally
            {
                File.WriteAllText(PreFile, kept);
            }
        }

        [Fact]
        public void Export_UsesThePreOrderGridColumns()
        {
            Environment.CurrentDirectory = AppDomain.CurrentDomain.BaseDirectory;
            MyColumnLayout.CreateInstance().LoadLayout();
            string file = Path.GetTempFileName();
            try
            {
                string result;
                Assert.True(ExcelHelper.GetExprotLst(990000, PreBuyEntrust.Resources.PreOrderGrid, new[] { Row() }, file, out result), result);
                Assert.Equal(new[] { "选择,商品代码,商品名称,交易账号,委托价格,委托数量", "False,600001,白银现货,A10001,10.5,200" },
                    File.ReadAllLines(file));
            }
            finally
            {
                File.Delete(file);
            }
        }

        /// <summary>预约页面关闭分笔面板（CtrlTime_Close，WPF）写的设置，即页面 Update 显示面板时读的 TradeSettings.IsShowTimePostion</summary>
        [Fact]
        public void ClosingTheTimePanel_WritesTheSettingThePagesRead()
        {
            Environment.CurrentDirectory = AppDomain.CurrentDomain.BaseDirectory;
            new XMLOperate().ReadSysTemParam();
            Assert.True(TradeSettings.IsShowTimePostion);
            XmlGrobal.OrdRansact[EntrustAll.View.StringTable.GetString(466)][EntrustAll.View.StringTable.GetString(478)] = false;
            Assert.False(TradeSettings.IsShowTimePostion);
        }
    }
}
