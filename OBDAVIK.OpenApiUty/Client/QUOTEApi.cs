/*
 * Exposes a set of quote query endpoints on the configured domain as typed methods on an
 * OAuth2Client subclass. The constructor runs a shared initializer and builds one MyAuthorize
 * provider from the redirect URI, which AuthProvider hands back on every read. The
 * authorization-code and token endpoints are built once and cached. Each query endpoint is rebuilt
 * from Configuration.Domain whenever its method runs. Every query method copies its arguments into
 * a NameValueCollection keyed by the server's parameter names and passes it, with a second, empty
 * collection, to Excute as a GET request.
 */
using System.Collections.Specialized;
using System.Windows.Forms;
using OBDAVIK.OpenApiUty.Auth;
using OBDAVIK.OpenApiUty.Configuration;
using OBDAVIK.OpenApiUty.Http;
using OBDAVIK.OpenApiUty.Type;

namespace OBDAVIK.OpenApiUty.Client
{
    public class QUOTEApi : OAuth2Client
    {
        /// <summary>
        /// Set once in the constructor and never reassigned, so every AuthProvider read returns
        /// this same object.
        /// </summary>
        private MyAuthorize provider;
        /// <summary>
        /// Caches for the two OAuth endpoints; each stays null until its matching property is first
        /// read.
        /// </summary>
        private Endpoint accessTokenServiceEndpoint;
        private Endpoint authCodeServiceEndpoint;

        /// <summary>
        /// factory, configuration and client go to the base constructor unchanged; client defaults
        /// to null when the caller leaves it out.
        /// </summary>
        public QUOTEApi(
            IRequestFactory factory,
            IClientConfiguration configuration,
            OAuth2Client client = null) : base(factory, configuration, client)
        {
            // Runs on every construction of this class, before the provider is created.
            CommonHelper.ServicePointInitializer();

            // The redirect URI is read from the configuration at construction time and given to
            // the provider.
            provider = new MyAuthorize(configuration.RedirectUri);
        }

        /// <summary>
        /// Returns the field set in the constructor rather than building a new provider on each
        /// read.
        /// </summary>
        public override IAuth AuthProvider
        {
            get { return provider; }
        }

        /// <summary>
        /// A fixed label that does not depend on the configuration.
        /// </summary>
        public override string Name
        {
            get { return "QUOTE"; }
        }

        protected override Endpoint AuthCodeServiceEndpoint
        {
            // On the first read, the endpoint is built from Configuration.Domain and
            // "/OAuth/Authorize" and stored in the field. Later reads return the stored instance,
            // so a Domain changed after that first read is not reflected here, unlike the query
            // endpoints below.
            get { return this.authCodeServiceEndpoint ?? (this.authCodeServiceEndpoint = new Endpoint(this.Configuration.Domain, "/OAuth/Authorize")); }
        }

