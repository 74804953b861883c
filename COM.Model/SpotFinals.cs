namespace COM.Model
{
    /// <summary>
    /// 现货公共参数常量
    /// </summary>
    public class SpotFinals
    {
        /**
         * 买入标志
         */
        public const string buyWay = "1";
        /**
         * 卖出标志
         */
        public const string sellWay = "2";
     
    }
}
