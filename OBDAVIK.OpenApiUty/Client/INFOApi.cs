/*
 * Turns each remote GET endpoint into one method. Every public method copies its arguments into a
 * fresh NameValueCollection of query parameters and pairs it with a private Endpoint property,
 * built from Configuration.Domain and a fixed path. It passes both, a second empty
 * NameValueCollection and Method.GET to the inherited Excute, and returns that IResponse directly.
 * The Endpoint properties hold no state and rebuild their value on every read, so the only shared
 * state is whatever the QUOTEApi base keeps from the constructor. The methods are independent of
 * each other and need no call order. Argument shapes differ by group: news lists take paging and
 * cursor strings, statement queries take a code, a field list and int dates, and company queries
 * take a code with optional paging.
 */
using System;
using System.Collections.Specialized;
using OBDAVIK.OpenApiUty.Configuration;
using OBDAVIK.OpenApiUty.Http;
using OBDAVIK.OpenApiUty.Type;

namespace OBDAVIK.OpenApiUty.Client
{
    /// <summary>
    /// Declares no fields of its own and relies on members inherited from QUOTEApi, namely
    /// Configuration and Excute. This class only decides which path is called and which query keys
    /// are sent; how a request is actually performed lives in the base.
    /// </summary>
    public class INFOApi : QUOTEApi
    {
        /// <summary>
        /// Passes all three arguments unchanged to the QUOTEApi base and does nothing else. client
        /// defaults to null so callers may leave it out, and whatever the base does with a null
        /// client applies here unchanged.
        /// </summary>
        public INFOApi(IRequestFactory factory, IClientConfiguration configuration, OAuth2Client client = null)
            : base(factory, configuration, client)
        {
        }

        /// <summary>
        /// 资讯-债券资讯【增强版】 请求端点。获取全部市场，依某条件排序，分页获取债券资讯 数据。
        /// </summary>
        private Endpoint BondInfo
        {
            get
            {
                // Configuration.Domain is read each time this getter runs, and a new Endpoint
                // object is created on every access instead of being cached. A request therefore
                // always uses the domain value current at call time. Every endpoint property in
                // this class follows the same pattern.
                return new Endpoint(Configuration.Domain, "/v1/quant/news/bond-list");
            }
        }

        /// <summary>
        /// 资讯-债券资讯【增强版】多条件查询接口
        /// </summary>
        public IResponse NewsBondInfo(int pageNo, int pageCount, string order, string startId, string id)
        {
            // The query collection is built fresh on every call, so no parameters leak between
            // requests. Each key is added exactly once, so NameValueCollection never joins
            // duplicate values here.
            var queryCollection = new NameValueCollection();
            // The int arguments are converted to their decimal text: pageNo 2 and pageCount 20
            // become "2" and "20". Nothing here checks the range, so zero or negative values are
            // forwarded as text in the same way.
            queryCollection.Add("pageNo", pageNo.ToString());
            queryCollection.Add("pageCount", pageCount.ToString());
            // order is already a string, so ToString returns the same value. The dereference still
            // means a null order throws NullReferenceException here, before any request is
            // attempted.
            queryCollection.Add("order", order.ToString());
            // startId and id are added even when they are null or empty. NameValueCollection
            // accepts a null value, so no exception arises at this point, and how such an entry is
            // sent is decided inside Excute.
            queryCollection.Add("startId", startId);
            queryCollection.Add("id", id);
            // The second argument is always a new, empty NameValueCollection throughout this
            // class, so the query collection is the only place caller data travels. The BondInfo
            // property is evaluated at this moment, picking up the current domain.
            return Excute(BondInfo, new NameValueCollection(), queryCollection, Method.GET);
        }

        /// <summary>
        /// 资讯-公司公告【增强版】 请求端点。获取某标的下的公司公告列表接口，分页获取数据
        /// </summary>
        private Endpoint CompanyAnnouncement
        {
            get
            {
                // Shares the /v1/quant/news prefix with the other news endpoints, and only the
                // last segment differs. A change to that prefix has to be repeated in every news
                // property, because none of them share a constant.
                return new Endpoint(Configuration.Domain, "/v1/quant/news/company-announcement");
            }
        }

        /// <summary>
        /// 资讯-公司公告【增强版】多条件查询接口
        /// </summary>
        public IResponse NewsCompanyAnnouncement(string prodCode, int pageNo, int pageCount, string order, string startId, string id)
        {
            // prodCode is sent first and must not be null: calling ToString on null throws
            // NullReferenceException. An empty string is not rejected and goes out as an empty
            // value.
            var queryCollection = new NameValueCollection();
            queryCollection.Add("prodCode", prodCode.ToString());
            queryCollection.Add("pageNo", pageNo.ToString());
            queryCollection.Add("pageCount", pageCount.ToString());
            queryCollection.Add("order", order.ToString());
            // startId and id are added unconditionally here, unlike in
            // NewsCompanyInterimAnnouncement. A null cursor therefore still produces a key in the
            // collection, with a null value.
            queryCollection.Add("startId", startId);
            queryCollection.Add("id", id);
            return Excute(CompanyAnnouncement, new NameValueCollection(), queryCollection, Method.GET);
        }

        /// <summary>
        /// 资讯-公司中期报告【增强版】 请求端点。获取某标的下的公司中期报告列表接口，分页获取数据
        /// </summary>
        private Endpoint CompanyInterimAnnouncement
        {
            get
            {
                return new Endpoint(Configuration.Domain, "/v1/quant/news/company-interim-announcement");
            }
        }

        /// <summary>
        /// 资讯-公司中期报告【增强版】多条件查询接口
        /// </summary>
        public IResponse NewsCompanyInterimAnnouncement(string prodCode, int pageNo, int pageCount, string order, string startId, string id)
        {
            // Takes the same parameters as NewsCompanyAnnouncement, but the two cursor strings are
            // optional: each key is added only when its value is neither null nor empty. The other
            // four keys are always present.
            var queryCollection = new NameValueCollection();
            queryCollection.Add("prodCode", prodCode.ToString());
            queryCollection.Add("pageNo", pageNo.ToString());
            queryCollection.Add("pageCount", pageCount.ToString());
            queryCollection.Add("order", order.ToString());
            // Example: startId "" and id "77" produce the keys prodCode, pageNo, pageCount, order
            // and id. startId is left out of the collection entirely rather than sent with an
            // empty value.
            if (!String.IsNullOrEmpty(startId))
            {
                // startId is already a string, so ToString returns it unchanged. The IsNullOrEmpty
                // check above guarantees this call cannot throw.
                queryCollection.Add("startId", startId.ToString());
            }

            // id is checked independently of startId, so either cursor can be sent without the
            // other, and both are omitted when both are blank.
            if (!String.IsNullOrEmpty(id))
            {
                queryCollection.Add("id", id.ToString());
            }

            // Endpoint, the empty second collection, the query and Method.GET go to Excute in the
            // same order as every other method in this class. Only the endpoint property differs
            // between methods that share a query shape.
            return Excute(CompanyInterimAnnouncement, new NameValueCollection(), queryCollection, Method.GET);
        }

        /// <summary>
        /// 资讯-公司新闻【增强版】 请求端点。获取某标的下的公司新闻列表，分页获取数据
        /// </summary>
        private Endpoint CompanyNews
        {
            get
            {
                // This path sits under the news prefix. The company-news path under
                // /v1/quant/company, used by QueryF10HeadlinesEndpoint, is a different endpoint
                // despite the same last segment.
                return new Endpoint(Configuration.Domain, "/v1/quant/news/company-news");
            }
        }

        /// <summary>
        /// 资讯-公司新闻【增强版】多条件查询接口
        /// </summary>
        public IResponse NewsCompanyNews(string prodCode, int pageNo, int pageCount, string order, string startId, string id)
        {
            // Builds the same query as NewsCompanyInterimAnnouncement, including dropping a null
            // or empty startId or id; only the endpoint differs.
            var queryCollection = new NameValueCollection();
            queryCollection.Add("prodCode", prodCode.ToString());
            queryCollection.Add("pageNo", pageNo.ToString());
            queryCollection.Add("pageCount", pageCount.ToString());
            queryCollection.Add("order", order.ToString());
            // When both cursors are null, the request carries just the four keys that are always
            // present. For example, prodCode, pageNo 1, pageCount 10 and an order string give a
            // four-entry collection.
            if (!String.IsNullOrEmpty(startId))
            {
                queryCollection.Add("startId", startId.ToString());
            }

            if (!String.IsNullOrEmpty(id))
            {
                queryCollection.Add("id", id.ToString());
            }

            return Excute(CompanyNews, new NameValueCollection(), queryCollection, Method.GET);
        }

        /// <summary>
        /// 资讯-公司定期报告【增强版】 请求端点。获取某标的下的公司定期报告列表接口，分页获取数据
        /// </summary>
        private Endpoint CompanyRegularAnnouncement
        {
            get
            {
                // Regular and interim reports are separate paths, company-regular-announcement and
                // company-interim-announcement, even though their methods take the same
                // parameters.
                return new Endpoint(Configuration.Domain, "/v1/quant/news/company-regular-announcement");
            }
        }

        /// <summary>
        /// 资讯-公司定期报告【增强版】多条件查询接口
        /// </summary>
        public IResponse NewsCompanyRegularAnnouncement(string prodCode, int pageNo, int pageCount, string order, string startId, string id)
        {
            // Follows the unconditional cursor pattern of NewsCompanyAnnouncement rather than the
            // optional one, so an empty startId or id is still present as a key with an empty
            // value.
            var queryCollection = new NameValueCollection();
            queryCollection.Add("prodCode", prodCode.ToString());
            queryCollection.Add("pageNo", pageNo.ToString());
            queryCollection.Add("pageCount", pageCount.ToString());
            queryCollection.Add("order", order.ToString());
            queryCollection.Add("startId", startId);
            queryCollection.Add("id", id);
            return Excute(CompanyRegularAnnouncement, new NameValueCollection(), queryCollection, Method.GET);
        }

        /// <summary>
        /// 资讯-研究报告列表【增强版】 请求端点。获取某标的下的研究报告列表接口，分页获取数据
        /// </summary>
        private Endpoint CompanyResearchreport
        {
            get
            {
                // The last path segment is research-report. The server decides what comes back
                // from this path; the property name has no effect on the request.
                return new Endpoint(Configuration.Domain, "/v1/quant/news/research-report");
            }
        }

        /// <summary>
        /// 资讯-研究报告列表【增强版】多条件查询接口
        /// </summary>
        public IResponse NewsCompanyResearchreport(string prodCode, int pageNo, int pageCount, string order, string startId, string id)
        {
            // The third method with optional cursors, alongside NewsCompanyInterimAnnouncement and
            // NewsCompanyNews. prodCode, pageNo, pageCount and order are always sent, and startId
            // and id only when they are non-blank.
            var queryCollection = new NameValueCollection();
            queryCollection.Add("prodCode", prodCode.ToString());
            queryCollection.Add("pageNo", pageNo.ToString());
            queryCollection.Add("pageCount", pageCount.ToString());
            queryCollection.Add("order", order.ToString());
            if (!String.IsNullOrEmpty(startId))
            {
                queryCollection.Add("startId", startId.ToString());
            }

            if (!String.IsNullOrEmpty(id))
            {
                queryCollection.Add("id", id.ToString());
            }

            return Excute(CompanyResearchreport, new NameValueCollection(), queryCollection, Method.GET);
        }

        /// <summary>
        /// 资讯-股票资讯【增强版】 请求端点。 获取全部市场，依某条件排序，分页获取股票资讯数据。
        /// </summary>
        private Endpoint EquityInfo
        {
            get
            {
                // One of the market-wide news lists, along with bond-list, fund-list,
                // industry-list and macro-list. The methods for all of them take no security code,
                // so no prodCode key is ever sent.
                return new Endpoint(Configuration.Domain, "/v1/quant/news/equity-list");
            }
        }

        /// <summary>
        /// 资讯-股票资讯【增强版】多条件查询接口
        /// </summary>
        public IResponse NewsEquityInfo(int pageNo, int pageCount, string order, string startId, string id)
        {
            // The query holds only paging, ordering and the two cursor strings, and all five keys
            // are added regardless of value. It is the same shape as NewsBondInfo.
            var queryCollection = new NameValueCollection();
            queryCollection.Add("pageNo", pageNo.ToString());
            queryCollection.Add("pageCount", pageCount.ToString());
            queryCollection.Add("order", order.ToString());
            queryCollection.Add("startId", startId);
            queryCollection.Add("id", id);
            return Excute(EquityInfo, new NameValueCollection(), queryCollection, Method.GET);
        }

