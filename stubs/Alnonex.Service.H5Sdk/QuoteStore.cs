// 替身：行情服务器一侧的数据（H5Sdk/H5QuoteData.xml 读入的市场、品种快照、分笔、分时、日K线），并自行变动价格；
// 交易后台（stubs/T2Server）挂牌的商品，五档即该后台当前的他方挂单
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Xml.Linq;
using Alnonex.Framework.H5Common;
using T2Server;

namespace Alnonex.Service.H5Sdk
{
    /// <summary>
    /// 单个品种的行情
    /// </summary>
    internal class QuoteProd
    {
        public SpotData Spot;
        public string Py;
        public List<Transaction> Ticks = new List<Transaction>();
        public List<Trend> Trends = new List<Trend>();
        public List<Kentity> Days = new List<Kentity>();

        /// <summary>
        /// 挂牌该商品的交易后台，其他品种为 null
        /// </summary>
        public T2ServerHost Exchange;

        /// <summary>
        /// 订阅用的键：代码|市场编号
        /// </summary>
        public string Key
        {
            get { return Spot.ProdCode + "|" + Spot.MarketNo; }
        }

        /// <summary>
        /// 价格步长：挂牌商品取交易后台的步长，其他品种为 0.01
        /// </summary>
        public decimal PriceStep
        {
            get { return Exchange == null ? 0.01m : Exchange.PriceStep(Spot.ProdCode); }
        }

        /// <summary>
        /// 快照副本（分笔不带，由 GetTickByDirection 填）；挂牌商品先取交易后台当前的挂单为五档
        /// </summary>
        public SpotData Copy()
        {
            if (Exchange != null)
            {
                Spot.bidInfos = Book("1");
                Spot.offerInfos = Book("2");
                Derive();
            }
            SpotData s = (SpotData)Spot.Clone();
            s.bidInfos = Spot.bidInfos.Select(b => new BidOfferInfo { Price = b.Price, Amount = b.Amount }).ToList();
            s.offerInfos = Spot.offerInfos.Select(b => new BidOfferInfo { Price = b.Price, Amount = b.Amount }).ToList();
            s.TrendGroup = new List<Trend>();
            s.Transactions = null;
            return s;
        }

        /// <summary>
        /// 交易后台一方的挂单，最优的五档
        /// </summary>
        private List<BidOfferInfo> Book(string bs)
        {
            return Exchange.Levels(Spot.ProdCode, bs).Take(5).Select(l => new BidOfferInfo { Price = l.Key, Amount = l.Value }).ToList();
        }

        /// <summary>
        /// 由最新价、五档与分笔算出的字段
        /// </summary>
        public void Derive()
        {
            SpotData s = Spot;
            s.chgPct = s.preClose == 0 ? 0 : Math.Round((s.last - s.preClose) * 100 / s.preClose, 2);
            s.buysize = s.bidInfos.Count > 0 ? s.bidInfos[0].Amount : 0;
            s.sellsize = s.offerInfos.Count > 0 ? s.offerInfos[0].Amount : 0;
            s.dataTimeStamp = Ticks.Count > 0 ? Ticks[Ticks.Count - 1].businessTime : 0;
        }
    }

    internal static class QuoteStore
    {
        public static List<MarketInfo> Markets = new List<MarketInfo>();
        public static List<QuoteProd> Prods = new List<QuoteProd>();
        private static readonly Random random = new Random(5);

