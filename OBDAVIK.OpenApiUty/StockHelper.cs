/*
 * Wraps three remote API clients behind static methods that query or change a securities account
 * and fetch quotes and company news, returning typed lists or objects. A static constructor builds
 * the clients from appSettings, and each method then makes one call through one of them. Most
 * methods share a pattern: a non-OK status or a body containing the text "status_code" is logged
 * and answered with an empty result; otherwise the JSON is parsed and its "rows" element is
 * deserialized. Failures inside that parsing are handled differently from method to method: some
 * swallow them, some rethrow them, and some let them pass through.
 */
using OBDAVIK.OpenApiUty.Client;
using OBDAVIK.OpenApiUty.Configuration;
using OBDAVIK.OpenApiUty.Http;
using OBDAVIK.OpenApiUty.Type;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Net;

namespace OBDAVIK.OpenApiUty
{
    /// <summary>
    /// 股票常用辅助
    /// </summary>
    public static class StockHelper
    {
        /// <summary>
        /// Api类型
        /// </summary>
        static readonly SECUApi api;
        /// <summary>
        /// Quote client, used by GetStockReal and WizardQuery; the Infoapi client below also
        /// receives it as a constructor argument.
        /// </summary>
        static readonly QUOTEApi qapi;
        /// <summary>
        /// Used only by the three company news, announcement and research report methods; it is
        /// built with the same quote domain and credentials as qapi.
        /// </summary>
        static readonly INFOApi Infoapi;
        /// <summary>
        /// Runs once, before the first use of any member, so every public method relies on it
        /// having assigned the fields it reads.
        /// </summary>
        static StockHelper()
        {
            // An exception thrown at any step is written to the console and not rethrown, so
            // fields assigned after the failing step keep their default null.
            try
            {
                // 服务器地址与下发的授权参数取自调用方配置文件的 appSettings
                var settings = System.Configuration.ConfigurationManager.AppSettings;
                api = new SECUApi(
                    new RequestFactory(),
                    new ClientConfiguration(
                        settings["SecuDomain"],
                        settings["SecuClientId"],
                        settings["SecuClientSecret"],
                        GrantType.ClientCredentials,
                        settings["Scope"],
                        settings["RedirectUri"]
                        )
                    );
                // GetToken is called right after construction, with the domain and the authorize
                // setting; this keeps the two settings the call needs next to the client they
                // belong to.
                api.GetToken(settings["SecuDomain"], settings["SecuAuthorize"]);

                // Passes null as its last constructor argument, whereas Infoapi below passes this
                // qapi instance in that position.
                qapi = new QUOTEApi(
                        new RequestFactory(),
                        new ClientConfiguration(
                            settings["QuoteDomain"],
                            settings["QuoteClientId"],
                            settings["QuoteClientSecret"],
                            GrantType.ClientCredentials,
                            settings["Scope"],
                            settings["RedirectUri"]), null
                    );
                qapi.GetToken(settings["QuoteDomain"], settings["QuoteAuthorize"]);
                // No GetToken call follows this client's construction, unlike the two above.
                Infoapi = new INFOApi(
                        new RequestFactory(),
                        new ClientConfiguration(
                            settings["QuoteDomain"],
                            settings["QuoteClientId"],
                            settings["QuoteClientSecret"],
                            GrantType.ClientCredentials,
                            settings["Scope"],
                            settings["RedirectUri"]), qapi
                    );

            }
            catch (Exception e)
            {
                Console.WriteLine(e);
            }

        }

        /// <summary>
        /// 查询股票持仓
        /// </summary>
        /// <param name="stockCode">股票代码</param>
        /// <returns></returns>
        public static List<StockPosition> GetStockPosition(string stockCode)
        {
            List<StockPosition> list = new List<StockPosition>();
            // Empty strings fill the other filter arguments, and 9999 is passed as the last one.
            IResponse resp = api.StockpositionQry("", "", stockCode, "", 9999);
            // The "status_code" test is a plain substring search of the raw body, so that text
            // appearing anywhere in it sends the method down the error path.
            if (resp.Status != HttpStatusCode.OK || resp.Content.Contains("status_code"))
            {
                Log(resp);
                return list;
            }
            // There is no try block here, so a body that is not JSON or that lacks "rows" raises
            // an exception in the caller.
            var jobject = JObject.Parse(resp.Content);
            list = JsonConvert.DeserializeObject<List<StockPosition>>(jobject["rows"].ToString());
            return list;
        }

