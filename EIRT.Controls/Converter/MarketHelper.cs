using System.Linq;
using Alnonex.Framework.H5Common;
using Alnonex.Framework.H5Service;
using COM.Model;
using DB.Database;

namespace EIRT.Controls.Converter
{
    /// <summary>
    /// 按代码取得股票信息
    /// </summary>
    public static class MarketHelper
    {
        /// <summary>
        /// 先查本地股票列表，没有时经键盘精灵向行情服务查询；都没有返回 null
        /// </summary>
        public static Stock GetStock(string code)
        {
            if (string.IsNullOrEmpty(code))
            {
                return null;
            }
            if (Database.AllStockList != null)
            {
                Stock local = Database.AllStockList.FirstOrDefault(a => a.ProdCode == code);
                if (local != null)
                {
                    return local;
                }
            }
            SpotSecu secu = H5ServiceCaller.GetKeybordWizard(code, 10, H5CommonData.MicMarketNoDic.Keys.ToList())
                .FirstOrDefault(a => a.SecuCode == code);
            if (secu == null)
            {
                return null;
            }
            Stock stock = new Stock() { ProdCode = secu.SecuCode, ProdName = secu.ProdName, HqTypeCode = secu.HqTypeCode };
            SpotData spot = H5ServiceCaller.GetSpotQuoteOne(secu.SecuCode, secu.MarketNo);
            if (spot != null)
            {
                stock.SharesPerHand = spot.sharesPerHand;
            }
            return stock;
        }
    }
}
