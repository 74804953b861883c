using System.Windows;

namespace COM.TradeCore
{
    /// <summary>
    /// 交易设置焦点
    /// </summary>
    public interface ISetTradeFocus
    {

        /// <summary>
        /// 设置代码焦点
        /// </summary>
        void SetCodeFocus();

        /// <summary>
        /// 设置数量焦点
        /// </summary>
        void SetAmountFocus();

        /// <summary>
        /// 设置价格焦点
        /// </summary>
        void SetPriceFocus();
    }

    /// <summary>
    /// Elretor 交易设置焦点
    /// </summary>
    public interface IXHTYSetFocus : ISetTradeFocus
    {
        /// <summary>
        /// 设置交易账号焦点
        /// </summary>
        void SetTradeAccountFocus();
    }
}
