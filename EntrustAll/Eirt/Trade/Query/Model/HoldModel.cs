using System.Data;

namespace Eirt.Trade.Query.Model
{
    /// <summary>
    /// 持仓记录
    /// </summary>
    public class HoldModel
    {
        public HoldModel(DataRow row)
        {
            Row = row;
        }

        /// <summary>
        /// T2 返回的原始记录
        /// </summary>
        public DataRow Row { get; private set; }

        public string TradeAccount
        {
            get { return Field("trade_account"); }
        }

        public string StockCode
        {
            get { return Field("goods_code"); }
        }

        public string StockName
        {
            get { return Field("goods_name"); }
        }

        public string CurrentAmount
        {
            get { return Field("current_amount"); }
        }

        public string EnableAmount
        {
            get { return Field("enable_amount"); }
        }

        public string CostPrice
        {
            get { return Field("cost_price"); }
        }

        /// <summary>
        /// 现价，无行情时为 --
        /// </summary>
        public string CurrentPrice
        {
            get
            {
                string px = Field("last_price");
                return string.IsNullOrEmpty(px) ? "--" : px;
            }
        }

        private string Field(string name)
        {
            return Row.Table.Columns.Contains(name) ? Row[name].ToString() : string.Empty;
        }
    }
}
