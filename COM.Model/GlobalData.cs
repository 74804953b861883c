/*
 * Keeps process-wide static state for the trading client: login and session values, the fund
 * account, trade accounts, market status, hotkeys and style paths. It also offers helpers for
 * account filtering, XML deep copy and connectivity checks. Trade view models register through
 * RegesitorUpdateVm. Changing Account calls SetIsLatest(false) on each of them and then invokes
 * the OnAccountChange callback. InitKeys fills Keys and then UsedHotKeys by appending, so calling
 * it twice duplicates entries.
 */
using DB.Database;
using Alnonex.Framework.H5Common;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;
using System.Linq;
using System.Resources;
using System.Runtime.InteropServices;
using System.Windows;
using System.Windows.Input;
using System.Xml.Serialization;

namespace COM.Model
{
    public class GlobalData
    {
        public GlobalData()
        {
        }

        /// <summary>
        /// 交易菜单权限标识
        /// </summary>
        public static bool IsShowT2Cmd = false;
        /// <summary>
        /// 获取用户信息标识
        /// </summary>
        public static bool IsGetInfo = false;

        /// <summary>
        /// Starts empty, so the first non-empty assignment to Account fires both notifications.
        /// </summary>
        private static string _account = string.Empty;

        /// <summary>
        /// 资金账户
        /// </summary>
        public static string Account
        {
            get { return _account; }
            set
            {
                // Assigning the current value again does nothing: no view model is notified and
                // the callback is not invoked.
                if (_account != value)
                {
                    _account = value;
                    // Registered view models are reset first, and OnAccountChange runs afterwards
                    // with the new account.
                    NotifyChange(false);
                    if (OnAccountChange != null)
                    {
                        OnAccountChange(_account);
                    }
                }
            }
        }
        /// <summary>
        /// 是否需要校验验证码，默认不需要
        /// </summary>
        public static string isNeedCheckCode = "0";
        /// <summary>
        /// 是否首次登录修改密码，默认不用
        /// </summary>
        public static string isFirstLogin = "0";

        /// <summary>
        /// 登录用户显示名称
        /// </summary>
        public static string UserFullName;

        /// <summary>
        /// 登录用户帐号
        /// </summary>
        public static string UserId;

        /// <summary>
        /// 登录用户帐号标识
        /// UserIdFlag表示不同登录方式:例如手机，email等，本来规定0-纯数字，1-手机号，2-email，3-邮箱姓名，4-姓名，5-登录名
        /// 结果在实际中发现，如果以email方式登录，当email为纯数字，UserIdFlag值为0，导致后续当账号为纯数字时UserIdFlag无法被赋值为1
        /// 为了保证一致性，添加当自己手机号登录时 userIdFlag的值为e
        /// 因此界面部分，注册登录页面UserIdFlag的分类增加e值判断
        /// 修改，2014.8.29
        /// </summary>
        public static string UserIdFlag = "";

        /// <summary>
        /// 登录用户秘钥
        /// </summary>
        public static string SecretPwd;

        /// <summary>
        /// 管理员帐号
        /// </summary>
        public static string RootUserId;

        public static string Token;

        /// <summary>
        /// 上一个页面路由地址（SessionOut用）
        /// </summary>
        public static string beforeURL;
        /// <summary>
        /// sessionId，登录后赋值
        /// </summary>
        public static string Session;
        /// <summary>
        /// 系统CA使用,表示登录成功后返回的中间人地址信息
        /// </summary>
        public static string MiddleMan;
        /// <summary>
        /// 资金账号和股东账号信息
        /// </summary>
        public static List<TradeAccountModel> LstTradeAccout = new List<TradeAccountModel>();

        /// <summary>
        /// 用来判断行情是否只取到一笔
        /// </summary>
        public static bool IsTradeGetOnePrice = false;

        /// <summary>
        /// 市场状态
        /// </summary>
        public static int marketStatus = 5;
        /// <summary>
        /// 交易日期
        /// </summary>
        public static string tradeDate = "";
        /// <summary>
        /// 交易日期
        /// </summary>
        public static string nowDate = "";
        /// <summary>
        /// 交易市场
        /// </summary>
        public static String tradeMarket = "";

        /// <summary>
        /// 可以匿名访问  策略需求
        /// </summary>
        public static bool CanNoName = false;

        /// <summary>
        /// 显示资讯tab
        /// </summary>
        public static bool ShowZiXun = false;

        /// <summary>
        /// 平台账户锁定（第一次）
        /// </summary>
        public static bool IsLock = false;

        /// <summary>
        /// 父菜单ID
        /// </summary>
        public static string ParentID;

