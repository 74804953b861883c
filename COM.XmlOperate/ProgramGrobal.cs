namespace COM.XmlOperate
{
    /// <summary>
    /// 程序全局标识
    /// </summary>
    public static class ProgramGrobal
    {
        /// <summary>
        /// 挂牌业务，交易设置与快捷键的分组名
        /// </summary>
        public const string Hang = TradeSettings.tradeMode;
    }
}
