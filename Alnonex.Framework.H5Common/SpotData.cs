// ReSharper disable All 
using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.Serialization;

namespace Alnonex.Framework.H5Common
{
    /// <summary>
    /// DateStamp：击球日期时间（Bit0--计算机类型（0-I386,1-SPARC）．文本时间格式）
    /// OpenPx      ：开盘价   LastPx     ：最新价   HighPx     ：最高价   LowPx     ：最低价 
    /// TotalVol：成交总量   TotalAmt：成交额
    /// LastVol   ：最新量    LastDtlTime  ：最新时间 PreClosePx：前收盘价   AskPx1    ：买一价
    /// AskPx2：买二价         AskPx3：买三价         AskPx4：买四价          AskPx5：买五价
    /// BidPx1：卖一价         BidPx2：卖二价         BidPx3：卖三价          BidPx4：卖四价
    /// AskVol2：买二量       AskVol3:  买三量      AskVol4：买四量       AskVol5：买五量    
    /// BidVol1：买一量         Bidvol2：卖二量        Bidvol3：卖三量         Bidvol4：卖四量
    /// Bidvol5：卖五量         Reserve1：保留字
    /// </summary>   
    [System.Serializable]
    public class SpotData:ISpotData,IQuoteData,ISimpleQuoteData,ICloneable
    {
        #region 继承自ISpotData  
        /// <summary>6030 品种ProdCode ，为W品种代码，带后缀的才能保证唯一。如SH600030</summary>
        public string ProdCode { get; set; }
        /// <summary>6031 品种名称ProdName </summary>
        public string ProdName { get; set; }
        /// <summary>6033 市场内的市场编号MarketNo</summary>
        public int MarketNo { get; set; }
        /// <summary>6054 证券的分类2014-02-11弃用 </summary>
        public string HqTypeCode{ get; set; }
        /// <summary>6036 金融品种所属国家、地区市场，如，金融品种为沪深A股、B股，则Mic为sse或szse，如果金融品种为新加坡交易所A股、B股，则Mic 为sgx，如果金融品种为纽约交易所A股、B股，则Mic为nyse </summary>
        public string MarketMic { get; set; }
        /// <summary>6011 前收盘价 </summary>
        public decimal preClose { get; set; }
        /// <summary>6014 实际前收盘价 </summary>
        public decimal realPreClose { get; set; }
        /// <summary>6069 每分钟间平均价格(价格增量) </summary>
        public double AmountDelta { get; set; }
        /// <summary>6021 4成交金额 </summary>
        public decimal Amount { get; set; }
        /// <summary>6094 结算价，仅期货有效 </summary>
        public decimal SettleMent { get; set; }
        /// <summary>6094 昨结算价，仅期货有效 </summary>
        public decimal PrevSettle { get; set; }
        /// <summary>6056  每手股数 </summary>
        public int sharesPerHand { get; set; }
        /// <summary>6098  时间戳 </summary>
        public long dataTimeStamp { get; set; }
        /// <summary>6095  分钟 </summary>
        public int mins { get; set; }
        /// <summary>6010 开盘价 </summary>
        public decimal open { get; set; }
        /// <summary>6011 最新价 </summary>
        public decimal last { get; set; }
        /// <summary>6012 最高价 </summary>
        public decimal high { get; set; }
        /// <summary>6013 最低价 </summary>
        public decimal low { get; set; }
        /// <summary>6019 收盘价 </summary>
        public decimal close { get; set; }
        /// <summary>6014 最新量 </summary>
        public decimal lastVol { get; set; }
        /// <summary>6032 买一价 </summary>
        public decimal buypx { get; set; }
        /// <summary>6033 卖一价 </summary>
        public decimal sellpx { get; set; }
        /// <summary>6034 涨跌 </summary>
        public decimal chg { get; set; }

        /// <summary>6035 涨跌幅 </summary>
        public decimal chgPct { get; set; }
        /// <summary>6113 振幅 </summary>
        public decimal amplitude { get; set; }
        /// <summary>6125 委托买进总量 </summary>
        public decimal tolBuyAmount { get; set; }
        /// <summary>6126 委托卖出总量 </summary>
        public decimal tolSellAmount { get; set; }
        /// <summary>6269 跌数 </summary>
        public decimal fallCount { get; set; }
        /// <summary>6270 涨数 </summary>
        public decimal riseCount { get; set; }
        /// <summary>6527 总数 </summary>
        public decimal memberCount { get; set; }
        /// <summary>6023 （买委托 - 卖委托）/（买委托 + 卖委托） </summary>
        public decimal orderPct { get; set; }
        /// <summary>6024 买委托 - 卖委托 </summary>
        public decimal orderDiff { get; set; }
        /// <summary>6026 量比 </summary>
        public decimal volRatio { get; set; }
        /// <summary>6059 买一量 </summary>
        public decimal buysize { get; set; }
        /// <summary>6060 卖一量 </summary>
        public decimal sellsize { get; set; }
        /// <summary>6020 成交总数 </summary>
        public decimal vol { get; set; }
        /// <summary>6021 成交总金额 </summary>
        public decimal turnover { get; set; }

