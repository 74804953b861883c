// 替身：Open API 服务器（part 001 OBDAVIK.OpenApiUty 所访问的 OAuth2 授权、证券交易 SECU、行情 QUOTE、资讯 INFO 接口）。
// 只实现 StockHelper 与示例调用到的路径；账户、持仓、委托、成交、行情均由本进程自己的状态计算（初始数据见 OpenApiServer.json）。
// 错误统一返回 {"status_code","status_msg"}。
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Threading;
using System.Web;
using Newtonsoft.Json.Linq;

namespace OpenApiServer
{
    /// <summary>
    /// 业务错误：以 HTTP 状态与 {"status_code","status_msg"} 返回
    /// </summary>
    public class ApiException : Exception
    {
        public HttpStatusCode Status { get; }
        public string Code { get; }

        public ApiException(HttpStatusCode status, string code, string msg) : base(msg)
        {
            Status = status;
            Code = code;
        }
    }

    /// <summary>
    /// Open API 服务器替身（HttpListener，仅监听 127.0.0.1）
    /// </summary>
    public class Server
    {
        private readonly HttpListener _listener = new HttpListener();
        private readonly JObject _data;
        private readonly JObject _account;
        private readonly Dictionary<string, JObject> _products;
        private readonly Dictionary<string, DateTime> _accessTokens = new Dictionary<string, DateTime>();
        private readonly Dictionary<string, string> _refreshTokens = new Dictionary<string, string>();
        private readonly Dictionary<string, string[]> _codes = new Dictionary<string, string[]>();
        private readonly Dictionary<string, Func<NameValueCollection, object>> _apis;
        private readonly List<JObject> _orders = new List<JObject>();
        private readonly List<JObject> _deals = new List<JObject>();
        private decimal _balance;
        private int _serial;

        /// <summary>
        /// 令牌有效秒数
        /// </summary>
        private const int ExpiresIn = 7200;

