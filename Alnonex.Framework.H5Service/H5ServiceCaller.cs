/*
 * Wraps the static QuoteService quote SDK in one static facade for logging in, querying spot
 * quotes, trends, K-lines, market lists and files, and managing push subscriptions. H5LoginIn runs
 * first: it loads the server list, sets the proxy password, hooks the SDK events and initialises
 * the endpoint, and only then logs in. Later calls depend on whatever connection state
 * QuoteService keeps statically. Most query wrappers catch every exception, log it through
 * UcfContext and return a fallback. That fallback differs per method (null, an empty list or a
 * fresh object), so callers must handle each case.
 */
using Alnonex.Framework.H5Common;
using Alnonex.Framework.H5Common.Events;
using Alnonex.H5.SDK;
using Alnonex.Service.H5Sdk;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using HSUCF.WPF.Core;

namespace Alnonex.Framework.H5Service
{
    /// <summary>
    /// All members are static, and the only state kept here is the two relay events. There is no
    /// instance to create, and every caller works against the same QuoteService state.
    /// </summary>
    public class H5ServiceCaller
    {
        #region 服务驱动基础支持方法
        /// <summary>
        /// Re-raised from this class whenever QuoteService raises its own OnUserAuthChanged, with
        /// the same sender and arguments. Nothing fires until RegisterEvents has hooked the SDK
        /// event.
        /// </summary>
        public static event EventHandler OnUserAuthChanged;
        /// <summary>
        /// Relays QuoteService.OnServerInitialized. The arguments are the SDK's
        /// ServerInitializedEvent instance typed as EventArgs, so handlers can cast them back to
        /// read the server data.
        /// </summary>
        public static event EventHandler OnServerInfoChanged;

        /// <summary>
        /// Order matters: read the server list, give the proxy the secret, hook the relays, set up
        /// the endpoint with that same list, and only then send the login. appSecret goes to the
        /// login, while secret is used only for the proxy. Nothing is caught here, so a failure in
        /// any step reaches the caller, and the result is whatever SDKLogin reports.
        /// </summary>
        public static bool H5LoginIn(string appKey,string appSecret,string secret)
        {
            Trace.WriteLine("h5Quote.H5LoginIn");
            //得到完整的H5服务外网地址
            List<H5Session> h5 = H5SdkConfigManager.GetH5Server();
            SetH5SdkProxyOption(secret);
            // Hooking the relays before InitEndpoint and SDKLogin means they are already in place
            // for any auth or server-initialised events those two calls raise.
            RegisterEvents();
            //以TCP为基础的接入初始化
            QuoteService.InitEndpoint(h5);
            
            // The h5 list passed to InitEndpoint is passed again here, so the login targets the
            // same servers the endpoint was built for.
            return QuoteService.SDKLogin(h5,appKey,appSecret,10000);
        }
        
        /// <summary>
        /// H5LoginIn already calls this with its secret argument before the endpoint is set up.
        /// </summary>
        public static void SetH5SdkProxyOption(string spt_PassWord)
        {
            //以http为核心，用于提供TCP服务的接入地址
            QuoteService.InitialSdkproxy(spt_PassWord);
        }

        /// <summary>
        /// Sends the logout request straight to the SDK with no try/catch. The relays stay hooked,
        /// and a later H5LoginIn re-registers them through the remove-then-add in RegisterEvents.
        /// </summary>
        public static void H5LoginOut()
        {
            QuoteService.SDKLoginOutReq();
        }
        #endregion


        #region 以下为H5Service封装的方法

        #region 行情相关
        /// <summary>
        /// 获得现货代码最新行情数据
        /// </summary>
        /// <param name="spotSecuList">代码列表</param>
        /// <returns>最新的现货行情列表</returns>
        public static List<SpotData> GetSpotQuoteList(List<SpotSecu> spotSecuList)
        {
            List<SpotData> list = new List<SpotData>();
            try
            {
                list = QuoteService.GetSpotQuoteList(spotSecuList);
            }
            catch (Exception ex)
            {
                // On failure the caller gets null, not the empty list created above. SetTrend, by
                // contrast, keeps its empty list.
                list = null;
                UcfContext.LogError(ex.ToString());
            }

            return list;
        }

