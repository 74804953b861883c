using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.IO;
using System.Net;
using System.Net.Sockets;
using Newtonsoft.Json;
using OBDAVIK.OpenApiUty;
using OBDAVIK.OpenApiUty.Client;
using OBDAVIK.OpenApiUty.Configuration;
using OBDAVIK.OpenApiUty.Http;
using OBDAVIK.OpenApiUty.Type;
using Xunit;

namespace Program.Tests.OpenApi
{
    /// <summary>
    /// 在独立 AppDomain 中（其配置文件即调用方配置）调用 StockHelper，结果以 JSON 带回
    /// </summary>
    public class StockHelperRemote : MarshalByRefObject
    {
        public string Call(string name, params object[] args)
        {
            return JsonConvert.SerializeObject(typeof(StockHelper).GetMethod(name).Invoke(null, args));
        }
    }

    public class OpenApiFixture : IDisposable
    {
        public readonly string Domain;
        private readonly OpenApiServer.Server _server;
        private readonly AppDomain _domain;
        private readonly StockHelperRemote _remote;

        public OpenApiFixture()
        {
            var probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            int port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            _server = new OpenApiServer.Server(port);
            _server.Start();
            Domain = "http://127.0.0.1:" + port + "/";
            // 示例的 App.config 改指向本次的端口
            string config = Path.Combine(Path.GetTempPath(), "OpenApi" + port + ".config");
            File.WriteAllText(config, File.ReadAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "OpenApi.config")).Replace("http://127.0.0.1:8321/", Domain));
            _domain = AppDomain.CreateDomain("OpenApi", null, new AppDomainSetup { ApplicationBase = AppDomain.CurrentDomain.BaseDirectory, ConfigurationFile = config });
            _remote = (StockHelperRemote)_domain.CreateInstanceAndUnwrap(typeof(StockHelperRemote).Assembly.FullName, typeof(StockHelperRemote).FullName);
        }

        public T Call<T>(string name, params object[] args)
        {
            return JsonConvert.DeserializeObject<T>(_remote.Call(name, args));
        }

        public void Dispose()
        {
            _server.Stop();
        }
    }

    public class OpenApiTests : IClassFixture<OpenApiFixture>
    {
        private readonly OpenApiFixture _f;

        public OpenApiTests(OpenApiFixture f)
        {
            _f = f;
        }

        private ClientConfiguration Config(GrantType type, string secret = "quote_secret")
        {
            return new ClientConfiguration(_f.Domain, "quote_app", secret, type, "openapi", _f.Domain + "callback");
        }

        [Fact]
        public void ClientCredentials_TokenCallsApiAndRefreshes()
        {
            var api = new QUOTEApi(new RequestFactory(), Config(GrantType.ClientCredentials));
            string token = api.GetToken(new NameValueCollection { { "scope", "openapi" } });
            Assert.Equal(HttpStatusCode.OK, api.Wizard("6005", "1").Status);

            string refreshed = api.GetCurrentToken(null, true);
            Assert.NotEqual(token, refreshed);
            Assert.Contains("浦发银行", api.Wizard("PF", "1").Content);
        }

        [Fact]
        public void SecuLogon_SendsRedirectOnceAndReadsAccount()
        {
            var factory = new LastRequestFactory();
            var api = new SECUApi(factory, new ClientConfiguration(_f.Domain, "secu_app", "secu_secret", GrantType.ClientCredentials, "", "http://127.0.0.1/cb"));
            api.GetToken(new NameValueCollection { { "redirect_uri", "http://127.0.0.1/cb" } });
            Assert.Equal("http://127.0.0.1/cb", factory.Last.Parameters["redirect_uri"]);
            Assert.Equal("10001", api.FundAccount);
        }

        [Fact]
        public void AuthorizationCode_FromAuthorizeRedirect()
        {
            var api = new QUOTEApi(new RequestFactory(), Config(GrantType.AuthorizationCode));
            var authorize = (HttpWebRequest)WebRequest.Create(_f.Domain + "OAuth/Authorize?response_type=code&client_id=quote_app&redirect_uri=" + _f.Domain + "callback&state=s1");
            authorize.AllowAutoRedirect = false;
            string location;
            using (var response = authorize.GetResponse())
            {
                location = response.Headers["Location"];
            }
            api.AuthProvider.AuthCode = location.Substring(location.IndexOf("code=") + 5, 32);
            Assert.False(string.IsNullOrEmpty(api.GetToken(new NameValueCollection())));
            Assert.StartsWith(_f.Domain + "OAuth/Authorize?response_type=code&client_id=quote_app", api.GetLoginLinkUri("s2"));

            // 授权码只能用一次
            Assert.Throws<UnexpectedResponseException>(() => new QUOTEApi(new RequestFactory(), Config(GrantType.AuthorizationCode)) { AuthProvider = { AuthCode = api.AuthProvider.AuthCode } }.GetToken(new NameValueCollection()));
        }

        [Fact]
        public void TokenErrors_ThrowWithServerResponse()
        {
            var wrongSecret = new QUOTEApi(new RequestFactory(), Config(GrantType.ClientCredentials, "bad"));
            var e = Assert.Throws<UnexpectedResponseException>(() => wrongSecret.GetToken(new NameValueCollection()));
            Assert.Equal(HttpStatusCode.Unauthorized, e.Response.Status);

            var password = new QUOTEApi(new RequestFactory(), Config(GrantType.Password));
            Assert.Throws<UnexpectedResponseException>(() => password.GetToken(new NameValueCollection { { "username", "10001" }, { "password", "bad" } }));
            Assert.False(string.IsNullOrEmpty(password.GetToken(new NameValueCollection { { "username", "10001" }, { "password", "111111" } })));
            Assert.Throws<Exception>(() => new QUOTEApi(new RequestFactory(), Config(GrantType.ClientCredentials)).GetCurrentToken());
        }

        [Fact]
        public void Entrust_ShowsInOrderQueryAndIsWithdrawn()
        {
            var balance = _f.Call<BalanceFastInfo>("BalanceFastQuery");
            Assert.Equal((int)Math.Floor(balance.enable_balance / 41.00m / 100) * 100, _f.Call<int>("GetAlmostBuy", "600570", 41.00m));

            int no = _f.Call<int>("Entrust", EntrustType.Buy, "600570", 41.00m, 100);
            Assert.Contains(_f.Call<List<StockEntrust>>("EntrustQuery", "600570"), e => e.entrust_no == no && e.entrust_amount == "100");
            Assert.Equal(balance.enable_balance - 4100m, _f.Call<BalanceFastInfo>("BalanceFastQuery").enable_balance);

            Assert.Equal(no.ToString(), _f.Call<string>("WithdrawEnter", no));
            Assert.DoesNotContain(_f.Call<List<StockEntrust>>("EntrustQuery", "600570"), e => e.entrust_no == no);
            Assert.Contains(_f.Call<List<StockEntrust>>("AllEntrustQuery", "600570"), e => e.entrust_no == no && e.entrust_status == "6");
            Assert.Equal(balance.enable_balance, _f.Call<BalanceFastInfo>("BalanceFastQuery").enable_balance);
        }

        [Fact]
        public void RealQuote_MapsIntoStockReal()
        {
            var real = _f.Call<StockReal>("GetStockReal", "600570");
            Assert.Equal("恒生电子", real.prod_name);
            Assert.Equal("45.98", real.up_px);
            Assert.Equal("25.1", real.w52_low_px);
            Assert.Equal("0.7", real.px_change);
        }

        [Fact]
        public void ServerError_ReachesStockHelperErrorRule()
        {
            Assert.Equal(-1, _f.Call<int>("Entrust", EntrustType.Buy, "600570", 99m, 100));
            Assert.Equal("BadRequest", _f.Call<string>("WithdrawEnter", 999999));
        }

        [Fact]
        public void AuthorizationCode_RedirectUriWithQueryArrivesWhole()
        {
            string redirect = _f.Domain + "callback?app=quote&lang=zh";
            var api = new QUOTEApi(new RequestFactory(), new ClientConfiguration(_f.Domain, "quote_app", "quote_secret", GrantType.AuthorizationCode, "openapi", redirect));
            string location = Location(_f.Domain + "OAuth/Authorize?response_type=code&client_id=quote_app&redirect_uri=" + Uri.EscapeDataString(redirect));
            api.AuthProvider.AuthCode = location.Substring(location.IndexOf("code=") + 5, 32);
            Assert.False(string.IsNullOrEmpty(api.GetToken(new NameValueCollection())));
            Assert.StartsWith(redirect + "&code=", Location(api.GetLoginLinkUri("s2")));
        }

        [Fact]
        public void PasswordCalls_PostPasswordsInBody()
        {
            var factory = new LastRequestFactory();
            var api = new SECUApi(factory, new ClientConfiguration(_f.Domain, "secu_app", "secu_secret", GrantType.ClientCredentials, "", "http://127.0.0.1/cb"));
            api.GetToken(new NameValueCollection());
            api.PasswordMod("111111", "2", "222222");
            Assert.Equal(Method.POST, factory.Last.Method);
            api.BankbalanceQry("0", "1", "10001", "111111", "654321", "6222000000000001");
            Assert.Equal(Method.POST, factory.Last.Method);
            api.Banktransfer("1", "0", "10001", "1", 100m, "111111", "654321", "6222000000000001");
            Assert.Equal(Method.POST, factory.Last.Method);
        }

        private static string Location(string url)
        {
            var request = (HttpWebRequest)WebRequest.Create(url);
            request.AllowAutoRedirect = false;
            using (var response = request.GetResponse())
            {
                return response.Headers["Location"];
            }
        }

        private class LastRequestFactory : IRequestFactory
        {
            public IRequest Last;

            public IRequest CreateRequest()
            {
                return Last = new Request();
            }
        }
    }
}