        /// <summary>
        /// 资讯-财经快讯【增强版】 请求端点。获取全部市场，依某条件排序，分页获取财经快讯数据。
        /// </summary>
        private Endpoint FinancialNews
        {
            get
            {
                // Reached only through NewsFinancialNews. The path is fixed, so only the domain
                // part can vary between calls.
                return new Endpoint(Configuration.Domain, "/v1/quant/news/financial-news");
            }
        }

        /// <summary>
        /// 资讯-财经快讯【增强版】多条件查询接口
        /// </summary>
        public IResponse NewsFinancialNews(int pageNo, int pageCount, string order, string startId, string id)
        {
            // Builds the query exactly as NewsEquityInfo does. A null order throws before the
            // collection reaches Excute, while null startId or id does not throw.
            var queryCollection = new NameValueCollection();
            queryCollection.Add("pageNo", pageNo.ToString());
            queryCollection.Add("pageCount", pageCount.ToString());
            queryCollection.Add("order", order.ToString());
            queryCollection.Add("startId", startId);
            queryCollection.Add("id", id);
            return Excute(FinancialNews, new NameValueCollection(), queryCollection, Method.GET);
        }

        /// <summary>
        /// 资讯-基金资讯【增强版】 请求端点。获取全部市场，依某条件排序，分页获取基金资讯数据。
        /// </summary>
        private Endpoint FundInfo
        {
            get
            {
                // Fund news uses its own path, fund-list. Its method takes the same five
                // parameters as the other market-wide lists.
                return new Endpoint(Configuration.Domain, "/v1/quant/news/fund-list");
            }
        }

        /// <summary>
        /// 资讯-基金资讯【增强版】多条件查询接口
        /// </summary>
        public IResponse NewsFundInfo(int pageNo, int pageCount, string order, string startId, string id)
        {
            // There is no security filter; results depend only on pageNo, pageCount, order and the
            // cursor values the caller supplies.
            var queryCollection = new NameValueCollection();
            queryCollection.Add("pageNo", pageNo.ToString());
            queryCollection.Add("pageCount", pageCount.ToString());
            queryCollection.Add("order", order.ToString());
            queryCollection.Add("startId", startId);
            queryCollection.Add("id", id);
            return Excute(FundInfo, new NameValueCollection(), queryCollection, Method.GET);
        }

        /// <summary>
        /// 资讯-港股F10公司公告【增强版】 请求端点。获取全部市场，依某条件排序，分页获取港股F10公司公告数据。
        /// </summary>
        private Endpoint HkF10CompanyAnnouncement
        {
            get
            {
                // The method for this path takes no prodCode, so nothing in this code narrows the
                // list to one security. Any filtering would have to come from the server or from
                // the cursor values.
                return new Endpoint(Configuration.Domain, "/v1/quant/news/hk-company-announcement-list");
            }
        }

        /// <summary>
        /// 资讯-港股F10公司公告【增强版】多条件查询接口
        /// </summary>
        public IResponse NewsHkf10CompanyAnnouncement(int pageNo, int pageCount, string order, string startId, string id)
        {
            // Uses the five-parameter market-wide shape. The hk- prefix lives only in the path;
            // the query keys are the same as for the mainland lists.
            var queryCollection = new NameValueCollection();
            queryCollection.Add("pageNo", pageNo.ToString());
            queryCollection.Add("pageCount", pageCount.ToString());
            queryCollection.Add("order", order.ToString());
            queryCollection.Add("startId", startId);
            queryCollection.Add("id", id);
            return Excute(HkF10CompanyAnnouncement, new NameValueCollection(), queryCollection, Method.GET);
        }

        /// <summary>
        /// 资讯-港股F10公司新闻【增强版】 请求端点。分页获取港股F10公司新闻数据
        /// </summary>
        private Endpoint Hkf10CompanyNews
        {
            get
            {
                // A separate path from hk-company-announcement-list, although the two methods
                // build identical queries.
                return new Endpoint(Configuration.Domain, "/v1/quant/news/hk-company-news-list");
            }
        }

        /// <summary>
        /// 资讯-港股F10公司新闻【增强版】多条件查询接口
        /// </summary>
        public IResponse NewsHkf10CompanyNews(int pageNo, int pageCount, string order, string startId, string id)
        {
            // Same five keys as NewsHkf10CompanyAnnouncement; only the endpoint property differs.
            var queryCollection = new NameValueCollection();
            queryCollection.Add("pageNo", pageNo.ToString());
            queryCollection.Add("pageCount", pageCount.ToString());
            queryCollection.Add("order", order.ToString());
            queryCollection.Add("startId", startId);
            queryCollection.Add("id", id);
            return Excute(Hkf10CompanyNews, new NameValueCollection(), queryCollection, Method.GET);
        }

        /// <summary>
        /// 资讯-港股F10行业资讯【增强版】 请求端点。获取某标的下的行业资讯列表，分页获取数据
        /// </summary>
        private Endpoint HkF10IndustryNews
        {
            get
            {
                // Of the three hk- news paths, this is the only one whose method sends a security
                // code.
                return new Endpoint(Configuration.Domain, "/v1/quant/news/hk-industry-news-list");
            }
        }

        /// <summary>
        /// 资讯-港股F10行业资讯【增强版】多条件查询接口
        /// </summary>
        public IResponse NewsHkf10IndustryNews(string prodCode, int pageNo, int pageCount, string order, string startId, string id)
        {
            // Adds prodCode in front of the paging keys, unlike the other two hk- news methods.
            // Its cursors are still added even when null or empty.
            var queryCollection = new NameValueCollection();
            queryCollection.Add("prodCode", prodCode.ToString());
            queryCollection.Add("pageNo", pageNo.ToString());
            queryCollection.Add("pageCount", pageCount.ToString());
            queryCollection.Add("order", order.ToString());
            queryCollection.Add("startId", startId);
            queryCollection.Add("id", id);
            return Excute(HkF10IndustryNews, new NameValueCollection(), queryCollection, Method.GET);
        }

        /// <summary>
        /// 资讯-行业资讯【增强版】 请求端点。获取全部市场，依某条件排序，分页获取行业资讯数据。
        /// </summary>
        private Endpoint IndurstryInfo
        {
            get
            {
                // The last segment is industry-list; the property and method keep their names as
                // declared.
                return new Endpoint(Configuration.Domain, "/v1/quant/news/industry-list");
            }
        }

        /// <summary>
        /// 资讯-行业资讯【增强版】多条件查询接口
        /// </summary>
        public IResponse NewsIndurstryInfo(int pageNo, int pageCount, string order, string startId, string id)
        {
            // Market-wide list with the standard five keys. Because order is dereferenced, a null
            // order throws, while null cursors are passed through.
            var queryCollection = new NameValueCollection();
            queryCollection.Add("pageNo", pageNo.ToString());
            queryCollection.Add("pageCount", pageCount.ToString());
            queryCollection.Add("order", order.ToString());
            queryCollection.Add("startId", startId);
            queryCollection.Add("id", id);
            return Excute(IndurstryInfo, new NameValueCollection(), queryCollection, Method.GET);
        }

        /// <summary>
        /// 资讯-宏观资讯【增强版】 请求端点。获取全部市场，依某条件排序，分页获取宏观资讯数据。
        /// </summary>
        private Endpoint MacroInformation
        {
            get
            {
                // Macro news uses the macro-list path under the same news prefix as the other
                // lists.
                return new Endpoint(Configuration.Domain, "/v1/quant/news/macro-list");
            }
        }

        /// <summary>
        /// 资讯-宏观资讯【增强版】多条件查询接口
        /// </summary>
        public IResponse NewsMacroInformation(int pageNo, int pageCount, string order, string startId, string id)
        {
            // Only paging, order and the cursors are sent. There is no code or date filter in this
            // query.
            var queryCollection = new NameValueCollection();
            queryCollection.Add("pageNo", pageNo.ToString());
            queryCollection.Add("pageCount", pageCount.ToString());
            queryCollection.Add("order", order.ToString());
            queryCollection.Add("startId", startId);
            queryCollection.Add("id", id);
            return Excute(MacroInformation, new NameValueCollection(), queryCollection, Method.GET);
        }

        /// <summary>
        /// 资讯-市场研究【增强版】 请求端点。获取全部市场，依某条件排序，分页获取市场研究数据。
        /// </summary>
        private Endpoint MarketResearch
        {
            get
            {
                // market-research is the last news path in this class; the endpoints after it move
                // to /v1/quant/statement and /v1/quant/company.
                return new Endpoint(Configuration.Domain, "/v1/quant/news/market-research");
            }
        }

        /// <summary>
        /// 资讯-市场研究【增强版】多条件查询接口
        /// </summary>
        public IResponse NewsMarketResearch(int pageNo, int pageCount, string order, string startId, string id)
        {
            // Same query construction as the other market-wide news methods, ending in a GET
            // through Excute with an empty second collection.
            var queryCollection = new NameValueCollection();
            queryCollection.Add("pageNo", pageNo.ToString());
            queryCollection.Add("pageCount", pageCount.ToString());
            queryCollection.Add("order", order.ToString());
            queryCollection.Add("startId", startId);
            queryCollection.Add("id", id);
            return Excute(MarketResearch, new NameValueCollection(), queryCollection, Method.GET);
        }

        /// <summary>
        /// 量化-获取单一时间点的偿债能力 请求端点。 获取单一时间点的偿债能力。
        /// </summary>
        private Endpoint QuantizeFixdateBalanceAbilityEndpoint
        {
            get
            {
                // The /v1/quant/statement paths ending in -fixed query a single date. The unfix-
                // paths further down take a start and an end date instead.
                return new Endpoint(Configuration.Domain, "/v1/quant/statement/balance-ability-fixed");
            }
        }

        /// <summary>
        /// 量化-获取单一时间点的偿债能力 多条件查询接口
        /// </summary>
        public IResponse QuantizeFixdateBalanceAbility(string enProdCode, string fields, int date)
        {
            // Sends exactly three keys: enProdCode, fields and date. Both strings are
            // dereferenced, so either being null throws NullReferenceException. fields travels as
            // one string, so several field names must already be combined by the caller.
            var queryCollection = new NameValueCollection();
            queryCollection.Add("enProdCode", enProdCode.ToString());
            queryCollection.Add("fields", fields.ToString());
            // date is an int and is sent as its decimal digits with no formatting or validation. A
            // value of 0 goes out as "0", and no default date is substituted.
            queryCollection.Add("date", date.ToString());
            return Excute(QuantizeFixdateBalanceAbilityEndpoint, new NameValueCollection(), queryCollection, Method.GET);
        }

        /// <summary>
        /// 量化-获取单一时间点的现金流量 请求端点。 获取单一时间点的现金流量。
        /// </summary>
        private Endpoint QuantizeFixdateCashflowStatementEndpoint
        {
            get
            {
                // The full cash-flow path; the q-cashflow-statement-fixed path below is a
                // separate, quarterly endpoint.
                return new Endpoint(Configuration.Domain, "/v1/quant/statement/cashflow-statement-fixed");
            }
        }

        /// <summary>
        /// 量化-获取单一时间点的现金流量 多条件查询接口
        /// </summary>
        public IResponse QuantizeFixdateCashflowStatement(string enProdCode, string fields, int date)
        {
            // Same three-key query as QuantizeFixdateBalanceAbility; only the endpoint differs.
            var queryCollection = new NameValueCollection();
            queryCollection.Add("enProdCode", enProdCode.ToString());
            queryCollection.Add("fields", fields.ToString());
            queryCollection.Add("date", date.ToString());
            return Excute(QuantizeFixdateCashflowStatementEndpoint, new NameValueCollection(), queryCollection, Method.GET);
        }

        /// <summary>
        /// 量化-获取单一时间点的股权质量 请求端点。 获取单一时间点的股权质量。
        /// </summary>
        private Endpoint QuantizeFixdateEquityQualityEndpoint
        {
            get
            {
                // Part of the single-date statement family, with the same path prefix and the same
                // parameter set.
                return new Endpoint(Configuration.Domain, "/v1/quant/statement/equity-quality-fixed");
            }
        }

        /// <summary>
        /// 量化-获取单一时间点的股权质量 多条件查询接口
        /// </summary>
        public IResponse QuantizeFixdateEquityQuality(string enProdCode, string fields, int date)
        {
            // enProdCode, fields and date are the only inputs. No paging keys exist for the
            // single-date statement queries.
            var queryCollection = new NameValueCollection();
            queryCollection.Add("enProdCode", enProdCode.ToString());
            queryCollection.Add("fields", fields.ToString());
            queryCollection.Add("date", date.ToString());
            return Excute(QuantizeFixdateEquityQualityEndpoint, new NameValueCollection(), queryCollection, Method.GET);
        }