        /// <summary>
        /// 获得指定分时数据最新数据
        /// </summary>
        /// <param name="spotData">应答数据</param>
        /// <param name="searchDirection">搜索方向</param>
        /// <param name="sharesPerHand">每手份额</param>
        /// <param name="dataCount">获得数据个数</param>
        public static void SetLatestTick(SpotData spotData, SearchDirection searchDirection, int sharesPerHand, int dataCount = 30)
        {
            try
            {
                // Passes the literal 0 and the current wall-clock minute (0–59, from
                // DateTime.Now.Minute) ahead of the direction. With the default dataCount, 30
                // items are requested. Nothing is returned here; the spotData instance itself is
                // what gets handed to the SDK.
                QuoteService.GetTickByDirection(spotData,0, DateTime.Now.Minute, searchDirection, dataCount, sharesPerHand);
            }
            catch (Exception ex)
            {
                // Only an exact match on this message text downgrades the error to an info line
                // naming spotData.ProdCode. Any other exception, including one with slightly
                // different wording, is logged as an error with its full text.
                if (ex.Message == "App未及时向服务器提交请求")
                {
                    UcfContext.LogInfo("H5Warning: " + spotData.ProdCode + "行情订阅解码失败");
                }
                else
                {
                    UcfContext.LogError(ex.ToString());
                }
            }
        }

        /// <summary>
        /// 得到分时走势
        /// </summary>
        /// <param name="hqTypeCode">行情类型</param>
        /// <param name="prodCode">代码</param>
        /// <param name="date">日期</param>
        /// <param name="dateOffset">日期偏移量</param>
        /// <param name="crc">整天历史分时文件CRC</param> 
        /// <param name="minTime">增量数据起始时间</param> 
        /// <param name="isExist">本地存在历史分时文件</param> 
        /// <returns>分钟走势价</returns>
        public static List<Trend> SetTrend(string hqTypeCode, string prodCode, uint date, uint dateOffset, uint crc, uint minTime = 0, bool isExist = false)
        {
            List<Trend> list = new List<Trend>();
            try
            {
                // The argument order changes here: this wrapper takes minTime before isExist, but
                // the SDK call receives isExist before minTime. Keep the two in step if either
                // signature changes. On failure the empty list created above is returned, not
                // null.
                list = QuoteService.SyncGetTrend(hqTypeCode, prodCode, date, dateOffset, crc, isExist,minTime);
            }
            catch (Exception ex)
            {
                UcfContext.LogError(ex.ToString());
            }

            return list;
        }

        /// <summary>
        /// 实时排序处理
        /// </summary>
        /// <param name="formatedMic">交易市场代码</param>
        /// <param name="prodGrp">原始股票列表</param>
        /// <param name="sortFieldName">排序域名称(以Trend数据中字段名称为准)</param>
        /// <param name="sortType">排序类型(＝1为从大到小，＝2为从小到大)</param>
        /// <returns>排序后的列表</returns>
        public static List<StockBase> SetDataGridSort(string formatedMic, List<StockBase> prodGrp, string sortFieldName, int sortType)
        {
            List<StockBase> list = new List<StockBase>();
            try
            {
                // sortType is passed through unchanged (per the doc comment, 1 is descending and 2
                // is ascending). On failure an empty list comes back, so a failed sort yields no
                // rows rather than prodGrp in its original order.
                list = QuoteService.SynGetSortGroup(formatedMic, prodGrp, sortFieldName, sortType);
            }
            catch (Exception ex)
            {
                UcfContext.LogError(ex.ToString());
            }

            return list;
        }

        /// <summary>
        /// 5日分时走势
        /// </summary>
        /// <param name="type">行情类型</param>
        /// <param name="code">代码</param>
        /// <returns>分时走势数据</returns>
        public static List<Trend> SetMultTrend(string type, string code)
        {
            // Starts at null, unlike SetTrend, so a failure here returns null.
            List<Trend> list = null;
            try
            {
                //实时数据
                list = (List<Trend>)QuoteService.SynGetDay5Trend(type, code);
            }
            catch (Exception ex)
            {

                UcfContext.LogError(ex.ToString());
            }

            return list;
        }

        /// <summary>
        /// Fire-and-forget: no try/catch and no return value. SpotSecu takes the code first and the
        /// market second, the reverse of this method's parameter order.
        /// </summary>
        public static void GetAsynSpotQuoteOne(string stock_code, int market_no)
        {
            QuoteService.GetAsyncSpotQuote(new SpotSecu(stock_code, market_no));
        }