        /// <summary>
        /// 交易面板宽度
        /// </summary>
        public static double TradePanelHeight = 180;
        public static double TradePanelHeightGP = 280;
        /// <summary>
        /// 机构名称,进入系统优先获取个性化信息的机构的名称，如果获取不到，则获取在登录模块中获取，
        /// 如果登录模块也没有则通过通过指定设置系统名称来获取。
        /// 这里获取会导致在系统启动之后才知道机构名称而且在登录模块获取机构信息需要依赖启动模块时代EventManager事件
        /// </summary>
        public static string holderName;
        /// <summary>
        /// 自选股开关，默认关闭，如果打开为true，
        /// 在LoginSDK中通过扩展属性获取radisString类型IsOpenOptional_1_1配置项如果存在则默认打开从而不用login_AlnonexLoginView来回赋值
        /// </summary>
        public static bool IsOpenOptional = false;

        public static bool IsH5Connect = true;

        /// <summary>
        /// 一级菜单列表
        /// </summary>
        public static List<int> MenuIdList = new List<int>();

        /// <summary>
        /// 判断机构是否有融资融券,
        /// true为有，不有现在则不填充数据无法到达功能
        /// </summary>
        public static bool HasFinance = true;

        /// <summary>
        /// 货物信息
        /// 政策板块
        /// </summary>
        public static ObservableCollection<GoodsInfo> goodInfoList = new ObservableCollection<GoodsInfo>();

        /// <summary>
        /// 通讯的时候保存窗口锁定信息，同时判断当前用户的密码是否与此密码相同，相同则解锁
        /// </summary>
        public static string WndLockData = string.Empty;

        /// <summary>
        /// 外部系统下单要取出客户信息
        /// </summary>
        public static BillInfoModel UserBillInfo = null;

        /// <summary>
        /// 后台停牌状态,true为有，不有现在则不填充数据无法到达功能
        /// </summary>
        public static bool IsCanTrade = true;

        /// <summary>
        /// 交易时间组
        /// </summary>
        public static List<TradeSection> TradeGroup = new List<TradeSection>();

        /// <summary>
        /// Filled by RegesitorUpdateVm and walked by NotifyChange. Nothing in this class removes
        /// entries from it.
        /// </summary>
        private static List<ITradeViewModelSet> _tradeCollection = new List<ITradeViewModelSet>();

        /// <summary>
        /// Written by GlobalAction.ChangeDataGridSryle and read back by
        /// GlobalAction.InitDataGridSryle.
        /// </summary>
        public static string StyleSrttingPath;
        //当无更新配置时的路径
        public static string DefaultSrttingPath;
        //委托结果提示所在的配置节
        public static string ConfigPath = "ENTGTrustTipInput";
        //存储新建板块时的名字
        public static string StrCurQuoteName;

        /// <summary>
        /// 是否新股交易
        /// used b LimitStockReq
        /// </summary>
        public static bool IsListingTrade = false;
        /// <summary>
        /// 跟下单有关
        /// key-value=IDName-cmdid
        /// </summary>
        public static Dictionary<string, string> AllColumns = new Dictionary<string, string>();
        /// <summary>
        /// 皮肤切换模式
        /// </summary>
        private static CurrentTheme _currentTheme = CurrentTheme.Blue;

        /// <summary>
        /// This is the Win32 WinINet call. It returns whether the machine reports an internet
        /// connection and writes connection flags into dwFlag.
        /// </summary>
        [DllImport("winInet.dll")]
        private static extern bool InternetGetConnectedState(ref int dwFlag, int dwReserved);

        /// <summary>
        /// nowDate must match "yyyy-MM-dd HH:mm:ss" exactly. With its initial empty value, or any
        /// other format, ParseExact throws FormatException.
        /// </summary>
        public static DateTime getTradeDateTime()
        {
            return DateTime.ParseExact(nowDate, "yyyy-MM-dd HH:mm:ss", System.Globalization.CultureInfo.CurrentCulture);
        }

        /// <summary>
        /// 快捷键
        /// </summary>
        public static Dictionary<string, HotKeyModel> BtnHotKey = new Dictionary<string, HotKeyModel>();

        public static List<Key> Keys = new List<Key>();

        public static List<string> UsedHotKeys = new List<string>();

        public static List<TradeAccountModel> GetMarketTradeAccount(string marketId)
        {
            // A null or empty marketId returns a new list holding every account. Any other value
            // keeps only accounts whose MarketID matches exactly.
            if (string.IsNullOrEmpty(marketId))
                return new List<TradeAccountModel>(LstTradeAccout);
            var list = new List<TradeAccountModel>();
            foreach (var item in LstTradeAccout)
            {
                if (item.MarketID == marketId)
                    list.Add(item);
            }
            // A new list is returned each time, so adding to or removing from it leaves
            // LstTradeAccout unchanged, although the items are shared.
            return list;
        }

