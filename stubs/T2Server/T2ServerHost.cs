// 替身：T2 交易后台（进程内）。状态从 T2ServerData.xml 读入（用户、交易账号、商品、资金、持仓、他方挂单），
// 运行中的委托与成交只存在内存。按功能号和请求字段作答，列名即客户端读取的列名；不支持的功能号返回错误行。
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using System.Xml;

namespace T2Server
{
    public class T2ServerHost
    {
        #region 进程内的服务端（按地址）
        private static readonly Dictionary<string, T2ServerHost> hosts = new Dictionary<string, T2ServerHost>();

        /// <summary>
        /// 本机地址（127.0.0.1 / localhost）上的后台；其他地址没有后台，返回 null
        /// </summary>
        public static T2ServerHost At(string address)
        {
            if (string.IsNullOrEmpty(address))
            {
                return null;
            }
            string host = address.Split(':')[0].Trim();
            if (host != "127.0.0.1" && host != "localhost")
            {
                return null;
            }
            lock (hosts)
            {
                T2ServerHost server;
                if (!hosts.TryGetValue(address, out server))
                {
                    server = new T2ServerHost(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "T2ServerData.xml"));
                    hosts.Add(address, server);
                }
                return server;
            }
        }
        #endregion

        /// <summary>
        /// 推送：主题与一行消息
        /// </summary>
        public event Action<string, DataTable> Published;

        public const string MatchTopic = "exchange.uft.report.fs.match";

        /// <summary>
        /// 商品
        /// </summary>
        private class Goods
        {
            public string Code;
            public string Name;
            public string Market;
            public decimal Tick;
            public decimal Up;
            public decimal Down;
            public int MinQty;
            public int StepQty;
            public bool Stop;
        }

        /// <summary>
        /// 持仓
        /// </summary>
        private class Hold
        {
            public string User;
            public string Account;
            public string Code;
            public long Current;
            public long Frozen;
            public decimal Cost;
        }

        /// <summary>
        /// 委托（Listed 为他方挂单）
        /// </summary>
        private class Order
        {
            public string No;
            public string User;
            public string Account;
            public string Code;
            public string Bs;
            public string Way;
            public string Status;
            public string Time;
            public decimal Price;
            public long Amount;
            public long Dealt;
            public long Cancelled;
            public bool Listed;

            /// <summary>
            /// 未成交、未撤销的数量
            /// </summary>
            public long Rest
            {
                get
                {
                    return Amount - Dealt - Cancelled;
                }
            }
        }

        /// <summary>
        /// 成交
        /// </summary>
        private class Deal
        {
            public string No;
            public string EntrustNo;
            public string User;
            public string Account;
            public string Code;
            public string Bs;
            public string Time;
            public decimal Price;
            public long Amount;
        }

        private readonly object sync = new object();
        private readonly string date;
        private readonly List<Dictionary<string, string>> users = new List<Dictionary<string, string>>();
        private readonly List<Dictionary<string, string>> accounts = new List<Dictionary<string, string>>();
        private readonly List<string[]> tradeTimes = new List<string[]>();
        private readonly Dictionary<string, Goods> goods = new Dictionary<string, Goods>();
        private readonly Dictionary<string, decimal[]> funds = new Dictionary<string, decimal[]>(); // 当前余额、冻结
        private readonly List<Hold> holds = new List<Hold>();
        private readonly List<Order> orders = new List<Order>();
        private readonly List<Deal> deals = new List<Deal>();
        private readonly Dictionary<string, string> sessions = new Dictionary<string, string>(); // user_id → token
        private int orderSeq = 0;
        private int dealSeq = 0;

        /// <summary>
        /// 请求字段的编号与字段名对照（客户端两种写法都用）
        /// </summary>
        private static readonly Dictionary<string, string> fieldNames = new Dictionary<string, string>
        {
            { "0000", "user_id" },
            { "0003", "request_num" },
            { "0145", "position_str" },
            { "0146", "goods_mode" },
            { "0022", "query_type" },
            { "0021", "entrust_bs" },
            { "0010", "entrust_status" },
            { "30600008", "goods_code" },
            { "30600021", "query_type" }
        };

