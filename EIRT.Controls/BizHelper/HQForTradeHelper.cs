using System.Collections.ObjectModel;
using Alnonex.Framework.H5Common;
using Alnonex.Framework.H5Service;
using COM.Model;

namespace EIRT.Controls.BizHelper
{
    /// <summary>
    /// 交易页面的行情：订阅当前股票的快照，推送给页面
    /// </summary>
    public class HQForTradeHelper
    {
        /// <summary>
        /// 收到当前股票行情时的通知
        /// </summary>
        /// <param name="stock">行情快照，无股票时为 null</param>
        /// <param name="isFirst">是否为切换股票后的第一笔</param>
        public delegate void OnRecivedHq(SpotData stock, bool isFirst);

        private static HQForTradeHelper instance;
        private SpotData lastData;
        private int marketNo;

        public static HQForTradeHelper Instance
        {
            get
            {
                if (instance == null)
                {
                    instance = new HQForTradeHelper();
                }
                return instance;
            }
        }

        /// <summary>
        /// 收到当前股票的行情
        /// </summary>
        public event OnRecivedHq ReciveCurStock;

        /// <summary>
        /// 当前订阅的股票
        /// </summary>
        public Stock CurStock { get; private set; }

        /// <summary>
        /// 设置当前股票：取消原订阅，取一次快照推送，再订阅推送
        /// </summary>
        public void SetCurrentStock(Stock stock, bool isFirst)
        {
            if (CurStock != null && marketNo > 0)
            {
                H5ServiceCaller.CancelSpotSubOne(marketNo, CurStock.ProdCode, OnSpotData);
            }
            CurStock = stock;
            lastData = null;
            marketNo = stock == null || string.IsNullOrEmpty(stock.HqTypeCode) ? -1 : H5CommonData.GetMarketNoByMic(stock.HqTypeCode);
            if (marketNo > 0)
            {
                lastData = H5ServiceCaller.GetSpotQuoteOne(stock.ProdCode, marketNo);
                H5ServiceCaller.AddSpotSubOne(marketNo, stock.ProdCode, OnSpotData);
            }
            Notify(lastData, isFirst);
        }

        private void OnSpotData(SpotData data)
        {
            if (data == null || CurStock == null || data.ProdCode != CurStock.ProdCode)
            {
                return;
            }
            lastData = data;
            Notify(data, false);
        }

        private void Notify(SpotData data, bool isFirst)
        {
            OnRecivedHq handler = ReciveCurStock;
            if (handler != null)
            {
                handler(data, isFirst);
            }
        }

        /// <summary>
        /// 最新价，未成交时取昨收
        /// </summary>
        public decimal GetLastPx()
        {
            if (lastData == null)
            {
                return 0;
            }
            return lastData.last == 0 ? lastData.preClose : lastData.last;
        }

        /// <summary>
        /// 成交方向：不低于卖一为买(0)，不高于买一为卖(1)，否则与当前买一比较
        /// </summary>
        public int SetFlag(decimal price, decimal buyOnePrice, decimal sellOnePrice, decimal bidPrice)
        {
            if (sellOnePrice > 0 && price >= sellOnePrice)
            {
                return 0;
            }
            if (buyOnePrice > 0 && price <= buyOnePrice)
            {
                return 1;
            }
            return price > bidPrice ? 0 : 1;
        }

        /// <summary>
        /// 加入一笔成交，只保留最新的 maxCount 笔
        /// </summary>
        public void InsertTransaction(TransactionInfo info, ObservableCollection<TransactionInfo> lst, int maxCount)
        {
            if (lst == null)
            {
                return;
            }
            lst.Add(info);
            while (lst.Count > maxCount)
            {
                lst.RemoveAt(0);
            }
        }
    }
}