        /// <summary>
        /// 深层次克隆
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="obj"></param>
        /// <returns></returns>
        public static T DeepCopyByXml<T>(T obj)
        {
            // Copies by serializing to XML in memory and deserializing. T must work with
            // XmlSerializer, and only its public read/write members are carried into the copy.
            object retval;
            using (MemoryStream ms = new MemoryStream())
            {
                XmlSerializer xml = new XmlSerializer(typeof(T));
                xml.Serialize(ms, obj);
                // Serialize leaves the stream position at the end, so it is rewound before
                // Deserialize reads from the start.
                ms.Seek(0, SeekOrigin.Begin);
                retval = xml.Deserialize(ms);
                ms.Close();
            }
            return (T)retval;
        }

        /// <summary>
        /// 判断服务器是否正常
        /// </summary>
        /// <returns></returns>
        public static bool CheckServeStatus()
        {
            // Returns true without pinging when WinINet reports a connection. Only when it reports
            // none are the hosts pinged. Whenever any ping fails, code 0201 is logged and the
            // result is false.
            int errorCount = 0;
            bool res = true;
            // Three host names, split on ';'.
            var urlArr = @"status-a.example;status-b.example;status-c.example".Split(';');
            if (!GlobalData.LocalConnectionStatus())
            {
                if (!MyPing(urlArr, out errorCount))
                {
                    if (((double)errorCount / (double)urlArr.Length) >= 0.3)
                    {
                        HSUCF.WPF.Core.UcfContext.LogInfo("0201", null);
                    }
                    else
                    {
                        HSUCF.WPF.Core.UcfContext.LogInfo("0201", null);
                    }
                    res = false;
                }
                else
                {
                    res = true;
                }
            }
            else
            {
                res = true;
            }
            return res;

        }

        /// <summary>
        /// 本地连接跳转使用(搜狐，百度)
        /// </summary>
        /// <returns></returns>
        public static bool LocalConnectionStatus()
        {
            int desc = 0;
            // The flags written into desc are not used; only the boolean result decides the return
            // value.
            if (!InternetGetConnectedState(ref desc, 0))
            {
                Console.WriteLine("本机没有连接到互联网");
                return false;
            }

            return true;
        }

        /// <summary>
        /// 判断指定站点是否能Ping通
        /// </summary>
        /// <param name="urls"></param>
        /// <param name="errorCount"></param>
        /// <returns></returns>
        public static bool MyPing(string[] urls, out int errorCount)
        {
            // Pings each host in turn with the default timeout and counts every reply that is not
            // Success. With three hosts where the second times out, it returns false with
            // errorCount 1. An empty array returns true with errorCount 0.
            bool res = true;
            System.Net.NetworkInformation.Ping p = new System.Net.NetworkInformation.Ping();
            errorCount = 0;
            try
            {
                for (int i = 0; i < urls.Length; i++)
                {
                    //使用Ping类的Send方法
                    System.Net.NetworkInformation.PingReply pr = p.Send(urls[i]);
                    //判断状态是否成功
                    if (pr.Status != System.Net.NetworkInformation.IPStatus.Success)
                    {
                        res = false;
                        errorCount++;
                    }
                    Console.WriteLine("URL:" + urls[i] + ", Result:" + pr.Status.ToString());
                }
            }

            catch
            {
                res = false;
                // An exception, such as a host name that cannot be resolved, stops the remaining
                // pings and sets errorCount to the full host count, whatever had been counted
                // before.
                errorCount = urls.Length;
            }
            finally
            {
                p.Dispose();
            }
            return res;
        }

        /// <summary>
        /// 交易模型注册
        /// </summary>
        /// <param name="tradeViewModel"></param>
        public static void RegesitorUpdateVm(ITradeViewModelSet tradeViewModel)
        {
            // There is no duplicate check, so a view model registered twice gets SetIsLatest twice
            // per notification.
            _tradeCollection.Add(tradeViewModel);
        }

        /// <summary>
        /// 通过通知枚举集合类型，通知对象实例图状态颜色显示改变
        /// </summary>
        /// <param name="latest"></param>
        public static void NotifyChange(bool latest)
        {
            // The count is read once before the loop. A view model registered from inside a
            // SetIsLatest call is therefore not notified in this pass.
            int i = _tradeCollection.Count;
            for (int k = 0; k < i; k++)
            {
                _tradeCollection[k].SetIsLatest(latest);
            }
        }
        /// <summary>
        /// 当 资金账户 改变时触发的事件
        /// </summary>
        public static Action<string> OnAccountChange = null;

        /// <summary>
        /// Returns the enum name of _currentTheme, which starts as Blue.
        /// </summary>
        public static string CurrentThemeStr
        {
            get { return _currentTheme.ToString(); }
        }

