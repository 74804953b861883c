/*
 * Drives a trade submission. It validates input and asks for confirmation, then on a background
 * task sends the entry, shows the result, clears fields, refreshes and drops the busy flag, in
 * that order. The three-interface overload validates first and shows the check message instead of
 * sending when validation fails; the sender-only overload skips validation. CheckMultyEntrust and
 * SendMultyEntrust split the same steps for callers sending several entries.
 */
namespace COM.TradeCore
{
    using COM.Model;
    using System.Threading.Tasks;
    using System.Windows;

    public class SingleTradeCore
    {
        public static void SendSingleEntrust(IXHTYCheckInput checker, IXHTYSetFocus focusSetter, ISendEntrust sender)
        {
            string str = string.Empty;
            if (CheckInputCore.CheckELRETORInput(checker, focusSetter, ref str))
            {
                // Declining the confirmation returns before SetBusy, so the busy flag is never
                // raised for a cancelled send.
                if (sender.IsShowMsg() && (MsgHelper.ShowMsg(sender.GetMsg(), null) != MessageBoxResult.Yes))
                {
                    return;
                }
                sender.SetBusy(true);
                // SendEntrust writes its message into str, which this task shares with the
                // validation code above, replacing any check text.
                Task.Factory.StartNew(delegate
                {
                    sender.SendEntrust(out str);
                    if (sender.IsShowResult())
                    {
                        string resultStr = sender.GetResultStr();
                        // Always formats the result text together with the send message, even an
                        // empty one. The sender-only overload below instead shows the result text
                        // alone when the message is empty.
                        MsgHelper.ShowMsg(string.Format(StringResources.StringLookup.GetString(484), resultStr, str));
                    }
                    if (sender.IsClearData())
                    {
                        sender.ClearData();
                    }
                    if (sender.IsRefresh())
                    {
                        sender.RefreshCurrent();
                    }
                    sender.SetBusy(false);
                });
            }
            else
            {
                MsgHelper.ShowMsg(str);
            }
        }

        public static void SendSingleEntrust(ISendEntrust sender)
        {
            if (sender.IsShowMsg() && (MsgHelper.ShowMsg(sender.GetMsg(), null) != MessageBoxResult.Yes))
            {
                return;
            }
            sender.SetBusy(true);
            Task.Factory.StartNew(delegate
            {
                string result = string.Empty;
                sender.SendEntrust(out result);
                if (sender.IsShowResult())
                {
                    string resultStr = sender.GetResultStr();
                    string msg;
                    // For example, an empty result shows just GetResultStr's text, while a
                    // non-empty result is combined with it through the lookup format string.
                    if (result == string.Empty)
                    {
                        msg = resultStr;
                    }
                    else
                    {
                        msg = string.Format(StringResources.StringLookup.GetString(484), resultStr, result);
                    }
                    MsgHelper.ShowMsg(msg);
                }
                if (sender.IsClearData())
                {
                    sender.ClearData();
                }
                if (sender.IsRefresh())
                {
                    sender.RefreshCurrent();
                }
                sender.SetBusy(false);
            });
        }

        /// <summary>
        /// Passes the view model as all three roles, so the account check from CheckELRETORInput
        /// applies.
        /// </summary>
        public static void SendSingleEntrust(AsyncELRETOREntrustViewModel vm)
        {
            SendSingleEntrust(vm, vm, vm);
        }

        /// <summary>
        /// Uses CheckInput rather than CheckELRETORInput, so no trade-account check runs. It sends
        /// nothing; it returns true only when the input passes and, if asked, the user answers Yes.
        /// </summary>
        public static bool CheckMultyEntrust(IXHTYCheckInput checker, IXHTYSetFocus focusSetter, ISendEntrust sender)
        {
            string str = string.Empty;
            if (CheckInputCore.CheckInput(checker, focusSetter, ref str))
            {
                if (sender.IsShowMsg())
                {
                    if (MsgHelper.ShowMsg(sender.GetMsg(), null) == MessageBoxResult.Yes)
                    {
                        return true;
                    }
                    return false;
                }
                return true;
            }
            MsgHelper.ShowMsg(str);
            return false;
        }

        /// <summary>
        /// Returns the task so the caller can wait for it. The send message is discarded, and no
        /// busy, result, clear or refresh step runs here.
        /// </summary>
        public static Task SendMultyEntrust(ISendEntrust sender)
        {
            return Task.Factory.StartNew(delegate
            {
                string str;
                sender.SendEntrust(out str);
            });
        }
    }
}
