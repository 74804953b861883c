// 替身：行情服务器一侧的数据（H5Sdk/H5QuoteData.xml 读入的市场、品种快照、分笔、分时、日K线），并自行变动价格
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Xml.Linq;
using Alnonex.Framework.H5Common;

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

        public string Key => Spot.ProdCode + "|" + Spot.MarketNo;

        /// <summary>
        /// 快照副本（分笔不带，由 GetTickByDirection 填）
        /// </summary>
        public SpotData Copy()
        {
            var s = (SpotData)Spot.Clone();
            s.bidInfos = Spot.bidInfos.Select(b => new BidOfferInfo { Price = b.Price, Amount = b.Amount }).ToList();
            s.offerInfos = Spot.offerInfos.Select(b => new BidOfferInfo { Price = b.Price, Amount = b.Amount }).ToList();
            s.TrendGroup = new List<Trend>();
            s.Transactions = null;
            return s;
        }

        /// <summary>
        /// 由最新价与五档算出的派生字段
        /// </summary>
        public void Derive()
        {
            var s = Spot;
            s.chg = s.last - s.preClose;
            s.chgPct = s.preClose == 0 ? 0 : Math.Round(s.chg * 100 / s.preClose, 2);
            s.amplitude = s.preClose == 0 ? 0 : Math.Round((s.high - s.low) * 100 / s.preClose, 2);
            s.wavg = s.vol == 0 ? 0 : Math.Round(s.Amount / s.vol, 3);
            s.turnover = s.Amount;
            s.buypx = s.bidInfos.Count > 0 ? s.bidInfos[0].Price : 0;
            s.buysize = s.bidInfos.Count > 0 ? s.bidInfos[0].Amount : 0;
            s.sellpx = s.offerInfos.Count > 0 ? s.offerInfos[0].Price : 0;
            s.sellsize = s.offerInfos.Count > 0 ? s.offerInfos[0].Amount : 0;
            s.tolBuyAmount = s.bidInfos.Sum(b => b.Amount);
            s.tolSellAmount = s.offerInfos.Sum(b => b.Amount);
            s.orderDiff = s.tolBuyAmount - s.tolSellAmount;
            s.orderPct = s.tolBuyAmount + s.tolSellAmount == 0 ? 0 : Math.Round(s.orderDiff * 100 / (s.tolBuyAmount + s.tolSellAmount), 2);
            s.mins = Trends.Count > 0 ? Trends[Trends.Count - 1].minTime : 0;
            s.dataTimeStamp = Ticks.Count > 0 ? Ticks[Ticks.Count - 1].businessTime : 0;
        }
    }

    internal static class QuoteStore
    {
        public static List<MarketInfo> Markets = new List<MarketInfo>();
        public static List<QuoteProd> Prods = new List<QuoteProd>();
        private static readonly Random random = new Random(5);

        private static decimal D(XElement e, string name) => decimal.Parse((string)e.Attribute(name) ?? "0", CultureInfo.InvariantCulture);

        public static void Load(string file)
        {
            var root = XDocument.Load(file).Root;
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
                var mic = (string)p.Attribute("Mic");
                var prod = new QuoteProd
                {
                    Py = (string)p.Attribute("Py"),
                    Spot = new SpotData
                    {
                        ProdCode = (string)p.Attribute("Code"),
                        ProdName = (string)p.Attribute("Name"),
                        MarketMic = mic,
                        MarketNo = H5CommonData.GetMarketNoByMic(mic),
                        HqTypeCode = (string)p.Attribute("Type"),
                        sharesPerHand = (int)p.Attribute("Hand"),
                        preClose = D(p, "PreClose"),
                        realPreClose = D(p, "PreClose"),
                        open = D(p, "Open"),
                        high = D(p, "High"),
                        low = D(p, "Low"),
                        last = D(p, "Last"),
                        uppx = D(p, "Up"),
                        downpx = D(p, "Down"),
                        vol = D(p, "Vol"),
                        Amount = D(p, "Amt"),
                        tradeStatus = TradeStatus.Trade,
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

        public static MarketInfo Market(string mic) => Markets.FirstOrDefault(m => m.FinanceMic == H5CommonData.FormatMicString(mic ?? ""));

        /// <summary>
        /// 行情变动一次：每个品种成交一笔，价格在涨跌停之间随机走动几个最小价位，五档随之重排
        /// </summary>
        /// <returns>本次的成交（按品种）</returns>
        public static Dictionary<QuoteProd, Transaction> Tick(DateTime now)
        {
            var moved = new Dictionary<QuoteProd, Transaction>();
            foreach (var p in Prods)
            {
                var s = p.Spot;
                decimal step = 0.01m * random.Next(-3, 4);
                decimal px = Math.Min(s.uppx, Math.Max(s.downpx, s.last + step));
                decimal vol = s.sharesPerHand * random.Next(1, 20);
                var t = new Transaction
                {
                    businessTime = long.Parse(now.ToString("HHmmss")),
                    hqPx = px,
                    businessAmount = vol,
                    businessCount = 1,
                    businessDirection = px >= s.last ? 1 : 2
                };
                p.Ticks.Add(t);
                s.last = px;
                s.lastVol = vol;
                s.high = Math.Max(s.high, px);
                s.low = Math.Min(s.low, px);
                s.vol += vol;
                s.Amount += vol * px;
                int min = now.Hour * 100 + now.Minute;
                var trend = p.Trends.LastOrDefault();
                if (trend == null || trend.minTime != min)
                {
                    trend = new Trend { minTime = min };
                    p.Trends.Add(trend);
                }
                trend.hqPx = px;
                trend.businessAmount += vol;
                trend.businessBalance += vol * px;
                s.bidInfos = s.bidInfos.Concat(s.offerInfos).Take(5).Select((b, i) => new BidOfferInfo { Price = px - 0.01m * (i + 1), Amount = b.Amount })
                    .Where(b => b.Price >= s.downpx).ToList();
                s.offerInfos = s.offerInfos.Concat(s.bidInfos).Take(5).Select((b, i) => new BidOfferInfo { Price = px + 0.01m * (i + 1), Amount = b.Amount })
                    .Where(b => b.Price <= s.uppx).ToList();
                p.Derive();
                moved[p] = t;
            }
            return moved;
        }
    }
}
