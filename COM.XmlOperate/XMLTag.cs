namespace COM.XmlOperate
{
    /// <summary>
    /// Tags are grouped by tens: plugins at 0 and 1, functions at 10 and 11, exchange security
    /// types at 20 and 21.
    /// </summary>
    public class XMLTag
    {
        /// <summary>
        /// 行情插件
        /// </summary>
        public const int XML_PLUG_QUOTA = 0;
        /// <summary>
        /// 广告
        /// </summary>
        public const int XML_PLUG_OPTIONAL = 1;
        /// <summary>
        /// 功能行情
        /// </summary>
        public const int XML_FUNC_QUOTA = 10;
        /// <summary>
        /// 股票插件
        /// </summary>
        public const int XML_FUNC_EXTEND = 11;
        /// <summary>
        /// 上交所证券类型
        /// </summary>
        public const int XML_SS_ESA = 20;
        /// <summary>
        /// 深交所证券类型
        /// </summary>
        public const int XML_SZ_ESA = 21;
    }
}
