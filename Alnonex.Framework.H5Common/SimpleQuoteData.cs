namespace Alnonex.Framework.H5Common
{
    /// <summary>
    /// 最简报价信息，转换显示公式时需要的最简信息
    /// </summary>
    public interface ISimpleQuoteData
    {
        /// <summary>
        /// 市场编号 -9999
        /// </summary>
        int MarketNo { get; set; }

        /// <summary>
        /// 市场代码
        /// </summary>
        string MarketMic { get; set; }

        /// <summary>
        /// 品种代码
        /// </summary>
        string ProdCode { get; set; }

        /// <summary>
        /// 品种名称
        /// </summary>
        string ProdName { get; set; }

        /// <summary>
        /// 品类代码
        /// </summary>
        string HqTypeCode { get; set; }
    }
}
