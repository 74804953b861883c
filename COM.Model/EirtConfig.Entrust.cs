namespace COM.Model
{
    /// <summary>
    /// 程序配置：委托页面用到的部分
    /// </summary>
    public static partial class EirtConfig
    {
        /// <summary>
        /// 消息框标题
        /// </summary>
        public static string MsgInfo = "提示";

        /// <summary>
        /// 委托页面是否显示“跟随”价格选项
        /// </summary>
        public static bool ShowFollow = true;

        /// <summary>
        /// 五档行情显示的档数
        /// </summary>
        public static int FivePostionCount = 5;

        /// <summary>
        /// 摘牌页面点击档位时摘该档（否则摘最优一档）
        /// </summary>
        public static bool PickFlag = true;
    }
}
