using System.Collections.ObjectModel;
using Alnonex.Framework.H5Common;
using HSUCF.WPF.Core;

namespace EIRT.Controls.ViewModel
{
    /// <summary>
    /// 一档报价
    /// </summary>
    public class FivePostionModel : ViewModelBase
    {
        /// <summary>
        /// 档位名称（买一、卖一……）
        /// </summary>
        public string Name
        {
            get { return GetValue(() => Name); }
            set { SetValue(() => Name, value); }
        }

        /// <summary>
        /// 委托价格
        /// </summary>
        public decimal EntrustPx
        {
            get { return GetValue(() => EntrustPx); }
            set { SetValue(() => EntrustPx, value); }
        }

        /// <summary>
        /// 委托数量
        /// </summary>
        public decimal EntrustAmount
        {
            get { return GetValue(() => EntrustAmount); }
            set { SetValue(() => EntrustAmount, value); }
        }

        /// <summary>
        /// 档位序号（0 为第一档）
        /// </summary>
        public int EntrustIndex { get; set; }
    }

    /// <summary>
    /// 买卖五档，全部交易页面共用一个
    /// </summary>
    public class FivePostionViewModel : ViewModelBase
    {
        private static readonly string[] Numbers = { "一", "二", "三", "四", "五" };
        private static FivePostionViewModel instance;

        public static FivePostionViewModel GetInstance()
        {
            if (instance == null)
            {
                instance = new FivePostionViewModel();
            }
            return instance;
        }

        private FivePostionViewModel()
        {
            BuyPostion = new ObservableCollection<FivePostionModel>();
            SellPostion = new ObservableCollection<FivePostionModel>();
            for (int i = 0; i < Numbers.Length; i++)
            {
                BuyPostion.Add(new FivePostionModel() { EntrustIndex = i });
                SellPostion.Add(new FivePostionModel() { EntrustIndex = i });
            }
            InitFivePostion(true);
        }

        /// <summary>
        /// 买档（买一在前）
        /// </summary>
        public ObservableCollection<FivePostionModel> BuyPostion { get; private set; }

        /// <summary>
        /// 卖档（卖一在前）
        /// </summary>
        public ObservableCollection<FivePostionModel> SellPostion { get; private set; }

        /// <summary>
        /// 最新价
        /// </summary>
        public decimal Latest
        {
            get { return GetValue(() => Latest); }
            set { SetValue(() => Latest, value); }
        }

        /// <summary>
        /// 涨跌幅（%）
        /// </summary>
        public decimal UpPer
        {
            get { return GetValue(() => UpPer); }
            set { SetValue(() => UpPer, value); }
        }

        /// <summary>
        /// 涨停价
        /// </summary>
        public decimal Up
        {
            get { return GetValue(() => Up); }
            set { SetValue(() => Up, value); }
        }

        /// <summary>
        /// 跌停价
        /// </summary>
        public decimal Down
        {
            get { return GetValue(() => Down); }
            set { SetValue(() => Down, value); }
        }

        /// <summary>
        /// 清空各档价量，resetName 时重写档位名称
        /// </summary>
        public void InitFivePostion(bool resetName)
        {
            for (int i = 0; i < Numbers.Length; i++)
            {
                if (resetName)
                {
                    BuyPostion[i].Name = "买" + Numbers[i];
                    SellPostion[i].Name = "卖" + Numbers[i];
                }
                BuyPostion[i].EntrustPx = SellPostion[i].EntrustPx = 0;
                BuyPostion[i].EntrustAmount = SellPostion[i].EntrustAmount = 0;
            }
        }

        public decimal GetBuyOnePrice()
        {
            return BuyPostion[0].EntrustPx;
        }

        public decimal GetSellOnePrice()
        {
            return SellPostion[0].EntrustPx;
        }

        /// <summary>
        /// 用快照更新前 count 档买卖价量，快照为空时清空
        /// </summary>
        public void UpdataUI(SpotData stock, int count)
        {
            UpdataBuyUI(stock, count);
            UpdataSellUI(stock, count);
        }

        public void UpdataBuyUI(SpotData stock, int count)
        {
            FillPx(stock);
            Fill(BuyPostion, stock == null ? null : stock.bidInfos, count);
        }

        public void UpdataSellUI(SpotData stock, int count)
        {
            FillPx(stock);
            Fill(SellPostion, stock == null ? null : stock.offerInfos, count);
        }

        /// <summary>
        /// 最新价、涨跌幅、涨跌停价，快照为空时清零
        /// </summary>
        private void FillPx(SpotData stock)
        {
            Latest = stock == null ? 0 : stock.last;
            UpPer = stock == null ? 0 : stock.chgPct;
            Up = stock == null ? 0 : stock.uppx;
            Down = stock == null ? 0 : stock.downpx;
        }

        private static void Fill(ObservableCollection<FivePostionModel> postion, System.Collections.Generic.List<BidOfferInfo> infos, int count)
        {
            for (int i = 0; i < postion.Count; i++)
            {
                bool has = infos != null && i < count && i < infos.Count;
                postion[i].EntrustPx = has ? infos[i].Price : 0;
                postion[i].EntrustAmount = has ? infos[i].Amount : 0;
            }
        }
    }
}