        private static decimal D(XElement e, string name)
        {
            return decimal.Parse((string)e.Attribute(name) ?? "0", CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// 读入行情数据；exchange 挂牌的商品，五档取自该交易后台
        /// </summary>
        public static void Load(string file, T2ServerHost exchange)
        {
            XElement root = XDocument.Load(file).Root;
            Markets = root.Elements("Market").Select(m => new MarketInfo
            {
                FinanceMic = (string)m.Attribute("Mic"),
                FinanceName = (string)m.Attribute("Name"),
                MarketDate = (int)m.Attribute("MarketDate"),
                InitDate = (int)m.Attribute("InitDate"),
                TimeZone = (int)m.Attribute("TimeZone"),
                TimeZoneCode = (string)m.Attribute("TimeZoneCode"),
                DSTFlag = (int)m.Attribute("DSTFlag"),
                HQTypeGroup = m.Elements("HQType").Select(h => new HQType
                {
                    HQTypeCode = (string)h.Attribute("Code"),
                    HQTypeName = (string)h.Attribute("Name"),
                    PXScale = (int)h.Attribute("PXScale"),
                    PXPrecision = (int)h.Attribute("PXPrecision"),
                    InitDate = (int)h.Attribute("InitDate"),
                    TradeSectionGroup = h.Elements("Section").Select(t => new TradeSection
                    {
                        OpenTime = (int)t.Attribute("Open"),
                        CloseTime = (int)t.Attribute("Close"),
                        OpenMin = (int)t.Attribute("Open") / 100 * 60 + (int)t.Attribute("Open") % 100,
                        CloseMin = (int)t.Attribute("Close") / 100 * 60 + (int)t.Attribute("Close") % 100
                    }).ToList()
                }).ToList()
            }).ToList();
            Prods = root.Elements("Prod").Select(p =>
            {
                string mic = (string)p.Attribute("Mic");
                string code = (string)p.Attribute("Code");
                QuoteProd prod = new QuoteProd
                {
                    Py = (string)p.Attribute("Py"),
                    Exchange = exchange != null && exchange.PriceStep(code) > 0 ? exchange : null,
                    Spot = new SpotData
                    {
                        ProdCode = code,
                        ProdName = (string)p.Attribute("Name"),
                        MarketMic = mic,
                        MarketNo = H5CommonData.GetMarketNoByMic(mic),
                        HqTypeCode = (string)p.Attribute("Type"),
                        sharesPerHand = (int)p.Attribute("Hand"),
                        preClose = D(p, "PreClose"),
                        open = D(p, "Open"),
                        high = D(p, "High"),
                        low = D(p, "Low"),
                        last = D(p, "Last"),
                        uppx = D(p, "Up"),
                        downpx = D(p, "Down"),
                        vol = D(p, "Vol"),
                        Amount = D(p, "Amt"),
                        levelMode = QuoteLevel.LevelOne,
                        bidInfos = p.Elements("Bid").Select(b => new BidOfferInfo { Price = D(b, "Px"), Amount = (long)D(b, "Vol") }).ToList(),
                        offerInfos = p.Elements("Offer").Select(b => new BidOfferInfo { Price = D(b, "Px"), Amount = (long)D(b, "Vol") }).ToList()
                    },
                    Ticks = p.Elements("Tick").Select(t => new Transaction
                    {
                        businessTime = (long)t.Attribute("Time"),
                        hqPx = D(t, "Px"),
                        businessAmount = D(t, "Vol"),
                        businessCount = 1,
                        businessDirection = (int)t.Attribute("Dir")
                    }).ToList(),
                    Trends = p.Elements("Trend").Select(t => new Trend
                    {
                        minTime = (int)t.Attribute("Min"),
                        hqPx = D(t, "Px"),
                        businessAmount = D(t, "Vol"),
                        businessBalance = D(t, "Amt")
                    }).ToList(),
                    Days = p.Elements("Day").Select(d => new Kentity
                    {
                        date = (int)d.Attribute("Date"),
                        openPx = D(d, "Open"),
                        highPx = D(d, "High"),
                        lowPx = D(d, "Low"),
                        closePx = D(d, "Close"),
                        businessAmount = (long)D(d, "Vol"),
                        businessBalance = (long)D(d, "Amt")
                    }).ToList()
                };
                prod.Derive();
                return prod;
            }).ToList();
        }

        public static QuoteProd Find(string code, string mic)
        {
            mic = H5CommonData.FormatMicString(mic ?? "");
            return Prods.FirstOrDefault(p => p.Spot.ProdCode == code && p.Spot.MarketMic == mic);
        }

        public static MarketInfo Market(string mic)
        {
            return Markets.FirstOrDefault(m => m.FinanceMic == H5CommonData.FormatMicString(mic ?? ""));
        }

        /// <summary>
        /// 行情变动一次：每个品种成交一笔，价格在涨跌停之间随机走动几个价格步长；
        /// 不是挂牌商品的五档随之重排（挂牌商品的五档取快照时从交易后台取）
        /// </summary>
        /// <returns>本次的成交（按品种）</returns>
        public static Dictionary<QuoteProd, Transaction> Tick(DateTime now)
        {
            Dictionary<QuoteProd, Transaction> moved = new Dictionary<QuoteProd, Transaction>();
            foreach (QuoteProd p in Prods)
            {
                SpotData s = p.Spot;
                decimal step = p.PriceStep * random.Next(-3, 4);
                decimal px = Math.Min(s.uppx, Math.Max(s.downpx, s.last + step));
                decimal vol = s.sharesPerHand * random.Next(1, 20);
                Transaction t = new Transaction
                {
                    businessTime = long.Parse(now.ToString("HHmmss")),
                    hqPx = px,
                    businessAmount = vol,
                    businessCount = 1,
                    businessDirection = px >= s.last ? 1 : 2
                };
                p.Ticks.Add(t);
                s.last = px;
                s.high = Math.Max(s.high, px);
                s.low = Math.Min(s.low, px);
                s.vol += vol;
                s.Amount += vol * px;
                int min = now.Hour * 100 + now.Minute;
                Trend trend = p.Trends.LastOrDefault();
                if (trend == null || trend.minTime != min)
                {
                    trend = new Trend { minTime = min };
                    p.Trends.Add(trend);
                }
                trend.hqPx = px;
                trend.businessAmount += vol;
                trend.businessBalance += vol * px;
                if (p.Exchange == null)
                {
                    s.bidInfos = s.bidInfos.Concat(s.offerInfos).Take(5).Select((b, i) => new BidOfferInfo { Price = px - 0.01m * (i + 1), Amount = b.Amount })
                        .Where(b => b.Price >= s.downpx).ToList();
                    s.offerInfos = s.offerInfos.Concat(s.bidInfos).Take(5).Select((b, i) => new BidOfferInfo { Price = px + 0.01m * (i + 1), Amount = b.Amount })
                        .Where(b => b.Price <= s.uppx).ToList();
                }
                p.Derive();
                moved[p] = t;
            }
            return moved;
        }
    }
}
