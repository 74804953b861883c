using System.Windows;

namespace COM.TradeCore
{
    /// <summary>
    /// Adds a trade account check to the code, price and amount checks.
    /// </summary>
    public interface IXHTYCheckInput : ICheckInput
    { 
        /// <summary>
        /// 检查交易账号
        /// </summary>
        /// <param name="result">结果</param>
        /// <returns>是否通过</returns>
        bool CheckTradeAccount(ref string result);
    }

   
}