        public T2ServerHost(string dataFile)
        {
            XmlDocument doc = new XmlDocument();
            doc.Load(dataFile);
            XmlElement root = doc.DocumentElement;
            date = root.GetAttribute("date");
            foreach (XmlElement e in root.ChildNodes.OfType<XmlElement>())
            {
                switch (e.Name)
                {
                    case "TradeTime":
                        tradeTimes.Add(new string[] { e.GetAttribute("begin"), e.GetAttribute("end") });
                        break;
                    case "User":
                        users.Add(Attrs(e));
                        break;
                    case "TradeAccount":
                        accounts.Add(Attrs(e));
                        break;
                    case "Goods":
                        Goods g = new Goods();
                        g.Code = e.GetAttribute("code");
                        g.Name = e.GetAttribute("name");
                        g.Market = e.GetAttribute("market");
                        g.Tick = Dec(e.GetAttribute("tick"));
                        g.Up = Dec(e.GetAttribute("limit_up"));
                        g.Down = Dec(e.GetAttribute("limit_down"));
                        g.MinQty = int.Parse(e.GetAttribute("min_qty"));
                        g.StepQty = int.Parse(e.GetAttribute("step_qty"));
                        g.Stop = e.GetAttribute("stop") == "1";
                        goods[g.Code] = g;
                        break;
                    case "Funds":
                        funds[e.GetAttribute("user_id")] = new decimal[] { Dec(e.GetAttribute("balance")), 0m };
                        break;
                    case "Hold":
                        Hold h = new Hold();
                        h.User = e.GetAttribute("user_id");
                        h.Account = e.GetAttribute("stock_account");
                        h.Code = e.GetAttribute("code");
                        h.Current = long.Parse(e.GetAttribute("amount"));
                        h.Cost = Dec(e.GetAttribute("cost"));
                        holds.Add(h);
                        break;
                    case "Listed":
                        orderSeq++;
                        Order o = new Order();
                        o.No = "L" + orderSeq;
                        o.User = e.GetAttribute("user_id");
                        o.Account = e.GetAttribute("stock_account");
                        o.Code = e.GetAttribute("code");
                        o.Bs = e.GetAttribute("bs");
                        o.Price = Dec(e.GetAttribute("price"));
                        o.Amount = long.Parse(e.GetAttribute("amount"));
                        o.Status = "2";
                        o.Listed = true;
                        o.Time = "090000";
                        orders.Add(o);
                        break;
                }
            }
        }

        /// <summary>
        /// 商品的行情档位：该方向未成交完的他方挂单按价格合并，最优在前，每档为价格与剩余数量
        /// </summary>
        public List<KeyValuePair<decimal, long>> Levels(string code, string bs)
        {
            lock (sync)
            {
                return OpenListings(code).Where(o => o.Bs == bs)
                    .GroupBy(o => o.Price)
                    .Select(g => new KeyValuePair<decimal, long>(g.Key, g.Sum(o => o.Rest)))
                    .ToList();
            }
        }

        /// <summary>
        /// 商品的价格步长；不是本后台的商品返回 0
        /// </summary>
        public decimal PriceStep(string code)
        {
            Goods g;
            if (!goods.TryGetValue(code, out g))
            {
                return 0;
            }
            return g.Tick;
        }

