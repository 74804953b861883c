/*
 * Wraps a remote securities trading service as an OAuth2Client subclass. The access token comes
 * from the service's "logon" endpoint: BeforeGetAccessToken copies the caller's credential fields
 * into that request, and AfterGetAccessToken reads authId, fundAccount, clientId and clientName
 * from the reply into public properties. Each query or order method builds a name/value
 * collection, names an endpoint path under Configuration.Domain and hands both to the base Excute.
 * BeforeExcute then appends a client id and secret read from application settings. The login-link,
 * authorization-code and auth-provider members of the base throw, so the token flow cannot go
 * through a user login redirect.
 */
using System;
using System.Collections.Specialized;
using System.Configuration;
using System.Globalization;
using OBDAVIK.OpenApiUty.Auth;
using OBDAVIK.OpenApiUty.Configuration;
using OBDAVIK.OpenApiUty.Http;
using OBDAVIK.OpenApiUty.Type;

namespace OBDAVIK.OpenApiUty.Client
{
    /// <summary>
    /// Holds identity values captured from the token reply, and these stay empty until the base
    /// token flow has run AfterGetAccessToken; the request methods below don't read them, so
    /// passing account values along is up to the caller.
    /// </summary>
    public class SECUApi : OAuth2Client
    {
        /// <summary>
        /// 用户授权ID
        /// </summary>
        public string AuthId { get; set; }

        /// <summary>
        /// 资金账户号
        /// </summary>
        public string FundAccount { get; set; }

        /// <summary>
        /// Set only in AfterGetAccessToken from the "clientId" field of the token reply; it is
        /// separate from the "client_id" request parameter that BeforeExcute takes from application
        /// settings.
        /// </summary>
        public string ClientId { get; set; }

        public string ClientName { get; set; }
        /// <summary>
        /// Passes null as the base's third argument, so this client is built from just the request
        /// factory and configuration.
        /// </summary>
        public SECUApi(IRequestFactory factory, IClientConfiguration configuration)
            : base(factory, configuration, null)
        {
        }

        /// <summary>
        /// Any read of this property throws ApplicationException, so base code that asks for an
        /// auth provider fails at that point instead of getting null.
        /// </summary>
        public override IAuth AuthProvider
        {
            get { throw new ApplicationException("证券核心不支持动态获取决策码接口"); }
        }

        /// <summary>
        /// Fixed identifier "SecuApi" that the base class can use to tell this client apart from
        /// others.
        /// </summary>
        public override string Name
        {
            get { return "SecuApi"; }
        }

        /// <summary>
        /// Always throws ApplicationException whatever state is passed, because no login link can
        /// be built for this service.
        /// </summary>
        public override string GetLoginLinkUri(string state = null)
        {
            throw new ApplicationException("证券核心不支持用户登录操作");
        }

        /// <summary>
        /// Throws NotSupportedException on every read, so any base path that needs an
        /// authorization-code endpoint stops here.
        /// </summary>
        protected override Endpoint AuthCodeServiceEndpoint
        {
            get { throw new NotSupportedException(); }
        }

        /// <summary>
        /// Cache for the token endpoint, filled on first use and then reused by every later token
        /// request on this instance.
        /// </summary>
        private Endpoint _authorizeEndpoint ;
        protected override Endpoint AccessTokenServiceEndpoint
        {
            get
            {
                // Built on first read from the current Configuration.Domain and cached, so a later
                // change to the domain doesn't move token requests. Excute calls instead build a
                // new Endpoint each time.
                return _authorizeEndpoint ?? (_authorizeEndpoint = new Endpoint(Configuration.Domain, "logon"));
            }
        }

