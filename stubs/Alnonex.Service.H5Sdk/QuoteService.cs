// 替身：行情SDK服务（Alnonex.Service.H5Sdk.QuoteService）连同其服务器，只含 H5ServiceCaller 调用的成员；
// 不走网络，按 H5Sdk/ 下的配置与数据文件在进程内应答，登录后按配置的间隔自行变动价格并回调订阅者
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Threading;
using System.Xml.Linq;
using Alnonex.Framework.H5Common;
using Alnonex.Framework.H5Common.Events;
using Alnonex.H5.SDK;

namespace Alnonex.Service.H5Sdk
{
    public static class QuoteService
    {
        public static event EventHandler OnUserAuthChanged;
        public static event EventHandler<ServerInitializedEvent> OnServerInitialized;

        /// <summary>
        /// 是否已连接并登录
        /// </summary>
        public static bool connectStatic;

        /// <summary>
        /// 当前连接的服务器
        /// </summary>
        public static H5Session connectSession;

        private static readonly object sync = new object();
        private static Timer timer;
        private static readonly Dictionary<Action<SpotData>, HashSet<string>> spotSubs = new Dictionary<Action<SpotData>, HashSet<string>>();
        private static readonly Dictionary<Action<SpotData>, HashSet<string>> transSubs = new Dictionary<Action<SpotData>, HashSet<string>>();

        #region 接入与登录
        /// <summary>
        /// 代理口令：替身在进程内应答，不经代理
        /// </summary>
        public static void InitialSdkproxy(string password)
        {
        }

        /// <summary>
        /// 接入点：替身在登录时才用所给的服务器
        /// </summary>
        public static void InitEndpoint(List<H5Session> sessions)
        {
        }

        /// <summary>
        /// 登录：AppKey/AppSecret 与服务端配置一致才成功
        /// </summary>
        public static bool SDKLogin(List<H5Session> sessions, string appKey, string appSecret, int timeoutMs)
        {
            XElement config = H5SdkConfigManager.Load();
            if (sessions == null || sessions.Count == 0 || appKey != (string)config.Attribute("AppKey") || appSecret != (string)config.Attribute("AppSecret"))
            {
                return false;
            }
            lock (sync)
            {
                if (QuoteStore.Prods.Count == 0)
                {
                    QuoteStore.Load(Path.Combine(H5SdkConfigManager.Folder, (string)config.Attribute("DataFile")), T2Server.T2ServerHost.At((string)config.Attribute("T2Address")));
                }
                connectSession = sessions[0];
                connectSession.Session = new H5Connection { PeerIP = connectSession.Ip, PeerPort = connectSession.Port };
                connectStatic = true;
                int interval = (int)config.Attribute("TickInterval");
                if (timer != null)
                {
                    timer.Dispose();
                }
                timer = new Timer(MoveQuotes, null, interval, interval);
            }
            EventHandler authChanged = OnUserAuthChanged;
            if (authChanged != null)
            {
                authChanged(null, EventArgs.Empty);
            }
            EventHandler<ServerInitializedEvent> initialized = OnServerInitialized;
            if (initialized != null)
            {
                initialized(null, new ServerInitializedEvent(GetServerInfo(connectSession.Ip, connectSession.Port.ToString(), timeoutMs)));
            }
            return true;
        }

        public static void SDKLoginOutReq()
        {
            lock (sync)
            {
                if (timer != null)
                {
                    timer.Dispose();
                }
                timer = null;
                connectStatic = false;
                if (connectSession != null)
                {
                    connectSession.Session = null;
                }
                spotSubs.Clear();
                transSubs.Clear();
            }
            EventHandler authChanged = OnUserAuthChanged;
            if (authChanged != null)
            {
                authChanged(null, EventArgs.Empty);
            }
        }

        private static void EnsureLogin()
        {
            if (!connectStatic)
            {
                throw new Exception("App未及时向服务器提交请求");
            }
        }
        #endregion

        #region 快照、分笔、分时、排序、K线
        public static List<SpotData> GetSpotQuoteList(List<SpotSecu> spotSecuList)
        {
            EnsureLogin();
            lock (sync)
            {
                return spotSecuList.Select(s => QuoteStore.Find(s.SecuCode, s.MarketMic)).Where(p => p != null).Select(p => p.Copy()).ToList();
            }
        }