        /// <summary>
        /// 处理一次请求：功能号与请求字段（同名字段以后出现的为准）
        /// </summary>
        public DataTable Call(int functionId, IList<string> keys, IList<object> values)
        {
            Dictionary<string, string> p = new Dictionary<string, string>();
            for (int i = 0; i < keys.Count && i < values.Count; i++)
            {
                string name;
                if (!fieldNames.TryGetValue(keys[i], out name))
                {
                    name = keys[i];
                }
                p[name] = Convert.ToString(values[i], CultureInfo.InvariantCulture);
            }
            lock (sync)
            {
                switch (functionId)
                {
                    case 91010403:
                        return Row("result", Transform(Get(p, "password")));
                    case 331000:
                        return Login(p);
                    case 331001:
                        sessions.Remove(Get(p, "user_id"));
                        return Row("result", "0");
                    case 331002:
                        string token;
                        if (sessions.TryGetValue(Get(p, "user_id"), out token) && token == Get(p, "token"))
                        {
                            return Row("result", "0");
                        }
                        return Row("result", "1");
                    case 314347:
                        return BillInfo(p);
                    case 91030020:
                        return TradeTimeList();
                    case 84006080:
                        return GoodsAccount(p);
                    case 332017:
                        return GoodsInfo(p);
                    case 332019:
                        return MaxEntrust(p, 100);
                    case 332023:
                        return MaxEntrust(p, 1);
                    case 333003:
                        return SubmitEntrust(p, false);
                    case 333012:
                        return Delist(p, "2");
                    case 333013:
                        return Delist(p, "1");
                    case 332021:
                        return Page(OpenListings(Get(p, "goods_code")).Select(ListedRow), p);
                    case 332008:
                        return Page(orders.Where(o => !o.Listed && o.User == Get(p, "user_id")
                            && (Get(p, "entrust_bs") == "" || o.Bs == Get(p, "entrust_bs"))
                            && (Get(p, "entrust_status") == "" || o.Status == Get(p, "entrust_status")))
                            .Select(OrderRow), p);
                    case 332009:
                        return Page(deals.Where(d => d.User == Get(p, "user_id")).Select(DealRow), p);
                    case 332002:
                        return Page(holds.Where(h => h.User == Get(p, "user_id")).Select(HoldRow), p);
                    case 332003:
                        return Funds(Get(p, "user_id"));
                }
            }
            return Error("功能号[" + functionId + "]未开通");
        }

        #region 登录
        private Dictionary<string, string> UserBy(string key, string value)
        {
            return users.FirstOrDefault(u => u[key] == value);
        }

        private DataTable Login(Dictionary<string, string> p)
        {
            Dictionary<string, string> u = UserBy("account", Get(p, "account"));
            if (u == null || Transform(Convert.ToBase64String(Encoding.UTF8.GetBytes(u["password"]))) != Get(p, "password"))
            {
                return Error("账号或密码错误");
            }
            string token = Guid.NewGuid().ToString("N");
            sessions[u["user_id"]] = token;
            string secretPwd = Transform(Convert.ToBase64String(Encoding.UTF8.GetBytes(u["password"])));
            string[] cols =
            {
                "error_no", "error_info", "user_id", "root_user_id", "secret_pwd", "session", "token",
                "middle_man", "account", "user_full_name", "before_url", "is_need_check_code", "is_first_login", "init_date"
            };
            object[] row =
            {
                "0", "", u["user_id"], u["root_user_id"], secretPwd, token, token,
                u["middle_man"], u["account"], u["user_full_name"], "", "0", "0", date
            };
            return Table(cols, row);
        }

        private DataTable BillInfo(Dictionary<string, string> p)
        {
            Dictionary<string, string> u = UserBy("user_id", Get(p, "user_id"));
            if (u == null)
            {
                return Error("用户不存在");
            }
            string[] cols =
            {
                "exchange_id", "user_id", "user_name", "full_name", "short_name", "account", "tax_register",
                "address", "phone", "bank_name", "bank_account", "contact", "contact_telphone", "contact_mobile"
            };
            return Table(cols, cols.Select(c => (object)(c == "full_name" ? u["user_full_name"] : u[c])).ToArray());
        }

        /// <summary>
        /// 密码变换（代替 SM4）：Base64 明文的字节与 0x5A 异或后写成十六进制，可还原
        /// </summary>
        private static string Transform(string base64)
        {
            return string.Concat(Encoding.UTF8.GetBytes(base64).Select(b => (b ^ 0x5A).ToString("x2")));
        }
        #endregion