        /// <summary>
        /// 得到单个最新现货行情数据
        /// </summary>
        /// <param name="stock_code">股票代码</param>
        /// <param name="market_no">市场编号</param>
        /// <returns>现货行情实体</returns>
        public static SpotData GetSpotQuoteOne(string stock_code, int market_no)
        {
            SpotData spotdata = new SpotData();
            try
            {
                spotdata = QuoteService.GetSpotQuote(new SpotSecu(stock_code, market_no));
            }
            catch (Exception ex)
            {
                // Same fallback as GetSpotQuoteList: null on any failure. The known SDK message is
                // logged as info with stock_code, and anything else as an error.
                spotdata = null;
                if (ex.Message == "App未及时向服务器提交请求")
                {
                    UcfContext.LogInfo("H5Warning: " + stock_code + "行情更新数据解码失败");
                }
                else
                {
                    UcfContext.LogError(ex.ToString());
                }
            }

            return spotdata;
        }

        /// <summary>
        /// 查询K线数据
        /// </summary>
        public static KLine GetKline(int iMarketNo,string sStockCode,Peroid period,Kmode kmode,int kCount,SearchDirection sDirection = SearchDirection.ENUM_BACKWARD)
        {
            KLine kLine = new KLine();
            try
            {
                // The market number is turned into a market code inside the try, so a failed
                // lookup is logged as well. On failure the fresh KLine created above is returned,
                // while GetKlineByRange returns null instead.
                kLine = QuoteService.GetKline(sStockCode, H5CommonData.GetMarketMicByNo(iMarketNo), period, kmode, kCount, sDirection);
            }
            catch (Exception ex)
            {
                UcfContext.LogError(ex.ToString());
            }
            return kLine;
        } 
        /// <summary>
        /// 查询K线数据
        /// </summary>
        public static KLine GetKlineByRange(int startDate,int endDate,int iMarketNo,string prodCode,string hqTypeCode,Peroid peroid)
        {
            KLine kLine = null;
            try
            {
                kLine = QuoteService.GetKlineByRange(startDate,endDate, H5CommonData.GetMarketMicByNo(iMarketNo), prodCode, hqTypeCode, peroid);
            }
            catch (Exception ex)
            {
                // Unlike SetLatestTick and GetSpotQuoteOne, the known message is still logged as
                // an error here, with prodCode appended.
                if (ex.Message == "App未及时向服务器提交请求")
                {
                    UcfContext.LogError("H5Warning: K线描述信息解码失败！" + prodCode);
                }
                else
                {
                    UcfContext.LogError(ex.ToString());
                }  
            }

            return kLine;
        }  
        #endregion

        #region 现货服务方法
        /// <summary>
        /// 订阅现货行情
        /// </summary>
        /// <param name="listSpotSecu">现货集合</param>
        /// <param name="callBackFunc">事件的委托</param>
        public static void OverSpotSubList(IEnumerable<SpotSecu> listSpotSecu,Action<SpotData> callBackFunc)
        {
            try
            {
                // callBackFunc is handed to the SDK together with the codes. Errors are logged and
                // swallowed, and the method returns nothing, so a caller cannot tell from here
                // whether the subscription succeeded.
                QuoteService.OverSpotSubList(listSpotSecu, callBackFunc);
            }
            catch (Exception ex)
            {
                UcfContext.LogError(ex.ToString());
            }
        }

        /// <summary>
        /// 订阅现货行情
        /// </summary>
        /// <param name="iMarketNo">市场编号</param>
        /// <param name="sStockCode">代码</param>
        /// <param name="callBackFunc">事件的委托</param>
        public static void OverSpotSubOne(int iMarketNo,string sStockCode,Action<SpotData> callBackFunc)
        {
            try
            {
                // OverSpotSubList already catches SDK errors itself, so this outer catch only sees
                // failures in building the one-item list. SpotSecu again takes code then market.
                OverSpotSubList(new List<SpotSecu>(){new SpotSecu(sStockCode,iMarketNo)},callBackFunc);
            }
            catch (Exception ex)
            {
                UcfContext.LogError(ex.ToString());
            }
        }