        /// <summary>
        /// 量化-获取单一时间点的财务指标 请求端点。 获取单一时间点的财务指标。
        /// </summary>
        private Endpoint QuantizeFixdateFinancialIndexEndpoint
        {
            get
            {
                // The single-date financial-index path. The company-level financial-index path
                // under /v1/quant/company is a different endpoint.
                return new Endpoint(Configuration.Domain, "/v1/quant/statement/financial-index-fixed");
            }
        }

        /// <summary>
        /// 量化-获取单一时间点的财务指标 多条件查询接口
        /// </summary>
        public IResponse QuantizeFixdateFinancialIndex(string enProdCode, string fields, int date)
        {
            // Three-key query. A null fields value throws at its ToString call, before enProdCode
            // reaches the server.
            var queryCollection = new NameValueCollection();
            queryCollection.Add("enProdCode", enProdCode.ToString());
            queryCollection.Add("fields", fields.ToString());
            queryCollection.Add("date", date.ToString());
            return Excute(QuantizeFixdateFinancialIndexEndpoint, new NameValueCollection(), queryCollection, Method.GET);
        }

        /// <summary>
        /// 量化-获取单一时间点的成长能力 请求端点。 获取单一时间点的成长能力。
        /// </summary>
        private Endpoint QuantizeFixdateGrowAbilityEndpoint
        {
            get
            {
                // Single-date growth path; its method has the same signature as the other -fixed
                // methods without ifMerged.
                return new Endpoint(Configuration.Domain, "/v1/quant/statement/grow-ability-fixed");
            }
        }

        /// <summary>
        /// 量化-获取单一时间点的成长能力 多条件查询接口
        /// </summary>
        public IResponse QuantizeFixdateGrowAbility(string enProdCode, string fields, int date)
        {
            // Builds enProdCode, fields and date in that order and returns whatever Excute
            // produces for this endpoint.
            var queryCollection = new NameValueCollection();
            queryCollection.Add("enProdCode", enProdCode.ToString());
            queryCollection.Add("fields", fields.ToString());
            queryCollection.Add("date", date.ToString());
            return Excute(QuantizeFixdateGrowAbilityEndpoint, new NameValueCollection(), queryCollection, Method.GET);
        }

        /// <summary>
        /// 量化-获取单一时间点的收益能力 请求端点。 获取单一时间点的收益能力。
        /// </summary>
        private Endpoint QuantizeFixdateIncomeAbilityEndpoint
        {
            get
            {
                // Single-date income-ability path. Its company-level counterpart is
                // financial-index/income-ability.
                return new Endpoint(Configuration.Domain, "/v1/quant/statement/income-ability-fixed");
            }
        }

        /// <summary>
        /// 量化-获取单一时间点的收益能力 多条件查询接口
        /// </summary>
        public IResponse QuantizeFixdateIncomeAbility(string enProdCode, string fields, int date)
        {
            // Same three-key shape; the int date is forwarded without any conversion beyond
            // ToString.
            var queryCollection = new NameValueCollection();
            queryCollection.Add("enProdCode", enProdCode.ToString());
            queryCollection.Add("fields", fields.ToString());
            queryCollection.Add("date", date.ToString());
            return Excute(QuantizeFixdateIncomeAbilityEndpoint, new NameValueCollection(), queryCollection, Method.GET);
        }

        /// <summary>
        /// 量化-获取单一时间点的营运能力 请求端点。 获取单一时间点的营运能力。
        /// </summary>
        private Endpoint QuantizeFixdateOperatingAbilityEndpoint
        {
            get
            {
                // Single-date operating-ability path; the historical company-level variant is
                // financial-index/operating-ability.
                return new Endpoint(Configuration.Domain, "/v1/quant/statement/operating-ability-fixed");
            }
        }

        /// <summary>
        /// 量化-获取单一时间点的营运能力 多条件查询接口
        /// </summary>
        public IResponse QuantizeFixdateOperatingAbility(string enProdCode, string fields, int date)
        {
            // Three keys only; callers that need a date range use the unfix- methods instead.
            var queryCollection = new NameValueCollection();
            queryCollection.Add("enProdCode", enProdCode.ToString());
            queryCollection.Add("fields", fields.ToString());
            queryCollection.Add("date", date.ToString());
            return Excute(QuantizeFixdateOperatingAbilityEndpoint, new NameValueCollection(), queryCollection, Method.GET);
        }

        /// <summary>
        /// 量化-获取单一时间点的现金流量，季度精简版 请求端点。 获取单一时间点的现金流量，季度精简版
        /// </summary>
        private Endpoint QuantizeFixdateQCashflowStatementEndpoint
        {
            get
            {
                // The q- prefix separates this path from the full cashflow-statement-fixed path.
                // Both take enProdCode, fields and date, but only this one's method also sends
                // ifMerged.
                return new Endpoint(Configuration.Domain, "/v1/quant/statement/q-cashflow-statement-fixed");
            }
        }

        /// <summary>
        /// 量化-获取单一时间点的现金流量，季度精简版 多条件查询接口
        /// </summary>
        public IResponse QuantizeFixdateQCashflowStatement(string enProdCode, string fields, int date, int ifMerged)
        {
            // Adds a fourth key, ifMerged, to the three shared by the single-date methods. Being
            // an int it is always present, so 1 becomes "1" and an unset 0 still goes out as "0".
            var queryCollection = new NameValueCollection();
            queryCollection.Add("enProdCode", enProdCode.ToString());
            queryCollection.Add("fields", fields.ToString());
            queryCollection.Add("date", date.ToString());
            queryCollection.Add("ifMerged", ifMerged.ToString());
            return Excute(QuantizeFixdateQCashflowStatementEndpoint, new NameValueCollection(), queryCollection, Method.GET);
        }

        /// <summary>
        /// 量化-获取单一时间点的财务指标，季度精简版 请求端点。 获取单一时间点的财务指标，季度精简版
        /// </summary>
        private Endpoint QuantizeFixdateQFinancialIndexEndpoint
        {
            get
            {
                // Shares the q- prefix with the quarterly cash-flow and income paths.
                return new Endpoint(Configuration.Domain, "/v1/quant/statement/q-financial-index-fixed");
            }
        }

        /// <summary>
        /// 量化-获取单一时间点的财务指标，季度精简版 多条件查询接口
        /// </summary>
        public IResponse QuantizeFixdateQFinancialIndex(string enProdCode, string fields, int date)
        {
            // Unlike its q- siblings, this method takes no ifMerged, so only enProdCode, fields
            // and date are sent.
            var queryCollection = new NameValueCollection();
            queryCollection.Add("enProdCode", enProdCode.ToString());
            queryCollection.Add("fields", fields.ToString());
            queryCollection.Add("date", date.ToString());
            return Excute(QuantizeFixdateQFinancialIndexEndpoint, new NameValueCollection(), queryCollection, Method.GET);
        }

        /// <summary>
        /// 量化-获取单一时间点的收益表，季度精简版 请求端点。 获取单一时间点的收益表，季度精简版
        /// </summary>
        private Endpoint QuantizeFixdateQIncomeStatementEndpoint
        {
            get
            {
                // Quarterly income path; its method sends ifMerged, like
                // QuantizeFixdateQCashflowStatement.
                return new Endpoint(Configuration.Domain, "/v1/quant/statement/q-income-statement-fixed");
            }
        }

        /// <summary>
        /// 量化-获取单一时间点的收益表，季度精简版 多条件查询接口
        /// </summary>
        public IResponse QuantizeFixdateQIncomeStatement(string enProdCode, string fields, int date, int ifMerged)
        {
            // Four keys: enProdCode, fields, date and ifMerged. The two strings must be non-null,
            // and the ints are always sent.
            var queryCollection = new NameValueCollection();
            queryCollection.Add("enProdCode", enProdCode.ToString());
            queryCollection.Add("fields", fields.ToString());
            queryCollection.Add("date", date.ToString());
            queryCollection.Add("ifMerged", ifMerged.ToString());
            return Excute(QuantizeFixdateQIncomeStatementEndpoint, new NameValueCollection(), queryCollection, Method.GET);
        }

        /// <summary>
        /// 量化-获取单一时间点的股本结构 请求端点。 获取单一时间点的股本结构。
        /// </summary>
        private Endpoint QuantizeFixdateSharesStrucEndpoint
        {
            get
            {
                // The last segment is shares-stru-fixed; the single-date share-structure data is
                // fetched from this path.
                return new Endpoint(Configuration.Domain, "/v1/quant/statement/shares-stru-fixed");
            }
        }

        /// <summary>
        /// 量化-获取单一时间点的股本结构 多条件查询接口
        /// </summary>
        public IResponse QuantizeFixdateSharesStruc(string enProdCode, string fields, int date)
        {
            // Standard three-key single-date query, with no ifMerged.
            var queryCollection = new NameValueCollection();
            queryCollection.Add("enProdCode", enProdCode.ToString());
            queryCollection.Add("fields", fields.ToString());
            queryCollection.Add("date", date.ToString());
            return Excute(QuantizeFixdateSharesStrucEndpoint, new NameValueCollection(), queryCollection, Method.GET);
        }

        /// <summary>
        /// 量化-查询历史数据的资产负债 请求端点。 查询历史数据的资产负债。
        /// </summary>
        private Endpoint QuantizeUnfixdateBalanceStatementEndpoint
        {
            get
            {
                // The unfix- paths take a start and an end date rather than a single date.
                return new Endpoint(Configuration.Domain, "/v1/quant/statement/unfix-balance-sheet-statement");
            }
        }

        /// <summary>
        /// 量化-查询历史数据的资产负债 多条件查询接口
        /// </summary>
        public IResponse QuantizeUnfixdateBalanceStatement(string enProdCode, string fields, int startDate, int endDate, string ifAdjusted, int ifMerged)
        {
            // Six keys are sent: enProdCode, fields, startDate, endDate, ifAdjusted and ifMerged.
            // Nothing checks that startDate precedes endDate, so swapped values reach the server
            // exactly as given.
            var queryCollection = new NameValueCollection();
            queryCollection.Add("enProdCode", enProdCode.ToString());
            queryCollection.Add("fields", fields.ToString());
            queryCollection.Add("startDate", startDate.ToString());
            queryCollection.Add("endDate", endDate.ToString());
            // ifAdjusted is a string and is dereferenced, so null throws. ifMerged is an int and
            // is always sent, as "0" when zero.
            queryCollection.Add("ifAdjusted", ifAdjusted.ToString());
            queryCollection.Add("ifMerged", ifMerged.ToString());
            return Excute(QuantizeUnfixdateBalanceStatementEndpoint, new NameValueCollection(), queryCollection, Method.GET);
        }

        /// <summary>
        /// 量化-查询历史数据的现金流量 请求端点。 查询历史数据的现金流量。
        /// </summary>
        private Endpoint QuantizeUnfixdateCashflowStatementEndpoint
        {
            get
            {
                // The date-range cash-flow path, separate from both cashflow-statement-fixed and
                // q-cashflow-statement-fixed.
                return new Endpoint(Configuration.Domain, "/v1/quant/statement/unfix-cash-flow-statement");
            }
        }

        /// <summary>
        /// 量化-查询历史数据的现金流量 多条件查询接口
        /// </summary>
        public IResponse QuantizeUnfixdateCashflowStatement(string enProdCode, string fields, int startDate, int endDate, string ifAdjusted, int ifMerged)
        {
            // Same six-key query as QuantizeUnfixdateBalanceStatement, in the same parameter
            // order.
            var queryCollection = new NameValueCollection();
            queryCollection.Add("enProdCode", enProdCode.ToString());
            queryCollection.Add("fields", fields.ToString());
            queryCollection.Add("startDate", startDate.ToString());
            queryCollection.Add("endDate", endDate.ToString());
            queryCollection.Add("ifAdjusted", ifAdjusted.ToString());
            queryCollection.Add("ifMerged", ifMerged.ToString());
            return Excute(QuantizeUnfixdateCashflowStatementEndpoint, new NameValueCollection(), queryCollection, Method.GET);
        }

        /// <summary>
        /// 量化-查询历史数据的利润 请求端点。 查询历史数据的利润。
        /// </summary>
        private Endpoint QuantizeUnfixdateIncomeStatementEndpoint
        {
            get
            {
                // Date-range income path, the third unfix- endpoint.
                return new Endpoint(Configuration.Domain, "/v1/quant/statement/unfix-income-statement");
            }
        }