        #region 商品、账号、资金
        private DataTable TradeTimeList()
        {
            DataTable t = Table(new string[] { "begin_hour", "begin_minute", "end_hour", "end_minute" });
            foreach (string[] s in tradeTimes)
            {
                string[] begin = s[0].Split(':');
                string[] end = s[1].Split(':');
                t.Rows.Add(begin[0], begin[1], end[0], end[1]);
            }
            return t;
        }

        private IEnumerable<Dictionary<string, string>> AccountsOf(string user, string market)
        {
            return accounts.Where(a => a["user_id"] == user && (market == null || a["market_no"] == market));
        }

        private DataTable GoodsAccount(Dictionary<string, string> p)
        {
            Goods g;
            string market = null;
            if (goods.TryGetValue(Get(p, "goods_code"), out g))
            {
                market = g.Market;
            }
            DataTable t = Table(new string[]
            {
                "user_id", "fund_account", "stock_account", "stock_prop", "market_no", "seat_no", "exchange_type",
                "FUND_ACCOUNT_ID", "FUND_ACCOUNT_TYPE", "FUND_ACCOUNT", "FUND_ACCOUNT_PROP", "STKEX_CODE", "BANK_ACCOUNT", "INVESTOR_TYPE"
            });
            foreach (Dictionary<string, string> a in AccountsOf(Get(p, "user_id"), market))
            {
                t.Rows.Add(a["user_id"], a["fund_account"], a["stock_account"], a["stock_prop"], a["market_no"], a["seat_no"], a["exchange_type"],
                    a["user_id"], a["FUND_ACCOUNT_TYPE"], a["stock_account"], a["stock_prop"], a["market_no"], a["BANK_ACCOUNT"], a["INVESTOR_TYPE"]);
            }
            return t;
        }

        /// <summary>
        /// 商品信息：价格步长以千分之一元、涨跌停价以分表示（客户端再除以 1000、100）；没有该商品时无行
        /// </summary>
        private DataTable GoodsInfo(Dictionary<string, string> p)
        {
            DataTable t = Table(new string[]
            {
                "stock_code", "stock_name", "market_no", "order_step", "limit_up_price", "limit_down_price", "step_quantity", "quantity_minimum", "stop_flag", "bind_flag",
                "PROD_CODE", "PROD_NAME", "STKEX_CODE", "PRICE_TICK", "LIMIT_PRICE_UP", "LIMIT_PRICE_DOWN", "MIN_QTY", "ENTRUST_MIN_QTY"
            });
            Goods g;
            if (goods.TryGetValue(Get(p, "goods_code"), out g))
            {
                string bind = AccountsOf(Get(p, "user_id"), g.Market).Any() ? "1" : "0";
                string stop = g.Stop ? "1" : "0";
                t.Rows.Add(g.Code, g.Name, g.Market, g.Tick * 1000, g.Up * 100, g.Down * 100, g.StepQty, g.MinQty, stop, bind,
                    g.Code, g.Name, g.Market, g.Tick * 1000, g.Up * 100, g.Down * 100, g.StepQty, g.MinQty);
            }
            return t;
        }

        private decimal[] FundsOf(string user)
        {
            decimal[] f;
            if (!funds.TryGetValue(user, out f))
            {
                f = new decimal[] { 0m, 0m };
                funds[user] = f;
            }
            return f;
        }

        private DataTable Funds(string user)
        {
            decimal[] f = FundsOf(user);
            return Table(new string[] { "user_id", "current_balance", "enable_balance", "frozen_balance" },
                new object[] { user, f[0], f[0] - f[1], f[1] });
        }

        private Hold FindHold(string user, string account, string code)
        {
            return holds.FirstOrDefault(x => x.User == user && x.Account == account && x.Code == code);
        }

        private Hold HoldOf(string user, string account, string code)
        {
            Hold h = FindHold(user, account, code);
            if (h == null)
            {
                h = new Hold();
                h.User = user;
                h.Account = account;
                h.Code = code;
                holds.Add(h);
            }
            return h;
        }

