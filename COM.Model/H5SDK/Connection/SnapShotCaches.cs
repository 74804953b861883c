using Alnonex.Framework.H5Common;
using COM.Model;
using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace H5SDK.Connection
{
    /// <summary>
    /// 行情快照缓存：全部市场信息，逐笔成交转换
    /// </summary>
    public class SnapShotCaches
    {
        private static readonly SnapShotCaches _instance = new SnapShotCaches();

        public static SnapShotCaches Instance
        {
            get { return _instance; }
        }

        /// <summary>
        /// 全部市场信息（登录行情后填充）
        /// </summary>
        public List<MarketInfo> AllmarketList { get; set; }

        /// <summary>
        /// 逐笔成交转换为界面显示的成交列表
        /// </summary>
        public ObservableCollection<TransactionInfo> copy(List<Transaction> transactions)
        {
            ObservableCollection<TransactionInfo> list = new ObservableCollection<TransactionInfo>();
            if (transactions == null)
                return list;
            foreach (Transaction t in transactions)
            {
                TransactionInfo info = new TransactionInfo();
                info.BusinessAmount = t.businessAmount;
                info.BusinessTime = t.businessTime;
                info.HqPrice = t.hqPx;
                info.BusinessDirection = t.businessDirection;
                string bs;
                if (SdkConnection.Instance.BS_Dic.TryGetValue(t.businessDirection, out bs))
                    info.BusinessDictStr = bs;
                if (list.Count > 0 && info.HqPrice != list[list.Count - 1].HqPrice)
                    info.PriceChgFlag = info.HqPrice > list[list.Count - 1].HqPrice ? 1 : -1;
                list.Add(info);
            }
            return list;
        }
    }

    /// <summary>
    /// 行情连接：买卖方向文本
    /// </summary>
    public class SdkConnection
    {
        private static readonly SdkConnection _instance = new SdkConnection();

        public static SdkConnection Instance
        {
            get { return _instance; }
        }

        /// <summary>
        /// 买卖方向（0买，1卖）对应的文本
        /// </summary>
        public Dictionary<int, string> BS_Dic = new Dictionary<int, string>() { { 0, "买" }, { 1, "卖" } };
    }
}