        /// <summary>
        /// 量化-查询历史数据的利润 多条件查询接口
        /// </summary>
        public IResponse QuantizeUnfixdateIncomeStatement(string fields, string enProdCode, int startDate, int endDate, string ifAdjusted, int ifMerged)
        {
            // The parameter order puts fields before enProdCode, unlike the two sibling unfix-
            // methods. Both are strings, so a call that passes arguments by position in the
            // sibling order still compiles but swaps the two values.
            var queryCollection = new NameValueCollection();
            queryCollection.Add("fields", fields.ToString());
            queryCollection.Add("enProdCode", enProdCode.ToString());
            queryCollection.Add("startDate", startDate.ToString());
            queryCollection.Add("endDate", endDate.ToString());
            queryCollection.Add("ifAdjusted", ifAdjusted.ToString());
            queryCollection.Add("ifMerged", ifMerged.ToString());
            return Excute(QuantizeUnfixdateIncomeStatementEndpoint, new NameValueCollection(), queryCollection, Method.GET);
        }

        /// <summary>
        /// 基本面-证券基本面-取消上市 请求端点。 查询上市公司取消上市的公告列表
        /// </summary>
        private Endpoint QueryEcCancelStEndpoint
        {
            get
            {
                // From here on the paths sit under /v1/quant/company, apart from the shareholder
                // path near the end.
                return new Endpoint(Configuration.Domain, "/v1/quant/company/cancel-listing-suspension");
            }
        }

        /// <summary>
        /// 基本面-证券基本面-取消上市 多条件查询接口
        /// </summary>
        public IResponse QueryEcCancelSt(string enProdCode, int pageNo, int pageCount, string order)
        {
            // Builds the four-key query used by most company methods: enProdCode, pageNo,
            // pageCount and order. There are no cursor keys, so paging relies only on pageNo and
            // pageCount, for example page 2 of 50 rows.
            var queryCollection = new NameValueCollection();
            queryCollection.Add("enProdCode", enProdCode.ToString());
            queryCollection.Add("pageNo", pageNo.ToString());
            queryCollection.Add("pageCount", pageCount.ToString());
            queryCollection.Add("order", order.ToString());
            return Excute(QueryEcCancelStEndpoint, new NameValueCollection(), queryCollection, Method.GET);
        }

        /// <summary>
        /// 基本面-公司基本面（早期版本）-分红配送 请求端点。 查询上市公司的分红配送列表
        /// </summary>
        private Endpoint QueryEcDistruibutionEndpoint
        {
            get
            {
                // The same path as QueryHkf10LastDividendEndpoint. Both methods send the same four
                // keys, so identical arguments produce identical requests.
                return new Endpoint(Configuration.Domain, "/v1/quant/company/dividend");
            }
        }

        /// <summary>
        /// 基本面-公司基本面（早期版本）-分红配送 多条件查询接口
        /// </summary>
        public IResponse QueryEcDistruibution(string enProdCode, int pageNo, int pageCount, string order)
        {
            // Standard four-key company query; a null enProdCode or order throws before Excute is
            // reached.
            var queryCollection = new NameValueCollection();
            queryCollection.Add("enProdCode", enProdCode.ToString());
            queryCollection.Add("pageNo", pageNo.ToString());
            queryCollection.Add("pageCount", pageCount.ToString());
            queryCollection.Add("order", order.ToString());
            return Excute(QueryEcDistruibutionEndpoint, new NameValueCollection(), queryCollection, Method.GET);
        }

        /// <summary>
        /// 基本面-证券基本面-部分必要的重要财务披露 请求端点。 查询上市公司各报告期部分必要的重要财务披露
        /// </summary>
        private Endpoint QueryEcFinancialDisclosureEndpoint
        {
            get
            {
                // The financial-disclosure path, separate from financial-statement and
                // financial-index.
                return new Endpoint(Configuration.Domain, "/v1/quant/company/financial-disclosure");
            }
        }

        /// <summary>
        /// 基本面-证券基本面-部分必要的重要财务披露 多条件查询接口
        /// </summary>
        public IResponse QueryEcFinancialDisclosure(string enProdCode, int pageNo, int pageCount, string order)
        {
            // Four-key paged query against the disclosure path.
            var queryCollection = new NameValueCollection();
            queryCollection.Add("enProdCode", enProdCode.ToString());
            queryCollection.Add("pageNo", pageNo.ToString());
            queryCollection.Add("pageCount", pageCount.ToString());
            queryCollection.Add("order", order.ToString());
            return Excute(QueryEcFinancialDisclosureEndpoint, new NameValueCollection(), queryCollection, Method.GET);
        }

        /// <summary>
        /// 基本面-证券基本面-实施停复牌 请求端点。 查询上市公司的实施停复牌列表
        /// </summary>
        private Endpoint QueryEcImplementStEndpoint
        {
            get
            {
                // listing-resume is distinct from listing-suspension-resume below, even though the
                // names overlap.
                return new Endpoint(Configuration.Domain, "/v1/quant/company/listing-resume");
            }
        }

        /// <summary>
        /// 基本面-证券基本面-实施停复牌 多条件查询接口
        /// </summary>
        public IResponse QueryEcImplementSt(string enProdCode, int pageNo, int pageCount, string order)
        {
            // Same four keys as the other paged company queries; only the endpoint property
            // differs.
            var queryCollection = new NameValueCollection();
            queryCollection.Add("enProdCode", enProdCode.ToString());
            queryCollection.Add("pageNo", pageNo.ToString());
            queryCollection.Add("pageCount", pageCount.ToString());
            queryCollection.Add("order", order.ToString());
            return Excute(QueryEcImplementStEndpoint, new NameValueCollection(), queryCollection, Method.GET);
        }

        /// <summary>
        /// 基本面-证券基本面-划分上市板公告（包含目前上市板恢复复牌公告） 请求端点。 查询上市公司的划分上市板公告的列表
        /// </summary>
        private Endpoint QueryEcListingResumeEndpoint
        {
            get
            {
                // A separate path from both listing-resume and listing-suspension.
                return new Endpoint(Configuration.Domain, "/v1/quant/company/listing-suspension-resume");
            }
        }

        /// <summary>
        /// 基本面-证券基本面-划分上市板公告（包含目前上市板恢复复牌公告） 多条件查询接口
        /// </summary>
        public IResponse QueryEcListingResume(string enProdCode, int pageNo, int pageCount, string order)
        {
            // Paged query with enProdCode, pageNo, pageCount and order, all always present.
            var queryCollection = new NameValueCollection();
            queryCollection.Add("enProdCode", enProdCode.ToString());
            queryCollection.Add("pageNo", pageNo.ToString());
            queryCollection.Add("pageCount", pageCount.ToString());
            queryCollection.Add("order", order.ToString());
            return Excute(QueryEcListingResumeEndpoint, new NameValueCollection(), queryCollection, Method.GET);
        }

        /// <summary>
        /// 基本面-证券基本面-上市公司的上市停牌复牌（包含目前上市板停牌公告） 请求端点。 查询上市公司的上市停牌复牌（包含目前上市板停牌公告）列表
        /// </summary>
        private Endpoint QueryEcListingSuspensionEndpoint
        {
            get
            {
                // listing-suspension, listing-suspension-resume and cancel-listing-suspension are
                // three distinct paths. A shared prefix does not make them the same endpoint.
                return new Endpoint(Configuration.Domain, "/v1/quant/company/listing-suspension");
            }
        }

        /// <summary>
        /// 基本面-证券基本面-上市公司的上市停牌复牌（包含目前上市板停牌公告） 多条件查询接口
        /// </summary>
        public IResponse QueryEcListingSuspension(string enProdCode, int pageNo, int pageCount, string order)
        {
            // Four-key paged query, returned through Excute unchanged.
            var queryCollection = new NameValueCollection();
            queryCollection.Add("enProdCode", enProdCode.ToString());
            queryCollection.Add("pageNo", pageNo.ToString());
            queryCollection.Add("pageCount", pageCount.ToString());
            queryCollection.Add("order", order.ToString());
            return Excute(QueryEcListingSuspensionEndpoint, new NameValueCollection(), queryCollection, Method.GET);
        }

        /// <summary>
        /// 基本面-证券基本面-证券终止上市 请求端点。 查询上市公司的证券终止上市公告列表
        /// </summary>
        private Endpoint QueryEcListingTerminationEndpoint
        {
            get
            {
                // The termination path for company listings.
                return new Endpoint(Configuration.Domain, "/v1/quant/company/listing-termination");
            }
        }

        /// <summary>
        /// 基本面-证券基本面-证券终止上市 多条件查询接口
        /// </summary>
        public IResponse QueryEcListingTermination(string enProdCode, int pageNo, int pageCount, string order)
        {
            // Builds the usual four keys; pageCount 0 or negative is forwarded as text, because
            // nothing here validates it.
            var queryCollection = new NameValueCollection();
            queryCollection.Add("enProdCode", enProdCode.ToString());
            queryCollection.Add("pageNo", pageNo.ToString());
            queryCollection.Add("pageCount", pageCount.ToString());
            queryCollection.Add("order", order.ToString());
            return Excute(QueryEcListingTerminationEndpoint, new NameValueCollection(), queryCollection, Method.GET);
        }

        /// <summary>
        /// 基本面-证券基本面-当前信息 请求端点。 查询某上市公司的最新信息（结果不会随公司最新数据落库动态更新）
        /// </summary>
        private Endpoint QueryEcNewestMultinfoEndpoint
        {
            get
            {
                // The newest-multi-info path, reached with paging keys even though it describes
                // current information.
                return new Endpoint(Configuration.Domain, "/v1/quant/company/newest-multi-info");
            }
        }

        /// <summary>
        /// 基本面-证券基本面-当前信息 多条件查询接口
        /// </summary>
        public IResponse QueryEcNewestMultinfo(string enProdCode, int pageNo, int pageCount, string order)
        {
            // Sends enProdCode with paging and order; the response shape is decided by the server
            // for this path.
            var queryCollection = new NameValueCollection();
            queryCollection.Add("enProdCode", enProdCode.ToString());
            queryCollection.Add("pageNo", pageNo.ToString());
            queryCollection.Add("pageCount", pageCount.ToString());
            queryCollection.Add("order", order.ToString());
            return Excute(QueryEcNewestMultinfoEndpoint, new NameValueCollection(), queryCollection, Method.GET);
        }

        /// <summary>
        /// 基本面-证券基本面-增发股份解禁 请求端点。 查询上市公司增发股份解禁公告列表
        /// </summary>
        private Endpoint QueryEcSharefloatEndpoint
        {
            get
            {
                // The sharefloat path; the unlock-schedule path used by
                // QueryF10SharesFloatingSchedule is a different endpoint.
                return new Endpoint(Configuration.Domain, "/v1/quant/company/sharefloat");
            }
        }

        /// <summary>
        /// 基本面-证券基本面-增发股份解禁 多条件查询接口
        /// </summary>
        public IResponse QueryEcSharefloat(string enProdCode, int pageNo, int pageCount, string order)
        {
            // Four-key paged company query.
            var queryCollection = new NameValueCollection();
            queryCollection.Add("enProdCode", enProdCode.ToString());
            queryCollection.Add("pageNo", pageNo.ToString());
            queryCollection.Add("pageCount", pageCount.ToString());
            queryCollection.Add("order", order.ToString());
            return Excute(QueryEcSharefloatEndpoint, new NameValueCollection(), queryCollection, Method.GET);
        }

        /// <summary>
        /// 基本面-证券基本面-召开股东大会 请求端点。 查询上市公司的召开股东大会列表
        /// </summary>
        private Endpoint QueryEcShareholdersMeetingEndpoint
        {
            get
            {
                // The shareholders-meeting path, separate from the shareholder and top-holders
                // paths.
                return new Endpoint(Configuration.Domain, "/v1/quant/company/shareholders-meeting");
            }
        }

        /// <summary>
        /// 基本面-证券基本面-召开股东大会 多条件查询接口
        /// </summary>
        public IResponse QueryEcShareholdersMeeting(string enProdCode, int pageNo, int pageCount, string order)
        {
            // Same construction as the other four-key company queries.
            var queryCollection = new NameValueCollection();
            queryCollection.Add("enProdCode", enProdCode.ToString());
            queryCollection.Add("pageNo", pageNo.ToString());
            queryCollection.Add("pageCount", pageCount.ToString());
            queryCollection.Add("order", order.ToString());
            return Excute(QueryEcShareholdersMeetingEndpoint, new NameValueCollection(), queryCollection, Method.GET);
        }

        /// <summary>
        /// 基本面-数据表-资产负债表 请求端点。 查询上市公司所有时间点的资产负债表
        /// </summary>
        private Endpoint QueryF10BalanceStatementEndpoint
        {
            get
            {
                // balance-sheet-statement here differs from balance-sheet, which
                // QueryHkf10BalanceStatementEndpoint uses; the two differ only by suffix.
                return new Endpoint(Configuration.Domain, "/v1/quant/company/balance-sheet-statement");
            }
        }