        public static SpotData GetSpotQuote(SpotSecu spotSecu)
        {
            EnsureLogin();
            lock (sync)
            {
                QuoteProd prod = QuoteStore.Find(spotSecu.SecuCode, spotSecu.MarketMic);
                if (prod == null)
                {
                    return null;
                }
                return prod.Copy();
            }
        }

        /// <summary>
        /// 异步取快照：应答推给订阅了该品种的回调
        /// </summary>
        public static void GetAsyncSpotQuote(SpotSecu spotSecu)
        {
            EnsureLogin();
            ThreadPool.QueueUserWorkItem(PushSpotQuote, spotSecu);
        }

        private static void PushSpotQuote(object state)
        {
            SpotSecu spotSecu = (SpotSecu)state;
            List<Action<SpotData>> callbacks;
            SpotData data;
            lock (sync)
            {
                QuoteProd prod = QuoteStore.Find(spotSecu.SecuCode, spotSecu.MarketMic);
                if (prod == null)
                {
                    return;
                }
                data = prod.Copy();
                callbacks = spotSubs.Where(s => s.Value.Contains(prod.Key)).Select(s => s.Key).ToList();
            }
            foreach (Action<SpotData> c in callbacks)
            {
                c(data);
            }
        }

        /// <summary>
        /// 按方向取分笔填入 spotData.Transactions：BACKWARD 自最新一笔往前 start 笔处取 count 笔，FORWARD 自第 start 笔起取；量折算为手
        /// </summary>
        public static void GetTickByDirection(SpotData spotData, int start, int time, SearchDirection direction, int count, int sharesPerHand)
        {
            EnsureLogin();
            lock (sync)
            {
                QuoteProd prod = QuoteStore.Find(spotData.ProdCode, string.IsNullOrEmpty(spotData.MarketMic) ? H5CommonData.GetMarketMicByNo(spotData.MarketNo) : spotData.MarketMic);
                List<Transaction> ticks = prod == null ? new List<Transaction>() : prod.Ticks;
                int from = direction == SearchDirection.ENUM_BACKWARD ? Math.Max(0, ticks.Count - start - count) : start;
                int to = direction == SearchDirection.ENUM_BACKWARD ? ticks.Count - start : start + count;
                spotData.Transactions = ticks.Skip(from).Take(Math.Max(0, to - from)).Select(t => new Transaction
                {
                    businessTime = t.businessTime,
                    hqPx = t.hqPx,
                    businessAmount = sharesPerHand > 0 ? t.businessAmount / sharesPerHand : t.businessAmount,
                    businessCount = t.businessCount,
                    businessDirection = t.businessDirection
                }).ToList();
            }
        }

        /// <summary>
        /// 分时走势；替身只有当日的分时，其他日期返回空
        /// </summary>
        public static List<Trend> SyncGetTrend(string hqTypeCode, string prodCode, uint date, uint dateOffset, uint crc, bool isExist, uint minTime)
        {
            EnsureLogin();
            lock (sync)
            {
                QuoteProd prod = QuoteStore.Find(prodCode, hqTypeCode);
                MarketInfo market = QuoteStore.Market(hqTypeCode);
                if (prod == null || dateOffset != 0 || (date != 0 && date != market.MarketDate))
                {
                    return new List<Trend>();
                }
                decimal vol = 0;
                decimal amt = 0;
                List<Trend> list = new List<Trend>();
                foreach (Trend t in prod.Trends)
                {
                    vol += t.businessAmount;
                    amt += t.businessBalance;
                    if (t.minTime < minTime)
                    {
                        continue;
                    }
                    list.Add(new Trend
                    {
                        marketDate = market.MarketDate,
                        minTime = t.minTime,
                        hqPx = t.hqPx,
                        avgPx = vol == 0 ? t.hqPx : Math.Round(amt / vol, 3),
                        wavgPx = vol == 0 ? t.hqPx : Math.Round(amt / vol, 3),
                        businessAmount = t.businessAmount,
                        businessBalance = t.businessBalance,
                        curDateTime = DateTime.ParseExact(market.MarketDate.ToString(), "yyyyMMdd", CultureInfo.InvariantCulture).AddHours(t.minTime / 100).AddMinutes(t.minTime % 100),
                        prodName = prod.Spot.ProdName
                    });
                }
                return list;
            }
        }

