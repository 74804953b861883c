/*
 * Turns client requests into calls on the T2 connection held by UcfContext.T2. Each request method
 * first checks that the connection is up. It then builds two parallel lists, field keys and values
 * in the same order, records them with T2Helper.AddCMDInfo, gets a message object, sets SystemNo
 * to 2, logs through TradeHelper.GetTradeInfoStr and sends. Query methods send asynchronously and
 * return only whether the send went out; the reply table reaches the caller's callback later.
 * Submit methods wait for the reply, read its first row's status columns and return a message
 * through an out string. Every request method releases the message in a finally block.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Threading;

using HSUCF.Communication;
using HSUCF.WPF.Core;

using COM.Model;
using COM.T2;
using COM.XmlOperate;

namespace Galriro.SpotSale.T2
{
    /// <summary>
    /// Stateless apart from the resource cache and the two static fields used by SubmitDeliver, so
    /// every method can be called directly. Every request follows the same order: the connection
    /// check, then the key/value lists and AddCMDInfo, then GetT2Esbmsg, SystemNo, GetTradeInfoStr,
    /// the send, and the release in finally. Keep this order when you add a new function.
    /// </summary>
    public class T2Func
    {
        /// <summary>
        /// T2应答提示的文字（即 CNResource.LstT2Return）
        /// </summary>
        static readonly XMLCacheList CNResource = new XMLCacheList(enumBizType.T2);

        /// <summary>
        /// 获取点位数
        /// </summary>
        /// <param name="tmp"></param>
        /// <returns></returns>
        public static int GetPointNumber(decimal tmp)
        {
            // InvariantCulture keeps the separator as '.' whatever the machine's regional settings
            // are, so the IndexOf below still finds it. A decimal keeps its trailing zeros, so
            // 12.50m gives "12.50" and 12.5m gives "12.5".
            string sTemp = tmp.ToString(System.Globalization.CultureInfo.InvariantCulture);
            // The count is the characters after the dot. For "12.50", the length is 5 and the dot
            // is at index 2, so 5 - 2 - 1 = 2. A value with no dot, such as 100m, gives 0. A minus
            // sign comes before the dot, so "-1.25" still gives 2.
            return sTemp.IndexOf('.') < 0 ? 0 : sTemp.Length - sTemp.IndexOf('.') - 1;
        }

        /// <summary>
        /// 查询收据信息
        /// </summary>
        /// <param name="code">代码</param>
        /// <param name="direction">方向</param>
        /// <param name="postion">位置</param>
        /// <param name="Callback">回调函数</param>
        /// <returns></returns>
        public static bool QueryReceipt(string code, int direction, int postion, OnReceivedDataTableDelegate Callback)
        {
            // Starts as true and becomes false only when the connection is down or the send
            // throws. True means the request was handed to the connection; it says nothing about
            // the server's answer, which only the callback sees.
            bool bResult = true;
            // When disconnected, nothing is built, logged or sent, and the method returns false
            // straight away.
            if (UcfContext.T2.Connected)
            {
                // Declared outside the try so that the finally block can release it. It stays null
                // if GetT2Esbmsg throws.
                IT2ESBMessage pESBMsg = null;
                int nMsgType = T2FuncCons.QueryReceipt;
                // GetT2Para returns the field keys for this function number. The values below are
                // matched to them by position, so the order of lstVal must follow that key list
                // exactly.
                List<string> lstKY = T2FuncPara.GetT2Para(nMsgType);
                // The values are user id, code, direction, position and a fixed 10, in the order
                // the key list expects.
                List<object> lstVal = new List<object>() 
                {   
                    GlobalData.UserId,
                    code,
                    direction,
                    postion,
                    10
                };
                // Records the keys and values under this function number together with a short tag
                // string. The tag is passed through unchanged; each method uses its own.
                T2Helper.AddCMDInfo(nMsgType, "3", lstKY, lstVal);

                try
                {
                    // The four -1 arguments are the same in every method of this class; only the
                    // function number changes.
                    pESBMsg = UcfContext.T2.GetT2Esbmsg(nMsgType, -1, -1, -1, -1);
                    // Every message built in this class has SystemNo set to 2 before it is sent.
                    pESBMsg.SystemNo = 2;
                    TradeHelper.GetTradeInfoStr(nMsgType, "C", lstKY, lstVal);
                    // Returns without waiting. Callback receives the reply message and DataTable
                    // later, so errors in the reply reach the callback's caller, not this method.
                    UcfContext.T2.AsyncGetDataTable(pESBMsg, Callback, lstKY, lstVal);
                }
                catch (T2Exception e)
                {
                    // T2 errors and all other exceptions are handled the same way: the error is
                    // logged and the method reports false.
                    UcfContext.LogError(e.ToString());
                    bResult = false;
                }
                catch (Exception e)
                {
                    UcfContext.LogError(e.ToString());
                    bResult = false;
                }
                finally
                {
                    // Runs on every path through the try, including when GetT2Esbmsg threw, in
                    // which case pESBMsg is still null here.
                    UcfContext.T2.ReleaseT2Esbmsg(pESBMsg);
                }
            }
            else
            {
                // A disconnected connection is reported only through the return value; nothing is
                // logged.
                bResult = false;
            }

            return bResult;
        }

        /// <summary>
        /// 查询商品的挂牌委托（他方挂单，摘牌时按档位选取）
        /// </summary>
        /// <param name="code">商品代码</param>
        /// <param name="Callback">回调函数</param>
        /// <returns></returns>
        public static bool QueryHangList(string code, OnReceivedDataTableDelegate Callback)
        {
            bool bResult = true;
            if (UcfContext.T2.Connected)
            {
                IT2ESBMessage pESBMsg = null;
                int nMsgType = T2FuncCons.QueryHangList;
                List<string> lstKY = T2FuncPara.GetT2Para(nMsgType);
                // Sends user id, code, a fixed 0 and T2Data.OnceQueryAmount. This value order must
                // match the keys from GetT2Para.
                List<object> lstVal = new List<object>() 
                {   
                    GlobalData.UserId,
                    code,
                    0,
                    T2Data.OnceQueryAmount
                };
                T2Helper.AddCMDInfo(nMsgType, "3", lstKY, lstVal);

                try
                {
                    pESBMsg = UcfContext.T2.GetT2Esbmsg(nMsgType, -1, -1, -1, -1);
                    pESBMsg.SystemNo = 2;
                    TradeHelper.GetTradeInfoStr(nMsgType, "C", lstKY, lstVal);
                    UcfContext.T2.AsyncGetDataTable(pESBMsg, Callback, lstKY, lstVal);
                }
                catch (Exception e)
                {
                    UcfContext.LogError(e.ToString());
                    bResult = false;
                }
                finally
                {
                    UcfContext.T2.ReleaseT2Esbmsg(pESBMsg);
                }
            }
            else
            {
                bResult = false;
            }

            return bResult;
        }

        /// <summary>
        /// 查询书据详细
        /// </summary>
        /// <param name="code">代码</param>
        /// <param name="receiptNo">收据号</param>
        /// <param name="receiptNum">收据号</param>
        /// <param name="Callback">回调</param>
        /// <returns></returns>
        public static bool QueryWhreceiptToStockAmount(string code, string receiptNo, string receiptNum, OnReceivedDataTableDelegate Callback)
        {
            bool bResult = true;
            if (UcfContext.T2.Connected)
            {
                IT2ESBMessage pESBMsg = null;
                int nMsgType = T2FuncCons.QueryWhreceiptToStockAmount;
                List<string> lstKY = T2FuncPara.GetT2Para(nMsgType);
                List<object> lstVal = new List<object>() 
                {   
                    GlobalData.UserId,
                    code,
                    receiptNo,
                    receiptNum
                };
                // Uses tag "2" here and "B" for the log call below.
                T2Helper.AddCMDInfo(nMsgType, "2", lstKY, lstVal);

                try
                {
                    pESBMsg = UcfContext.T2.GetT2Esbmsg(nMsgType, -1, -1, -1, -1);
                    pESBMsg.SystemNo = 2;
                    TradeHelper.GetTradeInfoStr(nMsgType, "B", lstKY, lstVal);
                    UcfContext.T2.AsyncGetDataTable(pESBMsg, Callback, lstKY, lstVal);
                }
                catch (T2Exception e)
                {
                    UcfContext.LogError(e.ToString());
                    bResult = false;
                }
                catch (Exception e)
                {
                    UcfContext.LogError(e.ToString());
                    bResult = false;
                }
                finally
                {
                    UcfContext.T2.ReleaseT2Esbmsg(pESBMsg);
                }
            }
            else
            {
                bResult = false;
            }

            return bResult;
        }

        /// <summary>
        /// 融资费用查询
        /// </summary>
        /// <param name="start">开始时间</param>
        /// <param name="end">结束时间</param>
        /// <param name="callback">回调</param>
        /// <returns></returns>
        public static bool QueryFinance(string start, string end, OnReceivedDataTableDelegate callback)
        {
            bool bResult = true;
            if (UcfContext.T2.Connected)
            {
                IT2ESBMessage pESBMsg = null;
                int nMsgType = T2FuncCons.QueryFinance;
                List<string> lstKY = T2FuncPara.GetT2Para(nMsgType);
                // start and end are strings and are sent without any format check. The fixed 1 and
                // 50 follow them in that order.
                List<object> lstVal = new List<object>() 
                {   
                    start,
					end,
					1,
					50
                };
                T2Helper.AddCMDInfo(nMsgType, "D", lstKY, lstVal);

                try
                {
                    pESBMsg = UcfContext.T2.GetT2Esbmsg(nMsgType, -1, -1, -1, -1);
                    pESBMsg.SystemNo = 2;
                    TradeHelper.GetTradeInfoStr(nMsgType, "E", lstKY, lstVal);
                    UcfContext.T2.AsyncGetDataTable(pESBMsg, callback, lstKY, lstVal);
                }
                catch (T2Exception e)
                {
                    UcfContext.LogError(e.ToString());
                    bResult = false;
                }
                catch (Exception e)
                {
                    UcfContext.LogError(e.ToString());
                    bResult = false;
                }
                finally
                {
                    UcfContext.T2.ReleaseT2Esbmsg(pESBMsg);
                }
            }
            else
            {
                bResult = false;
            }

            return bResult;
        }

        /// <summary>
        /// 测算天数
        /// </summary>
        /// <param name="code"></param>
        /// <param name="price"></param>
        /// <param name="callback"></param>
        /// <returns></returns>
        public static bool FinanceEvaluate(string code, decimal price, OnReceivedDataTableDelegate callback)
        {
            bool bResult = true;
            if (UcfContext.T2.Connected)
            {
                IT2ESBMessage pESBMsg = null;
                int nMsgType = T2FuncCons.FinanceEvaluate;
                List<string> lstKY = T2FuncPara.GetT2Para(nMsgType);
                // "0" is a string, placed between the user id and the code.
                List<object> lstVal = new List<object>() 
                {   
                   GlobalData.UserId, 
                   "0", 
                   code, 
                   price
                };
                T2Helper.AddCMDInfo(nMsgType, "F", lstKY, lstVal);

                try
                {
                    pESBMsg = UcfContext.T2.GetT2Esbmsg(nMsgType, -1, -1, -1, -1);
                    pESBMsg.SystemNo = 2;
                    // Shares the log tag "10" with QueryCanCancelApply.
                    TradeHelper.GetTradeInfoStr(nMsgType, "10", lstKY, lstVal);
                    UcfContext.T2.AsyncGetDataTable(pESBMsg, callback, lstKY, lstVal);
                }
                catch (T2Exception e)
                {
                    UcfContext.LogError(e.ToString());
                    bResult = false;
                }
                catch (Exception e)
                {
                    UcfContext.LogError(e.ToString());
                    bResult = false;
                }
                finally
                {
                    UcfContext.T2.ReleaseT2Esbmsg(pESBMsg);
                }
            }
            else
            {
                bResult = false;
            }

            return bResult;
        }

        /// <summary>
        /// 测算金额
        /// </summary>
        /// <param name="amount"></param>
        /// <param name="days"></param>
        /// <param name="callback"></param>
        /// <returns></returns>
        public static bool FinanceMatch(decimal amount, string days, decimal freeAmount, OnReceivedDataTableDelegate callback)
        {
            bool bResult = true;
            if (UcfContext.T2.Connected)
            {
                IT2ESBMessage pESBMsg = null;
                int nMsgType = T2FuncCons.FinanceMatch;
                List<string> lstKY = T2FuncPara.GetT2Para(nMsgType);
                // Scaling keeps the decimal's scale: 1234.56m * 100 gives 123456.00m, and
                // freeAmount 0.5m becomes 50.0m.
                List<object> lstVal = new List<object>() 
                {   
                   GlobalData.UserId,
                   amount * 100,
                   days,
                   "0",
                   freeAmount * 100
                };
                T2Helper.AddCMDInfo(nMsgType, "G", lstKY, lstVal);

                try
                {
                    pESBMsg = UcfContext.T2.GetT2Esbmsg(nMsgType, -1, -1, -1, -1);
                    pESBMsg.SystemNo = 2;
                    TradeHelper.GetTradeInfoStr(nMsgType, "H", lstKY, lstVal);
                    UcfContext.T2.AsyncGetDataTable(pESBMsg, callback, lstKY, lstVal);
                }
                catch (T2Exception e)
                {
                    UcfContext.LogError(e.ToString());
                    bResult = false;
                }
                catch (Exception e)
                {
                    UcfContext.LogError(e.ToString());
                    bResult = false;
                }
                finally
                {
                    UcfContext.T2.ReleaseT2Esbmsg(pESBMsg);
                }
            }
            else
            {
                bResult = false;
            }

            return bResult;
        }

        /// <summary>
        /// 融资匹配取消
        /// </summary>
        /// <param name="batchNo"></param>
        /// <param name="Callback"></param>
        /// <returns></returns>
        public static bool CancelFinanceMatch(string batchNo, OnReceivedDataTableDelegate Callback)
        {
            bool bResult = true;
            if (UcfContext.T2.Connected)
            {
                IT2ESBMessage pESBMsg = null;
                int nMsgType = T2FuncCons.FinanceMatchCancel;
                List<string> lstKY = T2FuncPara.GetT2Para(nMsgType);
                List<object> lstVal = new List<object>() 
                {   
                    batchNo
                };
                T2Helper.AddCMDInfo(nMsgType, "I", lstKY, lstVal);

                try
                {
                    pESBMsg = UcfContext.T2.GetT2Esbmsg(nMsgType, -1, -1, -1, -1);
                    pESBMsg.SystemNo = 2;
                    TradeHelper.GetTradeInfoStr(nMsgType, "J", lstKY, lstVal);
                    UcfContext.T2.AsyncGetDataTable(pESBMsg, Callback, lstKY, lstVal);
                }
                catch (T2Exception e)
                {
                    UcfContext.LogError(e.ToString());
                    bResult = false;
                }
                catch (Exception e)
                {
                    UcfContext.LogError(e.ToString());
                    bResult = false;
                }
                finally
                {
                    UcfContext.T2.ReleaseT2Esbmsg(pESBMsg);
                }
            }
            else
            {
                bResult = false;
            }

            return bResult;
        }

        /// <summary>
        /// 提交融资订单
        /// </summary>
        /// <param name="amount">数量</param>
        /// <returns>成功返回true，失败返回并通过result返回错误信息</returns>
        public static bool SaveFinanceOrder(string days, decimal balance, decimal financerBalance, decimal tradeBalance, string rate, string settleAccount, string moneyType, string srcSys, string operaType, string goodNo, string name, string fromMarket, decimal price, decimal amount, string tradeAccount, string batchNo, out string result)
        {
            // Starts as false; only a successful first row sets it to true.
            bool returnBool = false;
            // Declared before the connection check so that the finally block can pass it to
            // ChangeCMDDateTable.
            int nMsgType = T2FuncCons.SaveFinanceOrder;
            if (UcfContext.T2.Connected)
            {
                IT2ESBMessage pESBMsg = null;
                List<string> lstKY = T2FuncPara.GetT2Para(nMsgType);
                // The 17 values are sent in this order and must match the keys GetT2Para returns
                // for SaveFinanceOrder.
                List<object> lstVal = new List<object>() 
                {   
                    GlobalData.UserId,
                    days,
					balance,
					financerBalance,
					tradeBalance,
					rate,
					settleAccount,
					moneyType,
					srcSys,
					operaType,
					goodNo,
					name,
					fromMarket,
					price,
					amount,
					tradeAccount,
					batchNo
                };
                T2Helper.AddCMDInfo(nMsgType, "K", lstKY, lstVal);

                // Stays null when the send throws, so the finally block may pass null to
                // ChangeCMDDateTable.
                DataTable dt = null;
                try
                {
                    pESBMsg = UcfContext.T2.GetT2Esbmsg(nMsgType, -1, -1, -1, -1);
                    pESBMsg.SystemNo = 2;
                    TradeHelper.GetTradeInfoStr(nMsgType, "L", lstKY, lstVal);
                    // Waits for the reply; the last argument, 10000, is twice the 5000 used by the
                    // entrust and revoke calls.
                    dt = UcfContext.T2.GetDataTable(pESBMsg, lstKY, lstVal, null, 10000);
                    // Only the first row is read. A null or empty table counts as no reply.
                    if (dt != null && dt.Rows.Count > 0)
                    {
                        DataRow tableRow = dt.Rows[0];
                        // Counts as success if the table has no "00400" column or the value is
                        // exactly "01". An empty value fails here, unlike in SubmitIntimeEntrustFs
                        // and SubmitRation. So "02" fails, and so does "".
                        if (!tableRow.Table.Columns.Contains("00400")
                            || tableRow["00400"].ToString() == "01")
                        {
                            // The success message is resource entry "51" followed by the reply's
                            // "0000" field, concatenated with no separator.
                            result = IniOperate.GetContentStr(CNResource.LstT2Return, "51")
                                + tableRow["0000"]; //成功
                            returnBool = true;
                        }
                        else
                        {
                            // On failure, the reply's "0042" field becomes the message shown to
                            // the caller.
                            result = tableRow["0042"].ToString();
                        }
                    }
                    else
                    {
                        // The reply table was null or had no rows.
                        result = EirtConfig.T2ReturnNull;
                    }
                }
                catch (T2Exception e)
                {
                    UcfContext.LogError(e.ToString());
                    // A T2 error gives its ErrorInfo text; any other exception gives its full
                    // ToString text, stack trace included.
                    result = e.ErrorInfo;
                }
                catch (Exception e)
                {
                    UcfContext.LogError(e.ToString());
                    result = e.ToString();
                }
                finally
                {
                    // Runs on every path, including exceptions, and passes whatever table was
                    // received, possibly null, under this function number.
                    T2Helper.ChangeCMDDateTable(nMsgType, dt);
                    UcfContext.T2.ReleaseT2Esbmsg(pESBMsg);
                }
            }
            else
            {
                // Disconnected: result is set so the out parameter is always assigned, and nothing
                // is sent.
                result = EirtConfig.T2Disconnect;
                returnBool = false;
            }

            return returnBool;
        }


        /// <summary>
        /// 查询资金
        /// </summary>
        /// <param name="callback">回调</param>
        /// <returns></returns>
        public static bool QueryFunds(OnReceivedDataTableDelegate callback)
        {
            bool bResult = true;
            if (UcfContext.T2.Connected)
            {
                IT2ESBMessage pESBMsg = null;
                int nMsgType = T2FuncCons.QueryAsset;
                List<string> lstKY = T2FuncPara.GetT2Para(nMsgType);
                List<object> lstVal = new List<object>() { GlobalData.UserId };
                T2Helper.AddCMDInfo(nMsgType, "1", lstKY, lstVal);

                try
                {
                    pESBMsg = UcfContext.T2.GetT2Esbmsg(nMsgType, -1, -1, -1, -1);
                    pESBMsg.SystemNo = 2;
                    TradeHelper.GetTradeInfoStr(nMsgType, "2", lstKY, lstVal);
                    UcfContext.T2.AsyncGetDataTable(pESBMsg, callback, lstKY, lstVal);
                }
                catch (T2Exception e)
                {
                    UcfContext.LogError(e.ToString());
                    bResult = false;
                }
                catch (Exception e)
                {
                    UcfContext.LogError(e.ToString());
                    bResult = false;
                }
                finally
                {
                    UcfContext.T2.ReleaseT2Esbmsg(pESBMsg);
                }
            }
            else
            {
                bResult = false;
            }

            return bResult;
        }

        /// <summary>
        /// Asynchronous holdings query. The keys are written inline here instead of coming from
        /// GetT2Para, so the five keys and five values must be kept in step by hand. postionInt
        /// defaults to 0 and is sent as the third value.
        /// </summary>
        public static bool QueryHold(string goodmode, OnReceivedDataTableDelegate callback, int postionInt = 0)
        {
            bool bResult = true;
            if (UcfContext.T2.Connected)
            {
                IT2ESBMessage pESBMsg = null;
                int nMsgType = T2FuncCons.QueryHold;
                // Pairs by index: "0000" with the user id, "0003" with OnceQueryAmount, "0145"
                // with postionInt, "0146" with goodmode and "0022" with "0".
                List<string> lstKY = new List<string>() { "0000", "0003", "0145", "0146", "0022"};
                List<object> lstVal = new List<object>() 
                {   
                    GlobalData.UserId,
                    T2Data.OnceQueryAmount,
                    postionInt,
                    goodmode,
                    "0"
                };
                // Uses tag "3", as QueryReceipt and QueryHangList also do.
                T2Helper.AddCMDInfo(nMsgType, "3", lstKY, lstVal);

                try
                {
                    pESBMsg = UcfContext.T2.GetT2Esbmsg(nMsgType, -1, -1, -1, -1);
                    pESBMsg.SystemNo = 2;
                    TradeHelper.GetTradeInfoStr(nMsgType, "4", lstKY, lstVal);
                    UcfContext.T2.AsyncGetDataTable(pESBMsg, callback, lstKY, lstVal);
                }
                catch (T2Exception e)
                {
                    UcfContext.LogError(e.ToString());
                    bResult = false;
                }
                catch (Exception e)
                {
                    UcfContext.LogError(e.ToString());
                    bResult = false;
                }
                finally
                {
                    UcfContext.T2.ReleaseT2Esbmsg(pESBMsg);

                }
            }
            else
            {
                bResult = false;
            }

            return bResult;
        }

        /// <summary>
        /// 可申购查询
        /// </summary>
        /// <param name="code">代码</param>
        /// <param name="callback">回调</param>
        /// <returns></returns>
        public static bool QueryCanApply(string code, OnReceivedDataTableDelegate callback)
        {
            bool bResult = true;
            if (UcfContext.T2.Connected)
            {
                IT2ESBMessage pESBMsg = null;
                int nMsgType = T2FuncCons.QueryCanApply;
                List<string> lstKY = T2FuncPara.GetT2Para(nMsgType);
                List<object> lstVal = new List<object>() 
                {   
                   GlobalData.UserId,
                   code,
                   1
                };
                T2Helper.AddCMDInfo(nMsgType, "5", lstKY, lstVal);

                try
                {
                    pESBMsg = UcfContext.T2.GetT2Esbmsg(nMsgType, -1, -1, -1, -1);
                    pESBMsg.SystemNo = 2;
                    TradeHelper.GetTradeInfoStr(nMsgType, "6", lstKY, lstVal);
                    UcfContext.T2.AsyncGetDataTable(pESBMsg, callback, lstKY, lstVal);
                }
                catch (T2Exception e)
                {
                    UcfContext.LogError(e.ToString());
                    bResult = false;
                }
                catch (Exception e)
                {
                    UcfContext.LogError(e.ToString());
                    bResult = false;
                }
                finally
                {
                    UcfContext.T2.ReleaseT2Esbmsg(pESBMsg);
                }
            }
            else
            {
                bResult = false;
            }

            return bResult;
        }

        /// <summary>
        /// Asynchronous query with inline keys. bs and entrustState default to empty strings and
        /// are sent as given.
        /// </summary>
        public static bool QueryTodayOrder(string goodtrade, OnReceivedDataTableDelegate callback, int postionInt = 0, string bs = "", string entrustState = "")
        {
            bool bResult = true;
            if (UcfContext.T2.Connected)
            {
                IT2ESBMessage pESBMsg = null;
                int nMsgType = T2FuncCons.QueryTodayOrder;
                // The seven keys pair with the seven values by index. "0145" appears twice,
                // carrying first the fixed 0 and then postionInt.
                List<string> lstKY = new List<string>() { "0000", "0145", "0145", "0003", "0146", "0021", "0010" };
                List<object> lstVal = new List<object>() 
                {   
                    GlobalData.UserId,
                    0,
                    postionInt,
                    T2Data.OnceQueryAmount,
                    goodtrade,
                    bs,
                    entrustState
                };
                T2Helper.AddCMDInfo(nMsgType, "7", lstKY, lstVal);

                try
                {
                    pESBMsg = UcfContext.T2.GetT2Esbmsg(nMsgType, -1, -1, -1, -1);
                    pESBMsg.SystemNo = 2;
                    TradeHelper.GetTradeInfoStr(nMsgType, "8", lstKY, lstVal);
                    UcfContext.T2.AsyncGetDataTable(pESBMsg, callback, lstKY, lstVal);
                }
                catch (T2Exception e)
                {
                    UcfContext.LogError(e.ToString());
                    bResult = false;
                }
                catch (Exception e)
                {
                    UcfContext.LogError(e.ToString());
                    bResult = false;
                }
                finally
                {
                    UcfContext.T2.ReleaseT2Esbmsg(pESBMsg);

                }
            }
            else
            {
                bResult = false;
            }

            return bResult;
        }

        /// <summary>
        /// 申购撤单查询
        /// </summary>
        /// <param name="callback">回调</param>
        /// <returns></returns>
        public static bool QueryCanCancelApply(OnReceivedDataTableDelegate callback)
        {
            bool bResult = true;
            if (UcfContext.T2.Connected)
            {
                IT2ESBMessage pESBMsg = null;
                int nMsgType = T2FuncCons.QueryCancelApply;
                List<string> lstKY = T2FuncPara.GetT2Para(nMsgType);
                List<object> lstVal = new List<object>() 
                {   
                   GlobalData.UserId,
                   1,
                   T2Data.OnceQueryAmount
                };
                T2Helper.AddCMDInfo(nMsgType, "9", lstKY, lstVal);

                try
                {
                    pESBMsg = UcfContext.T2.GetT2Esbmsg(nMsgType, -1, -1, -1, -1);
                    pESBMsg.SystemNo = 2;
                    TradeHelper.GetTradeInfoStr(nMsgType, "10", lstKY, lstVal);
                    UcfContext.T2.AsyncGetDataTable(pESBMsg, callback, lstKY, lstVal);
                }
                catch (T2Exception e)
                {
                    UcfContext.LogError(e.ToString());
                    bResult = false;
                }
                catch (Exception e)
                {
                    UcfContext.LogError(e.ToString());
                    bResult = false;
                }
                finally
                {
                    UcfContext.T2.ReleaseT2Esbmsg(pESBMsg);
                }
            }
            else
            {
                bResult = false;
            }

            return bResult;
        }

        /// <summary>
        /// 查询当日成交
        /// </summary>
        /// <param name="callback">回调</param>
        /// <returns></returns>
        public static bool QueryTodayDeal(OnReceivedDataTableDelegate callback)
        {
            bool bResult = true;
            if (UcfContext.T2.Connected)
            {
                IT2ESBMessage pESBMsg = null;
                int nMsgType = T2FuncCons.QueryTodayDeal;
                List<string> lstKY = T2FuncPara.GetT2Para(nMsgType);
                List<object> lstVal = new List<object>() 
                {   
                   GlobalData.UserId,
                   T2Data.OnceQueryAmount,
                   0
                };
                T2Helper.AddCMDInfo(nMsgType, "B", lstKY, lstVal);

                try
                {
                    pESBMsg = UcfContext.T2.GetT2Esbmsg(nMsgType, -1, -1, -1, -1);
                    pESBMsg.SystemNo = 2;
                    TradeHelper.GetTradeInfoStr(nMsgType, "C", lstKY, lstVal);
                    UcfContext.T2.AsyncGetDataTable(pESBMsg, callback, lstKY, lstVal);
                }
                catch (T2Exception e)
                {
                    UcfContext.LogError(e.ToString());
                    bResult = false;
                }
                catch (Exception e)
                {
                    UcfContext.LogError(e.ToString());
                    bResult = false;
                }
                finally
                {
                    UcfContext.T2.ReleaseT2Esbmsg(pESBMsg);
                }
            }
            else
            {
                bResult = false;
            }

            return bResult;
        }

        /// <summary>
        /// 查询功能资料
        /// </summary>
        /// <param name="goodsCode">商品代码</param>
        /// <param name="goodMode">商品交易模式</param>
        /// <param name="callback">回调</param>
        /// <returns></returns>
        public static bool QueryInfo(string tradeAccount, string goodMode, string goodsCode, decimal entrustPrice, OnReceivedDataTableDelegate callback)
        {
            bool bResult = true;
            if (UcfContext.T2.Connected)
            {
                IT2ESBMessage pESBMsg = null;
                int nMsgType = T2FuncCons.QueryInfo;
                List<string> lstKY = T2FuncPara.GetT2Para(nMsgType);
                List<object> lstVal = new List<object>() 
                {
                    GlobalData.UserId,
                    tradeAccount,
                    goodsCode,
                    entrustPrice * 100,
                    goodMode
                };
                T2Helper.AddCMDInfo(nMsgType, "D", lstKY, lstVal);

                try
                {
                    pESBMsg = UcfContext.T2.GetT2Esbmsg(nMsgType, -1, -1, -1, -1);
                    pESBMsg.SystemNo = 2;
                    TradeHelper.GetTradeInfoStr(nMsgType, "E", lstKY, lstVal);
                    UcfContext.T2.AsyncGetDataTable(pESBMsg, callback, lstKY, lstVal);
                }
                catch (T2Exception e)
                {
                    UcfContext.LogError(e.ToString());
                    bResult = false;
                }
                catch (Exception e)
                {
                    UcfContext.LogError(e.ToString());
                    bResult = false;
                }
                finally
                {
                    UcfContext.T2.ReleaseT2Esbmsg(pESBMsg);
                }
            }
            else
            {
                bResult = false;
            }

            return bResult;
        }

        /// <summary>
        /// Asynchronous request under the QueryConfirmAddition function number. tradeAccount
        /// defaults to an empty string, which is sent as is.
        /// </summary>
        public static bool QueryDirectPlace(string code, OnReceivedDataTableDelegate callback, string tradeAccount = "")
        {
            bool bResult = true;
            if (UcfContext.T2.Connected)
            {
                IT2ESBMessage pESBMsg = null;
                int nMsgType = T2FuncCons.QueryConfirmAddition;
                List<string> lstKY = T2FuncPara.GetT2Para(nMsgType);
                List<object> lstVal = new List<object>() 
                {
                    GlobalData.UserId,
                    "01",
                    code,
                    tradeAccount
                };
                T2Helper.AddCMDInfo(nMsgType, "F", lstKY, lstVal);

                try
                {
                    pESBMsg = UcfContext.T2.GetT2Esbmsg(nMsgType, -1, -1, -1, -1);
                    pESBMsg.SystemNo = 2;
                    TradeHelper.GetTradeInfoStr(nMsgType, "G", lstKY, lstVal);
                    UcfContext.T2.AsyncGetDataTable(pESBMsg, callback, lstKY, lstVal);
                }
                catch (T2Exception e)
                {
                    UcfContext.LogError(e.ToString());
                    bResult = false;
                }
                catch (Exception e)
                {
                    UcfContext.LogError(e.ToString());
                    bResult = false;
                }
                finally
                {
                    UcfContext.T2.ReleaseT2Esbmsg(pESBMsg);

                }
            }
            else
            {
                bResult = false;
            }

            return bResult;
        }

        /// <summary>
        /// Asynchronous request. tradeMode defaults to 19 and is sent right after the user id,
        /// followed by the date range, product code and direction.
        /// </summary>
        public static bool QueryHistoryDeal(string begin, string end, string prodCode, string entrustBs, OnReceivedDataTableDelegate callback, int tradeMode = 19)
        {
            bool bResult = true;
            if (UcfContext.T2.Connected)
            {
                IT2ESBMessage pESBMsg = null;
                int nMsgType = T2FuncCons.QueryHistoryDeal;
                List<string> lstKY = T2FuncPara.GetT2Para(nMsgType);
                List<object> lstVal = new List<object>() 
                {   
                    GlobalData.UserId,
                    tradeMode,
                    begin,
                    end,
                    prodCode,
                    entrustBs
                };
                T2Helper.AddCMDInfo(nMsgType, "H", lstKY, lstVal);

                try
                {
                    pESBMsg = UcfContext.T2.GetT2Esbmsg(nMsgType, -1, -1, -1, -1);
                    pESBMsg.SystemNo = 2;
                    TradeHelper.GetTradeInfoStr(nMsgType, "I", lstKY, lstVal);
                    UcfContext.T2.AsyncGetDataTable(pESBMsg, callback, lstKY, lstVal);
                }
                catch (T2Exception e)
                {
                    UcfContext.LogError(e.ToString());
                    bResult = false;
                }
                catch (Exception e)
                {
                    UcfContext.LogError(e.ToString());
                    bResult = false;
                }
                finally
                {
                    UcfContext.T2.ReleaseT2Esbmsg(pESBMsg);
                }
            }
            else
            {
                bResult = false;
            }

            return bResult;
        }

        /// <summary>
        /// Same arguments, value layout and defaults as QueryHistoryDeal; only the function number
        /// and the log tags differ.
        /// </summary>
        public static bool QueryHistoryOrder(string begin, string end, string prodCode, string entrustBs, OnReceivedDataTableDelegate callback, int tradeMode = 19)
        {
            bool bResult = true;
            if (UcfContext.T2.Connected)
            {
                IT2ESBMessage pESBMsg = null;
                int nMsgType = T2FuncCons.QueryHistoryOrder;
                List<string> lstKY = T2FuncPara.GetT2Para(nMsgType);
                List<object> lstVal = new List<object>() 
                {   
                    GlobalData.UserId,
                    tradeMode,
                    begin,
                    end,
                    prodCode,
                    entrustBs
                };
                T2Helper.AddCMDInfo(nMsgType, "J", lstKY, lstVal);

                try
                {
                    pESBMsg = UcfContext.T2.GetT2Esbmsg(nMsgType, -1, -1, -1, -1);
                    pESBMsg.SystemNo = 2;
                    TradeHelper.GetTradeInfoStr(nMsgType, "K", lstKY, lstVal);
                    UcfContext.T2.AsyncGetDataTable(pESBMsg, callback, lstKY, lstVal);
                }
                catch (T2Exception e)
                {
                    UcfContext.LogError(e.ToString());
                    bResult = false;
                }
                catch (Exception e)
                {
                    UcfContext.LogError(e.ToString());
                    bResult = false;
                }
                finally
                {
                    UcfContext.T2.ReleaseT2Esbmsg(pESBMsg);
                }
            }
            else
            {
                bResult = false;
            }

            return bResult;
        }

        /// <summary>
        /// Like QueryHistoryDeal without the direction value: five values in total. It uses
        /// AddCMDInfo tag "H", the same tag QueryHistoryDeal uses.
        /// </summary>
        public static bool QueryFundsDetail(string begin, string end, string prodCode, OnReceivedDataTableDelegate callback, int tradeMode = 19)
        {
            bool bResult = true;

            if (UcfContext.T2.Connected)
            {
                IT2ESBMessage pESBMsg = null;
                int nMsgType = T2FuncCons.QueryFundsDetail;
                List<string> lstKY = T2FuncPara.GetT2Para(nMsgType);
                List<object> lstVal = new List<object>() 
                {   
                    GlobalData.UserId,
                    tradeMode,
                    begin,
                    end,
                    prodCode
                };
                T2Helper.AddCMDInfo(nMsgType, "H", lstKY, lstVal);

                try
                {
                    pESBMsg = UcfContext.T2.GetT2Esbmsg(nMsgType, -1, -1, -1, -1);
                    pESBMsg.SystemNo = 2;
                    TradeHelper.GetTradeInfoStr(nMsgType, "L", lstKY, lstVal);
                    UcfContext.T2.AsyncGetDataTable(pESBMsg, callback, lstKY, lstVal);
                }
                catch (T2Exception e)
                {
                    UcfContext.LogError(e.ToString());
                    bResult = false;
                }
                catch (Exception e)
                {
                    UcfContext.LogError(e.ToString());
                    bResult = false;
                }
                finally
                {
                    UcfContext.T2.ReleaseT2Esbmsg(pESBMsg);

                }
            }
            else
            {
                bResult = false;
            }

            return bResult;
        }

        /// <summary>
        /// Asynchronous request. Here begin and end are ints rather than date strings, and they are
        /// followed by OnceQueryAmount.
        /// </summary>
        public static bool QueryMatch(int begin, int end, OnReceivedDataTableDelegate callback)
        {
            bool bResult = true;

            if (UcfContext.T2.Connected)
            {
                IT2ESBMessage pESBMsg = null;
                int nMsgType = T2FuncCons.QueryMatch;
                List<string> lstKY = T2FuncPara.GetT2Para(nMsgType);
                List<object> lstVal = new List<object>() 
                {   
                    GlobalData.UserId,
                    begin,
                    end,
                    T2Data.OnceQueryAmount
                };
                T2Helper.AddCMDInfo(nMsgType, "M", lstKY, lstVal);

                try
                {
                    pESBMsg = UcfContext.T2.GetT2Esbmsg(nMsgType, -1, -1, -1, -1);
                    pESBMsg.SystemNo = 2;
                    TradeHelper.GetTradeInfoStr(nMsgType, "N", lstKY, lstVal);
                    UcfContext.T2.AsyncGetDataTable(pESBMsg, callback, lstKY, lstVal);
                }
                catch (T2Exception e)
                {
                    UcfContext.LogError(e.ToString());
                    bResult = false;
                }
                catch (Exception e)
                {
                    UcfContext.LogError(e.ToString());
                    bResult = false;
                }
                finally
                {
                    UcfContext.T2.ReleaseT2Esbmsg(pESBMsg);

                }
            }
            else
            {
                bResult = false;
            }
            return bResult;
        }

        /// <summary>
        /// Same value layout as QueryMatch under the QueryLuck function number. Tag "N" is used
        /// here for AddCMDInfo and by QueryMatch for its log call.
        /// </summary>
        public static bool QueryLuck(int begin, int end, OnReceivedDataTableDelegate callback)
        {
            bool bResult = true;

            if (UcfContext.T2.Connected)
            {
                IT2ESBMessage pESBMsg = null;
                int nMsgType = T2FuncCons.QueryLuck;
                List<string> lstKY = T2FuncPara.GetT2Para(nMsgType);
                List<object> lstVal = new List<object>() 
                {   
                    GlobalData.UserId,
                    begin,
                    end,
                    T2Data.OnceQueryAmount
                };
                T2Helper.AddCMDInfo(nMsgType, "N", lstKY, lstVal);

                try
                {
                    pESBMsg = UcfContext.T2.GetT2Esbmsg(nMsgType, -1, -1, -1, -1);
                    pESBMsg.SystemNo = 2;
                    TradeHelper.GetTradeInfoStr(nMsgType, "O", lstKY, lstVal);
                    UcfContext.T2.AsyncGetDataTable(pESBMsg, callback, lstKY, lstVal);
                }
                catch (T2Exception e)
                {
                    UcfContext.LogError(e.ToString());
                    bResult = false;
                }
                catch (Exception e)
                {
                    UcfContext.LogError(e.ToString());
                    bResult = false;
                }
                finally
                {
                    UcfContext.T2.ReleaseT2Esbmsg(pESBMsg);

                }
            }
            else
            {
                bResult = false;
            }

            return bResult;
        }

        /// <summary>
        /// Asynchronous request sending seven values. OnceQueryAmount sits between the date range
        /// and mode, and postionInt comes last.
        /// </summary>
        public static bool QueryDelivery(string code, string begin, string end, string mode, OnReceivedDataTableDelegate callback, int postionInt = 0)
        {
            bool bResult = true;

            if (UcfContext.T2.Connected)
            {
                IT2ESBMessage pESBMsg = null;
                int nMsgType = T2FuncCons.QueryDelivery;
                List<string> lstKY = T2FuncPara.GetT2Para(nMsgType);
                List<object> lstVal = new List<object>() 
                {   
                    GlobalData.UserId,
                    code,
                    begin,
                    end,
                    T2Data.OnceQueryAmount,
                    mode,
                    postionInt
                };
                T2Helper.AddCMDInfo(nMsgType, "P", lstKY, lstVal);

                try
                {
                    pESBMsg = UcfContext.T2.GetT2Esbmsg(nMsgType, -1, -1, -1, -1);
                    pESBMsg.SystemNo = 2;
                    TradeHelper.GetTradeInfoStr(nMsgType, "Q", lstKY, lstVal);
                    UcfContext.T2.AsyncGetDataTable(pESBMsg, callback, lstKY, lstVal);
                }
                catch (T2Exception e)
                {
                    UcfContext.LogError(e.ToString());
                    bResult = false;
                }
                catch (Exception e)
                {
                    UcfContext.LogError(e.ToString());
                    bResult = false;
                }
                finally
                {
                    UcfContext.T2.ReleaseT2Esbmsg(pESBMsg);

                }
            }
            else
            {
                bResult = false;
            }

            return bResult;
        }

        /// <summary>
        /// Asynchronous request under QueryCancelOrder. goodmode is a string defaulting to "19",
        /// while the history queries take their mode as an int 19.
        /// </summary>
        public static bool QueryCanRevoke(OnReceivedDataTableDelegate callback, int postionInt = 0, string goodmode = "19")
        {
            bool bResult = true;

            if (UcfContext.T2.Connected)
            {
                IT2ESBMessage pESBMsg = null;
                int nMsgType = T2FuncCons.QueryCancelOrder;
                List<string> lstKY = T2FuncPara.GetT2Para(nMsgType);
                List<object> lstVal = new List<object>() 
                {
                    GlobalData.UserId,
                    1,
                    postionInt,
                    T2Data.OnceQueryAmount,
                    goodmode
                };
                T2Helper.AddCMDInfo(nMsgType, "R", lstKY, lstVal);

                try
                {
                    pESBMsg = UcfContext.T2.GetT2Esbmsg(nMsgType, -1, -1, -1, -1);
                    pESBMsg.SystemNo = 2;
                    TradeHelper.GetTradeInfoStr(nMsgType, "S", lstKY, lstVal);
                    UcfContext.T2.AsyncGetDataTable(pESBMsg, callback, lstKY, lstVal);
                }
                catch (T2Exception e)
                {
                    UcfContext.LogError(e.ToString());
                    bResult = false;
                }
                catch (Exception e)
                {
                    UcfContext.LogError(e.ToString());
                    bResult = false;
                }
                finally
                {
                    UcfContext.T2.ReleaseT2Esbmsg(pESBMsg);

                }
            }
            else
            {
                bResult = false;
            }

            return bResult;
        }

        //提货申请
        static AutoResetEvent gLocked = new AutoResetEvent(false);
        /// <summary>
        /// Holds the reply that QueryDeliverCallBack received so that SubmitDeliver can read it
        /// after the wait. It is a single static slot shared by every SubmitDeliver call.
        /// </summary>
        static DataTable gDt = null;
        /// <summary>
        /// Stores the table before calling Set, so a thread woken by gLocked already sees the new
        /// gDt. The AutoResetEvent returns to unsignaled after releasing one waiter.
        /// </summary>
        static void QueryDeliverCallBack(IT2ESBMessage msg, DataTable dt)
        {
            gDt = dt;
            gLocked.Set();
        }

        /// <summary>
        /// 提货申请
        /// </summary>
        /// <param name="tradeAccount">交易账号</param>
        /// <param name="code">商品代码</param>
        /// <param name="amount">数量</param>
        /// <param name="date">提货日期</param>
        /// <param name="result"></param>
        /// <returns></returns>
        public static bool SubmitDeliver(string tradeAccount, string code, decimal amount, string date, out string result)
        {
            bool returnBool = false;
            int nMsgType = T2FuncCons.SubmitDeliver;
            if (UcfContext.T2.Connected)
            {
                IT2ESBMessage pESBMsg = null;
                List<string> lstKY = T2FuncPara.GetT2Para(nMsgType);
                // amount is sent unscaled, and date is passed as the string the caller supplied.
                List<object> lstVal = new List<object>()
                {
                    GlobalData.UserId,
                    tradeAccount,
                    code,
                    amount,
                    date
                };
                T2Helper.AddCMDInfo(nMsgType, "A", lstKY, lstVal);

                // The local copy of the shared gDt. It is also passed to ChangeCMDDateTable in
                // finally.
                DataTable deliverDT = null;
                try
                {
                    pESBMsg = UcfContext.T2.GetT2Esbmsg(nMsgType, -1, -1, -1, -1);
                    pESBMsg.SystemNo = 2;
                    TradeHelper.GetTradeInfoStr(nMsgType, "B", lstKY, lstVal);
                    // The callback is this class's own handler, not one supplied by the caller.
                    // The reply therefore lands in gDt instead of going anywhere else.
                    UcfContext.T2.AsyncGetDataTable(pESBMsg, new OnReceivedDataTableDelegate(QueryDeliverCallBack), lstKY, lstVal);
                    // WaitOne takes no timeout here, so the calling thread stays blocked until
                    // QueryDeliverCallBack calls Set.
                    gLocked.WaitOne();
                    deliverDT = gDt;
                    if (deliverDT != null && deliverDT.Rows.Count > 0)
                    {
                        DataRow tableRow = deliverDT.Rows[0];
                        // Replies with "T002" go through the switch below. Replies without it go
                        // straight to the "0042" error text.
                        if (tableRow.Table.Columns.Contains("T002"))
                        {
                            string tradeResult = tableRow["T002"].ToString();
                            switch(tradeResult)
                            {
                                // Success message: resource "51", a space, resource "52", then the
                                // "T001" value. For example, the parts "A", "B" and "7" give "A
                                // B7".
                                case "01"://success
                                    result = IniOperate.GetContentStr(CNResource.LstT2Return, "51")
                                        + " " + IniOperate.GetContentStr(CNResource.LstT2Return, "52")
                                        + tableRow["T001"];
                                    returnBool = true;
                                    break;
                                // returnBool keeps its initial false, and the message is resource
                                // "53".
                                case "02"://no
                                    result = IniOperate.GetContentStr(CNResource.LstT2Return, "53");
                                    break;
                                // The error text comes from "0042". If that is empty, the fixed
                                // Chinese text below is used so the caller never gets an empty
                                // message.
                                case "0"://T2返回错误信息
                                    returnBool = false;
                                    result = tableRow["0042"].ToString();
                                    if (result == string.Empty)
                                    {
                                        result = "查询浙江报价成交超时";
                                    }
                                    break;
                                // Any other status falls back to the "00400" rule. Here an empty
                                // value counts as success along with "01", and the message is
                                // resource "54" with nothing appended.
                                default :
                                    if (tableRow["00400"].ToString() == "01"
                                            || tableRow["00400"].ToString()== "")
                                    {
                                        result = IniOperate.GetContentStr(CNResource.LstT2Return, "54"); //成功
                                        returnBool = true;
                                    }
                                    else
                                    {
                                        result = tableRow["0042"].ToString();
                                    }
                                    break;
                            }
                        }
                        else
                        {
                            result = tableRow["0042"].ToString();
                        }
                    }
                    else
                    {
                        result = EirtConfig.T2ReturnNull;
                    }
                }
                catch (T2Exception e)
                {
                    UcfContext.LogError(e.ToString());
                    result = e.ErrorInfo;
                }
                catch (Exception e)
                {
                    UcfContext.LogError(e.ToString());
                    result = e.ToString();
                }
                finally
                {
                    // SubmitDeliver is the same constant as nMsgType, so the table is recorded
                    // under the same function number as the request.
                    T2Helper.ChangeCMDDateTable(T2FuncCons.SubmitDeliver, deliverDT);
                    UcfContext.T2.ReleaseT2Esbmsg(pESBMsg);
                }
            }
            else
            {
                result = EirtConfig.T2Disconnect;
            }

            return returnBool;
        }

        /// <summary>
        /// 提交委托
        /// </summary>
        /// <param name="tradeAccount">交易账号</param>
        /// <param name="code">商品代码</param>
        /// <param name="amount">数量</param>
        /// <param name="price">委托价格</param>
        /// <param name="entrustProp">委托属性</param>
        /// <param name="entrustWay">委托方式</param>
        /// <param name="entrustBS">委托方向</param>
        /// <param name="result"></param>
        /// <returns></returns>
        public static bool SubmitEntrust(string tradeAccount, string code, decimal amount, decimal price, string entrustProp, string entrustWay, string entrustBS, out string result)
        {
            return SubmitEntrust(T2FuncCons.SubmitEntrust, tradeAccount, code, amount, price, entrustProp, entrustWay, entrustBS, out result);
        }

        /// <summary>
        /// 以指定功能号提交委托（摘牌：T2FuncCons.FunCancelWithhold 摘买方挂牌、FunCancelOffset 摘卖方挂牌）
        /// </summary>
        /// <param name="nMsgType">功能号</param>
        public static bool SubmitEntrust(int nMsgType, string tradeAccount, string code, decimal amount, decimal price, string entrustProp, string entrustWay, string entrustBS, out string result)
        {
            bool returnBool = false;
            if (UcfContext.T2.Connected)
            {
                IT2ESBMessage pESBMsg = null;
                List<string> lstKY = T2FuncPara.GetT2Para(nMsgType);
                List<object> lstVal = new List<object>() 
                {   
                    GlobalData.UserId,
                    tradeAccount,
                    code,
                    amount,
                    price * 100,
                    entrustProp,
                    entrustWay,
                    entrustBS,
                    "0"
                };
                T2Helper.AddCMDInfo(nMsgType, "Q", lstKY, lstVal);

                DataTable dt = null;
                try
                {
                    pESBMsg = UcfContext.T2.GetT2Esbmsg(nMsgType, -1, -1, -1, -1);
                    pESBMsg.SystemNo = 2;
                    TradeHelper.GetTradeInfoStr(nMsgType, "R", lstKY, lstVal);
                    // Waits with 5000 as the last argument, as the revoke, apply, ration and
                    // kill-apply calls also do.
                    dt = UcfContext.T2.GetDataTable(pESBMsg, lstKY, lstVal, null, 5000);
                    if (dt != null && dt.Rows.Count > 0)
                    {
                        DataRow tableRow = dt.Rows[0];
                        // Same success rule as SaveFinanceOrder: no "00400" column, or exactly
                        // "01". The message is resource "56" followed by "0000".
                        if (!tableRow.Table.Columns.Contains("00400")
                            || tableRow["00400"].ToString() == "01")
                        {
                            result = IniOperate.GetContentStr(CNResource.LstT2Return, "56")
                                + tableRow["0000"]; //成功
                            returnBool = true;
                        }
                        else
                        {
                            result = tableRow["0042"].ToString();
                        }
                    }
                    else
                    {
                        result = EirtConfig.T2ReturnNull;
                    }
                }
                catch (T2Exception e)
                {
                    UcfContext.LogError(e.ToString());
                    returnBool = false;
                    result = e.ErrorInfo;
                }
                catch (Exception e)
                {
                    UcfContext.LogError(e.ToString());
                    returnBool = false;
                    result = e.ToString();
                }
                finally
                {
                    T2Helper.ChangeCMDDateTable(nMsgType, dt);
                    UcfContext.T2.ReleaseT2Esbmsg(pESBMsg);
                }
            }
            else
            {
                result = EirtConfig.T2Disconnect;
                returnBool = false;
            }

            return returnBool;
        }

        /// <summary>
        /// Synchronous submission. Unlike SubmitEntrust, price is not scaled, and the two receipt
        /// strings are sent between amount and price.
        /// </summary>
        public static bool SubmitIntimeEntrustFs(string tradeAccount, string code, decimal amount, string receiptNo, string receiptNum, decimal price, out string result)
        {
            bool returnBool = false;
            int nMsgType = T2FuncCons.SubmitEntrustFs;
            if (UcfContext.T2.Connected)
            {
                IT2ESBMessage pESBMsg = null;
                List<string> lstKY = T2FuncPara.GetT2Para(nMsgType);
                List<object> lstVal = new List<object>() 
                {   
                    GlobalData.UserId,
                    tradeAccount,
                    code,
                    amount,
                    receiptNo,
                    receiptNum,
                    price
                };
                T2Helper.AddCMDInfo(nMsgType, "S", lstKY, lstVal);

                DataTable dt = null;
                try
                {
                    pESBMsg = UcfContext.T2.GetT2Esbmsg(nMsgType, -1, -1, -1, -1);
                    pESBMsg.SystemNo = 2;
                    TradeHelper.GetTradeInfoStr(nMsgType, "T", lstKY, lstVal);
                    dt = UcfContext.T2.GetDataTable(pESBMsg, lstKY, lstVal, null, 5000);
                    if (dt != null && dt.Rows.Count > 0)
                    {
                        DataRow tableRow = dt.Rows[0];
                        // Accepts an empty "00400" as success as well as "01". The success message
                        // appends "0144" rather than "0000".
                        if (!tableRow.Table.Columns.Contains("00400")
                            || tableRow["00400"].ToString() == ""
                            || tableRow["00400"].ToString() == "01")
                        {
                            result = IniOperate.GetContentStr(CNResource.LstT2Return, "56")
                                + tableRow["0144"]; //成功
                            returnBool = true;
                        }
                        else
                        {
                            result = tableRow["0042"].ToString();
                        }
                    }
                    else
                    {
                        result = EirtConfig.T2ReturnNull;
                    }
                }
                catch (T2Exception e)
                {
                    UcfContext.LogError(e.ToString());
                    returnBool = false;
                    result = e.ErrorInfo;
                }
                catch (Exception e)
                {
                    UcfContext.LogError(e.ToString());
                    returnBool = false;
                    result = e.ToString();
                }
                finally
                {
                    // SubmitEntrustFs is the same constant as nMsgType.
                    T2Helper.ChangeCMDDateTable(T2FuncCons.SubmitEntrustFs, dt);
                    UcfContext.T2.ReleaseT2Esbmsg(pESBMsg);
                }
            }
            else
            {
                result = EirtConfig.T2Disconnect;
                returnBool = false;
            }

            return returnBool;
        }

        /// <summary>
        /// 挂单撤单
        /// </summary>
        /// <param name="tradeAccount"></param>
        /// <param name="entrustNo"></param>
        /// <param name="result"></param>
        /// <param name="goodsCode"></param>
        /// <returns></returns>
        public static bool HangSubmitRevoke(string tradeAccount, string entrustNo, out string result, string goodsCode)
        {
            bool returnBool = false;
            int nMsgType = 84000003;
            if (UcfContext.T2.Connected)
            {
                IT2ESBMessage pESBMsg = null;
                List<string> lstKY = T2FuncPara.GetT2Para(nMsgType);
                List<object> lstVal = new List<object>() 
                {    
                    GlobalData.UserId,
                    tradeAccount,
                    entrustNo,                    
					"0", // 撤销方式
                    0, // 委托类别
                    goodsCode //商品代码
                };
                // Declared before AddCMDInfo here; only the finally block reads it before the
                // reply arrives.
                DataTable dt = null;
                T2Helper.AddCMDInfo(nMsgType, "C", lstKY, lstVal);

                try
                {
                    pESBMsg = UcfContext.T2.GetT2Esbmsg(nMsgType, -1, -1, -1, -1);
                    pESBMsg.SystemNo = 2;
                    TradeHelper.GetTradeInfoStr(nMsgType, "D", lstKY, lstVal);
                    // The reply is read with the same rule as SubmitEntrust: "00400" missing or
                    // "01" means success.
                    dt = UcfContext.T2.GetDataTable(pESBMsg, lstKY, lstVal, null, 5000);
                    if (dt != null && dt.Rows.Count > 0)
                    {
                        DataRow tableRow = dt.Rows[0];
                        if (!tableRow.Table.Columns.Contains("00400")
                            || tableRow["00400"].ToString() == "01")
                        {
                            result = IniOperate.GetContentStr(CNResource.LstT2Return, "56")
                                + tableRow["0000"]; //成功
                            returnBool = true;
                        }
                        else
                        {
                            result = tableRow["0042"].ToString();
                        }
                    }
                    else
                    {
                        result = EirtConfig.T2ReturnNull;
                    }
                }
                catch (T2Exception e)
                {
                    UcfContext.LogError(e.ToString());
                    returnBool = false;
                    result = e.ErrorInfo;
                }
                catch (Exception e)
                {
                    UcfContext.LogError(e.ToString());
                    result = e.ToString();
                    returnBool = false;
                }
                finally
                {
                    T2Helper.ChangeCMDDateTable(nMsgType, dt);
                    UcfContext.T2.ReleaseT2Esbmsg(pESBMsg);
                }
            }
            else
            {
                result = EirtConfig.T2Disconnect;
                returnBool = false;
            }

            return returnBool;
        }

        /// <summary>
        /// 提交撤单
        /// </summary>
        /// <param name="tradeAccount"></param>
        /// <param name="entrustNo"></param>
        /// <param name="result"></param>
        /// <param name="goodsCode"></param>
        /// <returns></returns>
        public static bool SubmitRevoke(string tradeAccount, string entrustNo, out string result, string goodsCode)
        {
            bool returnBool = false;
            int nMsgType = T2FuncCons.SubmitCancel;
            if (UcfContext.T2.Connected)
            {
                IT2ESBMessage pESBMsg = null;
                List<string> lstKY = T2FuncPara.GetT2Para(nMsgType);
                List<object> lstVal = new List<object>() 
                {    
                    GlobalData.UserId,
                    tradeAccount,
                    entrustNo,                    
					"0", // 撤销方式
                    0, // 委托类别
                    goodsCode //商品代码
                };
                DataTable dt = null;
                T2Helper.AddCMDInfo(nMsgType, "C", lstKY, lstVal);

                try
                {
                    pESBMsg = UcfContext.T2.GetT2Esbmsg(nMsgType, -1, -1, -1, -1);
                    pESBMsg.SystemNo = 2;
                    TradeHelper.GetTradeInfoStr(nMsgType, "D", lstKY, lstVal);
                    dt = UcfContext.T2.GetDataTable(pESBMsg, lstKY, lstVal, null, 5000);
                    if (dt != null && dt.Rows.Count > 0)
                    {
                        DataRow tableRow = dt.Rows[0];
                        if (!tableRow.Table.Columns.Contains("00400")
                            || tableRow["00400"].ToString() == "01")
                        {
                            result = IniOperate.GetContentStr(CNResource.LstT2Return, "56")
                                + tableRow["0000"]; //成功
                            returnBool = true;
                        }
                        else
                        {
                            result = tableRow["0042"].ToString();
                        }
                    }
                    else
                    {
                        result = EirtConfig.T2ReturnNull;
                    }
                }
                catch (T2Exception e)
                {
                    UcfContext.LogError(e.ToString());
                    returnBool = false;
                    result = e.ErrorInfo;
                }
                catch (Exception e)
                {
                    UcfContext.LogError(e.ToString());
                    result = e.ToString();
                    returnBool = false;
                }
                finally
                {
                    T2Helper.ChangeCMDDateTable(T2FuncCons.SubmitCancel, dt);
                    UcfContext.T2.ReleaseT2Esbmsg(pESBMsg);
                }
            }
            else
            {
                result = EirtConfig.T2Disconnect;
                returnBool = false;
            }

            return returnBool;
        }


        /// <summary>
        /// 申购
        /// </summary>
        /// <param name="code"></param>
        /// <param name="result"></param>
        /// <returns></returns>
        public static bool SubmitApply(string tradeAccount, string code, decimal amount, decimal price, out string result)
        {
            bool returnBool = false;
            int nMsgType = T2FuncCons.SubmitApply;
            if (UcfContext.T2.Connected)
            {
                IT2ESBMessage pESBMsg = null;
                List<string> lstKY = T2FuncPara.GetT2Para(nMsgType);
                List<object> lstVal = new List<object>() 
                {   
                    GlobalData.UserId,
                    tradeAccount,
                    code,
                    amount,
                    price,
                    3,
                    "0",
                    GlobalData.SecretPwd
                };

                T2Helper.AddCMDInfo(nMsgType, "J", lstKY, lstVal);

                DataTable dt = null;
                try
                {
                    pESBMsg = UcfContext.T2.GetT2Esbmsg(nMsgType, -1, -1, -1, -1);
                    pESBMsg.SystemNo = 2;
                    TradeHelper.GetTradeInfoStr(nMsgType, "K", lstKY, lstVal);
                    dt = UcfContext.T2.GetDataTable(pESBMsg, lstKY, lstVal, null, 5000);
                    if (dt != null && dt.Rows.Count > 0)
                    {
                        DataRow tableRow = dt.Rows[0];
                        if (!tableRow.Table.Columns.Contains("00400")
                            || tableRow["00400"].ToString() == "01")
                        {
                            // Success requires "00400" to be absent or exactly "01"; an empty
                            // value fails here.
                            result = IniOperate.GetContentStr(CNResource.LstT2Return, "56")
                                + tableRow["0000"]; //成功
                            returnBool = true;
                        }
                        else
                        {
                            result = tableRow["0042"].ToString();
                        }
                    }
                    else
                    {
                        result = EirtConfig.T2ReturnNull; ;
                    }
                }
                catch (T2Exception e)
                {
                    UcfContext.LogError(e.ToString());
                    result = e.ErrorInfo;
                }
                catch (Exception e)
                {
                    UcfContext.LogError(e.ToString());
                    result = e.ToString();
                }
                finally
                {
                    T2Helper.ChangeCMDDateTable(T2FuncCons.SubmitApply, dt);
                    UcfContext.T2.ReleaseT2Esbmsg(pESBMsg);
                }
            }
            else
            {
                result = EirtConfig.T2Disconnect;
                returnBool = false;
            }

            return returnBool;
        }

        /// <summary>
        /// 定价配货
        /// </summary>
        /// <param name="code"></param>
        /// <param name="result"></param>
        /// <returns></returns>
        public static bool SubmitRation(string tradeAccount, string placingNo,string code, decimal amount, out string result)
        {
            bool returnBool = false;
            int nMsgType = T2FuncCons.SubmitRation;
            if (UcfContext.T2.Connected)
            {
                IT2ESBMessage pESBMsg = null;
                List<string> lstKY = T2FuncPara.GetT2Para(nMsgType);
                List<object> lstVal = new List<object>() 
                {   
                    GlobalData.UserId,
                    tradeAccount,
                    placingNo,
                    code,
                    amount
                };

                T2Helper.AddCMDInfo(nMsgType, "O", lstKY, lstVal);

                DataTable dt = null;
                try
                {
                    pESBMsg = UcfContext.T2.GetT2Esbmsg(nMsgType, -1, -1, -1, -1);
                    pESBMsg.SystemNo = 2;
                    TradeHelper.GetTradeInfoStr(nMsgType, "Z", lstKY, lstVal);
                    dt = UcfContext.T2.GetDataTable(pESBMsg, lstKY, lstVal, null, 5000);
                    if (dt != null && dt.Rows.Count > 0)
                    {
                        DataRow tableRow = dt.Rows[0];
                        // Like SubmitIntimeEntrustFs, an empty "00400" counts as success here, but
                        // the message appends "0000".
                        if (!tableRow.Table.Columns.Contains("00400")
                            || tableRow["00400"].ToString() == ""
                            || tableRow["00400"].ToString() == "01")
                        {
                            result = IniOperate.GetContentStr(CNResource.LstT2Return, "56")
                                + tableRow["0000"]; //成功
                            returnBool = true;
                        }
                        else
                        {
                            result = tableRow["0042"].ToString();
                        }
                    }
                    else
                    {
                        result = EirtConfig.T2ReturnNull; ;
                    }
                }
                catch (T2Exception e)
                {
                    UcfContext.LogError(e.ToString());
                    result = e.ErrorInfo;
                }
                catch (Exception e)
                {
                    UcfContext.LogError(e.ToString());
                    result = e.ToString();
                }
                finally
                {
                    T2Helper.ChangeCMDDateTable(T2FuncCons.SubmitRation, dt);
                    UcfContext.T2.ReleaseT2Esbmsg(pESBMsg);
                }
            }
            else
            {
                result = EirtConfig.T2Disconnect;
                returnBool = false;
            }

            return returnBool;
        }

        /// <summary>
        /// 申购撤单
        /// </summary>
        /// <param name="code"></param>
        /// <param name="result"></param>
        /// <returns></returns>
        public static bool SubmitKillApply(string tradeAccount, string code, out string result)
        {
            bool returnBool = false;
            int nMsgType = T2FuncPara.GetT2FunctionID(T2FuncCons.SubmitApplyCancel);
            if (UcfContext.T2.Connected)
            {
                IT2ESBMessage pESBMsg = null;
                List<string> lstKY = T2FuncPara.GetT2Para(T2FuncCons.SubmitApplyCancel);
                // '2' is a char, unlike the string values around it, and is added to the list as a
                // char.
                List<object> lstVal = new List<object>() 
                {   
                    GlobalData.UserId,
                    tradeAccount,
                    code,
					'2',
                    "0",
                    GlobalData.SecretPwd
                };

                DataTable dt = null;
                T2Helper.AddCMDInfo(nMsgType, "T", lstKY, lstVal);

                try
                {
                    pESBMsg = UcfContext.T2.GetT2Esbmsg(nMsgType, -1, -1, -1, -1);
                    pESBMsg.SystemNo = 2;
                    TradeHelper.GetTradeInfoStr(nMsgType, "U", lstKY, lstVal);
                    dt = UcfContext.T2.GetDataTable(pESBMsg, lstKY, lstVal, null, 5000);
                    if (dt != null && dt.Rows.Count > 0)
                    {
                        DataRow tableRow = dt.Rows[0];
                        if (!tableRow.Table.Columns.Contains("00400")
                            || tableRow["00400"].ToString() == "01")
                        {
                            result = IniOperate.GetContentStr(CNResource.LstT2Return, "56")
                                + tableRow["0000"]; //成功
                            returnBool = true;
                        }
                        else
                        {
                            result = tableRow["0042"].ToString();
                        }
                    }
                    else
                    {
                        result = EirtConfig.T2ReturnNull;
                    }
                }
                catch (T2Exception e)
                {
                    UcfContext.LogError(e.ToString());
                    result = e.ErrorInfo;
                }
                catch (Exception e)
                {
                    UcfContext.LogError(e.ToString());
                    result = e.ToString();
                }
                finally
                {
                    T2Helper.ChangeCMDDateTable(nMsgType, dt);
                    UcfContext.T2.ReleaseT2Esbmsg(pESBMsg);
                }
            }
            else
            {
                result = EirtConfig.T2Disconnect;
                returnBool = false;
            }

            return returnBool;
        }

        /// <summary>
        /// Asynchronous request. price is sent unscaled, followed by a fixed "01" and goodMode,
        /// which defaults to an empty string.
        /// </summary>
        public static bool GetMaxEntrust(string account, string code, decimal price, OnReceivedDataTableDelegate callback,string goodMode="")
        {
            bool bResult = true;
            if (UcfContext.T2.Connected)
            {
                IT2ESBMessage pESBMsg = null;
                int nMsgType = T2FuncCons.GetMaxEntrust;
                List<string> lstKY = T2FuncPara.GetT2Para(nMsgType);
                List<object> lstVal = new List<object>() 
                {   
                   GlobalData.UserId,
                   account,
                   code,
                   price,
				   "01",
                   goodMode
                };
                T2Helper.AddCMDInfo(nMsgType, "V", lstKY, lstVal);

                try
                {
                    pESBMsg = UcfContext.T2.GetT2Esbmsg(nMsgType, -1, -1, -1, -1);
                    pESBMsg.SystemNo = 2;
                    TradeHelper.GetTradeInfoStr(nMsgType, "W", lstKY, lstVal);
                    UcfContext.T2.AsyncGetDataTable(pESBMsg, callback, lstKY, lstVal);
                }
                catch (T2Exception e)
                {
                    UcfContext.LogError(e.ToString());
                    bResult = false;
                }
                catch (Exception e)
                {
                    UcfContext.LogError(e.ToString());
                    bResult = false;
                }
                finally
                {
                    UcfContext.T2.ReleaseT2Esbmsg(pESBMsg);
                }
            }
            else
            {
                bResult = false;
            }

            return bResult;
        }

        /// <summary>
        /// 获取商品重量，用于折算成盎司
        /// </summary>
        /// <param name="code">代码</param>
        /// <param name="Callback">回调</param>
        /// <returns></returns>
        public static bool GetGoodsInfo(string code, OnReceivedDataTableDelegate Callback)
        {
            bool bResult = true;

            if (UcfContext.T2.Connected)
            {
                IT2ESBMessage pESBMsg = null;
                int nMsgType = T2FuncCons.QueryGoodInfo;
                List<string> lstKY = T2FuncPara.GetT2Para(T2FuncCons.QueryGoodInfo);
                List<object> lstVal = new List<object>() 
                {
                    GlobalData.UserId,
                    code
                };
                T2Helper.AddCMDInfo(nMsgType, "5", lstKY, lstVal);

                try
                {
                    pESBMsg = UcfContext.T2.GetT2Esbmsg(nMsgType, -1, -1, -1, -1);
                    pESBMsg.SystemNo = 2;
                    TradeHelper.GetTradeInfoStr(nMsgType, "Y", lstKY, lstVal);
                    UcfContext.T2.AsyncGetDataTable(pESBMsg, Callback, lstKY, lstVal);
                }
                catch (T2Exception e)
                {
                    UcfContext.LogError(e.ToString());
                    bResult = false;
                }
                catch (Exception e)
                {
                    UcfContext.LogError(e.ToString());
                    bResult = false;
                }
                finally
                {
                    UcfContext.T2.ReleaseT2Esbmsg(pESBMsg);
                }
            }
            else
            {
                bResult = false;
            }

            return bResult;
        }

        /// <summary>
        /// Asynchronous request with a literal function number and inline keys, so the three keys
        /// and three values must be kept in step by hand.
        /// </summary>
        public static bool GetGoodsAccount(string code, OnReceivedDataTableDelegate Callback)
        {
            bool bResult = true;

            if (UcfContext.T2.Connected)
            {
                IT2ESBMessage pESBMsg = null;
                int nMsgType = 84006080;
                // Pairs by index: "0000" with the user id, "30600008" with code and "30600021"
                // with "0".
                List<string> lstKY = new List<string>() {"0000", "30600008", "30600021"};
                List<object> lstVal = new List<object>() 
                {
                    GlobalData.UserId,
                    code,
                    "0"
                };
                T2Helper.AddCMDInfo(nMsgType, "5", lstKY, lstVal);

                try
                {
                    pESBMsg = UcfContext.T2.GetT2Esbmsg(nMsgType, -1, -1, -1, -1);
                    pESBMsg.SystemNo = 2;
                    TradeHelper.GetTradeInfoStr(nMsgType, "Y", lstKY, lstVal);
                    UcfContext.T2.AsyncGetDataTable(pESBMsg, Callback, lstKY, lstVal);
                }
                catch (T2Exception e)
                {
                    UcfContext.LogError(e.ToString());
                    bResult = false;
                }
                catch (Exception e)
                {
                    UcfContext.LogError(e.ToString());
                    bResult = false;
                }
                finally
                {
                    UcfContext.T2.ReleaseT2Esbmsg(pESBMsg);
                }
            }
            else
            {
                bResult = false;
            }

            return bResult;
        }
    }
}