        /// <summary>
        /// 日志落盘
        /// </summary>
        /// <param name="resp">响应</param>
        public static void Log(IResponse resp)
        {
            // Writes the HTTP status and the raw body to standard output; no file or other sink is
            // written.
            Console.WriteLine("返回结果:【{0},{1}】\r\n", resp.Status, resp.Content);
        }

        /// <summary>
        /// 查询股票基本数据
        /// </summary>
        /// <param name="stockCode">股票代码</param>
        /// <returns></returns>
        public static StockReal GetStockReal(string stockCode)
        {
            // The try block yields two distinct failure results: an empty StockReal when the
            // service reports an error, and null when parsing or lookup throws.
            try
            {
                StockReal stockReal = new StockReal();
                IResponse resp = qapi.Real(stockCode, "1");
                if (resp.Status != HttpStatusCode.OK || resp.Content.Contains("status_code"))
                {
                    Log(resp);
                    return stockReal;
                }

                var jobject = JObject.Parse(resp.Content);

                // The quote comes as two parallel arrays: "news_lst" holds the field names and the
                // array keyed by the stock code holds the values in the same order.
                var fieldNames =  jobject["rows"]["field_name"]["news_lst"].ToList();
                var fieldValues = jobject["rows"]["field_name"][stockCode].ToList();
                // Each property is filled by finding a name's index in fieldNames and reading the
                // value at that index. For example, with names ["data_timestamp","last_px"] and
                // values [93000, 12.5], "last_px" is at index 1, which gives "12.5". A name that
                // is absent makes FindIndex return -1, and indexing with -1 throws, which lands in
                // the catch and returns null.
                stockReal.data_timestamp = fieldValues[fieldNames.FindIndex(token => token.ToString() == "data_timestamp")].ToString();
                stockReal.shares_per_hand= fieldValues[fieldNames.FindIndex(token => token.ToString() == "shares_per_hand")].ToString();
                stockReal.prod_name = fieldValues[fieldNames.FindIndex(token => token.ToString() == "prod_name")].ToString();
                stockReal.bid_grp= fieldValues[fieldNames.FindIndex(token => token.ToString() == "bid_grp")].ToString();
                stockReal.offer_grp= fieldValues[fieldNames.FindIndex(token => token.ToString() == "offer_grp")].ToString();
                stockReal.open_px= fieldValues[fieldNames.FindIndex(token => token.ToString() == "open_px")].ToString();
                stockReal.high_px= fieldValues[fieldNames.FindIndex(token => token.ToString() == "high_px")].ToString();
                stockReal.low_px= fieldValues[fieldNames.FindIndex(token => token.ToString() == "low_px")].ToString();
                stockReal.last_px= fieldValues[fieldNames.FindIndex(token => token.ToString() == "last_px")].ToString();
                stockReal.preclose_px= fieldValues[fieldNames.FindIndex(token => token.ToString() == "preclose_px")].ToString();
                stockReal.business_balance= fieldValues[fieldNames.FindIndex(token => token.ToString() == "business_balance")].ToString();
                stockReal.business_amount= fieldValues[fieldNames.FindIndex(token => token.ToString() == "business_amount")].ToString();
                // The response name starts with a digit, which a C# identifier cannot, so it is
                // mapped onto the w-prefixed property; the same applies to the next line.
                stockReal.w52_low_px= fieldValues[fieldNames.FindIndex(token => token.ToString() == "52w_low_px")].ToString();
                stockReal.w52_high_px= fieldValues[fieldNames.FindIndex(token => token.ToString() == "52w_high_px")].ToString();
                stockReal.px_change= fieldValues[fieldNames.FindIndex(token => token.ToString() == "px_change")].ToString();
                stockReal.px_change_rate= fieldValues[fieldNames.FindIndex(token => token.ToString() == "px_change_rate")].ToString();
                stockReal.amount= fieldValues[fieldNames.FindIndex(token => token.ToString() == "amount")].ToString();
                stockReal.entrust_diff= fieldValues[fieldNames.FindIndex(token => token.ToString() == "entrust_diff")].ToString();
                stockReal.prev_amount=fieldValues[fieldNames.FindIndex(token => token.ToString() == "prev_amount")].ToString();
                stockReal.settlement= fieldValues[fieldNames.FindIndex(token => token.ToString() == "settlement")].ToString();
                stockReal.prev_settlement= fieldValues[fieldNames.FindIndex(token => token.ToString() == "prev_settlement")].ToString();
                stockReal.market_value= fieldValues[fieldNames.FindIndex(token => token.ToString() == "market_value")].ToString();
                stockReal.dyn_pb_rate= fieldValues[fieldNames.FindIndex(token => token.ToString() == "dyn_pb_rate")].ToString();
                stockReal.pe_rate= fieldValues[fieldNames.FindIndex(token => token.ToString() == "pe_rate")].ToString();
                stockReal.entrust_rate= fieldValues[fieldNames.FindIndex(token => token.ToString() == "entrust_rate")].ToString();
                stockReal.turnover_ratio= fieldValues[fieldNames.FindIndex(token => token.ToString() == "turnover_ratio")].ToString();
                stockReal.vol_ratio= fieldValues[fieldNames.FindIndex(token => token.ToString() == "vol_ratio")].ToString();
                stockReal.amplitude= fieldValues[fieldNames.FindIndex(token => token.ToString() == "amplitude")].ToString();
                stockReal.current_amount= fieldValues[fieldNames.FindIndex(token => token.ToString() == "current_amount")].ToString();
                stockReal.money_type= fieldValues[fieldNames.FindIndex(token => token.ToString() == "money_type")].ToString();
                stockReal.trade_status= fieldValues[fieldNames.FindIndex(token => token.ToString() == "trade_status")].ToString();
                stockReal.chi_spelling_grp= fieldValues[fieldNames.FindIndex(token => token.ToString() == "chi_spelling_grp")].ToString();
                stockReal.hq_type_code = fieldValues[fieldNames.FindIndex(token => token.ToString() == "hq_type_code")].ToString();
                stockReal.ipo_price= fieldValues[fieldNames.FindIndex(token => token.ToString() == "ipo_price")].ToString();
                stockReal.issue_date= fieldValues[fieldNames.FindIndex(token => token.ToString() == "issue_date")].ToString();
                stockReal.up_px = fieldValues[fieldNames.FindIndex(token => token.ToString() == "up_px")].ToString();
                stockReal.down_px = fieldValues[fieldNames.FindIndex(token => token.ToString() == "down_px")].ToString();
                stockReal.business_amount_in = fieldValues[fieldNames.FindIndex(token => token.ToString() == "business_amount_in")].ToString();
                stockReal.business_amount_out = fieldValues[fieldNames.FindIndex(token => token.ToString() == "business_amount_out")].ToString();
                stockReal.eps = fieldValues[fieldNames.FindIndex(token => token.ToString() == "eps")].ToString();
                stockReal.bps = fieldValues[fieldNames.FindIndex(token => token.ToString() == "bps")].ToString();


                // Every value is kept as its JSON text through ToString, so numbers are not
                // converted here.
                return stockReal;
            }
            catch (Exception e)
            {
                Console.WriteLine(e);
                return null;
            }

        }