        /// <summary>
        /// 多日分时：替身只保存当日
        /// </summary>
        public static IList<Trend> SynGetDay5Trend(string hqTypeCode, string prodCode)
        {
            return SyncGetTrend(hqTypeCode, prodCode, 0, 0, 0, false, 0);
        }

        /// <summary>
        /// 按快照（或最新分时）字段排序，sortType＝1 从大到小，＝2 从小到大；无行情的品种排在最后
        /// </summary>
        public static List<StockBase> SynGetSortGroup(string formatedMic, List<StockBase> prodGrp, string sortFieldName, int sortType)
        {
            EnsureLogin();
            BindingFlags flags = BindingFlags.Public | BindingFlags.Instance | BindingFlags.IgnoreCase;
            PropertyInfo spotField = typeof(SpotData).GetProperty(sortFieldName, flags);
            PropertyInfo trendField = typeof(Trend).GetProperty(sortFieldName, flags);
            lock (sync)
            {
                Func<StockBase, decimal?> key = s =>
                {
                    QuoteProd p = QuoteStore.Find(s.ProdCode, formatedMic);
                    object v = p == null ? null : spotField != null ? spotField.GetValue(p.Spot) : p.Trends.Count > 0 ? trendField.GetValue(p.Trends[p.Trends.Count - 1]) : null;
                    return v == null ? (decimal?)null : Convert.ToDecimal(v);
                };
                IEnumerable<StockBase> known = prodGrp.Where(s => key(s) != null);
                IEnumerable<StockBase> sorted = sortType == 1 ? known.OrderByDescending(key) : known.OrderBy(key);
                return sorted.Concat(prodGrp.Where(s => key(s) == null)).ToList();
            }
        }

        /// <summary>
        /// K线：最新 count 根（BACKWARD）或最早 count 根（FORWARD）。替身数据无除权，复权方式不改变价格
        /// </summary>
        public static KLine GetKline(string prodCode, string mic, Peroid peroid, Kmode kmode, int count, SearchDirection direction)
        {
            EnsureLogin();
            lock (sync)
            {
                QuoteProd prod = QuoteStore.Find(prodCode, mic);
                List<Kentity> bars = prod == null ? new List<Kentity>() : Bars(prod, peroid);
                KLine kLine = NewKLine(prod, prodCode, mic, peroid);
                kLine.kmode = kmode;
                kLine.kList = direction == SearchDirection.ENUM_BACKWARD ? bars.Skip(Math.Max(0, bars.Count - count)).ToList() : bars.Take(count).ToList();
                kLine.allDataFlag = kLine.kList.Count == bars.Count ? 1 : 0;
                return kLine;
            }
        }

        public static KLine GetKlineByRange(int startDate, int endDate, string mic, string prodCode, string hqTypeCode, Peroid peroid)
        {
            EnsureLogin();
            lock (sync)
            {
                QuoteProd prod = QuoteStore.Find(prodCode, mic);
                KLine kLine = NewKLine(prod, prodCode, mic, peroid);
                kLine.kList = prod == null ? new List<Kentity>() : Bars(prod, peroid, startDate, endDate);
                kLine.allDataFlag = 1;
                return kLine;
            }
        }

        private static KLine NewKLine(QuoteProd prod, string prodCode, string mic, Peroid peroid)
        {
            return new KLine { stockCode = prodCode, marketNo = H5CommonData.GetMarketNoByMic(mic), sharesPerHand = prod == null ? 0 : prod.Spot.sharesPerHand, peroid = peroid };
        }

