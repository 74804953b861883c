namespace Alnonex.Framework.H5Common
{
    /*市场编号：1-上海市场；2-深圳市场(->市场代码)

    3-上期所；4-郑州商品交易所；7-中金所；9-大商所(->市场代码)

    600-香港市场；601-香港主板；602-香港创业板(->证券代码(d5_stkcode))

    603-美国市场(->市场代码)

    板块代码(->MarketMic)

    各证券类别代码：
    1-股票；2-指数；3-基金；4-债券；5-回购；6-权证；7-期权；9-贵金属(保留)；10-外汇(保留)；11-期货；12-商品(保留)；13-标准券；14-虚拟代码；15-CCASS；20-代码表；30-代码表(HKEX-15)；31-港交所CAS(ISS-96)；40-港交所港币计价(港币3)；41-港交所美元计价(美元3)；42-港交所人民币计价(港币3)；9999-板块；*(->HqTypeCode)
    */

    public enum SpotMarketType
    {
        /// <summary>
        /// 沪AB ，市场编号
        /// </summary>
        SS = 1,
        /// <summary>
        /// 深AB ，市场编号
        /// </summary>
        SZ = 2,
    }

    /// <summary>
    /// Futures exchanges keyed by the market number (市场编号) listed in the header comment: 3 SHFE, 4
    /// CZCE, 7 CFFE, 9 DCE. The numbers are not contiguous, because 5, 6 and 8 are not assigned
    /// here. MarketType repeats these four members with the same values, and the two SpotMarketType
    /// members as well, so a value can be cast between this enum and MarketType as a plain integer.
    /// For example, (MarketType)(int)FutureMarketType.CFFE is MarketType.CFFE, value 7. Changing or
    /// adding a value in only one of the enums would make that cast give the wrong market or an
    /// undefined value. SpotMarketType and FutureMarketType must also never share a number, since
    /// MarketType holds both sets.
    /// </summary>
    public enum FutureMarketType
    {
        /// <summary>
        /// 上海期货交易所
        /// </summary>
        SHFE = 3,
        /// <summary>
        /// 郑州商品交易所
        /// </summary>
        CZCE = 4,
        /// <summary>
        /// 中国金融期货交易所
        /// </summary>
        CFFE = 7,
        /// <summary>
        /// 大连商品交易所
        /// </summary>
        DCE = 9
    }

    /// <summary>
    /// 市场
    /// </summary>
    public enum MarketType
    {
        /// <summary>
        /// 沪AB ，市场编号
        /// </summary>
        SS = 1,
        /// <summary>
        /// 深AB ，市场编号
        /// </summary>
        SZ = 2,
        /// <summary>
        /// 上海期货交易所
        /// </summary>
        SHFE = 3,
        /// <summary>
        /// 郑州商品交易所
        /// </summary>
        CZCE = 4,
        /// <summary>
        /// 中国金融期货交易所
        /// </summary>
        CFFE = 7,
        /// <summary>
        /// 大连商品交易所
        /// </summary>
        DCE = 9
    }

    /// <summary>
    /// 市场大类类型
    /// </summary>
    public enum MarketMainType
    {
        /// <summary>
        /// 现货
        /// </summary>
        Spot = 0,
        /// <summary>
        /// 期货
        /// </summary>
        Future = 1,
    }

    /// <summary>
    /// H5服务类型
    /// </summary>
    public enum H5ServiceType
    {
        /// <summary>
        /// h5 sdk
        /// </summary>
        H5Sdk = 1,

        /// <summary>
        /// h5 api
        /// </summary>
        H5Api = 2,
    }

    /// <summary>
    /// 定阅类型
    /// </summary>
    public enum SubType
    {
        /// <summary>
        /// 定阅覆盖以前
        /// </summary>
        Over,
        /// <summary>
        /// 定阅叠加
        /// </summary>
        Add,
        /// <summary>
        /// 取消订阅
        /// </summary>
        Cancel
    }

    /// <summary>
    /// 排序类型
    /// </summary>
    public enum SortType
    {
        /// <summary>
        /// 排序
        /// </summary>
        Asc,

        /// <summary>
        /// 逆序
        /// </summary>
        Desc,
    }

    /// <summary>
    /// 交易状态
    /// </summary>
    public enum TradeStatus
    {
        /// <summary>
        /// 开市
        /// </summary>
        Start = 0,

        /// <summary>
        /// 盘前
        /// </summary>
        PreTrade = 1,
        /// <summary>
        /// 集合竞价
        /// </summary>
        CollectBid = 2,

        /// <summary>
        /// 交易
        /// </summary>
        Trade = 3,

        /// <summary>
        /// 暂停
        /// </summary>
        Halt = 4,

        /// <summary>
        /// 停牌
        /// </summary>
        Suspend = 5,

        /// <summary>
        /// 休市
        /// </summary>
        Break = 6,

        /// <summary>
        /// 收盘集合竞价 (港股盘后竞价)
        /// </summary>
        PosTrade = 7,

        /// <summary>
        /// 闭市
        /// </summary>
        EndTrade = 8
    }


    /// <summary>
    /// K线数据类型
    /// </summary>
    public enum Kmode
    {
        /// <summary>
        /// 原始
        /// </summary>
        ENUM_CANDLE_ORIGINA = 0,
        /// <summary>
        /// 前复权
        /// </summary>
        ENUM_CANDLE_FORWARD = 1,

        /// <summary>
        /// 后复权
        /// </summary>
        ENUM_CANDLE_BACKWARD = 2
    }

    /// <summary>
    /// K线周期枚举
    /// </summary>
    public enum Peroid
    {
        /// <summary>
        /// 1分钟
        /// </summary>
        ENUM_PEROID_1MIN = 1,
        /// <summary>
        /// 5分钟
        /// </summary>
        ENUM_PEROID_5MIN = 2,
        /// <summary>
        /// 15分钟
        /// </summary>
        ENUM_PEROID_15MIN = 3,
        /// <summary>
        /// 30分钟
        /// </summary>
        ENUM_PEROID_30MIN = 4,
        /// <summary>
        /// 60分钟
        /// </summary>
        ENUM_PEROID_60MIN = 5,
        /// <summary>
        /// 日线
        /// </summary>
        ENUM_PEROID_DAY = 6,
        /// <summary>
        /// 周线
        /// </summary>
        ENUM_PEROID_WEEK = 7,
        /// <summary>
        /// 月线
        /// </summary>
        ENUM_PEROID_MONTH = 8,

        /// <summary>
        /// 年线
        /// </summary>
        ENUM_PEROID_YEAR = 9
    }

    /// <summary>
    /// 查找方向
    /// </summary>
    public enum SearchDirection
    {
        /// <summary>
        /// 向前匹配
        /// </summary>
        ENUM_FORWARD = 1,

        /// <summary>
        /// 向后匹配
        /// </summary>
        ENUM_BACKWARD = 2,
    }
}