        /// <summary>
        /// 查询股票合理买入价
        /// </summary>
        /// <param name="stockCode">股票代码</param>
        /// <param name="price">委托金额</param>
        /// <returns></returns>
        public static int GetAlmostBuy(string stockCode, decimal price)
        {
            try
            {
                // The leading "B" is fixed, so only buy capacity is queried, at the given price.
                IResponse resp = api.AlmostbuyQry("B", "", stockCode, price, "1");
                if (resp.Status != HttpStatusCode.OK || resp.Content.Contains("status_code"))
                {
                    Log(resp);
                    return -1;
                }
                var jobject = JObject.Parse(resp.Content);

                // The token is converted to decimal first and then cast to int, which drops any
                // fractional part toward zero, so 1500.0 becomes 1500. A missing row or field
                // throws and is turned into -1 by the catch.
                return (int)(decimal)jobject["rows"][0]["max_allow_shares"];
            }
            catch (Exception e)
            {
                // The exception is discarded without logging, so -1 does not tell a service error
                // apart from a parsing failure.
                return -1;
            }

        }

        /// <summary>
        /// 下单
        /// </summary>
        /// <param name="type">委托类型</param>
        /// <param name="stockCode">证券代码</param>
        /// <param name="price">委托价格</param>
        /// <param name="count">委托数量</param>
        /// <returns>委托编号 -1 表示失败</returns>
        public static int Entrust(EntrustType type, string stockCode, decimal price, int count)
        {
            // Only EntrustType.Buy yields "B"; every other value of the enum yields "S".
            string operateType = type == EntrustType.Buy ? "B" : "S";
            // The first argument is the literal "B" whatever the type; the buy or sell direction
            // travels in operateType.
            IResponse resp = api.EntrustEnter("B", "", stockCode, count, price, operateType, "1");

            if (resp.Status != HttpStatusCode.OK || resp.Content.Contains("status_code"))
            {
                Log(resp);
                return -1;
            }
            var jobject = JObject.Parse(resp.Content);

            // int.Parse throws if the entrust number is not an integer text; there is no try here,
            // so that exception reaches the caller.
            return int.Parse(jobject["rows"][0]["entrust_no"].ToString());
        }