        /// <summary>
        /// 按周期合成日期区间内的K线：分钟线由当日分时合成，日及以上由历史日线加当日快照合成
        /// </summary>
        private static List<Kentity> Bars(QuoteProd prod, Peroid peroid, int startDate = 0, int endDate = int.MaxValue)
        {
            int marketDate = QuoteStore.Market(prod.Spot.MarketMic).MarketDate;
            Dictionary<Peroid, int> minutes = new Dictionary<Peroid, int> { { Peroid.ENUM_PEROID_1MIN, 1 }, { Peroid.ENUM_PEROID_5MIN, 5 }, { Peroid.ENUM_PEROID_15MIN, 15 }, { Peroid.ENUM_PEROID_30MIN, 30 }, { Peroid.ENUM_PEROID_60MIN, 60 } };
            IEnumerable<IGrouping<int, Kentity>> groups;
            int n;
            if (minutes.TryGetValue(peroid, out n))
            {
                groups = prod.Trends.Where(t => marketDate >= startDate && marketDate <= endDate).Select(t => new Kentity { date = marketDate, minTime = t.minTime, openPx = t.hqPx, highPx = t.hqPx, lowPx = t.hqPx, closePx = t.hqPx, businessAmount = (long)t.businessAmount, businessBalance = (long)t.businessBalance })
                    .GroupBy(k => (k.minTime / 100 * 60 + k.minTime % 100) / n);
            }
            else
            {
                SpotData s = prod.Spot;
                List<Kentity> days = prod.Days.ToList();
                if (s.vol > 0)
                {
                    days.Add(new Kentity { date = marketDate, openPx = s.open, highPx = s.high, lowPx = s.low, closePx = s.last, businessAmount = (long)s.vol, businessBalance = (long)s.Amount });
                }
                days = days.Where(k => k.date >= startDate && k.date <= endDate).ToList();
                Func<Kentity, DateTime> day = k => DateTime.ParseExact(k.date.ToString(), "yyyyMMdd", CultureInfo.InvariantCulture);
                groups = days.GroupBy(k => peroid == Peroid.ENUM_PEROID_WEEK ? (int)(day(k).AddDays(-(((int)day(k).DayOfWeek + 6) % 7)) - DateTime.MinValue).TotalDays
                    : peroid == Peroid.ENUM_PEROID_MONTH ? k.date / 100 : peroid == Peroid.ENUM_PEROID_YEAR ? k.date / 10000 : k.date);
            }
            List<Kentity> bars = new List<Kentity>();
            foreach (IGrouping<int, Kentity> g in groups)
            {
                Kentity first = g.First();
                Kentity last = g.Last();
                Kentity bar = new Kentity
                {
                    date = last.date,
                    minTime = first.minTime,
                    openPx = first.openPx,
                    highPx = g.Max(k => k.highPx),
                    lowPx = g.Min(k => k.lowPx),
                    closePx = last.closePx,
                    businessAmount = g.Sum(k => k.businessAmount),
                    businessBalance = g.Sum(k => k.businessBalance)
                };
                decimal prev = bars.Count > 0 ? bars[bars.Count - 1].closePx : 0;
                bar.priceChange = prev == 0 ? 0 : bar.closePx - prev;
                bar.priceChangeRate = prev == 0 ? 0 : Math.Round(bar.priceChange * 100 / prev, 2);
                bars.Add(bar);
            }
            return bars;
        }
        #endregion

        #region 订阅
        public static void OverSpotSubList(IEnumerable<SpotSecu> listSpotSecu, Action<SpotData> callBackFunc)
        {
            Subscribe(spotSubs, SubType.Over, listSpotSecu, callBackFunc);
        }

        public static void AddSpotSubList(IEnumerable<SpotSecu> listSpotSecu, Action<SpotData> callBackFunc)
        {
            Subscribe(spotSubs, SubType.Add, listSpotSecu, callBackFunc);
        }

        public static void CancelSpotSubList(IEnumerable<SpotSecu> listSpotSecu, Action<SpotData> callBackFunc)
        {
            Subscribe(spotSubs, SubType.Cancel, listSpotSecu, callBackFunc);
        }

        public static void AddSpotTransList(IEnumerable<SpotSecu> listSpotSecu, Action<SpotData> callBackFunc)
        {
            Subscribe(transSubs, SubType.Add, listSpotSecu, callBackFunc);
        }

        public static void OverSpotTransList(IEnumerable<SpotSecu> listSpotSecu, Action<SpotData> callBackFunc)
        {
            Subscribe(transSubs, SubType.Over, listSpotSecu, callBackFunc);
        }