        /// <summary>
        /// 增加订阅
        /// </summary>
        /// <param name="listSpotSecu">现货集合</param>
        /// <param name="callBackFunc">处理服务端返回数据</param>
        public static void AddSpotSubList(IEnumerable<SpotSecu> listSpotSecu, Action<SpotData> callBackFunc)
        {
            try
            {
                // Same pass-through and swallow-and-log pattern as OverSpotSubList, but routed to
                // the SDK's AddSpotSubList.
                QuoteService.AddSpotSubList(listSpotSecu, callBackFunc);
            }
            catch (Exception ex)
            {
                UcfContext.LogError(ex.ToString());
            }

        }

        /// <summary>
        /// 增加订阅
        /// </summary>
        /// <param name="iMarketNo">市场编号</param>
        /// <param name="sStockCode">代码</param>
        /// <param name="callBackFunc">处理服务端返回数据</param>
        public static void AddSpotSubOne(int iMarketNo, string sStockCode, Action<SpotData> callBackFunc)
        {
            try
            {
                // One-item helper over AddSpotSubList. Its SDK failures are logged inside that
                // call, not in this catch.
                AddSpotSubList(new List<SpotSecu>(){new SpotSecu(sStockCode,iMarketNo)}, callBackFunc);
            }
            catch (Exception ex)
            {
                UcfContext.LogError(ex.ToString());
            }

        }

        /// <summary>
        /// 取消订阅
        /// </summary>
        /// <param name="listSpotSecu">现货集合</param>
        /// <param name="callBackFunc">处理服务端返回数据</param>
        public static void CancelSpotSubList(IEnumerable<SpotSecu> listSpotSecu, Action<SpotData> callBackFunc)
        {
            try
            {
                // The callback is passed to the SDK along with the codes, exactly as in the add
                // and over calls.
                QuoteService.CancelSpotSubList(listSpotSecu, callBackFunc);
            }
            catch (Exception ex)
            {
                UcfContext.LogError(ex.ToString());
            }

        }

        /// <summary>
        /// 取消订阅
        /// </summary>
        /// <param name="iMarketNo">市场编号</param>
        /// <param name="sStockCode">代码</param>
        /// <param name="callBackFunc">处理服务端返回数据</param>
        public static void CancelSpotSubOne(int iMarketNo, string sStockCode, Action<SpotData> callBackFunc)
        {
            try
            {
                // One-item helper over CancelSpotSubList, using the same code-then-market SpotSecu
                // order.
                CancelSpotSubList(new List<SpotSecu>() { new SpotSecu(sStockCode, iMarketNo) }, callBackFunc);
            }
            catch (Exception ex)
            {
                UcfContext.LogError(ex.ToString());
            }
        }


        /// <summary>
        /// 订阅现货分笔数据
        /// </summary>
        /// <param name="listSpotSecu">现货集合</param>
        /// <param name="callBackFunc">事件委托</param>
        public static void AddSpotTransList(IEnumerable<SpotSecu> listSpotSecu, Action<SpotData> callBackFunc)
        {

            // Unlike the spot quote subscriptions, none of the tick-by-tick (分笔) methods has a
            // try/catch, so SDK exceptions reach the caller unlogged.
            QuoteService.AddSpotTransList(listSpotSecu, callBackFunc);
        }

        /// <summary>
        /// 订阅现货分笔数据
        /// </summary>
        /// <param name="iMarketNo">市场编号</param>
        /// <param name="sStockCode">代码</param>
        /// <param name="callBackFunc">事件委托</param>
        public static void AddSpotTransOne(int iMarketNo, string sStockCode, Action<SpotData> callBackFunc)
        {

            // Builds its one-item list and calls the SDK directly instead of going through
            // AddSpotTransList, which gives the same effect.
            QuoteService.AddSpotTransList(new List<SpotSecu>(){new SpotSecu(sStockCode,iMarketNo)}, callBackFunc);
        }

        /// <summary>
        /// 订阅现货分笔数据
        /// </summary>
        /// <param name="listSpotSecu">现货集合</param>
        /// <param name="callBackFunc">事件委托</param>
        public static void OverSpotTransList(IEnumerable<SpotSecu> listSpotSecu, Action<SpotData> callBackFunc)
        {

            QuoteService.OverSpotTransList(listSpotSecu, callBackFunc);
        }