        /// <summary>
        /// 查询委托
        /// </summary>
        /// <param name="stockCode">证券代码</param>
        /// <returns></returns>
        public static List<StockEntrust> EntrustQuery(string stockCode = "")
        {
            // "throw;" in the catch rethrows the same exception with its stack trace, so the
            // try/catch does not change what the caller sees.
            try
            {
                List<StockEntrust> list = new List<StockEntrust>();

                // Differs from AllEntrustQuery only in the fourth argument, 1 here and 0 there; an
                // empty stockCode, the default, is passed unchanged.
                IResponse resp = api.EntrustQry("", "", stockCode, 1, 0, "", 9999);
                if (resp.Status != HttpStatusCode.OK || resp.Content.Contains("status_code"))
                {
                    Log(resp);
                    return list;
                }
                var jobject = JObject.Parse(resp.Content);

                list = JsonConvert.DeserializeObject<List<StockEntrust>>(jobject["rows"].ToString());
                return list;
            }
            catch (Exception e)
            {
                throw;
            }

        }

        /// <summary>
        /// 查询所有委托
        /// </summary>
        /// <param name="stockCode">证券代码</param>
        /// <returns></returns>
        public static List<StockEntrust> AllEntrustQuery(string stockCode = "")
        {
            try
            {
                List<StockEntrust> list = new List<StockEntrust>();

                // Same call as EntrustQuery except that the fourth argument is 0.
                IResponse resp = api.EntrustQry("", "", stockCode, 0, 0, "", 9999);
                if (resp.Status != HttpStatusCode.OK || resp.Content.Contains("status_code"))
                {
                    Log(resp);
                    return list;
                }
                var jobject = JObject.Parse(resp.Content);

                list = JsonConvert.DeserializeObject<List<StockEntrust>>(jobject["rows"].ToString());
                return list;
            }
            catch (Exception e)
            {
                throw;
            }


        }

        /// <summary>
        /// 成交查询
        /// </summary>
        /// <returns></returns>
        public static List<StockBusines> BusinessQuery()
        {
            List<StockBusines> list = new List<StockBusines>();
            // Every filter is empty, so the query is not restricted to one stock.
            IResponse resp = api.BusinessQry("", "", "", "", 9999);
            if (resp.Status != HttpStatusCode.OK || resp.Content.Contains("status_code"))
            {
                Log(resp);
                return list;
            }
            var jobject = JObject.Parse(resp.Content);
            list = JsonConvert.DeserializeObject<List<StockBusines>>(jobject["rows"].ToString());
            return list;
        }