        public static void CancelSpotTrans(IEnumerable<SpotSecu> listSpotSecu, Action<SpotData> callBackFunc)
        {
            Subscribe(transSubs, SubType.Cancel, listSpotSecu, callBackFunc);
        }

        /// <summary>
        /// 按回调登记所订品种：Over 覆盖、Add 叠加、Cancel 取消
        /// </summary>
        private static void Subscribe(Dictionary<Action<SpotData>, HashSet<string>> subs, SubType type, IEnumerable<SpotSecu> list, Action<SpotData> callBackFunc)
        {
            EnsureLogin();
            lock (sync)
            {
                HashSet<string> keys;
                if (!subs.TryGetValue(callBackFunc, out keys) || type == SubType.Over)
                {
                    keys = new HashSet<string>();
                    subs[callBackFunc] = keys;
                }
                foreach (SpotSecu s in list)
                {
                    if (type == SubType.Cancel)
                    {
                        keys.Remove(s.GetSubKey);
                    }
                    else
                    {
                        keys.Add(s.GetSubKey);
                    }
                }
                if (keys.Count == 0)
                {
                    subs.Remove(callBackFunc);
                }
            }
        }

        /// <summary>
        /// 服务器行情变动一次并推送：行情订阅收到新快照，分笔订阅收到带本次成交（量为手）的快照
        /// </summary>
        private static void MoveQuotes(object state)
        {
            List<Tuple<Action<SpotData>, SpotData>> pushes = new List<Tuple<Action<SpotData>, SpotData>>();
            lock (sync)
            {
                if (!connectStatic)
                {
                    return;
                }
                foreach (KeyValuePair<QuoteProd, Transaction> m in QuoteStore.Tick(DateTime.Now))
                {
                    pushes.AddRange(spotSubs.Where(s => s.Value.Contains(m.Key.Key)).Select(s => Tuple.Create(s.Key, m.Key.Copy())));
                    foreach (KeyValuePair<Action<SpotData>, HashSet<string>> s in transSubs.Where(s => s.Value.Contains(m.Key.Key)))
                    {
                        SpotData data = m.Key.Copy();
                        Transaction t = m.Value;
                        data.Transactions = new List<Transaction> { new Transaction { businessTime = t.businessTime, hqPx = t.hqPx, businessAmount = t.businessAmount / data.sharesPerHand, businessCount = 1, businessDirection = t.businessDirection } };
                        pushes.Add(Tuple.Create(s.Key, data));
                    }
                }
            }
            foreach (Tuple<Action<SpotData>, SpotData> p in pushes)
            {
                p.Item1(p.Item2);
            }
        }
        #endregion

        #region 市场、代码表、键盘精灵、服务器信息、文件
        public static List<SpotSecu> GetMarketDataList(string mic)
        {
            EnsureLogin();
            lock (sync)
            {
                return QuoteStore.Prods.Where(p => p.Spot.MarketMic == H5CommonData.FormatMicString(mic)).Select(ToSecu).ToList();
            }
        }

        private static SpotSecu ToSecu(QuoteProd p)
        {
            return new SpotSecu(p.Spot.ProdCode, p.Spot.MarketMic) { ProdName = p.Spot.ProdName, HqTypeCode = p.Spot.HqTypeCode, ChiSpellingGroup = new List<ChiSpelling> { new ChiSpelling { chiSpelling = p.Py } } };
        }

        public static List<MarketInfo> GetMarketInfos(List<string> micList)
        {
            EnsureLogin();
            lock (sync)
            {
                return micList.Select(QuoteStore.Market).Where(m => m != null).ToList();
            }
        }

        /// <summary>
        /// 键盘精灵：代码或拼音首字母前缀匹配，市场列表为空时查全部市场
        /// </summary>
        public static List<SpotSecu> GetKeybordWizard(string prodCode, int maxValue, List<string> marketMicList)
        {
            EnsureLogin();
            string input = (prodCode ?? "").ToUpperInvariant();
            lock (sync)
            {
                return QuoteStore.Prods
                    .Where(p => marketMicList == null || marketMicList.Count == 0 || marketMicList.Select(H5CommonData.FormatMicString).Contains(p.Spot.MarketMic))
                    .Where(p => p.Spot.ProdCode.StartsWith(input) || (p.Py ?? "").StartsWith(input))
                    .Take(maxValue).Select(ToSecu).ToList();
            }
        }

