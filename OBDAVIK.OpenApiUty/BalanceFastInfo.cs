namespace OBDAVIK.OpenApiUty
{
    /// <summary>
    /// 资金信息
    /// </summary>
    public class BalanceFastInfo
    {
        /// <summary>
        /// 币种
        /// </summary>
        public string money_type { get; set; }
        /// <summary>
        /// 当前余额
        /// </summary>
        public decimal current_balance { get; set; }
        /// <summary>
        /// 可用资金
        /// </summary>
        public decimal enable_balance { get; set; }
        /// <summary>
        /// 冻结资金
        /// </summary>
        public decimal frozen_balance { get; set; }
        /// <summary>
        /// 解冻资金
        /// </summary>
        public decimal unfrozen_balance { get; set; }
        /// <summary>
        /// 可取资金
        /// </summary>
        public decimal fetch_balance { get; set; }
        /// <summary>
        /// 当前股票市值
        /// </summary>
        public decimal market_value { get; set; }
        /// <summary>
        /// 总资产
        /// </summary>
        public decimal asset_balance { get; set; }
        /// <summary>
        /// 基金市值
        /// </summary>
        public decimal fund_balance { get; set; }
    }
}