        /// <summary>
        /// 基本面-数据表-资产负债表 多条件查询接口
        /// </summary>
        public IResponse QueryF10BalanceStatement(string enProdCode, int pageNo, int pageCount, string order)
        {
            // Four-key paged query for the statement path above.
            var queryCollection = new NameValueCollection();
            queryCollection.Add("enProdCode", enProdCode.ToString());
            queryCollection.Add("pageNo", pageNo.ToString());
            queryCollection.Add("pageCount", pageCount.ToString());
            queryCollection.Add("order", order.ToString());
            return Excute(QueryF10BalanceStatementEndpoint, new NameValueCollection(), queryCollection, Method.GET);
        }

        /// <summary>
        /// 基本面-数据表-现金流量表 请求端点。 查询上市公司所有时间点的现金流量表
        /// </summary>
        private Endpoint QueryF10CashflowStatementEndpoint
        {
            get
            {
                // cash-flow-statement here differs from cash-flow, which
                // QueryHkf10CashflowStatementEndpoint uses.
                return new Endpoint(Configuration.Domain, "/v1/quant/company/cash-flow-statement");
            }
        }

        /// <summary>
        /// 基本面-数据表-现金流量表 多条件查询接口
        /// </summary>
        public IResponse QueryF10CashflowStatement(string enProdCode, int pageNo, int pageCount, string order)
        {
            // Four keys; order is dereferenced, so it must not be null.
            var queryCollection = new NameValueCollection();
            queryCollection.Add("enProdCode", enProdCode.ToString());
            queryCollection.Add("pageNo", pageNo.ToString());
            queryCollection.Add("pageCount", pageCount.ToString());
            queryCollection.Add("order", order.ToString());
            return Excute(QueryF10CashflowStatementEndpoint, new NameValueCollection(), queryCollection, Method.GET);
        }

        /// <summary>
        /// 基本面-公司简介 请求端点。 查询公司简介
        /// </summary>
        private Endpoint QueryF10CompanyProfileEndpoint
        {
            get
            {
                // company-profile differs from com-profile, which the Hkf10 company info endpoint
                // uses.
                return new Endpoint(Configuration.Domain, "/v1/quant/company/company-profile");
            }
        }

        /// <summary>
        /// 基本面-公司简介 多条件查询接口
        /// </summary>
        public IResponse QueryF10CompanyProfile(string enProdCode)
        {
            // Single-key method: only enProdCode is sent, so the caller has no paging or ordering
            // control. A null code throws before the request.
            var queryCollection = new NameValueCollection();
            queryCollection.Add("enProdCode", enProdCode.ToString());
            return Excute(QueryF10CompanyProfileEndpoint, new NameValueCollection(), queryCollection, Method.GET);
        }

        /// <summary>
        /// 基本面-数据表-分红配送 请求端点。 查询上市公司的分红配送
        /// </summary>
        private Endpoint QueryF10DistributionEndpoint
        {
            get
            {
                // dividend-list differs from the plain dividend path used by QueryEcDistruibution
                // and QueryHkf10LastDividend.
                return new Endpoint(Configuration.Domain, "/v1/quant/company/dividend-list");
            }
        }

        /// <summary>
        /// 基本面-数据表-分红配送 多条件查询接口
        /// </summary>
        public IResponse QueryF10Distribution(string enProdCode, int pageNo, int pageCount, string order)
        {
            // Four-key paged query against the dividend-list path.
            var queryCollection = new NameValueCollection();
            queryCollection.Add("enProdCode", enProdCode.ToString());
            queryCollection.Add("pageNo", pageNo.ToString());
            queryCollection.Add("pageCount", pageCount.ToString());
            queryCollection.Add("order", order.ToString());
            return Excute(QueryF10DistributionEndpoint, new NameValueCollection(), queryCollection, Method.GET);
        }

        /// <summary>
        /// 基本面-公司股本结构 请求端点。 查询公司股本结构
        /// </summary>
        private Endpoint QueryF10EquityStructureEndpoint
        {
            get
            {
                // share-structure is also the prefix of share-structure/historys and
                // share-structure/newest, which are separate endpoints used by Hkf10 methods
                // below.
                return new Endpoint(Configuration.Domain, "/v1/quant/company/share-structure");
            }
        }

        /// <summary>
        /// 基本面-公司股本结构 多条件查询接口
        /// </summary>
        public IResponse QueryF10EquityStructure(string enProdCode)
        {
            // Sends only enProdCode; paging is not part of this query.
            var queryCollection = new NameValueCollection();
            queryCollection.Add("enProdCode", enProdCode.ToString());
            return Excute(QueryF10EquityStructureEndpoint, new NameValueCollection(), queryCollection, Method.GET);
        }

        /// <summary>
        /// 基本面-数据表-财务报告 请求端点。 查询上市公司所有时间点的财务报告，包含了资产负债表、利润表、现金流量表
        /// </summary>
        private Endpoint QueryF10FinancialStatementEndpoint
        {
            get
            {
                // The financial-statement path, queried with a code only.
                return new Endpoint(Configuration.Domain, "/v1/quant/company/financial-statement");
            }
        }

        /// <summary>
        /// 基本面-数据表-财务报告 多条件查询接口
        /// </summary>
        public IResponse QueryF10FinancialStatement(string enProdCode)
        {
            // One key, enProdCode. An empty string is sent as an empty value rather than rejected.
            var queryCollection = new NameValueCollection();
            queryCollection.Add("enProdCode", enProdCode.ToString());
            return Excute(QueryF10FinancialStatementEndpoint, new NameValueCollection(), queryCollection, Method.GET);
        }

        /// <summary>
        /// 基本面-数据表-公募基金重仓 请求端点。 查询上市公司的公募基金重仓
        /// </summary>
        private Endpoint QueryF10FundHoldingsEndpoint
        {
            get
            {
                // The fund-hold-portfolio path.
                return new Endpoint(Configuration.Domain, "/v1/quant/company/fund-hold-portfolio");
            }
        }

        /// <summary>
        /// 基本面-数据表-公募基金重仓 多条件查询接口
        /// </summary>
        public IResponse QueryF10FundHoldings(string enProdCode, int pageNo, int pageCount, string order)
        {
            // Four-key paged company query.
            var queryCollection = new NameValueCollection();
            queryCollection.Add("enProdCode", enProdCode.ToString());
            queryCollection.Add("pageNo", pageNo.ToString());
            queryCollection.Add("pageCount", pageCount.ToString());
            queryCollection.Add("order", order.ToString());
            return Excute(QueryF10FundHoldingsEndpoint, new NameValueCollection(), queryCollection, Method.GET);
        }

        /// <summary>
        /// 基本面-公司新闻 请求端点。 查询公司相关新闻
        /// </summary>
        private Endpoint QueryF10HeadlinesEndpoint
        {
            get
            {
                // This is /v1/quant/company/company-news, not the news-prefixed company-news path
                // used by NewsCompanyNews.
                return new Endpoint(Configuration.Domain, "/v1/quant/company/company-news");
            }
        }

        /// <summary>
        /// 基本面-公司新闻 多条件查询接口
        /// </summary>
        public IResponse QueryF10Headlines(string enProdCode)
        {
            // Code-only query with no paging or cursor keys, unlike NewsCompanyNews, which takes
            // both.
            var queryCollection = new NameValueCollection();
            queryCollection.Add("enProdCode", enProdCode.ToString());
            return Excute(QueryF10HeadlinesEndpoint, new NameValueCollection(), queryCollection, Method.GET);
        }

        /// <summary>
        /// 基本面-数据表-利润表 请求端点。 查询上市公司的利润表
        /// </summary>
        private Endpoint QueryF10IncomeStatementEndpoint
        {
            get
            {
                // income-statement differs from income-statement-list, used by
                // QueryHkf10IncomeStatementEndpoint.
                return new Endpoint(Configuration.Domain, "/v1/quant/company/income-statement");
            }
        }

        /// <summary>
        /// 基本面-数据表-利润表 多条件查询接口
        /// </summary>
        public IResponse QueryF10IncomeStatement(string enProdCode, int pageNo, int pageCount, string order)
        {
            // Standard four-key paged query.
            var queryCollection = new NameValueCollection();
            queryCollection.Add("enProdCode", enProdCode.ToString());
            queryCollection.Add("pageNo", pageNo.ToString());
            queryCollection.Add("pageCount", pageCount.ToString());
            queryCollection.Add("order", order.ToString());
            return Excute(QueryF10IncomeStatementEndpoint, new NameValueCollection(), queryCollection, Method.GET);
        }

        /// <summary>
        /// 基本面-数据表-估值预测 请求端点。 查询所有时间点的估值预测
        /// </summary>
        private Endpoint QueryF10IndicatorsOverviewEndpoint
        {
            get
            {
                // The valuation-indicators path, queried with a code only.
                return new Endpoint(Configuration.Domain, "/v1/quant/company/valuation-indicators");
            }
        }

        /// <summary>
        /// 基本面-数据表-估值预测 多条件查询接口
        /// </summary>
        public IResponse QueryF10IndicatorsOverview(string enProdCode)
        {
            // Sends just enProdCode.
            var queryCollection = new NameValueCollection();
            queryCollection.Add("enProdCode", enProdCode.ToString());
            return Excute(QueryF10IndicatorsOverviewEndpoint, new NameValueCollection(), queryCollection, Method.GET);
        }

        /// <summary>
        /// 基本面-数据表-股东人数 请求端点。 查询公司的股东人数
        /// </summary>
        private Endpoint QueryF10LeaderInEndpoint
        {
            get
            {
                // The same path as QueryHkf10LeaderInEndpoint. Both methods send only enProdCode,
                // so they issue the same request for the same code.
                return new Endpoint(Configuration.Domain, "/v1/quant/company/leader-in");
            }
        }

        /// <summary>
        /// 基本面-数据表-股东人数 多条件查询接口
        /// </summary>
        public IResponse QueryF10LeaderIn(string enProdCode)
        {
            // Single-key query; a null enProdCode throws a NullReferenceException.
            var queryCollection = new NameValueCollection();
            queryCollection.Add("enProdCode", enProdCode.ToString());
            return Excute(QueryF10LeaderInEndpoint, new NameValueCollection(), queryCollection, Method.GET);
        }

        /// <summary>
        /// 基本面-数据表-高管持股 请求端点。 查询上市公司的高管持股
        /// </summary>
        private Endpoint QueryF10LeaderOutEndpoint
        {
            get
            {
                // The same path as QueryHkf10LeaderOutEndpoint, and both methods send only
                // enProdCode.
                return new Endpoint(Configuration.Domain, "/v1/quant/company/leader-out");
            }
        }

        /// <summary>
        /// 基本面-数据表-高管持股 多条件查询接口
        /// </summary>
        public IResponse QueryF10LeaderOut(string enProdCode)
        {
            // Code-only request, identical in form to QueryHkf10LeaderOut.
            var queryCollection = new NameValueCollection();
            queryCollection.Add("enProdCode", enProdCode.ToString());
            return Excute(QueryF10LeaderOutEndpoint, new NameValueCollection(), queryCollection, Method.GET);
        }

        /// <summary>
        /// 基本面-数据表-按照地区分类的主营业务 请求端点。 查询上市公司的按照地区分类的主营业务
        /// </summary>
        private Endpoint QueryF10MainBusinessByAreaEndpoint
        {
            get
            {
                // buss-area is shared with QueryHkf10MainBusinessByAreaEndpoint, and both methods
                // send the same four keys.
                return new Endpoint(Configuration.Domain, "/v1/quant/company/buss-area");
            }
        }

        /// <summary>
        /// 基本面-数据表-按照地区分类的主营业务 多条件查询接口
        /// </summary>
        public IResponse QueryF10MainBusinessByArea(string enProdCode, int pageNo, int pageCount, string order)
        {
            // Four-key paged query; a call with the same arguments through the Hkf10 method
            // produces the same request.
            var queryCollection = new NameValueCollection();
            queryCollection.Add("enProdCode", enProdCode.ToString());
            queryCollection.Add("pageNo", pageNo.ToString());
            queryCollection.Add("pageCount", pageCount.ToString());
            queryCollection.Add("order", order.ToString());
            return Excute(QueryF10MainBusinessByAreaEndpoint, new NameValueCollection(), queryCollection, Method.GET);
        }

        /// <summary>
        /// 基本面-数据表-按照行业分类的主营业务 请求端点。 查询上市公司的按照行业分类的主营业务
        /// </summary>
        private Endpoint QueryF10MainBusinessByIndurstryEndpoint
        {
            get
            {
                // buss-type has no Hkf10 counterpart in this class.
                return new Endpoint(Configuration.Domain, "/v1/quant/company/buss-type");
            }
        }