        /// <summary>
        /// 订阅现货分笔数据
        /// </summary>
        /// <param name="iMarketNo">市场编号</param>
        /// <param name="sStockCode">代码</param>
        /// <param name="callBackFunc">事件委托</param>
        public static void OverSpotTransOne(int iMarketNo, string sStockCode, Action<SpotData> callBackFunc)
        {

            // Same direct one-item call, routed to OverSpotTransList.
            QuoteService.OverSpotTransList(new List<SpotSecu>() { new SpotSecu(sStockCode, iMarketNo) }, callBackFunc);
        }

        /// <summary>
        /// 取消订阅现货分笔数据
        /// </summary>
        /// <param name="listSpotSecu">现货集合</param>
        /// <param name="callBackFunc">事件委托</param>
        public static void CancelTransList(IEnumerable<SpotSecu> listSpotSecu, Action<SpotData> callBackFunc)
        {

            // Both cancel overloads end in QuoteService.CancelSpotTrans, with no try/catch.
            QuoteService.CancelSpotTrans(listSpotSecu, callBackFunc);
        }

        /// <summary>
        /// 取消订阅现货分笔数据
        /// </summary>
        /// <param name="iMarketNo">市场编号</param>
        /// <param name="sStockCode">代码</param>
        /// <param name="callBackFunc">事件委托</param>
        public static void CancelTransOne(int iMarketNo, string sStockCode, Action<SpotData> callBackFunc)
        {

            QuoteService.CancelSpotTrans(new List<SpotSecu>(){new SpotSecu(sStockCode,iMarketNo)}, callBackFunc);
        }
    
        /// <summary>
        /// 得到市场下的所有的商品列表
        /// </summary>
        /// <param name="micList">市场列表</param>
        /// <returns>商品列表</returns>
        public static List<SpotSecu> GetMarketDataList(List<string> micList)
        {
            List<SpotSecu> list = new List<SpotSecu>();
            try
            {
                // Queries each market code in order and concatenates the results; for example,
                // ["a","b"] gives a's items followed by b's. Each inner call logs its own failure
                // and returns an empty list, so one failing market does not stop the rest. The
                // outer catch covers a null micList or a null inner result handed to AddRange, and
                // returns whatever was gathered up to that point.
                foreach (string mic in micList)
                {
                    list.AddRange(GetMarketDataList(mic));
                }
            }
            catch (Exception ex)
            {
                UcfContext.LogError(ex.ToString());
            }

            return list;
        }

        /// <summary>
        /// 得到市场下的所有的商品列表
        /// </summary>
        /// <param name="mic">市场代码</param>
        /// <returns>商品列表</returns>
        public static List<SpotSecu> GetMarketDataList(string mic)
        {
            List<SpotSecu> list = new List<SpotSecu>();
            try
            {
                list = QuoteService.GetMarketDataList(mic);
            }
            catch (Exception ex)
            {
                UcfContext.LogError(ex.ToString());
            }
            return list;
        }

        /// <summary>
        /// 得到权力金最新财务指标
        /// </summary>
        /// <param name="marketNoList">市场编号列表</param>
        /// <returns>市场财务数据</returns>
        public static List<MarketInfo> GetFinanceGroup(List<int> marketNoList) 
        {
            List<string> micList = new List<string>();
            try
            {
                // Converts each market number to its market code. If a conversion throws, the loop
                // stops, the error is logged, and the codes collected so far are still queried.
                foreach (int marketNo in marketNoList)
                {
                    micList.Add(H5CommonData.GetMarketMicByNo(marketNo));
                }
            }
            catch (Exception ex)
            {
                UcfContext.LogError(ex.ToString());
            }

            // This query sits after the try, so an exception from GetMarketInfos propagates to the
            // caller instead of being logged here.
            return QuoteService.GetMarketInfos(micList);
           
        }

        /// <summary>
        /// 得到权力金最新财务指标
        /// </summary>
        /// <param name="marketMicList">市场代码列表</param>
        /// <returns>市场财务数据</returns>
        public static List<MarketInfo> GetFinanceGroup(List<string> marketMicList)
        {
            List<MarketInfo> list = new List<MarketInfo>();
            try
            {
                // Same query keyed directly by market codes. On failure it returns an empty list,
                // not null.
                list = QuoteService.GetMarketInfos(marketMicList);
            }
            catch (Exception ex)
            {
                UcfContext.LogError(ex.ToString());
            }

            return list;

        }