        /// <summary>
        /// 最大可委托量（QueryInfo 的委托价格以分、GetMaxEntrust 的以元传入）：买按可用资金、卖按可用持仓，取数量步长的整数倍
        /// </summary>
        private DataTable MaxEntrust(Dictionary<string, string> p, int priceUnit)
        {
            Goods g;
            if (!goods.TryGetValue(Get(p, "goods_code"), out g))
            {
                return Error("商品[" + Get(p, "goods_code") + "]不存在");
            }
            decimal price = Dec(Get(p, "entrust_price")) / priceUnit;
            decimal[] f = FundsOf(Get(p, "user_id"));
            decimal enable = f[0] - f[1];
            long buy = 0;
            if (price > 0)
            {
                buy = (long)(enable / price) / g.StepQty * g.StepQty;
            }
            Hold h = FindHold(Get(p, "user_id"), Get(p, "trade_account"), g.Code);
            long sell = 0;
            if (h != null)
            {
                sell = (h.Current - h.Frozen) / g.StepQty * g.StepQty;
            }
            return Table(new string[] { "max_quantity", "MAX_ENTRUST_QTY", "max_qty", "exchange_qty", "enable_buy_h", "enable_sell_h", "min_limit_amount", "enable_balance" },
                new object[] { buy, buy, buy, sell, buy, sell, g.MinQty, enable * 100 });
        }
        #endregion

        #region 委托、摘牌、成交
        /// <summary>
        /// 委托：价格以分传入；1 买冻结资金，2 卖冻结持仓；与他方挂单价格相交即成交（onlyAtPrice 时只与该价格一档）
        /// </summary>
        private DataTable SubmitEntrust(Dictionary<string, string> p, bool onlyAtPrice)
        {
            string user = Get(p, "user_id");
            string account = Get(p, "trade_account");
            string bs = Get(p, "entrust_bs");
            Goods g;
            if (!goods.TryGetValue(Get(p, "goods_code"), out g))
            {
                return Error("商品[" + Get(p, "goods_code") + "]不存在");
            }
            if (g.Stop)
            {
                return Error("商品[" + g.Code + "]已停牌");
            }
            if (!AccountsOf(user, g.Market).Any(a => a["stock_account"] == account))
            {
                return Error("交易账号[" + account + "]不可交易该商品");
            }
            decimal price = Dec(Get(p, "entrust_price")) / 100;
            long amount = (long)Dec(Get(p, "entrust_amount"));
            if (price < g.Down || price > g.Up)
            {
                return Error("委托价格超出涨跌停范围");
            }
            if (price % g.Tick != 0)
            {
                return Error("委托价格不是价格步长的整数倍");
            }
            if (amount < g.MinQty || amount % g.StepQty != 0)
            {
                return Error("委托数量不符合最小数量或数量步长");
            }
            if (bs == "1")
            {
                decimal[] f = FundsOf(user);
                if (f[0] - f[1] < price * amount)
                {
                    return Error("可用资金不足");
                }
                f[1] += price * amount;
            }
            else if (bs == "2")
            {
                Hold h = FindHold(user, account, g.Code);
                if (h == null || h.Current - h.Frozen < amount)
                {
                    return Error("可用持仓不足");
                }
                h.Frozen += amount;
            }
            else
            {
                return Error("买卖方向[" + bs + "]错误");
            }
            orderSeq++;
            Order o = new Order();
            o.No = orderSeq.ToString();
            o.User = user;
            o.Account = account;
            o.Code = g.Code;
            o.Bs = bs;
            o.Price = price;
            o.Amount = amount;
            o.Way = Get(p, "entrust_way");
            o.Status = "2";
            o.Time = DateTime.Now.ToString("HHmmss");
            orders.Add(o);
            Match(o, onlyAtPrice);
            return Table(new string[] { "00400", "0000", "entrust_no" }, new object[] { "01", o.No, o.No });
        }

