using System.Collections.Generic;
using System.Collections.Specialized;
using System.Data;
using System.Linq;
using Alnonex.Framework.H5Service;
using COM.Model;
using COM.T2;
using COM.XmlOperate;
using H5SDK.Connection;
using HSUCF.Communication;
using HSUCF.WPF.Core;

namespace TraderExe
{
    /// <summary>
    /// 启动步骤（不含界面）：加载配置、连接T2并登录、登录行情、退出
    /// </summary>
    public static class TraderStart
    {
        /// <summary>
        /// 加载设置、功能号、文本、字典与表格布局
        /// </summary>
        public static void LoadSettings()
        {
            XmlGrobal.InitialXml();
            XmlGrobal.InitBlockXml();
            T2FuncPara.ReadT2Para("Config\\T2FuncPara.xml");
            XMLForTxtHelper.SaveMainTxt();
            XMLForTxtHelper.SaveSpotSaleTxt();
            TradeKeyValues.LoadTradeKeyValuesFromXml("Config\\TradeKeyValues.xml");
            MyColumnLayout.CreateInstance().LoadLayout();
        }

        /// <summary>
        /// 连接配置中的T2地址，以配置的账号登录，再加载与用户相关的数据
        /// </summary>
        public static bool LoginT2(out string result)
        {
            NameValueCollection cfg = UcfContext.ConfigSettings;
            UcfContext.T2.Connect(cfg["T2Address"]);
            if (!T2Operate.CheckLogin(cfg["T2RootUserId"], cfg["T2Account"], cfg["T2Password"], "", "", out result))
            {
                return false;
            }
            SpotSaleXmlHelper.LoadPreXml();
            T2Operate.GetTradeTimeList();
            T2Operate.GetOperatorBillInfo(GlobalData.UserId);
            T2Operate.GetGoodsAccount("", OnReceivedTradeAccount);
            return true;
        }

        /// <summary>
        /// 用户在各市场的交易账号，页面按市场从中选取
        /// </summary>
        private static void OnReceivedTradeAccount(IT2ESBMessage msg, DataTable dt)
        {
            List<TradeAccountModel> list = new List<TradeAccountModel>();
            if (dt != null && dt.Columns.Contains("stock_account"))
            {
                foreach (DataRow row in dt.Rows)
                {
                    list.Add(new TradeAccountModel()
                    {
                        UserID = row["user_id"].ToString(),
                        UserCode = row["fund_account"].ToString(),
                        TradeAccount = row["stock_account"].ToString(),
                        Prop = row["stock_prop"].ToString(),
                        MarketID = row["market_no"].ToString(),
                        SettlementAccount = row["seat_no"].ToString(),
                        ShowAccount = row["stock_account"].ToString()
                    });
                }
            }
            GlobalData.LstTradeAccout = list;
        }

        /// <summary>
        /// 登录行情，缓存全部市场信息，同步股票状态文件
        /// </summary>
        public static bool LoginH5()
        {
            NameValueCollection cfg = UcfContext.ConfigSettings;
            if (!H5ServiceCaller.H5LoginIn(cfg["H5AppKey"], cfg["H5AppSecret"], cfg["H5ProxySecret"]))
            {
                return false;
            }
            List<string> mics = XmlGrobal.H5_Server.SelectMany(s => s.Markets).Select(m => m.Mic).ToList();
            SnapShotCaches.Instance.AllmarketList = H5ServiceCaller.GetFinanceGroup(mics);
            XMLOperate.Instance.SyncStockStatus();
            return true;
        }

        /// <summary>
        /// 退出：保存用户的预约单，注销T2用户，取消订阅，退出行情
        /// </summary>
        public static void Exit()
        {
            SpotSaleXmlHelper.SavePreXml();
            T2Operate.ExitClient();
            MCHelper.CancelAllTopic();
            H5ServiceCaller.H5LoginOut();
        }
    }
}
