namespace COM.Model
{
    /// <summary>
    /// 用户外发交易台交谈状态
    /// </summary>
    public class TradeAllStatus
    {
        /// <summary>
        /// UnLock is 0, the default value; reordering members changes their numeric values.
        /// </summary>
        public enum LockStatus
        {
            /// <summary>
            /// 解锁
            /// </summary>
            UnLock,

            /// <summary>
            /// 接受撤销
            /// </summary>
            Cancel,

            /// <summary>
            /// 接受打断
            /// </summary>
            Quit
        }
    }
}