        protected override Endpoint AccessTokenServiceEndpoint
        {
            // Uses the same caching as the authorization endpoint, with the path "/Token", and so
            // keeps the Domain that was current on its first read.
            get { return this.accessTokenServiceEndpoint ?? (this.accessTokenServiceEndpoint = new Endpoint(this.Configuration.Domain, "/Token")); }
        }
        /// <summary>
        /// Built afresh on each read, so it always uses the Domain current at call time. The same
        /// holds for every query endpoint property in this class.
        /// </summary>
        private Endpoint BlockInfoEndpoint
        {
            get { return new Endpoint(this.Configuration.Domain, "/api/BlockInfo"); }
        }
        /// <summary>
        /// 按国际市场分类查询板块信息
        /// </summary>
        /// <param name="financeMic">市场代码</param>
        public IResponse BlockInfo(string financeMic)
        {
            // Calling ToString on a null string argument throws NullReferenceException here,
            // before any request is made. This holds for every string parameter of every query
            // method below.
            var parameters = new NameValueCollection { 
        	{"FinanceMic", financeMic.ToString()},
};
            // The second argument is a new empty collection on each call, and only the third
            // carries the query values. Method.GET selects the HTTP verb, and the same call shape
            // is used by every query method.
            return this.Excute(this.BlockInfoEndpoint, new NameValueCollection(), parameters, Method.GET);
        }
        private Endpoint BlockQueryEndpoint
        {
            get { return new Endpoint(this.Configuration.Domain, "/api/BlockQuery"); }
        }
        /// <summary>
        /// 按板块查询接口
        /// </summary>
        /// <param name="prodCode">板块代码</param>
        public IResponse BlockQuery(string prodCode)
        {
            var parameters = new NameValueCollection { 
        	{"ProdCode", prodCode.ToString()},
};
            return this.Excute(this.BlockQueryEndpoint, new NameValueCollection(), parameters, Method.GET);
        }
        private Endpoint BlockSortEndpoint
        {
            get { return new Endpoint(this.Configuration.Domain, "/api/BlockSort"); }
        }
        /// <summary>
        /// 按板块排名接口
        /// </summary>
        /// <param name="prodCode">板块代码</param>
        /// <param name="sortFieldName">排序字段</param>
        /// <param name="sortType">排序方式(升序/降序)</param>
        /// <param name="fields">返回字段清单</param>
        /// <param name="startPos">起始位置</param>
        /// <param name="dataCount">数据个数</param>
        public IResponse BlockSort(string prodCode, string sortFieldName, string sortType, string fields, int startPos, int dataCount)
        {
            // Keys are added in the order written. For example, BlockSort("X", "f", "asc", "a,b",
            // 0, 20) yields ProdCode=X, SortFieldName=f, SortType=asc, Fields=a,b, StartPos=0 and
            // DataCount=20, with the two integers turned into text by ToString.
            var parameters = new NameValueCollection { 
        	{"ProdCode", prodCode.ToString()},
        	{"SortFieldName", sortFieldName.ToString()},
        	{"SortType", sortType.ToString()},
        	{"Fields", fields.ToString()},
        	{"StartPos", startPos.ToString()},
        	{"DataCount", dataCount.ToString()}
};
            return this.Excute(this.BlockSortEndpoint, new NameValueCollection(), parameters, Method.GET);
        }
        private Endpoint ExrightsEndpoint
        {
            get { return new Endpoint(this.Configuration.Domain, "/api/Exrights"); }
        }
        /// <summary>
        /// 查询分红派息数据
        /// </summary>
        /// <param name="enProdCode">代码</param>
        public IResponse Exrights(string enProdCode)
        {
            var parameters = new NameValueCollection { 
        	{"EnProdCode", enProdCode.ToString()},
};
            return this.Excute(this.ExrightsEndpoint, new NameValueCollection(), parameters, Method.GET);
        }
        private Endpoint KlineEndpoint
        {
            get { return new Endpoint(this.Configuration.Domain, "/api/Kline"); }
        }
        /// <summary>
        /// 历史K线接口
        /// </summary>
        /// <param name="getType">数据类型</param>
        /// <param name="prodCode">代码</param>
        /// <param name="candlePeriod">K线周期</param>
        /// <param name="fields">返回字段清单</param>
        /// <param name="searchDirection">查找方向</param>
        /// <param name="date">日期</param>
        /// <param name="minTime">最早时间</param>
        /// <param name="dataCount">数据个数</param>
        /// <param name="startDate">起始日期</param>
        /// <param name="endDate">结束日期</param>
        public IResponse Kline(string getType, string prodCode, int candlePeriod, string fields, int searchDirection, int date, int minTime, int dataCount, int startDate, int endDate)
        {
            // All ten values are always added, so this method cannot leave out a date, time or
            // range bound. A caller passing 0 for any integer sends the text "0" under that key.
            var parameters = new NameValueCollection { 
        	{"GetType", getType.ToString()},
        	{"ProdCode", prodCode.ToString()},
        	{"CandlePeriod", candlePeriod.ToString()},
        	{"Fields", fields.ToString()},
        	{"SearchDirection", searchDirection.ToString()},
        	{"Date", date.ToString()},
        	{"MinTime", minTime.ToString()},
        	{"DataCount", dataCount.ToString()},
        	{"StartDate", startDate.ToString()},
        	{"EndDate", endDate.ToString()}
};
            return this.Excute(this.KlineEndpoint, new NameValueCollection(), parameters, Method.GET);
        }
        private Endpoint MarketDetailEndpoint
        {
            get { return new Endpoint(this.Configuration.Domain, "/api/MarketDetail"); }
        }
        /// <summary>
        /// 国际市场明细
        /// </summary>
        /// <param name="financeMic">市场代码</param>
        public IResponse MarketDetail(string financeMic)
        {
            var parameters = new NameValueCollection { 
        	{"FinanceMic", financeMic.ToString()},
};
            return this.Excute(this.MarketDetailEndpoint, new NameValueCollection(), parameters, Method.GET);
        }
        private Endpoint MarketHolidayEndpoint
        {
            get { return new Endpoint(this.Configuration.Domain, "/api/MarketHoliday"); }
        }
        /// <summary>
        /// 查询节假日数据
        /// </summary>
        /// <param name="financeMic">市场代码</param>
        /// <param name="date">日期</param>
        public IResponse MarketHoliday(string financeMic, int date)
        {
            // date is sent as the plain decimal text of the integer, so 5 becomes "5"; no date
            // formatting is applied.
            var parameters = new NameValueCollection { 
        	{"FinanceMic", financeMic.ToString()},
        	{"Date", date.ToString()}
};
            return this.Excute(this.MarketHolidayEndpoint, new NameValueCollection(), parameters, Method.GET);
        }
        private Endpoint MarketListEndpoint
        {
            get { return new Endpoint(this.Configuration.Domain, "/api/MarketList"); }
        }
        /// <summary>
        /// 国际市场list
        /// </summary>
        public IResponse MarketList()
        {
            // The initializer is empty because MarketList takes no arguments, so the request
            // carries no query values.
            var parameters = new NameValueCollection { 

};
            return this.Excute(this.MarketListEndpoint, new NameValueCollection(), parameters, Method.GET);
        }
        private Endpoint MarketSummaryEndpoint
        {
            get { return new Endpoint(this.Configuration.Domain, "/api/MarketSummary"); }
        }
        /// <summary>
        /// 国际市场信息
        /// </summary>
        /// <param name="enFinanceMic">市场代码</param>
        public IResponse MarketSummary(string enFinanceMic)
        {
            var parameters = new NameValueCollection { 
        	{"EnFinanceMic", enFinanceMic.ToString()},
};
            return this.Excute(this.MarketSummaryEndpoint, new NameValueCollection(), parameters, Method.GET);
        }
        private Endpoint RealEndpoint
        {
            get { return new Endpoint(this.Configuration.Domain, "/api/Real"); }
        }
        /// <summary>
        /// 实时行情查询接口
        /// </summary>
        /// <param name="enProdCode">代码</param>
        /// <param name="fields">返回字段清单</param>
        public IResponse Real(string enProdCode, string fields)
        {
            // The key here is EnProdCode, while BlockQuery, Trend and Trend5day use ProdCode. The
            // server receives exactly the key strings written in each initializer.
            var parameters = new NameValueCollection { 
        	{"EnProdCode", enProdCode.ToString()},
        	{"Fields", fields.ToString()}
};
            return this.Excute(this.RealEndpoint, new NameValueCollection(), parameters, Method.GET);
        }
        private Endpoint SortEndpoint
        {
            get { return new Endpoint(this.Configuration.Domain, "/api/Sort"); }
        }
        /// <summary>
        /// 行情排名查询
        /// </summary>
        /// <param name="enHqTypeCode">行情类型代码</param>
        /// <param name="enProdCode">代码</param>
        /// <param name="sortFieldName">排序字段</param>
        /// <param name="sortType">排序方式(升序/降序)</param>
        /// <param name="fields">返回字段清单</param>
        /// <param name="startPos">起始条数</param>
        /// <param name="dataCount">数据个数</param>
        public IResponse Sort(string enHqTypeCode, string enProdCode, string sortFieldName, string sortType, string fields, int startPos, int dataCount)
        {
            // Follows the same ordering as BlockSort, but adds EnHqTypeCode first and sends the
            // product code under EnProdCode instead of ProdCode.
            var parameters = new NameValueCollection { 
        	{"EnHqTypeCode", enHqTypeCode.ToString()},
        	{"EnProdCode", enProdCode.ToString()},
        	{"SortFieldName", sortFieldName.ToString()},
        	{"SortType", sortType.ToString()},
        	{"Fields", fields.ToString()},
        	{"StartPos", startPos.ToString()},
        	{"DataCount", dataCount.ToString()}
};
            return this.Excute(this.SortEndpoint, new NameValueCollection(), parameters, Method.GET);
        }
        private Endpoint TrendEndpoint
        {
            get { return new Endpoint(this.Configuration.Domain, "/api/Trend"); }
        }
        /// <summary>
        /// 分时图历史查询
        /// </summary>
        /// <param name="prodCode">代码</param>
        /// <param name="fields">返回字段清单</param>
        /// <param name="crc">Crc</param>
        /// <param name="date">日期</param>
        /// <param name="minTime">最早时间</param>
        public IResponse Trend(string prodCode, string fields, int crc, int date, int minTime)
        {
            // crc, date and minTime are sent as decimal text after ProdCode and Fields, in that
            // order.
            var parameters = new NameValueCollection { 
        	{"ProdCode", prodCode.ToString()},
        	{"Fields", fields.ToString()},
        	{"Crc", crc.ToString()},
        	{"Date", date.ToString()},
        	{"MinTime", minTime.ToString()}
};
            return this.Excute(this.TrendEndpoint, new NameValueCollection(), parameters, Method.GET);
        }
        private Endpoint Trend5dayEndpoint
        {
            get { return new Endpoint(this.Configuration.Domain, "/api/Trend5day"); }
        }
        /// <summary>
        /// 获取最近5天的趋势分时数据
        /// </summary>
        /// <param name="prodCode">代码</param>
        /// <param name="fields">返回字段清单</param>
        public IResponse Trend5day(string prodCode, string fields)
        {
            // Sends only ProdCode and Fields; unlike Trend, there is no date or time value to
            // pass.
            var parameters = new NameValueCollection { 
        	{"ProdCode", prodCode.ToString()},
        	{"Fields", fields.ToString()}
};
            return this.Excute(this.Trend5dayEndpoint, new NameValueCollection(), parameters, Method.GET);
        }
        private Endpoint WizardEndpoint
        {
            get { return new Endpoint(this.Configuration.Domain, "/api/Wizard"); }
        }
        /// <param name="prodCode">代码</param>
        /// <param name="enFinanceMic">市场代码</param>
        public IResponse Wizard(string prodCode, string enFinanceMic)
        {
            // Pairs ProdCode with EnFinanceMic, so this request uses both key styles found across
            // the other methods.
            var parameters = new NameValueCollection { 
        	{"ProdCode", prodCode.ToString()},
        	{"EnFinanceMic", enFinanceMic.ToString()}
};
            return this.Excute(this.WizardEndpoint, new NameValueCollection(), parameters, Method.GET);
        }
    }
}