        /// <summary>
        /// 通过mic获得对应的原文文件
        /// </summary>
        public static MsgFile GetMsgFile(string mic,uint fileType, string reqFileName, uint length, uint crc, int timeOut = 5000, string codeType = "gbk")
        {
            MsgFile msgFile = new MsgFile();
            try
            {
                // length, crc, timeOut and codeType pass through unchanged, with defaults of 5000
                // and "gbk". On failure the fresh MsgFile created above is returned.
                msgFile = QuoteService.GetMsgFile(mic, fileType, reqFileName, length, crc, timeOut, codeType);
            }
            catch (Exception ex)
            {
                UcfContext.LogError(ex.ToString());
            }
            
            return msgFile;
        }

        public static string GetLicenseFile()
        {
            string file = string.Empty;
            try
            {
                // Called with fixed literal arguments. On failure the method returns string.Empty.
                file = QuoteService.GetLicenseNoFile(0,"",0,0);
            }
            catch (Exception ex)
            {
                UcfContext.LogError(ex.ToString());
            }

            return file;
        }
        #endregion


        #region 键盘精灵


        /// <summary>
        /// 键盘精灵
        /// </summary>
        /// <param name="prodCode">输入的代码号串</param>
        /// <param name="maxValue">返回的个数</param>
        /// <param name="marketMicList">市场列表如sh,sz</param>
        /// <returns>产品列表</returns>
        public static List<SpotSecu> GetKeybordWizard(string prodCode, int maxValue, List<string> marketMicList)
        {
            List<SpotSecu> list = new List<SpotSecu>();
            try
            {
                // prodCode, maxValue and the market list pass through unchanged. On failure an
                // empty list is returned, so a failed lookup looks the same as no matches.
                list = QuoteService.GetKeybordWizard(prodCode, maxValue, marketMicList);
            }
            catch (Exception ex)
            {
                UcfContext.LogError(ex.ToString());
            }

            return list;
        }


        #endregion

        #region 底层服务相关

        public static ServerInfo GetServerInfo(string ip, string port, int timeOut = 5000)
        {
            ServerInfo info = new ServerInfo();
            try
            {
                // Addressed by explicit ip and port rather than by market code. On failure the
                // fresh ServerInfo created above is returned, not null.
                info = QuoteService.GetServerInfo(ip, port, timeOut);
            }
            catch (Exception ex)
            {
                UcfContext.LogError(ex.ToString());
            }

            return info;
        }

        public static bool GetServerIpAndPort(out string ip, out ushort port, out string errorInfo)
        {
            // The out parameters are cleared first so every path leaves them assigned. When
            // disconnected, the result is an empty ip, port 0, an error message and false. When
            // connected, ip and port are the current session's peer address, errorInfo stays
            // empty, and the result is true.
            ip = "";
            port = 0;
            errorInfo = "";

            bool flag = false;
            // Only QuoteService's static connection flag and session are read here; no request is
            // sent to the server.
            if (QuoteService.connectStatic)
            {
                ip = QuoteService.connectSession.Session.PeerIP;
                port = QuoteService.connectSession.Session.PeerPort;
                flag = true;
            }
            else
            {
                errorInfo = "H5Service连接尚未建立!";
            }

            return flag;
        }


        /// <summary>
        /// 创建请求
        /// </summary>
        /// <param name="businessId">业务ID</param>
        /// <param name="functionId">功能ID</param>
        /// <param name="packetType">报文类型</param>
        /// <param name="mic">市场代码</param>
        /// <returns>请求包</returns>
        public static IHsCommMessage CreateRequest(int businessId, int functionId, int packetType, string mic)
        {
            //创建十进制ID功能请求
            return QuoteService.CreateRequest(businessId,functionId,packetType,mic);
        }

        /// <summary>
        /// 创建请求
        /// </summary>
        /// <param name="businessId">业务ID</param>
        /// <param name="functionId">功能ID</param>
        /// <param name="packetType">报文类型</param>
        /// <param name="ip">目标IP</param>
        /// <param name="port">目标端口</param>
        /// <returns>请求包</returns>
        public static IHsCommMessage CreateRequest(int businessId, int functionId, int packetType, string ip, string port)
        {
            // Builds the request addressed to an explicit ip and port instead of a market code.
            // Like the other raw-request methods, it has no try/catch.
            return QuoteService.CreateRequest(businessId, functionId, packetType,ip,port);
        }

