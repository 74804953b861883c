/*
 * Static helpers for trade screens: an integer multiple check, log text that pairs parameter names
 * with values, and a format specifier chosen from a price's decimal places. The largest routine
 * confirms or revokes a set of entrusts through an ITradeEntrust. It asks the user through
 * HsMessageBox unless the mode is BatchRevoke, then calls DoEntrust or DoRevokeEntrust for each
 * item. After that it triggers a refresh on the same ITradeEntrust and reports counts or status on
 * the WPF application dispatcher. Only the confirm modes fill its returned string of entrust
 * numbers.
 */
using HSUCF.Communication;
using System.Collections;
using System.Collections.Generic;
using System.Text;
using System.Collections.ObjectModel;
using System.Linq;
using System;
using COM.Interface;
using COM.Model;
using System.Threading.Tasks;
using System.Windows.Media.Animation;
using System.Windows.Threading;
using System.Windows;
using System.Windows.Controls;
using HSUCF.WPF.Controls;

namespace COM.T2
{
   public class TradeHelper
    {
        /// <summary>
        /// 判断是否为整数倍
        /// </summary>
        /// <param name="source"></param>
        /// <param name="target"></param>
        /// <returns></returns>
        public static bool IsTimes(int source, int target)
        {
            // A zero divisor returns false before the modulo, which would otherwise throw
            // DivideByZeroException.
            if (target == 0)
            {
                return false;
            }
            // For example, 300 and 100 leave remainder 0 and give true, while 250 and 100 leave 50
            // and give false. A negative source such as -200 with 100 also gives true.
            int remainder = source % target;
            if (remainder == 0)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// 用于生成日志
        /// </summary>
        /// <param name="funcID"></param>
        /// <param name="funcName"></param>
        /// <param name="listPara"></param>
        /// <param name="listValue"></param>
        /// <returns></returns>
        public static string GetTradeInfoStr(int funcID, string funcName, IList<string> listPara, IList<object> listValue)
        {
            StringBuilder sb = new StringBuilder();
            sb.Append(string.Format("FuncID:{0}, Name:{1}\n", funcID, funcName));
            sb.AppendLine();
            // The header is written before this check, so a mismatch yields the FuncID/Name line
            // followed by the warning instead of the pairs.
            if (listPara.Count != listValue.Count)
            {
                sb.Append("***********************parm and value count is not match*******");
                return sb.ToString();
            }
            // Names and values go on separate lines, each item followed by '|'. Names Token, Amt
            // with values ab, 5 give "Token|Amt|" and then "ab|5|". A null value appends nothing
            // but still gets its '|'.
            foreach (string item in listPara)
            {
                sb.Append(item);
                sb.Append('|');
            }
            sb.AppendLine();
            foreach (object item in listValue)
            {
                sb.Append(item);
                sb.Append('|');
            }
            return sb.ToString();
        }

        /// <summary>
        /// 用于生成日志
        /// </summary>
        /// <param name="funcID"></param>
        /// <param name="funcName"></param>
        /// <param name="listPara"></param>
        /// <param name="listValue"></param>
        /// <returns></returns>
        public static string GetTradeInfoStr(int funcID, string funcName, IList listPara, object[] listValue)
        {
            StringBuilder sb = new StringBuilder();
            // Unlike the IList<string> overload, the count check comes first, so a mismatch
            // returns only the warning without the FuncID/Name header.
            if (listPara.Count != listValue.Length)
            {
                sb.Append("***********************parm and value count is not match*******");
                return sb.ToString();
            }
            sb.Append(string.Format("FuncID:{0}, Name:{1}\n", funcID, funcName));
            sb.AppendLine();
            // listPara is non-generic, so each name is appended through its object form.
            foreach (object item in listPara)
            {
                sb.Append(item);
                sb.Append('|');
            }
            sb.AppendLine();
            for (int i = 0; i < listValue.Length; i++)
            {
                sb.Append(listValue[i]);
                sb.Append('|');
            }
            return sb.ToString();
        }

        /// <summary>
        /// 格式化小数位数
        /// </summary>
        /// <param name="price"></param>
        public static string FormatDecimalDigits(Decimal price)
        {
            // f2 is the fallback both for the default case and when anything inside the try
            // throws.
            string digit = "f2";
            try
            {
                // Invariant culture makes '.' the separator whatever the user's locale. Decimal
                // keeps its scale, so 1.50m becomes "1.50" and counts two places, not one.
                string strPrice = price.ToString(System.Globalization.CultureInfo.InvariantCulture).Trim();
                string strEnd = "";
                if (strPrice.Contains("."))
                {
                    strEnd = strPrice.Substring(strPrice.IndexOf(".") + 1);
                }
                else
                {
                    // A whole-number text such as "12" has no fraction part and gets f0.
                    return "f0";
                }
                int count = 0;
                count = strEnd.Length;
                // The number of characters after '.' picks the specifier. 12.345 gives "345",
                // length 3, so f3; five or more places, such as 1.23456, fall back to f2.
                switch (count)
                {
                    case 1:
                        digit = "f1";
                        break;
                    case 2:
                        digit = "f2";
                        break;
                    case 3:
                        digit = "f3";
                        break;
                    case 4:
                        digit = "f4";
                        break;
                    default:
                        digit = "f2";
                        break;
                }
                return digit;
            }
            catch (Exception ex)
            {
                return digit;
            }
        }

        /// <summary>
        /// Asks for confirmation, then confirms or revokes the given entrusts through doEntrust
        /// depending on entrustMode. MultiRevoke and BatchRevoke call DoEntrust; Revoke calls
        /// DoRevokeEntrust. The result holds entrust numbers from successful DoEntrust calls. It is
        /// empty on null or empty input, on Cancel, with a null doEntrust and on every Revoke path.
        /// After an exception it holds whatever was collected before it.
        /// </summary>
        public static string doRevokeEntrust(ObservableCollection<EntrustInfoModel> entrustInfo, COM.Model.GlobalData.EntrustMode entrustMode, ITradeEntrust doEntrust)
        {
            string entrustNo = "";

            if (entrustInfo == null || entrustInfo.Count == 0)
            {
                return entrustNo;
            }

            int sucessCount = 0;
            int failCount = 0;
            bool bResult = false;

            // The action word fills the confirmation text. MultiRevoke uses the confirm wording,
            // while BatchRevoke and any other mode keep the revoke wording.
            string action = DIYGlobal.Revoke;
            if (entrustMode == GlobalData.EntrustMode.MultiRevoke)
            {
                action = DIYGlobal.ConfirmEntrust;
            }
            else if (entrustMode == GlobalData.EntrustMode.Revoke)
            {
                action = DIYGlobal.Revoke;
            }

            string hint = "";
            // Count is at least 1 here, so this branch handles exactly one entrust and shows its
            // account, code, name, direction, price and amount. A direction that matches neither
            // buy nor sell leaves the direction text empty.
            if (entrustInfo.Count <= 1)
            {
                string strEntrustname = "";
                if (entrustInfo[0].EntrustDirection == IntDef.INT_ENTRUST_DIRECTION_BUY)
                {
                    strEntrustname = "买入";
                }
                else if (entrustInfo[0].EntrustDirection == IntDef.INT_ENTRUST_DIRECTION_SELL)
                {
                    strEntrustname = "卖出";
                }

                hint += "客户 " + entrustInfo[0].TradeAccount + "\n"
                    + "代码 " + entrustInfo[0].ProdCode + "\n"
                    + "名称 " + entrustInfo[0].ProdName + "\n"
                     + "方向 " + strEntrustname + "\n"
                     + "价格 " + entrustInfo[0].EntrustPrice + "\n"
                     + "数量 " + entrustInfo[0].EntrustAmount + "\n\n"
                    + "您确认" + action;
            }
            else
            {
                hint = "您选择了 " + entrustInfo.Count + " 条委托" + "\n\n" + "您确定要" + action;
            }

            MessageBoxResult result = MessageBoxResult.None;
            // BatchRevoke skips the dialog and goes on as if OK was pressed, so the hint built
            // above is never shown in that mode.
            if (entrustMode == GlobalData.EntrustMode.BatchRevoke)//闪电撤单模式才启用自动确认
            {
                result = MessageBoxResult.OK;
            }
            else
            {
                result = HsMessageBox.Show(hint, "提示", MessageBoxButton.OKCancel);
            }

            // Cancel returns the empty string. A result that is neither OK nor Cancel reaches the
            // final return, which is also empty.
            if (result == MessageBoxResult.Cancel)
            {
                return entrustNo;
            }
            else if (result == MessageBoxResult.OK)
            {
                ///集合单挑处理
                if (doEntrust == null)
                {
                    return entrustNo;
                }

                try
                {
                    // Both confirm-style modes send items through DoEntrust. The single-item case
                    // passes true as the second argument; the loop passes false.
                    if (entrustMode == GlobalData.EntrustMode.MultiRevoke || entrustMode == GlobalData.EntrustMode.BatchRevoke)
                    {
                        if (entrustInfo.Count == 1)
                        {
                            string entrustResultInfo = "";
                            bResult = doEntrust.DoEntrust(entrustInfo[0], true, out entrustResultInfo);
                            if (bResult)
                            {
                                // EntrustPreNo takes precedence when it is non-empty. With
                                // EntrustPreNo empty and EntrustNo 1001 the result is "1001,".
                                if (entrustInfo[0].EntrustPreNo == "")
                                {
                                    entrustNo += entrustInfo[0].EntrustNo;
                                    entrustNo += ",";
                                }
                                else
                                {
                                    entrustNo += entrustInfo[0].EntrustPreNo;
                                }
                            }

                            return entrustNo;
                        }
                        else if (entrustInfo.Count > 1)
                        {
                            // Items are tried in order, and each success appends its number plus a
                            // comma, e.g. "1001,1002,". Each failure shows the reason from
                            // DoEntrust and lets the user stop, which breaks out and skips the
                            // remaining items.
                            foreach (EntrustInfoModel item in entrustInfo)
                            {
                                string info = "";
                                bResult = doEntrust.DoEntrust(item, false, out info);
                                if (bResult)
                                {
                                    sucessCount++;

                                    if (item.EntrustPreNo == "")
                                    {
                                        entrustNo += item.EntrustNo + ",";
                                    }
                                    else
                                    {
                                        entrustNo += item.EntrustPreNo + ",";
                                    }
                                }
                                else
                                {
                                    if (!bResult)
                                    {
                                        failCount++;

                                        string str = "委托确认出错!\n" + "【失败原因：" + info + "】\n\n" + "您是否继续执行批量操作？";
                                        MessageBoxResult result1 = HsMessageBox.Show(str, "提示", MessageBoxButton.YesNo);
                                        if (result1 == MessageBoxResult.No)
                                        {
                                            break;
                                        }
                                    }
                                }
                            }

                            //发起委托查询
                            doEntrust.entrustRefresh();
                            // After the loop, entrustRefresh runs and the success and failure
                            // counts are shown through the application dispatcher, so the box is
                            // raised on the UI thread that owns MainWindow.
                            Application.Current.Dispatcher.Invoke(new Action(() =>
                            {
                                //提示
                                HsMessageBox.Show(Application.Current.MainWindow, "委托确认成功笔数: " + sucessCount.ToString() + "\n" + "委托确认失败笔数: " + failCount.ToString() + "\n\n" + "请在委托查询功能中查询操作结果!");
                            }));

                            return entrustNo;
                        }
                    }
                    else if (entrustMode == GlobalData.EntrustMode.Revoke)
                    {
                        if (entrustInfo.Count == 1)
                        {
                            // In Revoke mode the returned string stays empty. The single item is
                            // passed with true as its second argument.
                            doEntrust.DoRevokeEntrust(entrustInfo[0], true);
                            return entrustNo;
                        }
                        else if (entrustInfo.Count > 1)
                        {
                            // Several revokes are started on a task, and this method goes on to
                            // return an empty string without waiting. The task hands the whole
                            // loop to the UI dispatcher with Invoke, so revokes and failure
                            // prompts run on the UI thread while the task waits. The continuation
                            // then calls revokeRefresh and shows a final notice, also when the
                            // user stopped early.
                            Task.Factory.StartNew(() =>
                                {
                                    Application.Current.Dispatcher.Invoke(new Action(() =>
                                        {
                                            foreach (EntrustInfoModel item in entrustInfo)
                                            {
                                                bResult = doEntrust.DoRevokeEntrust(item, false);

                                                if (bResult)
                                                {
                                                    sucessCount++;
                                                }
                                                else if (!bResult)
                                                {
                                                    // A failed revoke names its EntrustNo and asks
                                                    // whether to go on. No breaks the loop, so later
                                                    // items are not revoked.
                                                    MessageBoxResult result1 = HsMessageBox.Show("合同为： " + item.EntrustNo + " 的委托撤单失败,是否继续？", "提示", MessageBoxButton.YesNo);
                                                    if (result1 == MessageBoxResult.No)
                                                    {
                                                        break;
                                                    }
                                                }
                                            }
                                        }));
                                }).ContinueWith(_ =>
                                    {
                                        doEntrust.revokeRefresh();

                                        Application.Current.Dispatcher.Invoke(new Action(() =>
                                            {
                                                //提示
                                                HsMessageBox.Show(Application.Current.MainWindow, "委托撤单全部指令已发送成功，请您在委托查询界面查询最终的委托状态。");
                                            }));
                                    });
                        }
                    }
                }
                catch (Exception ex)
                {
                    // An exception from the calls above is logged through UcfContext.LogError, and
                    // the numbers collected before it are returned. Work inside the multi-revoke
                    // task runs after this method has returned, outside this try.
                    HSUCF.WPF.Core.UcfContext.LogError(ex.ToString());
                    return entrustNo;
                }
                finally
                {
                }

                // Reached by the multi-item Revoke path after it starts its task, and by any mode
                // other than the three handled; it returns the empty string.
                return entrustNo;
            }

            return entrustNo;
        }
    }
}