        /// <summary>
        /// 与他方挂单成交，价优者先；onlyAtPrice 时只与委托价格这一档成交（摘牌）
        /// </summary>
        private void Match(Order o, bool onlyAtPrice)
        {
            List<Order> listed = OpenListings(o.Code).Where(x => x.Bs != o.Bs
                    && (o.Bs == "1" ? x.Price <= o.Price : x.Price >= o.Price)
                    && (!onlyAtPrice || x.Price == o.Price))
                .ToList();
            foreach (Order l in listed)
            {
                long qty = Math.Min(o.Rest, l.Rest);
                if (qty <= 0)
                {
                    break;
                }
                l.Dealt += qty;
                o.Dealt += qty;
                decimal[] f = FundsOf(o.User);
                Hold h = HoldOf(o.User, o.Account, o.Code);
                if (o.Bs == "1")
                {
                    f[1] -= o.Price * qty;
                    f[0] -= l.Price * qty;
                    h.Cost = (h.Cost * h.Current + l.Price * qty) / (h.Current + qty);
                    h.Current += qty;
                }
                else
                {
                    h.Frozen -= qty;
                    h.Current -= qty;
                    f[0] += l.Price * qty;
                }
                if (o.Rest == 0)
                {
                    o.Status = "8";
                }
                else
                {
                    o.Status = "7";
                }
                dealSeq++;
                Deal d = new Deal();
                d.No = dealSeq.ToString();
                d.EntrustNo = o.No;
                d.User = o.User;
                d.Account = o.Account;
                d.Code = o.Code;
                d.Bs = o.Bs;
                d.Price = l.Price;
                d.Amount = qty;
                d.Time = DateTime.Now.ToString("HHmmss");
                deals.Add(d);
                Action<string, DataTable> published = Published;
                if (published != null)
                {
                    DataTable msg = DealRow(d);
                    msg.Columns.Add("customerID");
                    msg.Rows[0]["customerID"] = d.User;
                    published(MatchTopic, msg);
                }
            }
        }

        /// <summary>
        /// 摘牌（2 摘买方挂牌卖出、1 摘卖方挂牌买入）：须有该价格的他方挂单，只与这一档成交，未成交部分撤销，不留在委托簿上
        /// </summary>
        private DataTable Delist(Dictionary<string, string> p, string bs)
        {
            p["entrust_bs"] = bs;
            decimal price = Dec(Get(p, "entrust_price")) / 100;
            if (!OpenListings(Get(p, "goods_code")).Any(x => x.Bs != bs && x.Price == price))
            {
                return Error("没有该价格的挂牌委托");
            }
            DataTable t = SubmitEntrust(p, true);
            Order o = orders.Last();
            if (t.Columns.Contains("entrust_no") && o.Rest > 0)
            {
                CancelRest(o);
            }
            return t;
        }

        /// <summary>
        /// 撤销委托的未成交部分，释放其冻结的资金或持仓
        /// </summary>
        private void CancelRest(Order o)
        {
            long rest = o.Rest;
            if (o.Bs == "1")
            {
                FundsOf(o.User)[1] -= o.Price * rest;
            }
            else
            {
                HoldOf(o.User, o.Account, o.Code).Frozen -= rest;
            }
            o.Cancelled += rest;
            if (o.Dealt > 0)
            {
                o.Status = "5";
            }
            else
            {
                o.Status = "6";
            }
        }

        /// <summary>
        /// 商品未成交完的他方挂单：先买后卖，各方价优者在前（买方价高、卖方价低）
        /// </summary>
        private IEnumerable<Order> OpenListings(string code)
        {
            return orders.Where(o => o.Listed && o.Code == code && o.Rest > 0)
                .OrderBy(o => o.Bs)
                .ThenBy(o => o.Bs == "2" ? o.Price : -o.Price);
        }

        /// <summary>
        /// 他方挂单：剩余数量为可摘数量，价格以分表示
        /// </summary>
        private DataTable ListedRow(Order o)
        {
            Goods g = goods[o.Code];
            return Table(new string[] { "entrust_no", "goods_code", "goods_name", "entrust_bs", "entrust_price", "entrust_amount", "market_no" },
                new object[] { o.No, o.Code, g.Name, o.Bs, o.Price * 100, o.Rest, g.Market });
        }