        /// <summary>
        /// 透传协议方法
        /// </summary>
        /// <param name="request">请求包</param>
        /// <param name="mic">市场代码</param>
        /// <param name="timeout">超时时间</param>
        /// <returns>接收包</returns>
        public static IHsCommMessage SynGetResponse(IHsCommMessage request, string mic, int timeout = 10000)
        {
            // Raw pass-through: the request, market code and timeout go to the SDK unchanged, and
            // any exception reaches the caller.
            return QuoteService.SynGetResponse(request, mic,timeout);
        }
        /// <summary>
        /// 透传协议方法
        /// </summary>
        /// <param name="request">请求包</param>
        /// <param name="ip">目标IP</param>
        /// <param name="port">目标端口</param>
        /// <param name="timeout">超时时间</param>
        /// <returns>接收包</returns>
        public static IHsCommMessage SynGetResponse(IHsCommMessage request, string ip, string port, int timeout = 10000)
        {
            // Same raw pass-through, addressed to an explicit ip and port.
            return QuoteService.SynGetResponse(request,ip,port,timeout);
        }
        #endregion
        #endregion





        public static void RegisterEvents()
        {
            // Removing before adding keeps exactly one subscription per relay. A new delegate to
            // the same static method compares equal, so -= drops the earlier one, and repeated
            // logins never make a relay fire twice. On the first call the removal finds nothing
            // and has no effect.
            QuoteService.OnUserAuthChanged -= new EventHandler(OnUserAuthChangedHandler);
            QuoteService.OnUserAuthChanged += new EventHandler(OnUserAuthChangedHandler);
            QuoteService.OnServerInitialized -= new EventHandler<ServerInitializedEvent>(OnServerInitializedHandler);
            QuoteService.OnServerInitialized += new EventHandler<ServerInitializedEvent>(OnServerInitializedHandler);
        }

        private static void OnServerInitializedHandler(object sender, EventArgs e)
        {
            // Forwards the sender and the SDK's arguments untouched. The null check skips raising
            // when nobody has subscribed to OnServerInfoChanged.
            if (OnServerInfoChanged != null)
            {
                OnServerInfoChanged(sender, e);
            }
        }

        private static void OnUserAuthChangedHandler(object sender, EventArgs e)
        {
            // Same relay pattern for auth changes: the sender and arguments are passed through,
            // and nothing is raised without subscribers.
            if (OnUserAuthChanged != null)
            {
                OnUserAuthChanged(sender, e);
            }
        }
	/// <summary>
        /// 得到期货代码最新行情数据
        /// </summary>
        /// <param name="futureSecuList">代码列表</param>
        /// <returns>最新的期货行情列表</returns>
        public static List<FutureData> GetFutureQuoteList(List<FutureSecu> futureSecuList)
        {
           return new List<FutureData> ();
        }

        /// <summary>
        /// 订阅期货行情
        /// </summary>
        /// <param name="listFutureSecu">期货集合</param>
        /// <param name="callBackFunc">事件的委托</param>
        public static void OverFutureSubList(IEnumerable<FutureSecu> listFutureSecu, Action<IEnumerable<FutureData>> callBackFunc) { }

        public static void AddFutureSubList(IEnumerable<FutureSecu> listFutureSecu, Action<IEnumerable<FutureData>> callBackFunc) { }

        public static void AddFutureSubOne(int iMaretNo,string sFutuCode, Action<IEnumerable<FutureData>> callBackFunc) 
        {
            // Wraps the single code and market in a one-item list (FutureSecu takes code then
            // market) and hands it to AddFutureSubList with the same callback.
            AddFutureSubList (new List<FutureSecu>{new FutureSecu (sFutuCode,iMaretNo)},callBackFunc);
        }

        public static FutureData GetFutureQuoteOne(string stock_code, int market_no) 
	{
            List<FutureSecu> futureSecuList = new List<FutureSecu>();
            futureSecuList.Add(new FutureSecu(stock_code, market_no));

            List<FutureData> list = new List<FutureData>();
            

            list = GetFutureQuoteList(futureSecuList);

            if (list.Count > 0) 
            {
                foreach (FutureData futureData in list) 
                {
                    // Returns the first entry whose ProdCode and MarketNo both equal the requested
                    // pair, so any other items in the result are ignored. If none match, execution
                    // falls through to the null below.
                    if (stock_code == futureData.ProdCode && market_no == futureData.MarketNo)
                    {
                        return futureData;
                    }
                }
            }

            return null;
	}

    }
}