        /// <summary>
        /// 基本面-数据表-按照行业分类的主营业务 多条件查询接口
        /// </summary>
        public IResponse QueryF10MainBusinessByIndurstry(string enProdCode, int pageNo, int pageCount, string order)
        {
            // Four-key paged query against buss-type.
            var queryCollection = new NameValueCollection();
            queryCollection.Add("enProdCode", enProdCode.ToString());
            queryCollection.Add("pageNo", pageNo.ToString());
            queryCollection.Add("pageCount", pageCount.ToString());
            queryCollection.Add("order", order.ToString());
            return Excute(QueryF10MainBusinessByIndurstryEndpoint, new NameValueCollection(), queryCollection, Method.GET);
        }

        /// <summary>
        /// 基本面-数据表-按照产品分类的主营业务 请求端点。 查询上市公司的按照产品分类的主营业务
        /// </summary>
        private Endpoint QueryF10MainBusinessByProductEndpoint
        {
            get
            {
                // buss-product is shared with QueryHkf10MainBusinessByProductEndpoint.
                return new Endpoint(Configuration.Domain, "/v1/quant/company/buss-product");
            }
        }

        /// <summary>
        /// 基本面-数据表-按照产品分类的主营业务 多条件查询接口
        /// </summary>
        public IResponse QueryF10MainBusinessByProduct(string enProdCode, int pageNo, int pageCount, string order)
        {
            // Same four keys as QueryHkf10MainBusinessByProduct.
            var queryCollection = new NameValueCollection();
            queryCollection.Add("enProdCode", enProdCode.ToString());
            queryCollection.Add("pageNo", pageNo.ToString());
            queryCollection.Add("pageCount", pageCount.ToString());
            queryCollection.Add("order", order.ToString());
            return Excute(QueryF10MainBusinessByProductEndpoint, new NameValueCollection(), queryCollection, Method.GET);
        }

        /// <summary>
        /// 基本面-公司基本面-基本资料 请求端点。 查询某上市公司的基本信息
        /// </summary>
        private Endpoint QueryF10SecuInfoEndpoint
        {
            get
            {
                // The basic-info path, queried with a code only.
                return new Endpoint(Configuration.Domain, "/v1/quant/company/basic-info");
            }
        }

        /// <summary>
        /// 基本面-公司基本面-基本资料 多条件查询接口
        /// </summary>
        public IResponse QueryF10SecuInfo(string enProdCode)
        {
            // Only enProdCode is sent.
            var queryCollection = new NameValueCollection();
            queryCollection.Add("enProdCode", enProdCode.ToString());
            return Excute(QueryF10SecuInfoEndpoint, new NameValueCollection(), queryCollection, Method.GET);
        }

        /// <summary>
        /// 基本面-数据表-股东名录 请求端点。 查询上市公司的的股东名录
        /// </summary>
        private Endpoint QueryF10ShareholdersEndpoint
        {
            get
            {
                // /v1/quant/company/shareholder differs from /v1/quant/shareholder, used by
                // QueryHkf10ShareholderEndpoint.
                return new Endpoint(Configuration.Domain, "/v1/quant/company/shareholder");
            }
        }

        /// <summary>
        /// 基本面-数据表-股东名录 多条件查询接口
        /// </summary>
        public IResponse QueryF10Shareholders(string enProdCode, int pageNo, int pageCount, string order)
        {
            // Four-key paged query.
            var queryCollection = new NameValueCollection();
            queryCollection.Add("enProdCode", enProdCode.ToString());
            queryCollection.Add("pageNo", pageNo.ToString());
            queryCollection.Add("pageCount", pageCount.ToString());
            queryCollection.Add("order", order.ToString());
            return Excute(QueryF10ShareholdersEndpoint, new NameValueCollection(), queryCollection, Method.GET);
        }

        /// <summary>
        /// 基本面-数据表-限售股解禁时间表 请求端点。 查询上市公司的限售股解禁时间表
        /// </summary>
        private Endpoint QueryF10SharesFloatingScheduleEndpoint
        {
            get
            {
                // The unlock-schedule path.
                return new Endpoint(Configuration.Domain, "/v1/quant/company/unlock-schedule");
            }
        }

        /// <summary>
        /// 基本面-数据表-限售股解禁时间表 多条件查询接口
        /// </summary>
        public IResponse QueryF10SharesFloatingSchedule(string enProdCode, int pageNo, int pageCount, string order)
        {
            // Paged query with enProdCode, pageNo, pageCount and order.
            var queryCollection = new NameValueCollection();
            queryCollection.Add("enProdCode", enProdCode.ToString());
            queryCollection.Add("pageNo", pageNo.ToString());
            queryCollection.Add("pageCount", pageCount.ToString());
            queryCollection.Add("order", order.ToString());
            return Excute(QueryF10SharesFloatingScheduleEndpoint, new NameValueCollection(), queryCollection, Method.GET);
        }

        /// <summary>
        /// 基本面-公司十大流通股东变动 请求端点。 查询公司最近十大流通股股东信息
        /// </summary>
        private Endpoint QueryF10Top10FloatShareholdersEndpoint
        {
            get
            {
                // float-holders is separate from top-holders just below.
                return new Endpoint(Configuration.Domain, "/v1/quant/company/float-holders");
            }
        }

        /// <summary>
        /// 基本面-公司十大流通股东变动 多条件查询接口
        /// </summary>
        public IResponse QueryF10Top10FloatShareholders(string enProdCode)
        {
            // Code-only query.
            var queryCollection = new NameValueCollection();
            queryCollection.Add("enProdCode", enProdCode.ToString());
            return Excute(QueryF10Top10FloatShareholdersEndpoint, new NameValueCollection(), queryCollection, Method.GET);
        }

        /// <summary>
        /// 基本面-公司前十大股东变动 请求端点。 查询公司最近十大股东信息
        /// </summary>
        private Endpoint QueryF10Top10ShareholdersEndpoint
        {
            get
            {
                // The top-holders path.
                return new Endpoint(Configuration.Domain, "/v1/quant/company/top-holders");
            }
        }

        /// <summary>
        /// 基本面-公司前十大股东变动 多条件查询接口
        /// </summary>
        public IResponse QueryF10Top10Shareholders(string enProdCode)
        {
            // Sends only enProdCode; the size of the result is not controlled by this query.
            var queryCollection = new NameValueCollection();
            queryCollection.Add("enProdCode", enProdCode.ToString());
            return Excute(QueryF10Top10ShareholdersEndpoint, new NameValueCollection(), queryCollection, Method.GET);
        }

        /// <summary>
        /// 基本面-港股F10股份比较-H股溢价 请求端点。 查询公司的H股比较随历史变化的H股溢价。
        /// </summary>
        private Endpoint QueryHkf10AhPremiumEndpoint
        {
            get
            {
                // The ah-premium path, the first of the Hkf10 company endpoints.
                return new Endpoint(Configuration.Domain, "/v1/quant/company/ah-premium");
            }
        }

        /// <summary>
        /// 基本面-港股F10股份比较-H股溢价 多条件查询接口
        /// </summary>
        public IResponse QueryHkf10AhPremium(string enProdCode, int pageNo, int pageCount, string order)
        {
            // Four-key paged query.
            var queryCollection = new NameValueCollection();
            queryCollection.Add("enProdCode", enProdCode.ToString());
            queryCollection.Add("pageNo", pageNo.ToString());
            queryCollection.Add("pageCount", pageCount.ToString());
            queryCollection.Add("order", order.ToString());
            return Excute(QueryHkf10AhPremiumEndpoint, new NameValueCollection(), queryCollection, Method.GET);
        }

        /// <summary>
        /// 基本面-港股F10财务指标-偿债能力 请求端点。 查询公司的偿债能力随历史变化。
        /// </summary>
        private Endpoint QueryHkf10BalanceAbialityEndpoint
        {
            get
            {
                // A sub-path of financial-index. Balance-ability, income-ability,
                // operating-ability and newest all sit under the path used by
                // QueryHkf10FinancialIndexEndpoint.
                return new Endpoint(Configuration.Domain, "/v1/quant/company/financial-index/balance-ability");
            }
        }

        /// <summary>
        /// 基本面-港股F10财务指标-偿债能力 多条件查询接口
        /// </summary>
        public IResponse QueryHkf10BalanceAbiality(string enProdCode, int pageNo, int pageCount, string order)
        {
            // Standard four keys; only the endpoint differs from the other financial-index
            // sub-path methods.
            var queryCollection = new NameValueCollection();
            queryCollection.Add("enProdCode", enProdCode.ToString());
            queryCollection.Add("pageNo", pageNo.ToString());
            queryCollection.Add("pageCount", pageCount.ToString());
            queryCollection.Add("order", order.ToString());
            return Excute(QueryHkf10BalanceAbialityEndpoint, new NameValueCollection(), queryCollection, Method.GET);
        }

        /// <summary>
        /// 基本面-港股资产负债表【年】 请求端点。 查询公司的资产负债表。
        /// </summary>
        private Endpoint QueryHkf10BalanceStatementEndpoint
        {
            get
            {
                // balance-sheet, the shorter sibling of balance-sheet-statement.
                return new Endpoint(Configuration.Domain, "/v1/quant/company/balance-sheet");
            }
        }

        /// <summary>
        /// 基本面-港股资产负债表【年】 多条件查询接口
        /// </summary>
        public IResponse QueryHkf10BalanceStatement(string enProdCode, int pageNo, int pageCount, string order)
        {
            // Four-key paged query.
            var queryCollection = new NameValueCollection();
            queryCollection.Add("enProdCode", enProdCode.ToString());
            queryCollection.Add("pageNo", pageNo.ToString());
            queryCollection.Add("pageCount", pageCount.ToString());
            queryCollection.Add("order", order.ToString());
            return Excute(QueryHkf10BalanceStatementEndpoint, new NameValueCollection(), queryCollection, Method.GET);
        }

        /// <summary>
        /// 基本面-港股现金流量表【年】 请求端点。 查询公司的现金流量表。
        /// </summary>
        private Endpoint QueryHkf10CashflowStatementEndpoint
        {
            get
            {
                // cash-flow, the shorter sibling of cash-flow-statement.
                return new Endpoint(Configuration.Domain, "/v1/quant/company/cash-flow");
            }
        }

        /// <summary>
        /// 基本面-港股现金流量表【年】 多条件查询接口
        /// </summary>
        public IResponse QueryHkf10CashflowStatement(string enProdCode, int pageNo, int pageCount, string order)
        {
            // Four-key paged query.
            var queryCollection = new NameValueCollection();
            queryCollection.Add("enProdCode", enProdCode.ToString());
            queryCollection.Add("pageNo", pageNo.ToString());
            queryCollection.Add("pageCount", pageCount.ToString());
            queryCollection.Add("order", order.ToString());
            return Excute(QueryHkf10CashflowStatementEndpoint, new NameValueCollection(), queryCollection, Method.GET);
        }

        /// <summary>
        /// 基本面-港股F10股本结构【年】 请求端点。 查询公司的股本结构数据。
        /// </summary>
        private Endpoint QueryHkf10CapitalStrucEndpoint
        {
            get
            {
                // The share-structure/historys sub-path; its last segment is kept exactly as
                // declared, since the server matches the literal path.
                return new Endpoint(Configuration.Domain, "/v1/quant/company/share-structure/historys");
            }
        }

        /// <summary>
        /// 基本面-港股F10股本结构【年】 多条件查询接口
        /// </summary>
        public IResponse QueryHkf10CapitalStruc(string enProdCode, int pageNo, int pageCount, string order)
        {
            // Paged query with the usual four keys.
            var queryCollection = new NameValueCollection();
            queryCollection.Add("enProdCode", enProdCode.ToString());
            queryCollection.Add("pageNo", pageNo.ToString());
            queryCollection.Add("pageCount", pageCount.ToString());
            queryCollection.Add("order", order.ToString());
            return Excute(QueryHkf10CapitalStrucEndpoint, new NameValueCollection(), queryCollection, Method.GET);
        }

        /// <summary>
        /// 基本面-港股F10公司简介 请求端点。 查询公司简介
        /// </summary>
        private Endpoint QueryHkf10CompanyInfoEndpoint
        {
            get
            {
                // com-profile, not the company-profile path used by
                // QueryF10CompanyProfileEndpoint.
                return new Endpoint(Configuration.Domain, "/v1/quant/company/com-profile");
            }
        }

        /// <summary>
        /// 基本面-港股F10公司简介 多条件查询接口
        /// </summary>
        public IResponse QueryHkf10CompanyInfo(string enProdCode)
        {
            // Code-only query.
            var queryCollection = new NameValueCollection();
            queryCollection.Add("enProdCode", enProdCode.ToString());
            return Excute(QueryHkf10CompanyInfoEndpoint, new NameValueCollection(), queryCollection, Method.GET);
        }