        /// <summary>
        /// Runs the base step first, then, only for the client-credentials grant, adds the
        /// service-specific fields; for any other grant type the request carries only what the base
        /// added.
        /// </summary>
        protected override void BeforeGetAccessToken(IRequest request, IClientConfiguration configuration, NameValueCollection parameters)
        {
            base.BeforeGetAccessToken(request, configuration, parameters);
            // Each of the six values is looked up by key in the caller's collection; a missing key
            // makes the NameValueCollection indexer return null, and that null is what gets passed
            // to Add.
            if (Configuration.GrantType == GrantType.ClientCredentials)
            {
                request.Parameters.Add("client_id", parameters["client_id"]);
                request.Parameters.Add("client_secret", parameters["client_secret"]);
                request.Parameters.Add("client_type", parameters["client_type"]);
                request.Parameters.Add("password", parameters["password"]);
                request.Parameters.Add("code", parameters["code"]);
                request.Parameters.Add("loginAccount", parameters["loginAccount"]);
            }
        }

        /// <summary>
        /// Base handling runs first, and then the four identity fields are parsed from the same raw
        /// reply text in turn, each one overwriting the property's previous value.
        /// </summary>
        protected override void AfterGetAccessToken(IResponse response)
        {
            base.AfterGetAccessToken(response);
            AuthId = ParseTokenResponse(response.Content, "authId");
            FundAccount = ParseTokenResponse(response.Content, "fundAccount");
            ClientId = ParseTokenResponse(response.Content, "clientId");
            ClientName = ParseTokenResponse(response.Content, "clientName");

        }
        /// <summary>
        /// Runs before every Excute call made by the methods below, so each request carries the
        /// application's client id and secret. A missing appSettings key gives null from
        /// ConfigurationManager.AppSettings, and that null is passed on.
        /// </summary>
        protected override void BeforeExcute(IRequest request, IClientConfiguration configuration, NameValueCollection headers, NameValueCollection parameters)
        {
            base.BeforeExcute(request, configuration, headers, parameters);
            request.AddParameters("client_secret", ConfigurationManager.AppSettings["SecuRequestClientSecret"]);
            request.AddParameters("client_id", ConfigurationManager.AppSettings["SecuRequestClientId"]);
        }
        /// <summary>
        /// Every string argument here is turned into text with ToString(), so a null argument
        /// throws NullReferenceException before any request is sent. entrustPrice is formatted with
        /// the invariant culture, so 12.5m always becomes "12.5", never "12,5".
        /// </summary>
        public IResponse AlmostbuyQry(
            string exchangeType, 
            string stockAccount, 
            string stockCode, 
            decimal entrustPrice, 
            string entrustProp
        )
        {
            var parameters = new NameValueCollection
            {
                { "exchangeType", exchangeType.ToString() },
                { "stockAccount", stockAccount.ToString() },
                { "stockCode", stockCode.ToString() },
                { "entrustPrice", entrustPrice.ToString(CultureInfo.InvariantCulture) },
                { "entrustProp", entrustProp.ToString() },
            };

            // Empty header collection; the base Excute and BeforeExcute supply whatever else goes
            // with the request, which is sent as GET.
            return Excute(new Endpoint(Configuration.Domain, "almostbuyQry"), new NameValueCollection(), parameters, Method.GET);
        }
        /// <summary>
        /// A null moneyType throws in ToString() before the POST is built.
        /// </summary>
        public IResponse BalancefastQry(
            string moneyType
        )
        {
            var parameters = new NameValueCollection
            {
                { "moneyType", moneyType.ToString() },
            };

            return Excute(new Endpoint(Configuration.Domain, "balancefastQry"), new NameValueCollection(), parameters, Method.POST);
        }
        /// <summary>
        /// Integer arguments are sent as their decimal text, for example requestNum 50 becomes
        /// "50". positionStr is added as is, without ToString(), so a null value passes through
        /// instead of throwing.
        /// </summary>
        public IResponse BalancestockhisQry(
            int startDate, 
            int endDate, 
            string positionStr, 
            int requestNum
        )
        {
            var parameters = new NameValueCollection
            {
                { "startDate", startDate.ToString() },
                { "endDate", endDate.ToString() },
                { "positionStr", positionStr },
                { "requestNum", requestNum.ToString() },
            };

            return Excute(new Endpoint(Configuration.Domain, "balancestockhisQry"), new NameValueCollection(), parameters, Method.GET);
        }
        /// <summary>
        /// Sends an empty parameter collection, so the request carries only what the base Excute
        /// and BeforeExcute add.
        /// </summary>
        public IResponse BankaccoutQry(
        )
        {
            var parameters = new NameValueCollection
            {
            };

            return Excute(new Endpoint(Configuration.Domain, "bankaccoutQry"), new NameValueCollection(), parameters, Method.GET);
        }
        /// <summary>
        /// The fund and bank passwords travel as ordinary parameters in the POST body, next to the
        /// client secret added in BeforeExcute.
        /// </summary>
        public IResponse BankbalanceQry(
            string moneyType, 
            string bankNo, 
            string clientAccount, 
            string fundPassword, 
            string bankPassword, 
            string bankAccount
        )
        {
            var parameters = new NameValueCollection
            {
                { "moneyType", moneyType.ToString() },
                { "bankNo", bankNo.ToString() },
                { "clientAccount", clientAccount.ToString() },
                { "fundPassword", fundPassword.ToString() },
                { "bankPassword", bankPassword.ToString() },
                { "bankAccount", bankAccount.ToString() },
            };

            return Excute(new Endpoint(Configuration.Domain, "bankbalanceQry"), new NameValueCollection(), parameters, Method.POST);
        }
        /// <summary>
        /// Any null string argument throws before the request is built. occurBalance uses the
        /// invariant culture, so 1000.50m is sent as "1000.50", keeping the scale the decimal
        /// carries.
        /// </summary>
        public IResponse Banktransfer(
            string bankNo, 
            string moneyType, 
            string clientAccount, 
            string transferDirection, 
            decimal occurBalance, 
            string fundPassword, 
            string bankPassword, 
            string bankAccount
        )
        {
            var parameters = new NameValueCollection
            {
                { "bankNo", bankNo.ToString() },
                { "moneyType", moneyType.ToString() },
                { "clientAccount", clientAccount.ToString() },
                { "transferDirection", transferDirection.ToString() },
                { "occurBalance", occurBalance.ToString(CultureInfo.InvariantCulture) },
                { "fundPassword", fundPassword.ToString() },
                { "bankPassword", bankPassword.ToString() },
                { "bankAccount", bankAccount.ToString() },
            };

            return Excute(new Endpoint(Configuration.Domain, "banktransfer"), new NameValueCollection(), parameters, Method.POST);
        }
        /// <summary>
        /// positionStr and requestNum appear to page through results. positionStr is passed without
        /// ToString(), so null is allowed here while a null bankNo throws.
        /// </summary>
        public IResponse BanktransferQry(
            string bankNo, 
            int requestNum, 
            string positionStr
        )
        {
            var parameters = new NameValueCollection
            {
                { "bankNo", bankNo.ToString() },
                { "requestNum", requestNum.ToString() },
                { "positionStr", positionStr },
            };

            return Excute(new Endpoint(Configuration.Domain, "banktransferQry"), new NameValueCollection(), parameters, Method.GET);
        }
        /// <summary>
        /// Builds the same four-field date-range and paging set as BalancestockhisQry and differs
        /// only in the endpoint path.
        /// </summary>
        public IResponse BusinesshisQry(
            int startDate, 
            int endDate, 
            string positionStr, 
            int requestNum
        )
        {
            var parameters = new NameValueCollection
            {
                { "startDate", startDate.ToString() },
                { "endDate", endDate.ToString() },
                { "positionStr", positionStr },
                { "requestNum", requestNum.ToString() },
            };

            return Excute(new Endpoint(Configuration.Domain, "businesshisQry"), new NameValueCollection(), parameters, Method.GET);
        }
        /// <summary>
        /// Filtering fields go through ToString() and throw on null; only positionStr may be null.
        /// </summary>
        public IResponse BusinessQry(
            string exchangeType, 
            string stockAccount, 
            string stockCode, 
            string positionStr, 
            int requestNum
        )
        {
            var parameters = new NameValueCollection
            {
                { "exchangeType", exchangeType.ToString() },
                { "stockAccount", stockAccount.ToString() },
                { "stockCode", stockCode.ToString() },
                { "positionStr", positionStr },
                { "requestNum", requestNum.ToString() },
            };

            return Excute(new Endpoint(Configuration.Domain, "businessQry"), new NameValueCollection(), parameters, Method.GET);
        }
        /// <summary>
        /// Combines the date range with exchange, account and stock filters, and then the paging
        /// pair; the order of the entries doesn't matter to a NameValueCollection lookup.
        /// </summary>
        public IResponse EntrusthisQry(
            int startDate, 
            int endDate, 
            string exchangeType, 
            string stockAccount, 
            string stockCode, 
            string positionStr, 
            int requestNum
        )
        {
            var parameters = new NameValueCollection
            {
                { "startDate", startDate.ToString() },
                { "endDate", endDate.ToString() },
                { "exchangeType", exchangeType.ToString() },
                { "stockAccount", stockAccount.ToString() },
                { "stockCode", stockCode.ToString() },
                { "positionStr", positionStr },
                { "requestNum", requestNum.ToString() },
            };

            return Excute(new Endpoint(Configuration.Domain, "entrusthisQry"), new NameValueCollection(), parameters, Method.GET);
        }
        /// <summary>
        /// Order placement goes out as a GET, unlike the balance and transfer calls, which use
        /// POST. entrustAmount is written as integer text and entrustPrice with the invariant
        /// culture, so 100 at 9.87m gives "100" and "9.87".
        /// </summary>
        public IResponse EntrustEnter(
            string exchangeType, 
            string stockAccount, 
            string stockCode, 
            int entrustAmount, 
            decimal entrustPrice, 
            string entrustBs, 
            string entrustProp
        )
        {
            var parameters = new NameValueCollection
            {
                { "exchangeType", exchangeType.ToString() },
                { "stockAccount", stockAccount.ToString() },
                { "stockCode", stockCode.ToString() },
                { "entrustAmount", entrustAmount.ToString() },
                { "entrustPrice", entrustPrice.ToString(CultureInfo.InvariantCulture) },
                { "entrustBs", entrustBs.ToString() },
                { "entrustProp", entrustProp.ToString() },
            };

            return Excute(new Endpoint(Configuration.Domain, "entrustEnter"), new NameValueCollection(), parameters, Method.GET);
        }
        /// <summary>
        /// actionIn and locateEntrustNo are plain ints and are always sent, even when zero; only
        /// positionStr may be null.
        /// </summary>
        public IResponse EntrustQry(
            string exchangeType, 
            string stockAccount, 
            string stockCode, 
            int actionIn, 
            int locateEntrustNo, 
            string positionStr, 
            int requestNum
        )
        {
            var parameters = new NameValueCollection
            {
                { "exchangeType", exchangeType.ToString() },
                { "stockAccount", stockAccount.ToString() },
                { "stockCode", stockCode.ToString() },
                { "actionIn", actionIn.ToString() },
                { "locateEntrustNo", locateEntrustNo.ToString() },
                { "positionStr", positionStr },
                { "requestNum", requestNum.ToString() },
            };

            return Excute(new Endpoint(Configuration.Domain, "entrustQry"), new NameValueCollection(), parameters, Method.GET);
        }
        /// <summary>
        /// Calls the same "logon" path as the token endpoint but through Excute, so the request
        /// also gets BeforeExcute's client id and secret and none of the token hooks run.
        /// </summary>
        public IResponse Login(
            string redirectUri
        )
        {
            var parameters = new NameValueCollection
            {
                { "redirect_uri", redirectUri.ToString() },
            };

            // The reply is returned as is and isn't parsed into AuthId or the other identity
            // properties, which only AfterGetAccessToken fills.
            return Excute(new Endpoint(Configuration.Domain, "logon"), new NameValueCollection(), parameters, Method.GET);
        }
        /// <summary>
        /// Uses the same date-range and paging fields as BalancestockhisQry, aimed at the
        /// "luckyinfoQry" path.
        /// </summary>
        public IResponse LuckyinfoQry(
            int startDate, 
            int endDate, 
            string positionStr, 
            int requestNum
        )
        {
            var parameters = new NameValueCollection
            {
                { "startDate", startDate.ToString() },
                { "endDate", endDate.ToString() },
                { "positionStr", positionStr },
                { "requestNum", requestNum.ToString() },
            };

            return Excute(new Endpoint(Configuration.Domain, "luckyinfoQry"), new NameValueCollection(), parameters, Method.GET);
        }
        /// <summary>
        /// Same four fields again, aimed at "matchinfoQry"; both dates must be given because they
        /// are non-nullable ints.
        /// </summary>
        public IResponse MatchinfoQry(
            int startDate, 
            int endDate, 
            string positionStr, 
            int requestNum
        )
        {
            var parameters = new NameValueCollection
            {
                { "startDate", startDate.ToString() },
                { "endDate", endDate.ToString() },
                { "positionStr", positionStr },
                { "requestNum", requestNum.ToString() },
            };

            return Excute(new Endpoint(Configuration.Domain, "matchinfoQry"), new NameValueCollection(), parameters, Method.GET);
        }
        /// <summary>
        /// Sends the current and new password together in one POST; passwordType goes as the text
        /// the caller supplies, unchecked.
        /// </summary>
        public IResponse PasswordMod(
            string password, 
            string passwordType, 
            string newPassword
        )
        {
            var parameters = new NameValueCollection
            {
                { "password", password.ToString() },
                { "passwordType", passwordType.ToString() },
                { "newPassword", newPassword.ToString() },
            };

            return Excute(new Endpoint(Configuration.Domain, "passwordMod"), new NameValueCollection(), parameters, Method.POST);
        }
        /// <summary>
        /// All four arguments go through ToString(), so any null throws before the GET is sent.
        /// </summary>
        public IResponse StockcodeEnter(
            string entrustProp, 
            string exchangeType, 
            string stockAccount, 
            string stockCode
        )
        {
            var parameters = new NameValueCollection
            {
                { "entrustProp", entrustProp.ToString() },
                { "exchangeType", exchangeType.ToString() },
                { "stockAccount", stockAccount.ToString() },
                { "stockCode", stockCode.ToString() },
            };

            return Excute(new Endpoint(Configuration.Domain, "stockcodeEnter"), new NameValueCollection(), parameters, Method.GET);
        }
        /// <summary>
        /// Filters only by exchange type and pages with positionStr and requestNum.
        /// </summary>
        public IResponse StockholderQry(
            string exchangeType, 
            string positionStr, 
            int requestNum
        )
        {
            var parameters = new NameValueCollection
            {
                { "exchangeType", exchangeType.ToString() },
                { "positionStr", positionStr },
                { "requestNum", requestNum.ToString() },
            };

            return Excute(new Endpoint(Configuration.Domain, "stockholderQry"), new NameValueCollection(), parameters, Method.GET);
        }
        /// <summary>
        /// Filters the same way as BusinessQry and differs only in the endpoint path.
        /// </summary>
        public IResponse StockpositionQry(
            string exchangeType, 
            string stockAccount, 
            string stockCode, 
            string positionStr, 
            int requestNum
        )
        {
            var parameters = new NameValueCollection
            {
                { "exchangeType", exchangeType.ToString() },
                { "stockAccount", stockAccount.ToString() },
                { "stockCode", stockCode.ToString() },
                { "positionStr", positionStr },
                { "requestNum", requestNum.ToString() },
            };

            return Excute(new Endpoint(Configuration.Domain, "stockpositionQry"), new NameValueCollection(), parameters, Method.GET);
        }
        /// <summary>
        /// Cancels an order chosen by entrustNo and entrustDate, both sent as integer text; like
        /// EntrustEnter it goes out as GET.
        /// </summary>
        public IResponse WithdrawEnter(
            string exchangeType, 
            int entrustNo, 
            string stockAccount, 
            int entrustDate
        )
        {
            var parameters = new NameValueCollection
            {
                { "exchangeType", exchangeType.ToString() },
                { "entrustNo", entrustNo.ToString() },
                { "stockAccount", stockAccount.ToString() },
                { "entrustDate", entrustDate.ToString() },
            };

            return Excute(new Endpoint(Configuration.Domain, "withdrawEnter"), new NameValueCollection(), parameters, Method.GET);
        }
    }
}