        /// <summary>
        /// 委托撤单
        /// </summary>
        /// <param name="entrustNo">委托编号</param>
        /// <returns></returns>
        public static string WithdrawEnter(int entrustNo)
        {
            // Unlike the other methods, an error carried in a 200 response is detected by a
            // top-level "status_code" property rather than by a substring search of the body.
            IResponse resp = api.WithdrawEnter("", entrustNo, "", 0);
            if (resp.Status != HttpStatusCode.OK)
            {
                Log(resp);
                // The result is always a string: the HTTP status name here, "status_msg" on an API
                // error, or the entrust number on success. Callers have to tell these three apart
                // by their content.
                return resp.Status.ToString();
            }
            var jobject = JObject.Parse(resp.Content);
            if (jobject.Property("status_code") != null)
            {
                // Assumes "status_msg" is present whenever "status_code" is; if it is absent,
                // indexing yields null and ToString throws.
                return jobject["status_msg"].ToString();
            }

            return jobject["rows"][0]["entrust_no"].ToString();
        }
        /// <summary>
        /// 历史委托查询
        /// </summary>
        /// <param name="start">开始时间</param>
        /// <param name="end">结束时间</param>
        /// <returns></returns>
        public static List<StockEntrustHis> EntrustHisQuery(DateTime start, DateTime end)
        {
            List<StockEntrustHis> list = new List<StockEntrustHis>();

            // The date is turned into an eight-digit yyyyMMdd integer, with the time of day
            // dropped. The invariant culture keeps the digits and calendar fixed whatever the
            // thread culture, and any eight-digit value fits in an int.
            int _start = int.Parse(start.ToString("yyyyMMdd", CultureInfo.InvariantCulture));
            int _end = int.Parse(end.ToString("yyyyMMdd", CultureInfo.InvariantCulture));

            IResponse resp = api.EntrusthisQry(_start, _end, "", "", "", "", 9999);
            if (resp.Status != HttpStatusCode.OK || resp.Content.Contains("status_code"))
            {
                Log(resp);
                return list;
            }
            var jobject = JObject.Parse(resp.Content);
            // A top-level "status_msg" also counts as failure and returns the empty list, in
            // addition to the substring check above; this case is not logged.
            if (jobject.Property("status_msg") != null)
            {
                return list;
            }
            list = JsonConvert.DeserializeObject<List<StockEntrustHis>>(jobject["rows"].ToString());
            return list;
        }

        /// <summary>
        /// 历史成交查询
        /// </summary>
        /// <param name="start">开始时间</param>
        /// <param name="end">结束时间</param>
        /// <returns></returns>
        public static List<StockBusinessHis> BusinessHisQuery(DateTime start, DateTime end)
        {
            List<StockBusinessHis> list = new List<StockBusinessHis>();

            // The same conversion to a yyyyMMdd integer as in EntrustHisQuery.
            int _start = int.Parse(start.ToString("yyyyMMdd", CultureInfo.InvariantCulture));
            int _end = int.Parse(end.ToString("yyyyMMdd", CultureInfo.InvariantCulture));

            IResponse resp = api.BusinesshisQry(_start, _end, "", 9999);
            if (resp.Status != HttpStatusCode.OK || resp.Content.Contains("status_code"))
            {
                Log(resp);
                return list;
            }
            var jobject = JObject.Parse(resp.Content);
            // As in EntrustHisQuery, a "status_msg" property yields the empty list without
            // logging.
            if (jobject.Property("status_msg") != null)
            {
                return list;
            }
            list = JsonConvert.DeserializeObject<List<StockBusinessHis>>(jobject["rows"].ToString());
            return list;
        }