        /// <summary>
        /// 服务器信息：按地址找配置中的服务器，给出其市场的交易时间
        /// </summary>
        public static ServerInfo GetServerInfo(string ip, string port, int timeOut)
        {
            H5Session server = H5SdkConfigManager.GetH5Server().FirstOrDefault(s => s.Ip == ip && s.Port.ToString() == port);
            if (server == null)
            {
                throw new Exception("连接服务器 " + ip + ":" + port + " 超时");
            }
            lock (sync)
            {
                List<Finance> finances = new List<Finance>();
                foreach (H5Market m in server.Markets)
                {
                    MarketInfo market = QuoteStore.Market(m.Mic);
                    if (market == null)
                    {
                        continue;
                    }
                    List<TradeSection> sections = market.HQTypeGroup.SelectMany(h => h.TradeSectionGroup).ToList();
                    finances.Add(new Finance
                    {
                        FinanceMic = market.FinanceMic,
                        FinanceName = market.FinanceName,
                        InitDate = market.InitDate,
                        BusinessTime = (sections.Sum(t => t.CloseMin - t.OpenMin) + 14) / 15,
                        Time = sections.Count > 0 ? sections[0].OpenTime : 0
                    });
                }
                return new ServerInfo
                {
                    SrvName = server.Name,
                    SrvTime = long.Parse(DateTime.Now.ToString("yyyyMMddHHmmss")),
                    FinanceGrp = finances
                };
            }
        }

        /// <summary>
        /// 原文文件：服务器持有的文件（H5Sdk/ 下同名文件），调用方的CRC与之相同时不再下发内容
        /// </summary>
        public static MsgFile GetMsgFile(string mic, uint fileType, string reqFileName, uint length, uint crc, int timeOut, string codeType)
        {
            EnsureLogin();
            string path = Path.Combine(H5SdkConfigManager.Folder, Path.GetFileName((reqFileName ?? "").Replace('\\', '/')));
            if (QuoteStore.Market(mic) == null || !File.Exists(path))
            {
                return new MsgFile { ErrorNo = -1, FileType = (int)fileType, FileName = reqFileName };
            }
            byte[] bytes = File.ReadAllBytes(path);
            int fileCrc = (int)(Crc32(bytes) & 0x7FFFFFFF);
            return new MsgFile
            {
                FileType = (int)fileType,
                FileName = reqFileName,
                FileLength = bytes.Length,
                CRC = fileCrc,
                OriginalData = fileCrc == crc ? null : bytes
            };
        }

        /// <summary>
        /// 许可文件内容（服务器未持有时为空串）
        /// </summary>
        public static string GetLicenseNoFile(int fileType, string fileName, int length, int crc)
        {
            EnsureLogin();
            MsgFile file = GetMsgFile(connectSession.Markets[0].Mic, (uint)fileType, string.IsNullOrEmpty(fileName) ? "License.dat" : fileName, (uint)length, (uint)crc, 5000, "gbk");
            return file.OriginalData == null ? string.Empty : Encoding.UTF8.GetString(file.OriginalData);
        }

        private static uint Crc32(byte[] bytes)
        {
            uint crc = 0xFFFFFFFF;
            foreach (byte b in bytes)
            {
                crc ^= b;
                for (int i = 0; i < 8; i++)
                {
                    crc = (crc & 1) != 0 ? (crc >> 1) ^ 0xEDB88320 : crc >> 1;
                }
            }
            return ~crc;
        }
        #endregion

        #region 透传
        public static IHsCommMessage CreateRequest(int businessId, int functionId, int packetType, string mic)
        {
            return new HsCommMessage();
        }

        public static IHsCommMessage CreateRequest(int businessId, int functionId, int packetType, string ip, string port)
        {
            return new HsCommMessage();
        }

        public static IHsCommMessage SynGetResponse(IHsCommMessage request, string mic, int timeout)
        {
            EnsureLogin();
            return new HsCommMessage();
        }

        public static IHsCommMessage SynGetResponse(IHsCommMessage request, string ip, string port, int timeout)
        {
            EnsureLogin();
            return new HsCommMessage();
        }
        #endregion
    }
}