        public Server(int port)
        {
            _data = JObject.Parse(File.ReadAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "OpenApiServer.json"), Encoding.UTF8));
            _account = (JObject)_data["account"];
            _balance = (decimal)_account["current_balance"];
            _products = _data["products"].Cast<JObject>().ToDictionary(p => (string)p["code"]);
            _listener.Prefixes.Add("http://127.0.0.1:" + port + "/");
            _apis = new Dictionary<string, Func<NameValueCollection, object>>(StringComparer.OrdinalIgnoreCase)
            {
                { "/stockpositionQry", StockPositionQry },
                { "/almostbuyQry", AlmostBuyQry },
                { "/entrustEnter", EntrustEnter },
                { "/entrustQry", p => Rows(_orders.Where(o => Match(o, p) && (p["actionIn"] != "1" || Withdrawable(o)))) },
                { "/withdrawEnter", WithdrawEnter },
                { "/businessQry", p => Rows(_deals.Where(d => Match(d, p))) },
                { "/entrusthisQry", p => Rows(_orders.Where(o => InDates(o, "entrust_date", p))) },
                { "/businesshisQry", p => Rows(_deals.Where(d => InDates(d, "init_date", p))) },
                { "/balancefastQry", p => Rows(new[] { Balance() }) },
                { "/api/Real", Real },
                { "/api/Wizard", p => Rows(_products.Values.Where(x => ((string)x["code"]).StartsWith(p["ProdCode"] ?? "") || ((string)x["spelling"]).StartsWith(p["ProdCode"] ?? "", StringComparison.OrdinalIgnoreCase)).Select(x => new JObject { ["prod_code"] = x["code"], ["prod_name"] = x["name"] })) },
                { "/v1/quant/news/company-news", p => News("资讯表", p) },
                { "/v1/quant/news/company-interim-announcement", p => News("公告表", p) },
                { "/v1/quant/news/research-report", p => News("研报表", p) },
            };
        }

        public void Start()
        {
            _listener.Start();
            new Thread(Loop) { IsBackground = true }.Start();
        }

        public void Stop()
        {
            _listener.Close();
        }

        private void Loop()
        {
            while (_listener.IsListening)
            {
                HttpListenerContext context;
                try
                {
                    context = _listener.GetContext();
                }
                catch (Exception)
                {
                    return;
                }
                Handle(context);
            }
        }

        private void Handle(HttpListenerContext context)
        {
            HttpListenerRequest req = context.Request;
            NameValueCollection p = new NameValueCollection(req.QueryString);
            using (StreamReader reader = new StreamReader(req.InputStream, Encoding.UTF8))
            {
                p.Add(HttpUtility.ParseQueryString(reader.ReadToEnd()));
            }
            string path = "/" + req.Url.AbsolutePath.Trim('/');
            object result;
            HttpStatusCode status = HttpStatusCode.OK;
            try
            {
                if (path.Equals("/Token", StringComparison.OrdinalIgnoreCase) || path.Equals("/logon", StringComparison.OrdinalIgnoreCase))
                {
                    result = Token(req, p, path.Equals("/logon", StringComparison.OrdinalIgnoreCase));
                }
                else if (path.Equals("/OAuth/Authorize", StringComparison.OrdinalIgnoreCase))
                {
                    context.Response.Redirect(Authorize(p));
                    context.Response.Close();
                    return;
                }
                else
                {
                    Func<NameValueCollection, object> api;
                    if (!_apis.TryGetValue(path, out api))
                    {
                        throw new ApiException(HttpStatusCode.NotFound, "404", "接口不存在: " + path);
                    }
                    string auth = req.Headers["Authorization"] ?? "";
                    DateTime expires;
                    if (!auth.StartsWith("Bearer ") || !_accessTokens.TryGetValue(auth.Substring(7), out expires) || expires < DateTime.Now)
                    {
                        throw new ApiException(HttpStatusCode.Unauthorized, "401", "invalid_token");
                    }
                    result = api(p);
                }
            }
            catch (ApiException e)
            {
                status = e.Status;
                result = new JObject { ["status_code"] = e.Code, ["status_msg"] = e.Message };
            }
            byte[] bytes = Encoding.UTF8.GetBytes(JToken.FromObject(result).ToString());
            context.Response.StatusCode = (int)status;
            context.Response.ContentType = "application/json; charset=utf-8";
            context.Response.OutputStream.Write(bytes, 0, bytes.Length);
            context.Response.Close();
        }

        #region 授权

        // 客户端认证：Basic 头或 client_id/client_secret 参数
        private string Client(HttpListenerRequest req, NameValueCollection p)
        {
            string id = p["client_id"], secret = p["client_secret"];
            string auth = req.Headers["Authorization"] ?? "";
            if (auth.StartsWith("Basic "))
            {
                string[] pair = Encoding.UTF8.GetString(Convert.FromBase64String(auth.Substring(6))).Split(new[] { ':' }, 2);
                id = pair[0];
                secret = pair.Length > 1 ? pair[1] : "";
            }
            if (id == null || (string)_data["clients"][id] != secret)
            {
                throw new ApiException(HttpStatusCode.Unauthorized, "401", "invalid_client");
            }
            return id;
        }

        private JObject Token(HttpListenerRequest req, NameValueCollection p, bool logon)
        {
            string client = Client(req, p);
            string refresh = Guid.NewGuid().ToString("N");
            string[] code;
            switch (p["grant_type"])
            {
                case "client_credentials":
                    break;
                case "password":
                    if (p["username"] != (string)_account["fund_account"] || p["password"] != (string)_account["password"])
                        throw new ApiException(HttpStatusCode.BadRequest, "invalid_grant", "账号或密码错误");
                    break;
                case "authorization_code":
                    if (p["code"] == null || !_codes.TryGetValue(p["code"], out code) || code[0] != client || code[1] != p["redirect_uri"])
                        throw new ApiException(HttpStatusCode.BadRequest, "invalid_grant", "授权码无效");
                    _codes.Remove(p["code"]);
                    break;
                case "refresh_token":
                    string owner;
                    if (p["refresh_token"] == null || !_refreshTokens.TryGetValue(p["refresh_token"], out owner) || owner != client)
                        throw new ApiException(HttpStatusCode.BadRequest, "invalid_grant", "刷新令牌无效");
                    refresh = p["refresh_token"];
                    break;
                default:
                    throw new ApiException(HttpStatusCode.BadRequest, "unsupported_grant_type", "不支持的授权类型: " + p["grant_type"]);
            }
            string access = Guid.NewGuid().ToString("N");
            _accessTokens[access] = DateTime.Now.AddSeconds(ExpiresIn);
            _refreshTokens[refresh] = client;
            JObject result = new JObject { ["access_token"] = access, ["refresh_token"] = refresh, ["token_type"] = "Bearer", ["expires_in"] = ExpiresIn, ["scope"] = p["scope"] };
            if (logon)
            {
                result["authId"] = client;
                result["fundAccount"] = _account["fund_account"];
                result["clientId"] = _account["fund_account"];
                result["clientName"] = _account["client_name"];
            }
            return result;
        }

        // 登录页替身：直接为应用签发授权码并重定向到回调地址
        private string Authorize(NameValueCollection p)
        {
            if (p["response_type"] != "code" || p["client_id"] == null || _data["clients"][p["client_id"]] == null || string.IsNullOrEmpty(p["redirect_uri"]))
            {
                throw new ApiException(HttpStatusCode.BadRequest, "invalid_request", "授权请求无效");
            }
            string code = Guid.NewGuid().ToString("N");
            _codes[code] = new[] { p["client_id"], p["redirect_uri"] };
            return p["redirect_uri"] + (p["redirect_uri"].Contains("?") ? "&" : "?") + "code=" + code + (p["state"] == null ? "" : "&state=" + p["state"]);
        }

        #endregion

        #region 交易

        private static JObject Rows(IEnumerable<JObject> rows)
        {
            return new JObject { ["rows"] = new JArray(rows) };
        }

        private static bool Match(JObject row, NameValueCollection p)
        {
            return string.IsNullOrEmpty(p["stockCode"]) || (string)row["stock_code"] == p["stockCode"];
        }

        private static bool InDates(JObject row, string field, NameValueCollection p)
        {
            int date = (int)row[field];
            return date >= int.Parse(p["startDate"] ?? "0") && date <= int.Parse(p["endDate"] ?? "99999999");
        }

        private static bool Withdrawable(JObject order)
        {
            return (string)order["entrust_status"] == "2";
        }

        private JObject Product(string code)
        {
            JObject product;
            if (code == null || !_products.TryGetValue(code, out product))
            {
                throw new ApiException(HttpStatusCode.BadRequest, "1001", "证券代码不存在: " + code);
            }
            return product;
        }

        private static decimal Dec(NameValueCollection p, string name)
        {
            decimal value;
            if (!decimal.TryParse(p[name], System.Globalization.NumberStyles.Number, System.Globalization.CultureInfo.InvariantCulture, out value))
            {
                throw new ApiException(HttpStatusCode.BadRequest, "1002", "参数无效: " + name);
            }
            return value;
        }

        private JObject Position(string code)
        {
            return (JObject)_account["positions"][code];
        }

        // 冻结资金：未成交买入委托占用的金额
        private decimal Frozen()
        {
            return _orders.Where(o => Withdrawable(o) && (string)o["entrust_bs"] == "1").Sum(o => (decimal)o["entrust_price"] * (decimal)o["entrust_amount"]);
        }

        private decimal EnableAmount(string code)
        {
            JObject pos = Position(code);
            decimal held = pos == null ? 0 : (decimal)pos["amount"];
            return held - _orders.Where(o => Withdrawable(o) && (string)o["entrust_bs"] == "2" && (string)o["stock_code"] == code).Sum(o => (decimal)o["entrust_amount"]);
        }

        private object StockPositionQry(NameValueCollection p)
        {
            return Rows(((JObject)_account["positions"]).Properties().Where(x => string.IsNullOrEmpty(p["stockCode"]) || x.Name == p["stockCode"]).Select(x =>
            {
                JObject product = Product(x.Name);
                decimal amount = (decimal)x.Value["amount"], cost = (decimal)x.Value["cost_price"], last = (decimal)product["last"];
                return new JObject
                {
                    ["exchange_type"] = product["exchange_type"], ["stock_account"] = _account["stock_account"][(string)product["exchange_type"]],
                    ["stock_code"] = x.Name, ["stock_name"] = product["name"], ["current_amount"] = (int)amount, ["enable_amount"] = (int)EnableAmount(x.Name),
                    ["last_price"] = last, ["cost_price"] = cost, ["income_balance"] = (last - cost) * amount, ["market_value"] = last * amount,
                    ["position_str"] = x.Name, ["money_type"] = "0",
                };
            }));
        }

        private object AlmostBuyQry(NameValueCollection p)
        {
            Product(p["stockCode"]);
            decimal price = Dec(p, "entrustPrice");
            if (price <= 0)
            {
                throw new ApiException(HttpStatusCode.BadRequest, "1002", "委托价格无效");
            }
            decimal shares = Math.Floor((_balance - Frozen()) / price / 100) * 100;
            return Rows(new[] { new JObject { ["stock_code"] = p["stockCode"], ["max_allow_shares"] = (long)shares } });
        }

        private object EntrustEnter(NameValueCollection p)
        {
            JObject product = Product(p["stockCode"]);
            decimal price = Dec(p, "entrustPrice"), amount = Dec(p, "entrustAmount");
            string bs = p["entrustBs"] == "B" || p["entrustBs"] == "1" ? "1" : p["entrustBs"] == "S" || p["entrustBs"] == "2" ? "2" : null;
            decimal preclose = (decimal)product["preclose"];
            if (bs == null || amount <= 0)
            {
                throw new ApiException(HttpStatusCode.BadRequest, "1002", "委托方向或数量无效");
            }
            if (price < Math.Round(preclose * 0.9m, 2) || price > Math.Round(preclose * 1.1m, 2))
            {
                throw new ApiException(HttpStatusCode.BadRequest, "1003", "委托价格超出涨跌停范围");
            }
            if (bs == "1" && price * amount > _balance - Frozen())
            {
                throw new ApiException(HttpStatusCode.BadRequest, "1004", "可用资金不足");
            }
            if (bs == "2" && amount > EnableAmount(p["stockCode"]))
            {
                throw new ApiException(HttpStatusCode.BadRequest, "1005", "可用股份不足");
            }
            DateTime now = DateTime.Now;
            int no = ++_serial;
            JObject order = new JObject
            {
                ["entrust_no"] = no, ["exchange_type"] = product["exchange_type"], ["stock_account"] = _account["stock_account"][(string)product["exchange_type"]],
                ["stock_code"] = product["code"], ["stock_name"] = product["name"], ["entrust_bs"] = bs, ["entrust_price"] = price,
                ["entrust_amount"] = (int)amount, ["business_amount"] = 0, ["report_no"] = no, ["entrust_date"] = int.Parse(now.ToString("yyyyMMdd")),
                ["entrust_time"] = int.Parse(now.ToString("HHmmss")), ["report_time"] = int.Parse(now.ToString("HHmmss")), ["entrust_type"] = "0",
                ["entrust_status"] = "2", ["entrust_prop"] = p["entrustProp"], ["withdraw_flag"] = "0", ["position_str"] = no.ToString("D10"),
            };
            _orders.Add(order);
            decimal last = (decimal)product["last"];
            if (bs == "1" ? price >= last : price <= last)
            {
                Fill(order, product, last);
            }
            return Rows(new[] { new JObject { ["entrust_no"] = no } });
        }

        // 可成交的委托按最新价全部成交：记成交、改资金持仓与行情成交量
        private void Fill(JObject order, JObject product, decimal price)
        {
            decimal amount = (decimal)order["entrust_amount"], sign = (string)order["entrust_bs"] == "1" ? 1 : -1;
            string code = (string)product["code"];
            order["entrust_status"] = "8";
            order["business_amount"] = (int)amount;
            _balance -= sign * price * amount;
            JObject pos = Position(code) ?? new JObject { ["amount"] = 0m, ["cost_price"] = 0m };
            decimal held = (decimal)pos["amount"] + sign * amount;
            if (sign > 0)
            {
                pos["cost_price"] = Math.Round(((decimal)pos["cost_price"] * (held - amount) + price * amount) / held, 3);
            }
            pos["amount"] = (int)held;
            _account["positions"][code] = pos;
            product["volume"] = (long)product["volume"] + (long)amount;
            product["balance"] = (decimal)product["balance"] + price * amount;
            product["current_amount"] = (long)amount;
            product[sign > 0 ? "volume_out" : "volume_in"] = (long)product[sign > 0 ? "volume_out" : "volume_in"] + (long)amount;
            int serial = ++_serial;
            _deals.Add(new JObject
            {
                ["init_date"] = order["entrust_date"], ["serial_no"] = serial, ["business_no"] = serial, ["exchange_type"] = order["exchange_type"],
                ["stock_account"] = order["stock_account"], ["stock_code"] = code, ["stock_name"] = product["name"], ["entrust_bs"] = order["entrust_bs"],
                ["business_price"] = price, ["business_amount"] = (int)amount, ["occur_amount"] = (int)amount, ["business_balance"] = price * amount,
                ["business_time"] = order["entrust_time"], ["entrust_no"] = order["entrust_no"], ["real_type"] = "0", ["real_status"] = "0",
                ["position_str"] = serial.ToString("D10"),
            });
        }

        private object WithdrawEnter(NameValueCollection p)
        {
            JObject order = _orders.FirstOrDefault(o => (string)o["entrust_no"] == p["entrustNo"]);
            if (order == null)
            {
                throw new ApiException(HttpStatusCode.BadRequest, "1006", "委托不存在: " + p["entrustNo"]);
            }
            if (!Withdrawable(order))
            {
                throw new ApiException(HttpStatusCode.BadRequest, "1007", "该委托不可撤单");
            }
            order["entrust_status"] = "6";
            order["withdraw_flag"] = "1";
            return Rows(new[] { new JObject { ["entrust_no"] = order["entrust_no"] } });
        }

        private JObject Balance()
        {
            decimal frozen = Frozen();
            decimal market = ((JObject)_account["positions"]).Properties().Sum(x => (decimal)x.Value["amount"] * (decimal)Product(x.Name)["last"]);
            return new JObject
            {
                ["money_type"] = "0", ["current_balance"] = _balance, ["enable_balance"] = _balance - frozen, ["frozen_balance"] = frozen,
                ["unfrozen_balance"] = 0m, ["fetch_balance"] = _balance - frozen, ["market_value"] = market, ["asset_balance"] = _balance + market,
                ["fund_balance"] = 0m,
            };
        }

        #endregion

        #region 行情与资讯

        // 实时行情：rows.field_name.news_lst 为字段名表，rows.field_name.<代码> 为对应的值
        private object Real(NameValueCollection p)
        {
            string[] names =
            {
                "data_timestamp", "shares_per_hand", "prod_name", "bid_grp", "offer_grp", "open_px", "high_px", "low_px", "last_px", "preclose_px",
                "business_balance", "business_amount", "52w_low_px", "52w_high_px", "px_change", "px_change_rate", "amount", "entrust_diff",
                "prev_amount", "settlement", "prev_settlement", "market_value", "dyn_pb_rate", "pe_rate", "entrust_rate", "turnover_ratio",
                "vol_ratio", "amplitude", "current_amount", "money_type", "trade_status", "chi_spelling_grp", "hq_type_code", "ipo_price",
                "issue_date", "up_px", "down_px", "business_amount_in", "business_amount_out", "eps", "bps",
            };
            JObject fields = new JObject { ["news_lst"] = new JArray(names) };
            foreach (string code in (p["EnProdCode"] ?? "").Split(','))
            {
                JObject x = Product(code);
                decimal last = (decimal)x["last"], pre = (decimal)x["preclose"], high = (decimal)x["high"], low = (decimal)x["low"];
                long volume = (long)x["volume"], outVolume = (long)x["volume_out"], inVolume = (long)x["volume_in"];
                // 五档：买盘自最新价向下、卖盘自最新价向上各五个价位，挂量按档递增
                decimal[] bidAmounts = { 100, 200, 300, 400, 500 }, offerAmounts = { 200, 300, 400, 500, 600 };
                string bid = string.Join(",", bidAmounts.Select((a, i) => (last - 0.01m * i).ToString("F2") + "," + a + ",0"));
                string offer = string.Join(",", offerAmounts.Select((a, i) => (last + 0.01m * (i + 1)).ToString("F2") + "," + a + ",0"));
                decimal diff = bidAmounts.Sum() - offerAmounts.Sum();
                fields[code] = new JArray(
                    DateTime.Now.ToString("yyyyMMddHHmmssfff"), 100, x["name"], bid, offer, x["open"], high, low, last, pre,
                    x["balance"], volume, x["w52_low"], x["w52_high"], last - pre, Math.Round((last - pre) / pre * 100, 2), 0, diff,
                    x["prev_volume"], 0, 0, last * (decimal)x["total_shares"], Math.Round(last / (decimal)x["bps"], 2), Math.Round(last / (decimal)x["eps"], 2),
                    Math.Round(diff / (bidAmounts.Sum() + offerAmounts.Sum()) * 100, 2), Math.Round(volume / (decimal)x["total_shares"] * 100, 4),
                    Math.Round(volume / (decimal)x["avg_volume"], 2), Math.Round((high - low) / pre * 100, 2), x["current_amount"], "CNY", "TRADE",
                    x["spelling"], x["hq_type_code"], x["ipo_price"], x["issue_date"], Math.Round(pre * 1.1m, 2), Math.Round(pre * 0.9m, 2),
                    inVolume, outVolume, x["eps"], x["bps"]);
            }
            return new JObject { ["rows"] = new JObject { ["field_name"] = fields } };
        }

        // 资讯：rows[0].<表名>[0].<代码> 为按页取出的条目
        private object News(string table, NameValueCollection p)
        {
            string code = p["prodCode"];
            Product(code);
            int pageNo = Math.Max(1, int.Parse(p["pageNo"] ?? "1")), pageCount = int.Parse(p["pageCount"] ?? "20");
            IEnumerable<JObject> items = _data["news"].Cast<JObject>().Where(n => (string)n["table"] == table && (string)n["stock_code"] == code)
                .OrderByDescending(n => (string)n["date"]).Skip((pageNo - 1) * pageCount).Take(pageCount);
            JObject byCode = new JObject { [code] = new JArray(items) };
            return new JObject { ["rows"] = new JArray(new JObject { [table] = new JArray(byCode) }) };
        }

        #endregion
    }
}