        /// <summary>
        /// 资产快速查询
        /// </summary>
        /// <returns></returns>
        public static BalanceFastInfo BalanceFastQuery()
        {
            // On any handled failure the caller gets this default-constructed object, not null, so
            // an error cannot be told apart from a zero balance by checking for null.
            BalanceFastInfo balanceFastInfo = new BalanceFastInfo();

            IResponse resp = api.BalancefastQry("1");
            if (resp.Status != HttpStatusCode.OK || resp.Content.Contains("status_code"))
            {
                Log(resp);
                return balanceFastInfo;
            }
            var jobject = JObject.Parse(resp.Content);
            if (jobject.Property("status_msg") != null)
            {
                return balanceFastInfo;
            }
            // Only the first row is read; the response is expected to hold at least one row,
            // otherwise indexing throws and there is no try here.
            balanceFastInfo = JsonConvert.DeserializeObject<BalanceFastInfo>(jobject["rows"][0].ToString());
            return balanceFastInfo;

        }
        /// <summary>
        /// 查询5档行情
        /// </summary>
        /// <param name="stockCode">股票代码</param>
        /// <returns></returns>
        public static List<StockWizardInfo> WizardQuery(string stockCode)
        {
            List<StockWizardInfo> list = new List<StockWizardInfo>();

            // The method has no exception handling, so malformed JSON or a missing "rows" reaches
            // the caller.
            IResponse resp = qapi.Wizard(stockCode, "1");
            if (resp.Status != HttpStatusCode.OK || resp.Content.Contains("status_code"))
            {
                Log(resp);
                return list;
            }
            JObject jobject = JObject.Parse(resp.Content);
            list = JsonConvert.DeserializeObject<List<StockWizardInfo>>(jobject["rows"].ToString());
            return list;
        }

        /// <summary>
        /// 获取公司资讯
        /// </summary>
        /// <param name="stockCode">股票代码</param>
        /// <returns></returns>
        public static List<CompanyNewsInfo> GetCompanyNewsInfo(string stockCode)
        {
            List<CompanyNewsInfo> list = new List<CompanyNewsInfo>();

            // Passes 1 and 50 as the two numeric arguments and "1" with two empty strings after
            // them, the same pattern as the other two company methods.
            IResponse resp = Infoapi.NewsCompanyNews(stockCode, 1, 50, "1", "", "");
            if (resp.Status != HttpStatusCode.OK || resp.Content.Contains("status_code"))
            {
                Log(resp);
                return list;
            }
            JObject jobject = JObject.Parse(resp.Content);
            // The list sits at rows[0], then the named table's first entry, then the key equal to
            // the stock code. Any missing step along that path leads to a null dereference, which
            // throws to the caller.
            list = JsonConvert.DeserializeObject<List<CompanyNewsInfo>>(jobject["rows"][0]["资讯表"][0][stockCode].ToString());
            return list;
        }

        /// <summary>
        /// 获取公司临时公告
        /// </summary>
        /// <param name="stockCode">股票代码</param>
        /// <returns></returns>
        public static List<CompanyInterimAnnouncement> GetCompanyInterimAnnouncement(string stockCode)
        {
            List<CompanyInterimAnnouncement> list = new List<CompanyInterimAnnouncement>();

            // Same call shape as GetCompanyNewsInfo, on the interim announcement endpoint.
            IResponse resp = Infoapi.NewsCompanyInterimAnnouncement(stockCode, 1, 50, "1", "", "");
            if (resp.Status != HttpStatusCode.OK || resp.Content.Contains("status_code"))
            {
                Log(resp);
                return list;
            }
            JObject jobject = JObject.Parse(resp.Content);
            // Same nested path as the news method, except that it goes through the announcement
            // table key.
            list = JsonConvert.DeserializeObject<List<CompanyInterimAnnouncement>>(jobject["rows"][0]["公告表"][0][stockCode].ToString());
            return list;
        }

        /// <summary>
        /// 获取公司研报
        /// </summary>
        /// <param name="stockCode">股票代码</param>
        /// <returns></returns>
        public static List<CompanyResearchReport> GetCompanyResearchReport(string stockCode)
        {
            List<CompanyResearchReport> list = new List<CompanyResearchReport>();

            // Same call shape as the two methods above, on the research report endpoint.
            IResponse resp = Infoapi.NewsCompanyResearchreport(stockCode, 1, 50, "1", "", "");
            if (resp.Status != HttpStatusCode.OK || resp.Content.Contains("status_code"))
            {
                Log(resp);
                return list;
            }
            JObject jobject = JObject.Parse(resp.Content);
            // Same nested path again, through the research report table key; a missing key throws
            // to the caller in the same way.
            list = JsonConvert.DeserializeObject<List<CompanyResearchReport>>(jobject["rows"][0]["研报表"][0][stockCode].ToString());
            return list;
        }
    }
}