        /// <summary>
        /// 基本面-港股F10董事持股 请求端点。 查询公司董事持股变动信息
        /// </summary>
        private Endpoint QueryHkf10DirectorEquityEndpoint
        {
            get
            {
                // The director-equity path.
                return new Endpoint(Configuration.Domain, "/v1/quant/company/director-equity");
            }
        }

        /// <summary>
        /// 基本面-港股F10董事持股 多条件查询接口
        /// </summary>
        public IResponse QueryHkf10DirectorEquity(string enProdCode, int pageNo, int pageCount, string order)
        {
            // Four-key paged query.
            var queryCollection = new NameValueCollection();
            queryCollection.Add("enProdCode", enProdCode.ToString());
            queryCollection.Add("pageNo", pageNo.ToString());
            queryCollection.Add("pageCount", pageCount.ToString());
            queryCollection.Add("order", order.ToString());
            return Excute(QueryHkf10DirectorEquityEndpoint, new NameValueCollection(), queryCollection, Method.GET);
        }

        /// <summary>
        /// 基本面-港股F10财务指标 请求端点。 查询公司的财务指标技术指标，不同时间点的财务数据。
        /// </summary>
        private Endpoint QueryHkf10FinancialIndexEndpoint
        {
            get
            {
                // The parent path of the financial-index sub-paths.
                return new Endpoint(Configuration.Domain, "/v1/quant/company/financial-index");
            }
        }

        /// <summary>
        /// 基本面-港股F10财务指标 多条件查询接口
        /// </summary>
        public IResponse QueryHkf10FinancialIndex(string enProdCode, int pageNo, int pageCount, string order)
        {
            // Four keys, even though the sub-paths under this path are fetched by separate
            // methods.
            var queryCollection = new NameValueCollection();
            queryCollection.Add("enProdCode", enProdCode.ToString());
            queryCollection.Add("pageNo", pageNo.ToString());
            queryCollection.Add("pageCount", pageCount.ToString());
            queryCollection.Add("order", order.ToString());
            return Excute(QueryHkf10FinancialIndexEndpoint, new NameValueCollection(), queryCollection, Method.GET);
        }

        /// <summary>
        /// 基本面-港股F10财务指标-收益能力 请求端点。 查询公司的收益能力随历史变化。
        /// </summary>
        private Endpoint QueryHkf10IncomeAbialityEndpoint
        {
            get
            {
                // The income-ability sub-path of financial-index.
                return new Endpoint(Configuration.Domain, "/v1/quant/company/financial-index/income-ability");
            }
        }

        /// <summary>
        /// 基本面-港股F10财务指标-收益能力 多条件查询接口
        /// </summary>
        public IResponse QueryHkf10IncomeAbiality(string enProdCode, int pageNo, int pageCount, string order)
        {
            // Four-key paged query.
            var queryCollection = new NameValueCollection();
            queryCollection.Add("enProdCode", enProdCode.ToString());
            queryCollection.Add("pageNo", pageNo.ToString());
            queryCollection.Add("pageCount", pageCount.ToString());
            queryCollection.Add("order", order.ToString());
            return Excute(QueryHkf10IncomeAbialityEndpoint, new NameValueCollection(), queryCollection, Method.GET);
        }

        /// <summary>
        /// 基本面-港股利润表【年】 请求端点。 查询公司的利润表。
        /// </summary>
        private Endpoint QueryHkf10IncomeStatementEndpoint
        {
            get
            {
                // income-statement-list, distinct from income-statement.
                return new Endpoint(Configuration.Domain, "/v1/quant/company/income-statement-list");
            }
        }

        /// <summary>
        /// 基本面-港股利润表【年】 多条件查询接口
        /// </summary>
        public IResponse QueryHkf10IncomeStatement(string enProdCode, int pageNo, int pageCount, string order)
        {
            // Standard four-key query.
            var queryCollection = new NameValueCollection();
            queryCollection.Add("enProdCode", enProdCode.ToString());
            queryCollection.Add("pageNo", pageNo.ToString());
            queryCollection.Add("pageCount", pageCount.ToString());
            queryCollection.Add("order", order.ToString());
            return Excute(QueryHkf10IncomeStatementEndpoint, new NameValueCollection(), queryCollection, Method.GET);
        }

        /// <summary>
        /// 基本面-港股F10分红 请求端点。 查询公司的分红数据。
        /// </summary>
        private Endpoint QueryHkf10LastDividendEndpoint
        {
            get
            {
                // The same path as QueryEcDistruibutionEndpoint; both methods produce identical
                // requests for identical arguments.
                return new Endpoint(Configuration.Domain, "/v1/quant/company/dividend");
            }
        }

        /// <summary>
        /// 基本面-港股F10分红 多条件查询接口
        /// </summary>
        public IResponse QueryHkf10LastDividend(string enProdCode, int pageNo, int pageCount, string order)
        {
            // Four keys, built in the same order as QueryEcDistruibution.
            var queryCollection = new NameValueCollection();
            queryCollection.Add("enProdCode", enProdCode.ToString());
            queryCollection.Add("pageNo", pageNo.ToString());
            queryCollection.Add("pageCount", pageCount.ToString());
            queryCollection.Add("order", order.ToString());
            return Excute(QueryHkf10LastDividendEndpoint, new NameValueCollection(), queryCollection, Method.GET);
        }

        /// <summary>
        /// 基本面-公司股东持股变动 请求端点。 查询公司股东持股变动
        /// </summary>
        private Endpoint QueryHkf10LeaderInEndpoint
        {
            get
            {
                // Repeats the leader-in path used by QueryF10LeaderInEndpoint.
                return new Endpoint(Configuration.Domain, "/v1/quant/company/leader-in");
            }
        }

        /// <summary>
        /// 基本面-公司股东持股变动 多条件查询接口
        /// </summary>
        public IResponse QueryHkf10LeaderIn(string enProdCode)
        {
            // Single-key request, the same as QueryF10LeaderIn.
            var queryCollection = new NameValueCollection();
            queryCollection.Add("enProdCode", enProdCode.ToString());
            return Excute(QueryHkf10LeaderInEndpoint, new NameValueCollection(), queryCollection, Method.GET);
        }

        /// <summary>
        /// 基本面-港股F10公司高管 请求端点。 查询公司的公司高管。
        /// </summary>
        private Endpoint QueryHkf10LeaderOutEndpoint
        {
            get
            {
                // Repeats the leader-out path used by QueryF10LeaderOutEndpoint.
                return new Endpoint(Configuration.Domain, "/v1/quant/company/leader-out");
            }
        }

        /// <summary>
        /// 基本面-港股F10公司高管 多条件查询接口
        /// </summary>
        public IResponse QueryHkf10LeaderOut(string enProdCode)
        {
            // Sends enProdCode only.
            var queryCollection = new NameValueCollection();
            queryCollection.Add("enProdCode", enProdCode.ToString());
            return Excute(QueryHkf10LeaderOutEndpoint, new NameValueCollection(), queryCollection, Method.GET);
        }

        /// <summary>
        /// 基本面-港股按照地区主营构成 请求端点。 查询公司按照地区主营构成。
        /// </summary>
        private Endpoint QueryHkf10MainBusinessByAreaEndpoint
        {
            get
            {
                // Repeats the buss-area path.
                return new Endpoint(Configuration.Domain, "/v1/quant/company/buss-area");
            }
        }

        /// <summary>
        /// 基本面-港股按照地区主营构成 多条件查询接口
        /// </summary>
        public IResponse QueryHkf10MainBusinessByArea(string enProdCode, int pageNo, int pageCount, string order)
        {
            // Four keys, the same as QueryF10MainBusinessByArea.
            var queryCollection = new NameValueCollection();
            queryCollection.Add("enProdCode", enProdCode.ToString());
            queryCollection.Add("pageNo", pageNo.ToString());
            queryCollection.Add("pageCount", pageCount.ToString());
            queryCollection.Add("order", order.ToString());
            return Excute(QueryHkf10MainBusinessByAreaEndpoint, new NameValueCollection(), queryCollection, Method.GET);
        }

        /// <summary>
        /// 基本面-港股按照产品主营构成 请求端点。 查询公司按照产品主营构成。
        /// </summary>
        private Endpoint QueryHkf10MainBusinessByProductEndpoint
        {
            get
            {
                // Repeats the buss-product path.
                return new Endpoint(Configuration.Domain, "/v1/quant/company/buss-product");
            }
        }

        /// <summary>
        /// 基本面-港股按照产品主营构成 多条件查询接口
        /// </summary>
        public IResponse QueryHkf10MainBusinessByProduct(string enProdCode, int pageNo, int pageCount, string order)
        {
            // Four keys, the same as QueryF10MainBusinessByProduct.
            var queryCollection = new NameValueCollection();
            queryCollection.Add("enProdCode", enProdCode.ToString());
            queryCollection.Add("pageNo", pageNo.ToString());
            queryCollection.Add("pageCount", pageCount.ToString());
            queryCollection.Add("order", order.ToString());
            return Excute(QueryHkf10MainBusinessByProductEndpoint, new NameValueCollection(), queryCollection, Method.GET);
        }

        /// <summary>
        /// 基本面-港股F10财务指标最新值 请求端点。 查询公司的财务指标技术指标，最近时间点的财务数据。
        /// </summary>
        private Endpoint QueryHkf10NewestIndexEndpoint
        {
            get
            {
                // The financial-index/newest sub-path.
                return new Endpoint(Configuration.Domain, "/v1/quant/company/financial-index/newest");
            }
        }

        /// <summary>
        /// 基本面-港股F10财务指标最新值 多条件查询接口
        /// </summary>
        public IResponse QueryHkf10NewestIndex(string enProdCode, int pageNo, int pageCount, string order)
        {
            // Still sends pageNo, pageCount and order along with the code.
            var queryCollection = new NameValueCollection();
            queryCollection.Add("enProdCode", enProdCode.ToString());
            queryCollection.Add("pageNo", pageNo.ToString());
            queryCollection.Add("pageCount", pageCount.ToString());
            queryCollection.Add("order", order.ToString());
            return Excute(QueryHkf10NewestIndexEndpoint, new NameValueCollection(), queryCollection, Method.GET);
        }

        /// <summary>
        /// 基本面-港股F10股东-购回 请求端点。 查询公司购回
        /// </summary>
        private Endpoint QueryHkf10NoticeBuybackEndpoint
        {
            get
            {
                // The buy-back path.
                return new Endpoint(Configuration.Domain, "/v1/quant/company/buy-back");
            }
        }

        /// <summary>
        /// 基本面-港股F10股东-购回 多条件查询接口
        /// </summary>
        public IResponse QueryHkf10NoticeBuyback(string enProdCode, int pageNo, int pageCount, string order)
        {
            // Four-key paged query.
            var queryCollection = new NameValueCollection();
            queryCollection.Add("enProdCode", enProdCode.ToString());
            queryCollection.Add("pageNo", pageNo.ToString());
            queryCollection.Add("pageCount", pageCount.ToString());
            queryCollection.Add("order", order.ToString());
            return Excute(QueryHkf10NoticeBuybackEndpoint, new NameValueCollection(), queryCollection, Method.GET);
        }

        /// <summary>
        /// 基本面-港股F10股东-分红 请求端点。 查询公司分红
        /// </summary>
        private Endpoint QueryHkf10NoticeDividendEndpoint
        {
            get
            {
                // bonus-list is separate from both dividend and dividend-list.
                return new Endpoint(Configuration.Domain, "/v1/quant/company/bonus-list");
            }
        }

        /// <summary>
        /// 基本面-港股F10股东-分红 多条件查询接口
        /// </summary>
        public IResponse QueryHkf10NoticeDividend(string enProdCode, int pageNo, int pageCount, string order)
        {
            // Standard four keys.
            var queryCollection = new NameValueCollection();
            queryCollection.Add("enProdCode", enProdCode.ToString());
            queryCollection.Add("pageNo", pageNo.ToString());
            queryCollection.Add("pageCount", pageCount.ToString());
            queryCollection.Add("order", order.ToString());
            return Excute(QueryHkf10NoticeDividendEndpoint, new NameValueCollection(), queryCollection, Method.GET);
        }

        /// <summary>
        /// 基本面-港股F10股东-资讯 请求端点。 查询公司资讯
        /// </summary>
        private Endpoint QueryHkf10NoticeInformationEndpoint
        {
            get
            {
                // /v1/quant/company/news differs from both /v1/quant/company/company-news and the
                // news-prefixed paths.
                return new Endpoint(Configuration.Domain, "/v1/quant/company/news");
            }
        }

        /// <summary>
        /// 基本面-港股F10股东-资讯 多条件查询接口
        /// </summary>
        public IResponse QueryHkf10NoticeInformation(string enProdCode, int pageNo, int pageCount, string order)
        {
            // Four-key paged query without cursors.
            var queryCollection = new NameValueCollection();
            queryCollection.Add("enProdCode", enProdCode.ToString());
            queryCollection.Add("pageNo", pageNo.ToString());
            queryCollection.Add("pageCount", pageCount.ToString());
            queryCollection.Add("order", order.ToString());
            return Excute(QueryHkf10NoticeInformationEndpoint, new NameValueCollection(), queryCollection, Method.GET);
        }

