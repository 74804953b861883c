namespace Alnonex.Framework.H5Common
{
    /// <summary>
    /// The two ratios sum to 1.0 (0.6 + 0.4).
    /// </summary>
    public class H5Const
    {
        /// <summary>
        /// H5行情启动延迟最大值占整体比例，范围是0.0~1.0
        /// 值越大，曲线越平，不容易出现跳动现象
        /// </summary>
        public const float H5HQ_DELAY_VALUE = 0.6f;
        /// <summary>
        /// H5行情启动延迟最大值占整体比例，范围是0.0~1.0
        /// 值越大，曲线越平，不容易出现跳动现象
        /// </summary>
        public const float H5HQ_LOAD_VALUE = 0.4f;
    }
} 