        /// <summary>
        /// 初始化可用快捷键
        /// </summary>
        public static void InitKeys()
        {
            //初始化F键
            Keys.Add(Key.F1);
            // This builds 44 keys: F1 to F9, A to Z, and the top-row digits D1 to D9. There is no
            // F10 to F12 and no 0.
            Keys.Add(Key.F2);
            Keys.Add(Key.F3);
            Keys.Add(Key.F4);
            Keys.Add(Key.F5);
            Keys.Add(Key.F6);
            Keys.Add(Key.F7);
            Keys.Add(Key.F8);
            Keys.Add(Key.F9);

            //初始化字母按键
            Keys.Add(Key.A);
            Keys.Add(Key.B);
            Keys.Add(Key.C);
            Keys.Add(Key.D);
            Keys.Add(Key.E);
            Keys.Add(Key.F);
            Keys.Add(Key.G);
            Keys.Add(Key.H);
            Keys.Add(Key.I);
            Keys.Add(Key.J);
            Keys.Add(Key.K);
            Keys.Add(Key.L);
            Keys.Add(Key.M);
            Keys.Add(Key.N);
            Keys.Add(Key.O);
            Keys.Add(Key.P);
            Keys.Add(Key.Q);
            Keys.Add(Key.R);
            Keys.Add(Key.S);
            Keys.Add(Key.T);
            Keys.Add(Key.U);
            Keys.Add(Key.V);
            Keys.Add(Key.W);
            Keys.Add(Key.X);
            Keys.Add(Key.Y);
            Keys.Add(Key.Z);

            //数字按键
            Keys.Add(Key.D1);
            Keys.Add(Key.D2);
            Keys.Add(Key.D3);
            Keys.Add(Key.D4);
            Keys.Add(Key.D5);
            Keys.Add(Key.D6);
            Keys.Add(Key.D7);
            Keys.Add(Key.D8);
            Keys.Add(Key.D9);

            // UsedHotKeys is filled right after Keys, so calling InitKeys also appends the
            // reserved combinations.
            GetUsedHotKeys();
        }

        public static void GetUsedHotKeys()
        {
            // Appends ten reserved combinations as text in the form "Ctrl+N". Any lookup against
            // this list must use the same spelling and spacing.
            UsedHotKeys.Add("Ctrl+N");
            UsedHotKeys.Add("Ctrl+Z");
            UsedHotKeys.Add("Ctrl+X");
            UsedHotKeys.Add("Ctrl+C");
            UsedHotKeys.Add("Ctrl+V");
            UsedHotKeys.Add("Ctrl+F");
            UsedHotKeys.Add("Ctrl+H");
            UsedHotKeys.Add("Ctrl+S");
            UsedHotKeys.Add("Alt+F4");
            UsedHotKeys.Add("Ctrl+W");
        }
        /// <summary>
        /// 判断当前股票是否为新股申购当天
        /// 如果是则返回true，否则返回false
        /// </summary>
        /// <returns></returns>
        public static bool IsIssueDate()
        {
            // Finds the current quote stock in AllStockList by ProdCode. It finds its market by
            // the part of HqTypeCode before the first '.', so "AB.CD" gives "AB". It then compares
            // the market's InitDate text with the stock's Issue_Date. If either lookup misses, it
            // returns false.
            var retFlag = false;
            if (Database.AllStockList != null)
            {
                var stockInfo = Database.AllStockList.FirstOrDefault(q => q.ProdCode == DB.Database.Database.QuoteStock.ProdCode);
                if (H5SDK.Connection.SnapShotCaches.Instance.AllmarketList != null)
                {
                    var marketInfoData = H5SDK.Connection.SnapShotCaches.Instance.AllmarketList.FirstOrDefault(x => x.FinanceMic == DB.Database.Database.QuoteStock.HqTypeCode.Split('.').First());
                    if (marketInfoData != null && stockInfo != null)
                    {
                        if (marketInfoData.InitDate.ToString() == stockInfo.Issue_Date)
                        {
                            retFlag = true;
                            return retFlag;
                        }
                    }
                }
            }
            return retFlag;
        }

        /// <summary>
        /// Values start at 1 and there is no zero member, so default(EntrustMode) is not a named
        /// value.
        /// </summary>
        public enum EntrustMode
        {
            Entrust = 1,
            BatchEntrust = 2,
            Revoke = 3,
            MultiRevoke = 4,
            BatchRevoke = 5,
        };

        private static List<Stock> _t2StockInfoList = new List<Stock>();

        public static List<Stock> T2StockInfoList
        {
            get { return GlobalData._t2StockInfoList; }
            // The setter replaces the list reference. Code still holding the previous list keeps
            // seeing the old contents.
            set { GlobalData._t2StockInfoList = value; }
        }
        public static bool IsFirstTrans=false;
    }
}