        /// <summary>
        /// 基本面-港股F10股东-配股 请求端点。 查询公司配股
        /// </summary>
        private Endpoint QueryHkf10NoticeIssueinfoEndpoint
        {
            get
            {
                // The issuance path.
                return new Endpoint(Configuration.Domain, "/v1/quant/company/issuance");
            }
        }

        /// <summary>
        /// 基本面-港股F10股东-配股 多条件查询接口
        /// </summary>
        public IResponse QueryHkf10NoticeIssueinfo(string enProdCode, int pageNo, int pageCount, string order)
        {
            // Four-key paged query.
            var queryCollection = new NameValueCollection();
            queryCollection.Add("enProdCode", enProdCode.ToString());
            queryCollection.Add("pageNo", pageNo.ToString());
            queryCollection.Add("pageCount", pageCount.ToString());
            queryCollection.Add("order", order.ToString());
            return Excute(QueryHkf10NoticeIssueinfoEndpoint, new NameValueCollection(), queryCollection, Method.GET);
        }

        /// <summary>
        /// 基本面-港股F10股东-拆合 请求端点。 查询公司拆合
        /// </summary>
        private Endpoint QueryHkf10NoticeSplitEndpoint
        {
            get
            {
                // The break-merge path.
                return new Endpoint(Configuration.Domain, "/v1/quant/company/break-merge");
            }
        }

        /// <summary>
        /// 基本面-港股F10股东-拆合 多条件查询接口
        /// </summary>
        public IResponse QueryHkf10NoticeSplit(string enProdCode, int pageNo, int pageCount, string order)
        {
            // Standard four keys.
            var queryCollection = new NameValueCollection();
            queryCollection.Add("enProdCode", enProdCode.ToString());
            queryCollection.Add("pageNo", pageNo.ToString());
            queryCollection.Add("pageCount", pageCount.ToString());
            queryCollection.Add("order", order.ToString());
            return Excute(QueryHkf10NoticeSplitEndpoint, new NameValueCollection(), queryCollection, Method.GET);
        }

        /// <summary>
        /// 基本面-港股F10财务指标-营运能力 请求端点。 查询公司的营运能力随历史变化。
        /// </summary>
        private Endpoint QueryHkf10OperatingAbialityEndpoint
        {
            get
            {
                // The operating-ability sub-path of financial-index.
                return new Endpoint(Configuration.Domain, "/v1/quant/company/financial-index/operating-ability");
            }
        }

        /// <summary>
        /// 基本面-港股F10财务指标-营运能力 多条件查询接口
        /// </summary>
        public IResponse QueryHkf10OperatingAbiality(string enProdCode, int pageNo, int pageCount, string order)
        {
            // Four-key paged query.
            var queryCollection = new NameValueCollection();
            queryCollection.Add("enProdCode", enProdCode.ToString());
            queryCollection.Add("pageNo", pageNo.ToString());
            queryCollection.Add("pageCount", pageCount.ToString());
            queryCollection.Add("order", order.ToString());
            return Excute(QueryHkf10OperatingAbialityEndpoint, new NameValueCollection(), queryCollection, Method.GET);
        }

        /// <summary>
        /// 基本面-港股F10重大事项-公司发展 请求端点。 查询公司的公司发展信息。
        /// </summary>
        private Endpoint QueryHkf10OperatingProspectEndpoint
        {
            get
            {
                // The path literal is sent exactly as written, so its spelling must match what the
                // server expects.
                return new Endpoint(Configuration.Domain, "/v1/quant/company/hk-statemant-develop");
            }
        }

        /// <summary>
        /// 基本面-港股F10重大事项-公司发展 多条件查询接口
        /// </summary>
        public IResponse QueryHkf10OperatingProspect(string enProdCode, int pageNo, int pageCount, string order)
        {
            // Four-key paged query.
            var queryCollection = new NameValueCollection();
            queryCollection.Add("enProdCode", enProdCode.ToString());
            queryCollection.Add("pageNo", pageNo.ToString());
            queryCollection.Add("pageCount", pageCount.ToString());
            queryCollection.Add("order", order.ToString());
            return Excute(QueryHkf10OperatingProspectEndpoint, new NameValueCollection(), queryCollection, Method.GET);
        }

        /// <summary>
        /// 基本面-港股F10重大事项-发展回顾 请求端点。 查询公司的发展回顾。
        /// </summary>
        private Endpoint QueryHkf10OperatingRetrospectionEndpoint
        {
            get
            {
                // The path's last segment is hk-use-of-funds; the request follows the path,
                // whatever the property is named.
                return new Endpoint(Configuration.Domain, "/v1/quant/company/hk-use-of-funds");
            }
        }

        /// <summary>
        /// 基本面-港股F10重大事项-发展回顾 多条件查询接口
        /// </summary>
        public IResponse QueryHkf10OperatingRetrospection(string enProdCode, int pageNo, int pageCount, string order)
        {
            // Standard four keys.
            var queryCollection = new NameValueCollection();
            queryCollection.Add("enProdCode", enProdCode.ToString());
            queryCollection.Add("pageNo", pageNo.ToString());
            queryCollection.Add("pageCount", pageCount.ToString());
            queryCollection.Add("order", order.ToString());
            return Excute(QueryHkf10OperatingRetrospectionEndpoint, new NameValueCollection(), queryCollection, Method.GET);
        }

        /// <summary>
        /// 基本面-港股F10股份比较-相对持股 请求端点。 查询公司的H股比较随历史变化的相对持股。
        /// </summary>
        private Endpoint QueryHkf10RelationCbbcEndpoint
        {
            get
            {
                // The related-holdings path.
                return new Endpoint(Configuration.Domain, "/v1/quant/company/related-holdings");
            }
        }

        /// <summary>
        /// 基本面-港股F10股份比较-相对持股 多条件查询接口
        /// </summary>
        public IResponse QueryHkf10RelationCbbc(string enProdCode, int pageNo, int pageCount, string order)
        {
            // Four-key paged query.
            var queryCollection = new NameValueCollection();
            queryCollection.Add("enProdCode", enProdCode.ToString());
            queryCollection.Add("pageNo", pageNo.ToString());
            queryCollection.Add("pageCount", pageCount.ToString());
            queryCollection.Add("order", order.ToString());
            return Excute(QueryHkf10RelationCbbcEndpoint, new NameValueCollection(), queryCollection, Method.GET);
        }

        /// <summary>
        /// 基本面-港股F10股东-证券认股权证 请求端点。 查询公司相关证券信息。
        /// </summary>
        private Endpoint QueryHkf10RelationSecuwarrantsEndpoint
        {
            get
            {
                // related-securities is separate from warrants just below.
                return new Endpoint(Configuration.Domain, "/v1/quant/company/related-securities");
            }
        }

        /// <summary>
        /// 基本面-港股F10股东-证券认股权证 多条件查询接口
        /// </summary>
        public IResponse QueryHkf10RelationSecuwarrants(string enProdCode, int pageNo, int pageCount, string order)
        {
            // Four-key paged query.
            var queryCollection = new NameValueCollection();
            queryCollection.Add("enProdCode", enProdCode.ToString());
            queryCollection.Add("pageNo", pageNo.ToString());
            queryCollection.Add("pageCount", pageCount.ToString());
            queryCollection.Add("order", order.ToString());
            return Excute(QueryHkf10RelationSecuwarrantsEndpoint, new NameValueCollection(), queryCollection, Method.GET);
        }

        /// <summary>
        /// 基本面-港股F10股东-认股权证 请求端点。 查询公司认股权证
        /// </summary>
        private Endpoint QueryHkf10RelationWarrantsEndpoint
        {
            get
            {
                // The warrants path.
                return new Endpoint(Configuration.Domain, "/v1/quant/company/warrants");
            }
        }

        /// <summary>
        /// 基本面-港股F10股东-认股权证 多条件查询接口
        /// </summary>
        public IResponse QueryHkf10RelationWarrants(string enProdCode, int pageNo, int pageCount, string order)
        {
            // Standard four keys.
            var queryCollection = new NameValueCollection();
            queryCollection.Add("enProdCode", enProdCode.ToString());
            queryCollection.Add("pageNo", pageNo.ToString());
            queryCollection.Add("pageCount", pageCount.ToString());
            queryCollection.Add("order", order.ToString());
            return Excute(QueryHkf10RelationWarrantsEndpoint, new NameValueCollection(), queryCollection, Method.GET);
        }

        /// <summary>
        /// 基本面-港股F10证券信息 请求端点。 查询公司的证券信息
        /// </summary>
        private Endpoint QueryHkf10SecuinfoEndpoint
        {
            get
            {
                // The securities path, queried with a code only.
                return new Endpoint(Configuration.Domain, "/v1/quant/company/securities");
            }
        }

        /// <summary>
        /// 基本面-港股F10证券信息 多条件查询接口
        /// </summary>
        public IResponse QueryHkf10Secuinfo(string enProdCode)
        {
            // One key; no paging.
            var queryCollection = new NameValueCollection();
            queryCollection.Add("enProdCode", enProdCode.ToString());
            return Excute(QueryHkf10SecuinfoEndpoint, new NameValueCollection(), queryCollection, Method.GET);
        }

        /// <summary>
        /// 基本面-港股F10股东-股东 请求端点。 查询公司股东
        /// </summary>
        private Endpoint QueryHkf10ShareholderEndpoint
        {
            get
            {
                // This path has no company segment, so it differs from
                // /v1/quant/company/shareholder used by QueryF10ShareholdersEndpoint.
                return new Endpoint(Configuration.Domain, "/v1/quant/shareholder");
            }
        }

        /// <summary>
        /// 基本面-港股F10股东-股东 多条件查询接口
        /// </summary>
        public IResponse QueryHkf10Shareholder(string enProdCode, int pageNo, int pageCount, string order)
        {
            // Four-key paged query against the shorter shareholder path.
            var queryCollection = new NameValueCollection();
            queryCollection.Add("enProdCode", enProdCode.ToString());
            queryCollection.Add("pageNo", pageNo.ToString());
            queryCollection.Add("pageCount", pageCount.ToString());
            queryCollection.Add("order", order.ToString());
            return Excute(QueryHkf10ShareholderEndpoint, new NameValueCollection(), queryCollection, Method.GET);
        }

        /// <summary>
        /// 基本面-港股F10股本结构 请求端点。 查询公司的股本结构数据。
        /// </summary>
        private Endpoint QueryHkf10SharesChangeEndpoint
        {
            get
            {
                // The share-changes path.
                return new Endpoint(Configuration.Domain, "/v1/quant/company/share-changes");
            }
        }

        /// <summary>
        /// 基本面-港股F10股本结构 多条件查询接口
        /// </summary>
        public IResponse QueryHkf10SharesChange(string enProdCode, int pageNo, int pageCount, string order)
        {
            // Four-key paged query.
            var queryCollection = new NameValueCollection();
            queryCollection.Add("enProdCode", enProdCode.ToString());
            queryCollection.Add("pageNo", pageNo.ToString());
            queryCollection.Add("pageCount", pageCount.ToString());
            queryCollection.Add("order", order.ToString());
            return Excute(QueryHkf10SharesChangeEndpoint, new NameValueCollection(), queryCollection, Method.GET);
        }

        /// <summary>
        /// 基本面-港股F10股本结构最新数据 请求端点。 查询公司的股本结构最新数据。
        /// </summary>
        private Endpoint QueryHkf10SharesStruEndpoint
        {
            get
            {
                // The share-structure/newest sub-path, a sibling of share-structure/historys.
                return new Endpoint(Configuration.Domain, "/v1/quant/company/share-structure/newest");
            }
        }

        /// <summary>
        /// 基本面-港股F10股本结构最新数据 多条件查询接口
        /// </summary>
        public IResponse QueryHkf10SharesStru(string enProdCode, int pageNo, int pageCount, string order)
        {
            // Sends the usual four keys, including paging, for the newest-data path.
            var queryCollection = new NameValueCollection();
            queryCollection.Add("enProdCode", enProdCode.ToString());
            queryCollection.Add("pageNo", pageNo.ToString());
            queryCollection.Add("pageCount", pageCount.ToString());
            queryCollection.Add("order", order.ToString());
            // Like every method in this class, it returns the IResponse from Excute unchanged, and
            // any exception from Excute propagates to the caller.
            return Excute(QueryHkf10SharesStruEndpoint, new NameValueCollection(), queryCollection, Method.GET);
        }
    }
}