        // 证券额外字段
        /// <summary>6062 涨停价格 </summary>
        public decimal uppx { get; set; }
        /// <summary>6063 跌停价格</summary>
        public decimal downpx { get; set; }
        /// <summary>6700 买盘列表 </summary>
        public List<BidOfferInfo> bidInfos { get; set; }
        /// <summary>6701 卖盘列表 </summary>
        public List<BidOfferInfo> offerInfos { get; set; }
        /// <summary> 6104 成分成交明细 </summary>
        public List<Transaction> Transactions { get; set; }
        /// <summary>6702 分时分钟线列表 </summary>
        public List<Trend> TrendGroup { get; set; }
        /// <summary> 6086 流通股本 </summary>
        public decimal circulationShares { get; set; }
        /// <summary> 6086 总股本 </summary>
        public decimal totalShares { get; set; }
        /// <summary> 6128 总市值 </summary>
        public decimal marketValue { get; set; }
        /// <summary> 6129 流通市值 </summary>
        public decimal circulationValue { get; set; }
        /// <summary> 6118 换手率 </summary>
        public decimal turnoverRatio { get; set; }
        /// <summary>6096  外盘 </summary>
        public decimal invol { get; set; }
        /// <summary>6097  内盘 </summary>
        public decimal outvol { get; set; }
        /// <summary>6095  均价 </summary>
        public decimal wavg { get; set; }
        /// <summary>6110  市盈率(动) </summary>
        public decimal pe { get; set; }
        /// <summary>6119  动态市净率 </summary>
        public decimal dynPb { get; set; }

        // 期货额外字段
        /// <summary>6099  打盘状态，0-集合竞价，1-连续竞价,2-休市 </summary>
        public TradeStatus tradeStatus { get; set; }
        /// <summary>6083  期货盘口深度模式,1-一盘口 2-二盘口 5-五盘口 10-十盘口 </summary>
        public QuoteLevel levelMode { get; set; }
        #endregion

        /// <summary>
        /// Name fields start as empty strings and the bid, offer and trend lists start empty, so
        /// readers can use them without a null check. Transactions is not set here and stays null
        /// until assigned.
        /// </summary>
        public SpotData()
        {
            this.ProdCode = "";
            this.ProdName = "";
            this.bidInfos = new List<BidOfferInfo>();
            this.offerInfos = new List<BidOfferInfo>();
            this.TrendGroup = new List<Trend>();     
        }

        /// <summary>
        /// 深拷贝
        /// <remarks>当拷贝大数据量时会影响性能；
        /// 所含类型必须可被序列化，否则将引发 SerializationException</remarks>
        /// </summary>
        /// <returns></returns>
        public SpotData DeepClone()
        {
            // Round-trips this object through DataContractSerializer in memory. Every nested list
            // and item in the copy is then a new instance rather than a shared reference. The
            // using block disposes the stream after the read.
            using (Stream objectStream = new MemoryStream())
            {
                // A new serializer is built on each call, which adds to the cost of copying large
                // objects.
                DataContractSerializer serializer = new DataContractSerializer(typeof(SpotData));
                serializer.WriteObject(objectStream, this);
                // WriteObject leaves the position at the end of the written data. Without
                // rewinding, ReadObject would start reading at the end and fail.
                objectStream.Seek(0, SeekOrigin.Begin);
                // The serializer is built for SpotData, so the cast normally succeeds. If the
                // result were some other type, "as" would yield null instead of throwing.
                return serializer.ReadObject(objectStream) as SpotData;
            }
        }

        /// <summary>
        /// 浅拷贝
        /// </summary>
        /// <returns></returns>
        public object Clone()
        {
            // This is only a shallow copy. The clone shares bidInfos, offerInfos, Transactions and
            // TrendGroup with this instance, so adding or removing items through one is seen by
            // the other. Use DeepClone when the lists must be independent.
            return this.MemberwiseClone();
        }
    }
}
