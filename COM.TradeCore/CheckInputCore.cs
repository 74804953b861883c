/*
 * Runs the input checks of a trade entry in a fixed order and moves focus to the first field that
 * fails.
 */
namespace COM.TradeCore
{
    using COM.XmlOperate;
    using System.Windows;

    public class CheckInputCore
    {
        /// <summary>
        /// Checks code, then price, then amount, and stops at the first failure, leaving that
        /// check's message in str. When all three pass, focus goes back to the code field.
        /// </summary>
        public static bool CheckInput(ICheckInput checker, ISetTradeFocus focuser, ref string str)
        {
            if (!checker.CheckCode(ref str))
            {
                focuser.SetCodeFocus();
                return false;
            }
            if (!checker.CheckPrice(ref str))
            {
                focuser.SetPriceFocus();
                return false;
            }
            if (!checker.CheckAmount(ref str))
            {
                focuser.SetAmountFocus();
                return false;
            }
            focuser.SetCodeFocus();
            return true;
        }

        /// <summary>
        /// The trade-account check runs only after code, price and amount have all passed. Its
        /// failure focuses the account field instead.
        /// </summary>
        public static bool CheckELRETORInput(IXHTYCheckInput checker, IXHTYSetFocus focuser, ref string str)
        {
            if (CheckInput(checker, focuser, ref str))
            {
                if (checker.CheckTradeAccount(ref str))
                {
                    return true;
                }
                focuser.SetTradeAccountFocus();
                return false;
            }
            return false;
        }
    }
}
