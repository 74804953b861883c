using System.Windows;

namespace COM.TradeCore
{
    /// <summary>
    /// Each check reports pass or fail as its return value, and can write its result text back
    /// through the ref parameter.
    /// </summary>
    public interface ICheckInput
    { 
        /// <summary>
        /// 检查代码
        /// </summary>
        /// <param name="result">结果</param>
        /// <returns>是否通过</returns>
        bool CheckCode(ref string result);

        /// <summary>
        /// 检查价格
        /// </summary>
        /// <param name="result">结果</param>
        /// <returns>是否通过</returns>
        bool CheckPrice(ref string result);

        /// <summary>
        /// 检查数量
        /// </summary>
        /// <param name="result">结果</param>
        /// <returns>是否通过</returns>
        bool CheckAmount(ref string result);
    }
}
