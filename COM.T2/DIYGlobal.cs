namespace COM.T2
{
    /// <summary>
    /// 委托确认、撤单提示中的操作名称
    /// </summary>
    public class DIYGlobal
    {
        /// <summary>
        /// 撤单
        /// </summary>
        public const string Revoke = "撤单";

        /// <summary>
        /// 应答确认
        /// </summary>
        public const string ConfirmEntrust = "确认委托";
    }

    /// <summary>
    /// 委托方向（与 T2 后台的 entrust_bs 一致）
    /// </summary>
    public class IntDef
    {
        public const string INT_ENTRUST_DIRECTION_BUY = "1";
        public const string INT_ENTRUST_DIRECTION_SELL = "2";
    }
}