        private DataTable OrderRow(Order o)
        {
            Goods g = goods[o.Code];
            decimal dealPrice = deals.Where(d => d.EntrustNo == o.No).Select(d => d.Price * d.Amount).Sum();
            decimal businessPrice = 0m;
            if (o.Dealt > 0)
            {
                businessPrice = dealPrice / o.Dealt;
            }
            string[] cols =
            {
                "entrust_no", "entrust_date", "entrust_time", "goods_code", "goods_name", "entrust_bs", "entrust_price", "entrust_amount",
                "business_price", "business_amount", "cancel_amount", "entrust_status", "trade_account", "entrust_way", "market_no"
            };
            object[] row =
            {
                o.No, date, o.Time, o.Code, g.Name, o.Bs, o.Price, o.Amount,
                businessPrice, o.Dealt, o.Cancelled, o.Status, o.Account, o.Way, g.Market
            };
            return Table(cols, row);
        }

        private DataTable DealRow(Deal d)
        {
            Goods g = goods[d.Code];
            string[] cols =
            {
                "business_no", "entrust_no", "business_time", "goods_code", "goods_name", "entrust_bs",
                "business_price", "business_amount", "business_balance", "trade_account", "market_no"
            };
            object[] row =
            {
                d.No, d.EntrustNo, d.Time, d.Code, g.Name, d.Bs,
                d.Price, d.Amount, d.Price * d.Amount, d.Account, g.Market
            };
            return Table(cols, row);
        }

        private DataTable HoldRow(Hold h)
        {
            Goods g = goods[h.Code];
            return Table(new string[] { "goods_code", "goods_name", "trade_account", "market_no", "current_amount", "enable_amount", "frozen_amount", "cost_price" },
                new object[] { h.Code, g.Name, h.Account, g.Market, h.Current, h.Current - h.Frozen, h.Frozen, h.Cost });
        }

        /// <summary>
        /// 分页：从定位串（行序号）起取请求行数行
        /// </summary>
        private static DataTable Page(IEnumerable<DataTable> rows, Dictionary<string, string> p)
        {
            int start;
            int count;
            int.TryParse(Get(p, "position_str"), out start);
            if (!int.TryParse(Get(p, "request_num"), out count) || count <= 0)
            {
                count = int.MaxValue;
            }
            DataTable result = null;
            int index = 0;
            foreach (DataTable r in rows)
            {
                if (result == null)
                {
                    result = r.Clone();
                    result.Columns.Add("position_str");
                }
                if (index >= start && result.Rows.Count < count)
                {
                    result.Rows.Add(r.Rows[0].ItemArray.Concat(new object[] { index.ToString() }).ToArray());
                }
                index++;
            }
            if (result == null)
            {
                return new DataTable("result");
            }
            return result;
        }
        #endregion

        #region 工具
        private static Dictionary<string, string> Attrs(XmlElement e)
        {
            return e.Attributes.Cast<XmlAttribute>().ToDictionary(a => a.Name, a => a.Value);
        }

        private static decimal Dec(string s)
        {
            decimal d;
            if (decimal.TryParse(s, NumberStyles.Number, CultureInfo.InvariantCulture, out d))
            {
                return d;
            }
            return 0m;
        }

        private static string Get(Dictionary<string, string> p, string name)
        {
            string v;
            if (p.TryGetValue(name, out v) && v != null)
            {
                return v;
            }
            return "";
        }

        private static DataTable Table(string[] columns, params object[][] rows)
        {
            DataTable t = new DataTable("result");
            foreach (string c in columns)
            {
                t.Columns.Add(c);
            }
            foreach (object[] r in rows)
            {
                t.Rows.Add(r);
            }
            return t;
        }

        private static DataTable Row(string column, string value)
        {
            return Table(new string[] { column }, new object[] { value });
        }

        /// <summary>
        /// 错误行：两种客户端读法都给（error_no/error_info 与 00400/0042）
        /// </summary>
        private static DataTable Error(string info)
        {
            return Table(new string[] { "error_no", "error_info", "00400", "0042" }, new object[] { "-1", info, "00", info });
        }
        #endregion
    }
}
