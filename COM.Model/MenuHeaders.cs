namespace COM.Model
{
    //SCN_0301企业交易市场上的菜单项标题（MenuFunction读取）
    public static class SCN_0301_00
    {
        public static class SCN_0301_00_PNL_0301
        {
            public static class _tabBuy { public const string _header = "报买挂牌"; }
            public static class _tabSell { public const string _header = "报卖挂牌"; }
            public static class _tabBuyAndSell { public const string _header = "双向挂牌"; }
            public static class _tabPreBuy { public const string _header = "预约买入"; }
            public static class _tabPreSell { public const string _header = "预约卖出"; }
            public static class _tabBuyCloseAll { public const string _header = "买断撤单"; }
        }
        public static class SCN_0301_00_PNL_0302
        {
            public static class _tabDeliverApply { public const string _header = "交割申请"; }
        }
        public static class SCN_0301_00_PNL_0303
        {
            public static class _tabMatchInfo { public const string _header = "履约统计"; }
            public static class _tabLuckInfo { public const string _header = "积分抽奖"; }
            public static class _tabDeliverApplyInfo { public const string _header = "申请查询"; }
            public static class _tabApplyHistory { public const string _header = "申请历史查询"; }
            public static class _tabDeliverPrint { public const string _header = "交割单查询"; }
            public static class _tabAssetAndHold { public const string _header = "资产与持仓查询"; }
        }
    }

    public static class SCN_0301_01
    {
        public static class SCN_0301_01_PNL_0301
        {
            public static class _tabTodayOrderSearch { public const string _header = "当日委托"; }
            public static class _tabTodayDealSearch { public const string _header = "当日成交"; }
            public static class _tabHistoryOrderSearch { public const string _header = "历史委托"; }
            public static class _tabHistoryDealSearch { public const string _header = "历史成交"; }
        }
    }

    public static class SCN_0301_04
    {
        public static class SCN_0301_04_PNL_0301 { public static class _tabTradeBalance { public const string _header = "账户余额变动"; } }
        public static class SCN_0301_04_PNL_0302 { public static class _tabTradeIn { public const string _header = "银行转入"; } }
        public static class SCN_0301_04_PNL_0303 { public static class _tabTradeOut { public const string _header = "银行转出"; } }
        public static class SCN_0301_04_PNL_0304 { public static class _tabTradeQuery { public const string _header = "转账查询"; } }
    }

    public static class SCN_0301_06
    {
        public static class SCN_0301_06_PNL_0302 { public const string _header = "密码修改"; }
    }
}
