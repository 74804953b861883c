namespace OBDAVIK.OpenApiUty
{
    /// <summary>
    /// 公司新闻资讯
    /// </summary>
    public class CompanyNewsInfo
    {
        /// <summary>
        /// 股票代码
        /// </summary>
        public string stock_code { get; set; }
        /// <summary>
        /// 时间
        /// </summary>
        public string date { get; set; }
        /// <summary>
        /// 标题
        /// </summary>
        public string title { get; set; }
        /// <summary>
        /// 媒体来源
        /// </summary>
        public string media { get; set; }
        /// <summary>
        /// 内容
        /// </summary>
        public string content { get; set; }
        /// <summary>
        /// 唯一标识
        /// </summary>
        public string id { get; set; }
    }
}
