/*
 * Wraps request–reply calls to the T2 middleware in static methods that mostly follow one pattern:
 * check UcfContext.T2.Connected, take an ESB message for a function number, set SystemNo to 2,
 * pair a key list with a value list by position, and send it. GetDataTable blocks for the reply,
 * while AsyncGetDataTable hands the reply to a caller's callback; either way the message is
 * released in finally. Replies are DataTables whose column names come from
 * StringTable.StringLookup. CheckLogin fills GlobalData through SetAuthenInfo, and later calls
 * read those fields back. Login and password-change passwords pass through Base64Encode and
 * GetSM4Password before sending, and most failures are logged and become false, null or empty
 * strings.
 */
using COM.Model;
using COM.XmlOperate;
using Alnonex.Framework.H5Common;
using HSUCF.Communication;
using HSUCF.WPF.Core;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;

namespace COM.T2
{
    /// <summary>
    /// 调用T2中间件的实现
    /// </summary>
    public class T2Operate
    {
        #region 私有方法
        /// <summary>
        /// 设置登录认证信息
        /// </summary>
        /// <param name="account"></param>
        private static void SetAuthenInfo(string account, string pwd, System.Data.DataRow row)
        {
            // Copies the login reply row into GlobalData, reading each value from a column whose
            // name is looked up in the string table. The unconditional reads use the DataRow
            // indexer, which throws ArgumentException when a column is absent; only the two
            // columns tested with Columns.Contains below are optional. CheckLogin calls this only
            // after the reply's error number matched its success entry, and only from inside its
            // try block.
            GlobalData.UserId = row[StringTable.StringLookup.GetString(284)].ToString();
            // holderName is given the same value just read for UserId, not a separate column.
            GlobalData.holderName = GlobalData.UserId;
            GlobalData.RootUserId = row[StringTable.StringLookup.GetString(302)].ToString();
            GlobalData.SecretPwd = row[StringTable.StringLookup.GetString(330)].ToString();
            GlobalData.Session = row[StringTable.StringLookup.GetString(352)].ToString();
            GlobalData.Token = row[StringTable.StringLookup.GetString(376)].ToString();
            GlobalData.MiddleMan = row[StringTable.StringLookup.GetString(400)].ToString();
            // SetUser receives the account string exactly as the caller passed it, while
            // GlobalData.Account on the next line comes from the reply row. The two can differ,
            // for example in trailing spaces, because CheckLogin trims the account only for the
            // request values.
            UcfContext.SetUser(account);
            GlobalData.Account = row[StringTable.StringLookup.GetString(424)].ToString();
            GlobalData.UserFullName = row[StringTable.StringLookup.GetString(442)].ToString();
            GlobalData.beforeURL = row[StringTable.StringLookup.GetString(474)].ToString();
            GlobalData.isNeedCheckCode = row[StringTable.StringLookup.GetString(496)].ToString();
            GlobalData.isFirstLogin = row[StringTable.StringLookup.GetString(540)].ToString();
            // An empty first-login value from the server is replaced by a fixed string-table
            // default, so GlobalData.isFirstLogin is not left empty after this method.
            if (GlobalData.isFirstLogin == "")
                GlobalData.isFirstLogin = StringTable.StringLookup.GetString(580);
            // The user-id flag column is optional; when the reply lacks it, GlobalData.UserIdFlag
            // keeps whatever value it held before this login.
            if (row.Table.Columns.Contains(StringTable.StringLookup.GetString(586)))
            {
                GlobalData.UserIdFlag = row[StringTable.StringLookup.GetString(586)].ToString();
            }
            // The server's date is preferred when the reply carries it; otherwise the local clock
            // is formatted with the same string-table format that DateTime2Int parses.
            if (row.Table.Columns.Contains(StringTable.StringLookup.GetString(598)))
            {
                GlobalData.nowDate = row[StringTable.StringLookup.GetString(598)].ToString();
            }
            else
            {
                GlobalData.nowDate = DateTime.Now.ToString(StringTable.StringLookup.GetString(618));
            }
        }
        #endregion   私有方法

        #region 公共方法
        #region 工具方法

        /// <summary>
        /// 获取市场状态
        /// </summary>
        /// <returns></returns>
        public static int GetMarketStatus()
        {
            // Returns 0 when T2 is disconnected, when the reply is null or has no rows, and when
            // any exception is raised, so a 0 result covers both a real status of 0 and every
            // failure path.
            int iStatus = 0;
            int funcID = 306719;
            if (UcfContext.T2.Connected)
            {
                IT2ESBMessage esbMessage = null;
                DataTable dt = null;
                try
                {
                    // Every request message in this class is taken the same way, with the four
                    // trailing arguments fixed at -1, and gets SystemNo set to 2 right after.
                    esbMessage = UcfContext.T2.GetT2Esbmsg(funcID, -1, -1, -1, -1);
                    esbMessage.SystemNo = 2;
                    List<string> keys = new List<string> { StringTable.StringLookup.GetString(638) };
                    List<object> values = new List<object> { StringTable.StringLookup.GetString(660) };
                    // The formatted request description is logged below, after a line with the
                    // function number and send time, before the blocking call.
                    string strOpInfo = TradeHelper.GetTradeInfoStr(funcID, StringTable.StringLookup.GetString(670), keys, values);
                    UcfContext.LogInfo(StringTable.StringLookup.GetString(706) + funcID.ToString() + StringTable.StringLookup.GetString(734) + DateTime.Now.ToString());
                    UcfContext.LogInfo(strOpInfo);
                    dt = UcfContext.T2.GetDataTable(esbMessage, keys, values);
                    // The null test guards the Rows access, and an empty table is treated like no
                    // reply. The early return still runs the finally block, so the message is
                    // released.
                    if (dt == null || (dt != null && dt.Rows.Count == 0))
                    {
                        return iStatus;
                    }
                    // The status cell is converted through its string form. A non-integer value,
                    // such as the empty string a DBNull cell gives, makes Convert.ToInt32 throw
                    // FormatException; the general catch logs it and iStatus stays 0.
                    iStatus = Convert.ToInt32(dt.Rows[0][StringTable.StringLookup.GetString(740)].ToString());
                    UcfContext.LogInfo(StringTable.StringLookup.GetString(770) + iStatus.ToString() + StringTable.StringLookup.GetString(788) + DateTime.Now.ToString());
                }
                catch (T2Exception ex)
                {
                    UcfContext.LogError(ex.ToString());
                }
                catch (Exception ex)
                {
                    UcfContext.LogError(ex.ToString());
                }
                finally
                {
                    // Release runs on every path out of the try, including the early return and
                    // both catches; esbMessage is still null here if GetT2Esbmsg itself threw.
                    UcfContext.T2.ReleaseT2Esbmsg(esbMessage);
                }
            }
            return iStatus;
        }
        /// <summary>
        /// 获取盘中盘后的标志
        /// </summary>
        /// <returns></returns>
        public static bool GetPickFlag()
        {
            // Returns true only when the first reply row's flag column equals the string-table
            // entry that CheckLogin also uses as its success error number. A disconnect, an empty
            // reply or an exception leaves false.
            bool flag = false;
            int funcID = 300579;
            if (UcfContext.T2.Connected)
            {
                IT2ESBMessage esbMessage = null;
                DataTable dt = null;
                try
                {
                    esbMessage = UcfContext.T2.GetT2Esbmsg(funcID, -1, -1, -1, -1);
                    esbMessage.SystemNo = 2;
                    List<string> keys = new List<string> { StringTable.StringLookup.GetString(804), StringTable.StringLookup.GetString(824) };
                    // The second request value is the integer 0, boxed, not a string; values pair
                    // with keys by position.
                    List<object> values = new List<object> { StringTable.StringLookup.GetString(848), 0 };
                    string strOpInfo = TradeHelper.GetTradeInfoStr(funcID, StringTable.StringLookup.GetString(872), keys, values);
                    dt = UcfContext.T2.GetDataTable(esbMessage, keys, values);
                    if (dt == null || (dt != null && dt.Rows.Count == 0))
                    {
                        return flag;
                    }
                    // Only row 0 is examined and any further rows are ignored. The comparison is
                    // ordinal string equality on ToString output, so a DBNull cell reads as an
                    // empty string and yields false.
                    if (dt.Rows[0][StringTable.StringLookup.GetString(898)].ToString() == StringTable.StringLookup.GetString(930))
                        flag = true;
                }
                catch (T2Exception ex)
                {
                    UcfContext.LogError(ex.ToString());
                }
                catch (Exception ex)
                {
                    UcfContext.LogError(ex.ToString());
                }
                finally
                {
                    UcfContext.T2.ReleaseT2Esbmsg(esbMessage);
                }
            }
            return flag;
        }
        /// <summary>
        /// 获取交易时间列表
        /// </summary>
        /// <returns></returns>
        public static bool GetTradeTimeList()
        {
            // Rebuilds GlobalData.TradeGroup from the trading-time reply and returns true once
            // every row has been converted. It sends the same key and value as GetMarketStatus,
            // but to a different function number.
            bool flag = false;
            int funcID = 91030020;
            if (UcfContext.T2.Connected)
            {
                IT2ESBMessage esbMessage = null;
                DataTable dt = null;
                try
                {
                    esbMessage = UcfContext.T2.GetT2Esbmsg(funcID, -1, -1, -1, -1);
                    esbMessage.SystemNo = 2;
                    List<string> keys = new List<string> { StringTable.StringLookup.GetString(638) };
                    List<object> values = new List<object> { StringTable.StringLookup.GetString(660) };
                    string strOpInfo = TradeHelper.GetTradeInfoStr(funcID, StringTable.StringLookup.GetString(670), keys, values);
                    dt = UcfContext.T2.GetDataTable(esbMessage, keys, values);
                    if (dt == null || (dt != null && dt.Rows.Count == 0))
                    {
                        return flag;
                    }
                    // The list is cleared only after a non-empty reply arrives, so a disconnect,
                    // exception or empty reply keeps the sections from the previous successful
                    // call. If a conversion throws partway through the loop, the list holds only
                    // the rows added before it and the method returns false.
                    GlobalData.TradeGroup.Clear();
                    TradeSection ts = null;
                    for (int i = 0; i < dt.Rows.Count; i++)
                    {
                        ts = new TradeSection();
                        // OpenTime concatenates the two column texts before parsing: texts "9" and
                        // "30" give "930" and the value 930.
                        ts.OpenTime = Convert.ToInt32((dt.Rows[i][StringTable.StringLookup.GetString(936)].ToString() + dt.Rows[i][StringTable.StringLookup.GetString(968)].ToString()));
                        // CloseTime is built the same way from the closing columns: texts "15" and
                        // "00" give "1500" and the value 1500.
                        ts.CloseTime = Convert.ToInt32((dt.Rows[i][StringTable.StringLookup.GetString(1004)].ToString()) + dt.Rows[i][StringTable.StringLookup.GetString(1032)].ToString());
                        // OpenMin multiplies the first column by 60 and adds the second, giving a
                        // total in minutes: "9" and "30" give 9 * 60 + 30 = 570. CloseMin below
                        // does the same, so "15" and "00" give 900.
                        ts.OpenMin = Convert.ToInt32(dt.Rows[i][StringTable.StringLookup.GetString(936)].ToString()) * 60 + Convert.ToInt32(dt.Rows[i][StringTable.StringLookup.GetString(968)].ToString());
                        ts.CloseMin = Convert.ToInt32(dt.Rows[i][StringTable.StringLookup.GetString(1004)].ToString()) * 60 + Convert.ToInt32(dt.Rows[i][StringTable.StringLookup.GetString(1032)].ToString());
                        GlobalData.TradeGroup.Add(ts);
                    }
                    flag = true;
                }
                catch (T2Exception ex)
                {
                    UcfContext.LogError(ex.ToString());
                }
                catch (Exception ex)
                {
                    UcfContext.LogError(ex.ToString());
                }
                finally
                {
                    UcfContext.T2.ReleaseT2Esbmsg(esbMessage);
                }
            }
            return flag;
        }
        /// <summary>
        /// Base64编码
        /// </summary>
        /// <param name="encodeType">编码类型</param>
        /// <param name="source">待编码的明文</param>
        /// <returns></returns>
        public static string Base64Encode(Encoding encodeType, string source)
        {
            // Encodes the string's bytes in the given encoding as Base64; for example, UTF-8 "abc"
            // gives "YWJj". GetBytes sits outside the try, so a null source or encoding raises out
            // of this method. The catch covers only ToBase64String, and on failure it returns the
            // input unchanged.
            string encode = string.Empty;
            byte[] bytes = encodeType.GetBytes(source);
            try
            {
                encode = Convert.ToBase64String(bytes);
            }
            catch
            {
                encode = source;
            }
            return encode;
        }
        /// <summary>
        /// 获取加密后的密码
        /// </summary>
        /// <param name="password">密码</param>
        /// <returns></returns>
        public static string GetSM4Password(string password)
        {
            // Asks the server, through function 91010403, to transform an already Base64-encoded
            // password, and returns the transformed text from the first reply row. It returns an
            // empty string when disconnected, on any exception, on an empty reply, or when the
            // result column is missing. CheckLogin, ChangeLoginPwd and ChangePayPwd all treat an
            // empty string as failure.
            string result = "";
            DataTable dt = null;
            if (UcfContext.T2.Connected)
            {
                IT2ESBMessage esbMsg = null;
                int funcId = 91010403;
                // The password goes under the key whose string-table entry also names the optional
                // user-id flag column that SetAuthenInfo reads.
                List<string> keys = new List<string> { StringTable.StringLookup.GetString(586) };
                List<object> values = new List<object> { password };
                try
                {
                    esbMsg = UcfContext.T2.GetT2Esbmsg(funcId, -1, -1, -1, -1);
                    esbMsg.SystemNo = 2;
                    dt = UcfContext.T2.GetDataTable(esbMsg, keys, values);
                }
                catch (T2Exception ex)
                {
                    UcfContext.LogError(ex.ToString());
                }
                catch (Exception ex)
                {
                    UcfContext.LogError(ex.ToString());
                }
                finally
                {
                    UcfContext.T2.ReleaseT2Esbmsg(esbMsg);
                }
            }
            // The reply is inspected after the connection block and outside the try, so dt is
            // still null here after a disconnect or an exception, and the result stays empty.
            if (dt != null && dt.Rows.Count > 0)
            {
                DataRow dataRow = dt.Rows[0];
                if (dt.Columns.Contains(StringTable.StringLookup.GetString(1064)))
                {
                    result = dataRow[StringTable.StringLookup.GetString(1064)].ToString();
                }
            }
            return result;
        }
        #endregion

        #region 发送、接收T2信息
        public static bool CheckLogin(string rootUserId, string account, string pwd, string checkCode, string token, out string result)
        {
            // Logs in through FuncIdTable.Login and returns true only when the reply's error
            // number equals the success entry; after that, GlobalData holds the session fields.
            // The out parameter always receives text: empty on success, otherwise a server
            // message, a configured message for a disconnect or an empty reply, or exception text.
            bool checkState = false;
            int funcId = FuncIds.FuncIdTable.Login;
            //连接T2
            if (UcfContext.T2.Connected)
            {

                IT2ESBMessage esbMsg = null;
                DataTable dt = null;
                try
                {
                    // The plain password is Base64-encoded as UTF-8 and then sent to
                    // GetSM4Password in a separate round trip; only the returned text goes into
                    // the login request. An empty result stops the login before any login message
                    // is taken.
                    string base64Pwd = Base64Encode(Encoding.UTF8, pwd);
                    string sm4Pwd = GetSM4Password(base64Pwd);
                    if (sm4Pwd != "")
                    {
                        esbMsg = UcfContext.T2.GetT2Esbmsg(funcId, -1, -1, -1, -1);
                        esbMsg.SystemNo = 2;
                        // Keys come from T2FuncPara for the login function. The nine values below
                        // must stay in that key order, because GetDataTable pairs them by
                        // position.
                        List<string> keys = T2FuncPara.GetT2Para(funcId);
                        // Trailing whitespace is trimmed from both identifiers. Only the host part
                        // of SelfAddress is sent, so "host:5000" becomes "host". A null identifier
                        // throws NullReferenceException here, and the general catch turns it into
                        // the result text.
                        List<object> values = new List<object> {
                    rootUserId.TrimEnd(),
                    account.TrimEnd(),
                    sm4Pwd,
                    UcfContext.T2.SelfAddress.Split(':')[0],
                    StringTable.StringLookup.GetString(1080),
                    StringTable.StringLookup.GetString(1086),
                    StringTable.StringLookup.GetString(1106),
                    checkCode,
                    token
                };
                        // printValues mirrors values for logging only. The password becomes the
                        // character '*', SelfAddress keeps its port, and the entry the request
                        // fills from the string table is logged as 0. It has the same nine entries
                        // in the same order as the request values.
                        List<object> printValues = new List<object> {
                    rootUserId.TrimEnd(),
                    account.TrimEnd(),
                    '*',
                    UcfContext.T2.SelfAddress,
                    0,
                    StringTable.StringLookup.GetString(1086),
                    StringTable.StringLookup.GetString(1106),
                    checkCode,
                    token
                };
                        string strOpInfo = TradeHelper.GetTradeInfoStr(funcId, StringTable.StringLookup.GetString(1112), keys, printValues);
                        dt = UcfContext.T2.GetDataTable(esbMsg, keys, values);
                        // A null or row-less reply is reported with the configured
                        // EirtConfig.T2ReturnNull text and leaves checkState false.
                        if (dt == null || (dt != null && dt.Rows.Count == 0))
                        {
                            result = EirtConfig.T2ReturnNull;
                        }
                        else
                        {
                            DataRow row = dt.Rows[0];
                            // The reply's message column decides the branch. When it is absent or
                            // empty, the error-number column is compared with the success entry;
                            // when it holds text, that text becomes the result and the login
                            // fails.
                            if (!row.Table.Columns.Contains(StringTable.StringLookup.GetString(1126))
                                || row[StringTable.StringLookup.GetString(1126)].ToString() == string.Empty)
                            {
                                // The error-number column is read without a Contains test, so a
                                // reply lacking it throws ArgumentException into the general
                                // catch.
                                string ERR_NO = row[StringTable.StringLookup.GetString(1148)].ToString();

                                if (ERR_NO.Equals(StringTable.StringLookup.GetString(930)))
                                {
                                    checkState = true;
                                    result = "";

                                    // Session fields in GlobalData are overwritten only on this
                                    // successful branch; failed attempts leave the previous values
                                    // in place.
                                    SetAuthenInfo(account, pwd, row);
                                }
                                else
                                {
                                    // A non-success error number with no message text is reported
                                    // with a fixed message read through XMLForTxtHelper, not with
                                    // the server's number.
                                    result = XMLForTxtHelper.GetMainContent(StringTable.StringLookup.GetString(1172), StringTable.StringLookup.GetString(1232));
                                }
                            }
                            else
                            {
                                result = row[StringTable.StringLookup.GetString(1126)].ToString();
                            }
                        }
                    }
                    else
                    {
                        result = StringTable.StringLookup.GetString(1254);
                    }
                }
                catch (T2Exception ex)
                {
                    UcfContext.LogError(ex.ToString());
                    // A T2Exception reports only its ErrorInfo, while any other exception reports
                    // its full ToString, stack trace included.
                    result = ex.ErrorInfo;
                }
                catch (Exception ex)
                {
                    UcfContext.LogError(ex.ToString());
                    result = ex.ToString();
                }
                finally
                {
                    UcfContext.T2.ReleaseT2Esbmsg(esbMsg);
                }
            }
            else
            {
                // Without a connection no message is taken, and the result is the configured
                // disconnect text.
                result = EirtConfig.T2Disconnect;
            }

            return checkState;
        }

        public static bool GetOperatorBillInfo(string userid)
        {
            // Loads the operator's billing details for userid into GlobalData.UserBillInfo and
            // returns true when the reply has at least one row.
            bool flag = false;
            int funcID = 314347;
            if (UcfContext.T2.Connected)
            {
                IT2ESBMessage esbMessage = null;
                DataTable dt = null;
                try
                {
                    esbMessage = UcfContext.T2.GetT2Esbmsg(funcID, -1, -1, -1, -1);
                    esbMessage.SystemNo = 2;
                    // Once the message is taken, UserBillInfo is reset to null. An empty reply or
                    // an exception after this point therefore leaves no billing info, rather than
                    // the previous user's.
                    GlobalData.UserBillInfo = null;
                    List<string> keys = new List<string> { StringTable.StringLookup.GetString(284) };
                    List<object> values = new List<object> { userid };
                    string strOpInfo = TradeHelper.GetTradeInfoStr(funcID, StringTable.StringLookup.GetString(1274), keys, values);
                    dt = UcfContext.T2.GetDataTable(esbMessage, keys, values);
                    if (dt != null && dt.Rows.Count > 0)
                    {
                        // Each row builds a new BillInfoModel and overwrites
                        // GlobalData.UserBillInfo, so with two rows the second one is kept. A
                        // missing column throws from the indexer; that leaves the model from the
                        // last completed row, or null, and flag stays false.
                        foreach (DataRow row in dt.Rows)
                        {
                            BillInfoModel m = new BillInfoModel();
                            m.ExchangeId = row[StringTable.StringLookup.GetString(1316)].ToString();
                            m.UserId = row[StringTable.StringLookup.GetString(284)].ToString();
                            m.UserName = row[StringTable.StringLookup.GetString(1342)].ToString();
                            m.FullName = row[StringTable.StringLookup.GetString(1364)].ToString();
                            m.ShortName = row[StringTable.StringLookup.GetString(1386)].ToString();
                            m.Account = row[StringTable.StringLookup.GetString(424)].ToString();
                            m.TaxRegister = row[StringTable.StringLookup.GetString(1410)].ToString();
                            m.Address = row[StringTable.StringLookup.GetString(1438)].ToString();
                            m.Phone = row[StringTable.StringLookup.GetString(1456)].ToString();
                            m.BankName = row[StringTable.StringLookup.GetString(1470)].ToString();
                            m.BankAccount = row[StringTable.StringLookup.GetString(1492)].ToString();
                            m.Contact = row[StringTable.StringLookup.GetString(1520)].ToString();
                            m.ContactTelphone = row[StringTable.StringLookup.GetString(1538)].ToString();
                            m.ContactMobile = row[StringTable.StringLookup.GetString(1574)].ToString();
                            GlobalData.UserBillInfo = m;
                        }
                        flag = true;
                    }
                }
                catch (T2Exception ex)
                {
                    UcfContext.LogError(ex.ToString());
                }
                catch (Exception ex)
                {
                    UcfContext.LogError(ex.ToString());
                }
                finally
                {
                    UcfContext.T2.ReleaseT2Esbmsg(esbMessage);
                }
            }
            else
            {
                flag = false;
            }

            return flag;
        }

        /// <summary>
        /// 退出登录
        /// </summary>
        /// <returns></returns>
        public static bool ExitClient()
        {
            // Sends the logout request without waiting for a reply and returns true once it is
            // dispatched. False means either a disconnect or an exception while building or
            // sending the request.
            bool checkState = true;
            //连接T2
            if (UcfContext.T2.Connected)
            {
                IT2ESBMessage esbMsg = null;
                try
                {
                    int FuncId = FuncIds.FuncIdTable.GetExitFunctionId();
                    esbMsg = UcfContext.T2.GetT2Esbmsg(FuncId, -1, -1, -1, -1);
                    esbMsg.SystemNo = 2;
                    List<string> keys = T2FuncPara.GetT2Para(FuncId);
                    // Values are the stored account, the host part of SelfAddress, a fixed
                    // string-table entry and the stored user id, in the order T2FuncPara lists for
                    // the exit function. The account and user id come from the GlobalData fields
                    // set at login.
                    List<object> values = new List<object> {
                        GlobalData.Account,
                        UcfContext.T2.SelfAddress.Split(':')[0],
                        StringTable.StringLookup.GetString(1106),
                        GlobalData.UserId
                    };
                    // The logged copy differs from the request values only in keeping the port on
                    // SelfAddress.
                    List<object> printValues = new List<object> {
                        GlobalData.Account,
                        UcfContext.T2.SelfAddress,
                        StringTable.StringLookup.GetString(1106),
                        GlobalData.UserId
                    };
                    string strOpInfo = TradeHelper.GetTradeInfoStr(FuncId, StringTable.StringLookup.GetString(1606), keys, printValues);
                    // With a null callback, no reply to the logout is handled in this class, and
                    // the message is released in finally right after this call returns.
                    UcfContext.T2.AsyncGetDataTable(esbMsg, null, keys, values);
                }
                catch (T2Exception ex)
                {
                    checkState = false;
                    UcfContext.LogError(StringTable.StringLookup.GetString(1606) + ex.ErrorInfo);
                }
                catch (Exception ex)
                {
                    checkState = false;
                    UcfContext.LogError(ex.ToString());
                }
                finally
                {
                    UcfContext.T2.ReleaseT2Esbmsg(esbMsg);
                }
            }
            else
            {
                checkState = false;
            }
            return checkState;
        }
        /// <summary>
        /// 获取菜单信息
        /// </summary>
        /// <returns></returns>
        public static DataTable GetMenuList()
        {
            // Fetches the menu table for the current session and returns it as received, possibly
            // empty; null means a disconnect or an exception.
            DataTable dt = null;
            if (UcfContext.T2.Connected)
            {
                IT2ESBMessage esbMsg = null;
                try
                {
                    int functionId = 306192;
                    esbMsg = UcfContext.T2.GetT2Esbmsg(functionId, -1, -1, -1, -1);
                    esbMsg.SystemNo = 2;
                    List<string> keys = new List<string> { StringTable.StringLookup.GetString(352) };//session
                    // The session value is the one SetAuthenInfo stored at login, so calling this
                    // before a successful CheckLogin sends whatever GlobalData.Session held.
                    List<object> values = new List<object> { GlobalData.Session };
                    string strOpInfo = TradeHelper.GetTradeInfoStr(functionId, StringTable.StringLookup.GetString(1630), keys, values);

                    // Passes a timeout argument of 20000, twice the 10000 default that SyncSendT2
                    // passes in the same position.
                    dt = UcfContext.T2.GetDataTable(esbMsg, keys, values, null, 20000);
                }
                catch (T2Exception ex)
                {
                    UcfContext.LogError(ex.ToString());
                }
                catch (Exception ex)
                {
                    UcfContext.LogError(ex.ToString());
                }
                finally
                {
                    UcfContext.T2.ReleaseT2Esbmsg(esbMsg);
                }
            }
            return dt;
        }

        /// <summary>
        /// 系统公告列表
        /// </summary>
        /// <param name="startDate">发布开始时间</param>
        /// <param name="endDate">发布结束时间</param>
        /// <param name="noticeTitle">公告标题</param>
        /// <param name="noticeType">公告类型</param>
        /// <param name="pageSize">分页—每页数</param>
        /// <param name="pageNo">分页—页码</param>
        /// <returns></returns>
        public static bool GetNoticeInfoList(string startDate, string endDate, string noticeType, string noticeTitle, OnReceivedDataTableDelegate callback, int pageSize, int pageNo)
        {
            // Requests a page of notices asynchronously. The table reaches callback, and the
            // return value only says whether the request was handed to AsyncGetDataTable without
            // an exception.
            bool CheckFlag = false;
            if (UcfContext.T2.Connected)
            {
                IT2ESBMessage esbMsg = null;
                try
                {
                    int FuncId = FuncIds.FuncIdTable.GetNoticeListFunctionId();
                    esbMsg = UcfContext.T2.GetT2Esbmsg(FuncId, -1, -1, -1, -1);
                    esbMsg.SystemNo = 2;
                    List<string> keys = T2FuncPara.GetT2Para(FuncId);

                    // Value order follows the keys T2FuncPara gives for the notice-list function:
                    // the dates, the root user id stored at login, type, title, page size and page
                    // number. The DataTable overload of GetNotice and IsExistUnreadNotice send the
                    // same shape.
                    List<object> values = new List<object> { startDate, endDate, GlobalData.RootUserId, noticeType, noticeTitle, pageSize, pageNo };
                    UcfContext.T2.AsyncGetDataTable(esbMsg, callback, keys, values);
                    CheckFlag = true;
                }
                catch (T2Exception ex)
                {
                    UcfContext.LogError(ex.ToString());
                }
                catch (Exception ex)
                {
                    UcfContext.LogError(ex.ToString());
                }
                finally
                {
                    UcfContext.T2.ReleaseT2Esbmsg(esbMsg);
                }
            }
            return CheckFlag;
        }
        /// <summary>
        /// 获取单条系统公告
        /// </summary>
        /// <param name="code">公告编号</param>
        /// <returns></returns>
        public static NewsInfo GetNotice(string code)
        {
            // Without a logged-in user id, no request is made and null is returned. Null also
            // covers a disconnect, an empty reply, and exceptions raised before the model is
            // created.
            if (string.IsNullOrEmpty(GlobalData.UserId))
                return null;
            NewsInfo m = null;
            if (UcfContext.T2.Connected)
            {
                IT2ESBMessage esbMsg = null;
                int FuncId = FuncIds.FuncIdTable.GetNoticeInfoFunctionId();
                // Keys and values are built before the try, so the catches cover only the message
                // send and the row mapping below.
                List<string> keys = T2FuncPara.GetT2Para(FuncId);

                List<object> values = new List<object> { GlobalData.RootUserId, code };
                try
                {
                    esbMsg = UcfContext.T2.GetT2Esbmsg(FuncId, -1, -1, -1, -1);
                    esbMsg.SystemNo = 2;
                    DataTable dt = UcfContext.T2.GetDataTable(esbMsg, keys, values);
                    // An empty reply returns null directly, and finally still releases the
                    // message.
                    if (dt == null || dt.Rows.Count < 1)
                        return null;
                    // Only the first row is mapped. Each field is copied as text except Id, which
                    // Convert.ToInt64 parses from the cell's string form.
                    m = new NewsInfo();
                    DataRow row = dt.Rows[0];
                    m.CreateOperator = row[StringTable.StringLookup.GetString(1656)].ToString();
                    m.GmtCreate = row[StringTable.StringLookup.GetString(1690)].ToString();
                    m.GmtModify = row[StringTable.StringLookup.GetString(1714)].ToString();
                    m.Id = Convert.ToInt64(row[StringTable.StringLookup.GetString(1738)].ToString());
                    m.MarketId = row[StringTable.StringLookup.GetString(638)].ToString();
                    m.NoticeCode = row[StringTable.StringLookup.GetString(1746)].ToString();
                    m.NoticeContent = row[StringTable.StringLookup.GetString(1772)].ToString();
                    m.NoticeStatus = row[StringTable.StringLookup.GetString(1804)].ToString();
                    m.NoticeTitle = row[StringTable.StringLookup.GetString(1834)].ToString();
                    m.NoticeType = row[StringTable.StringLookup.GetString(1862)].ToString();
                    m.UserId = row[StringTable.StringLookup.GetString(284)].ToString();
                }
                catch (T2Exception ex)
                {
                    UcfContext.LogError(ex.ToString());
                }
                catch (Exception ex)
                {
                    UcfContext.LogError(ex.ToString());
                }
                finally
                {
                    UcfContext.T2.ReleaseT2Esbmsg(esbMsg);
                }
            }

            return m;
        }
        /// <summary>
        /// 获取单条系统公告信息
        /// </summary>
        /// <param name="code"></param>
        /// <returns></returns>
        public static bool GetNoticeInfoListByCode(string code, OnReceivedDataTableDelegate callback)
        {
            // Asynchronous counterpart of GetNotice(string), with the same function number and
            // values. The reply goes to callback, and the return value only reports that the
            // request was dispatched.
            bool CheckFlag = false;
            if (UcfContext.T2.Connected)
            {
                IT2ESBMessage esbMsg = null;
                try
                {
                    int FuncId = FuncIds.FuncIdTable.GetNoticeInfoFunctionId();
                    esbMsg = UcfContext.T2.GetT2Esbmsg(FuncId, -1, -1, -1, -1);
                    esbMsg.SystemNo = 2;
                    List<string> keys = T2FuncPara.GetT2Para(FuncId);
                    List<object> values = new List<object> { GlobalData.RootUserId, code };
                    UcfContext.T2.AsyncGetDataTable(esbMsg, callback, keys, values);
                    CheckFlag = true;
                }
                catch (T2Exception ex)
                {
                    UcfContext.LogError(ex.ToString());
                }
                catch (Exception ex)
                {
                    UcfContext.LogError(ex.ToString());
                }
                finally
                {
                    UcfContext.T2.ReleaseT2Esbmsg(esbMsg);
                }
            }
            return CheckFlag;
        }

        /// <summary>
        /// 心跳检查
        /// </summary>
        /// <returns></returns>
        public static bool LoginUserHeartBeat()
        {
            // Returns false only when a connected request gets no rows, or a first row without the
            // success entry in its result column. A disconnect or any exception returns true, so
            // only an explicit non-success reply yields false.
            bool bResult;
            int FuncId = FuncIds.FuncIdTable.GetHeartBeatFunctionId();
            if (UcfContext.T2.Connected)
            {
                IT2ESBMessage esbMsg = null;
                List<string> keys = T2FuncPara.GetT2Para(FuncId);
                // Sends the user id and token that SetAuthenInfo stored at login.
                List<object> values = new List<object>() { GlobalData.UserId, GlobalData.Token };
                DataTable dt = null;
                try
                {
                    esbMsg = UcfContext.T2.GetT2Esbmsg(FuncId, -1, -1, -1, -1);
                    esbMsg.SystemNo = 2;
                    string strOpInfo = TradeHelper.GetTradeInfoStr(FuncId, StringTable.StringLookup.GetString(1888), keys, values);
                    // Passes a timeout argument of 5000, half the 10000 default that SyncSendT2
                    // passes in the same position.
                    dt = UcfContext.T2.GetDataTable(esbMsg, keys, values, null, 5000);
                    // Row count is tested before row 0 is indexed, and Contains before the column
                    // is read. A null table fails on the first test with NullReferenceException,
                    // which the general catch turns into true.
                    if (dt.Rows.Count > 0 && dt.Columns.Contains(StringTable.StringLookup.GetString(1064)) && dt.Rows[0][StringTable.StringLookup.GetString(1064)].ToString() == StringTable.StringLookup.GetString(930))
                    {
                        bResult = true;
                    }
                    else
                    {
                        bResult = false;
                    }
                }
                catch (T2Exception ex)
                {
                    bResult = true;
                    UcfContext.LogError(ex.ToString());

                }
                catch (Exception ex)
                {
                    bResult = true;
                    UcfContext.LogError(ex.ToString());
                }
                finally
                {
                    UcfContext.T2.ReleaseT2Esbmsg(esbMsg);
                }
            }
            else
            {
                bResult = true;
            }
            return bResult;
        }

        /// <summary>
        /// 获取市场状态
        /// </summary>
        /// <returns></returns>
        public static DataTable GetMarketInfo(OnReceivedDataTableDelegate callback)
        {
            // Sends a single empty-string value under the keys T2FuncPara gives for the
            // market-info function and returns the reply synchronously. It returns null after a
            // disconnect or an exception.
            DataTable dt = null;
            if (UcfContext.T2.Connected)
            {
                IT2ESBMessage esbMsg = null;
                int FuncId = FuncIds.FuncIdTable.GetMarketInfoFunctionId();
                List<string> keys = T2FuncPara.GetT2Para(FuncId);
                List<object> values = new List<object>() { "" };
                try
                {
                    esbMsg = UcfContext.T2.GetT2Esbmsg(FuncId, -1, -1, -1, -1);
                    esbMsg.SystemNo = 2;
                    dt = UcfContext.T2.GetDataTable(esbMsg, keys, values);
                }
                catch (T2Exception ex)
                {
                    UcfContext.LogError(ex.ToString());

                }
                catch (Exception ex)
                {
                    UcfContext.LogError(ex.ToString());
                }
                finally
                {
                    UcfContext.T2.ReleaseT2Esbmsg(esbMsg);
                }
            }
            return dt;
        }

        /// <summary>
        /// 获取系统公告列表
        /// </summary>
        /// <param name="startDate">发布开始时间</param>
        /// <param name="endDate">发布结束时间</param>
        /// <param name="noticeTitle">公告标题</param>
        /// <param name="noticeType">公告类型</param>
        /// <param name="pageSize">分页—每页数</param>
        /// <param name="pageNo">分页—页码</param>
        /// <returns></returns>
        public static DataTable GetNotice(string startDate, string endDate, string noticeType, string noticeTitle, int pageSize, int pageNo)
        {
            // Synchronous form of GetNoticeInfoList with identical values. It returns null when no
            // user is logged in, when disconnected, on an exception, or on a reply with no rows,
            // so callers never receive an empty table.
            if (string.IsNullOrEmpty(GlobalData.UserId))
                return null;
            DataTable dt = null;
            if (UcfContext.T2.Connected)
            {
                IT2ESBMessage esbMsg = null;
                int FuncId = FuncIds.FuncIdTable.GetNoticeListFunctionId();
                List<string> keys = T2FuncPara.GetT2Para(FuncId);
                List<object> values = new List<object> { startDate, endDate, GlobalData.RootUserId, noticeType, noticeTitle, pageSize, pageNo };
                try
                {
                    esbMsg = UcfContext.T2.GetT2Esbmsg(FuncId, -1, -1, -1, -1);
                    esbMsg.SystemNo = 2;
                    DataTable t = UcfContext.T2.GetDataTable(esbMsg, keys, values);
                    if (t == null || t.Rows.Count < 1)
                        return null;
                    dt = t;
                }
                catch (T2Exception ex)
                {
                    UcfContext.LogError(ex.ToString());

                }
                catch (Exception ex)
                {
                    UcfContext.LogError(ex.ToString());
                }
                finally
                {
                    UcfContext.T2.ReleaseT2Esbmsg(esbMsg);
                }
            }
            return dt;
        }

        /// <summary>
        /// 是否存在未读的新闻公告
        /// </summary>
        /// <param name="startDate"></param>
        /// <param name="endDate"></param>
        /// <returns></returns>
        public static bool IsExistUnreadNews(string startDate, string endDate)
        {
            // Reports whether the mail list for the date range holds an entry matching a
            // string-table filter. The reply's first row carries a packed byte array, which is
            // unpacked into its own table before filtering; any failure along the way yields
            // false.
            bool b = false;
            if (UcfContext.T2.Connected)
            {
                IT2ESBMessage esbMsg = null;
                int FuncId = FuncIds.FuncIdTable.GetMailInfoListFunctionId();
                List<string> keys = T2FuncPara.GetT2Para(FuncId);
                // Seven values in the order T2FuncPara lists for the mail-list function: the
                // dates, the logged-in user id, an empty string, then 1000, 1000 and 1.
                List<object> values = new List<object> { startDate, endDate, GlobalData.UserId, "", 1000, 1000, 1 };
                try
                {
                    esbMsg = UcfContext.T2.GetT2Esbmsg(FuncId, -1, -1, -1, -1);
                    esbMsg.SystemNo = 2;
                    DataTable dt = UcfContext.T2.GetDataTable(esbMsg, keys, values);
                    if (dt != null && dt.Rows.Count > 0)
                    {
                        // DBNull and empty cells turn into an empty string and are skipped. Any
                        // other cell that is not a byte[] makes the cast below throw
                        // InvalidCastException, which is caught and logged, leaving the result
                        // false.
                        object o = dt.Rows[0][StringTable.StringLookup.GetString(1928)];
                        if (!string.IsNullOrEmpty(o.ToString()))
                        {
                            byte[] bs = (byte[])o;
                            if (bs != null)
                            {
                                // The byte array is itself a T2 packed result, so it is unpacked
                                // and converted to a DataTable rather than read directly from the
                                // outer reply.
                                IT2UnPacker _t = new T2UnPacker(bs);
                                if (_t != null && !_t.IsEmpty)
                                {
                                    DataTable _dt = _t.ToDataTable();
                                    if (_dt != null && _dt.Rows.Count > 0)
                                    {
                                        // DataTable.Select applies the string-table filter
                                        // expression, and one matching row is enough for true.
                                        DataRow[] drs = _dt.Select(StringTable.StringLookup.GetString(1942));
                                        if (drs.Length > 0)
                                            b = true;
                                    }
                                }
                            }

                        }
                    }
                }
                catch (T2Exception ex)
                {
                    UcfContext.LogError(ex.ToString());
                }
                catch (Exception ex)
                {
                    UcfContext.LogError(ex.ToString());
                }
                finally
                {
                    UcfContext.T2.ReleaseT2Esbmsg(esbMsg);
                }
            }
            return b;
        }
        /// <summary>
        /// 是否存在未读的公告
        /// </summary>
        /// <param name="startDate"></param>
        /// <param name="endDate"></param>
        /// <returns></returns>
        public static bool IsExistUnreadNotice(string startDate, string endDate)
        {
            // Checks the first page of up to 1000 notices in the range, with an empty type and
            // title, for a row matching a string-table filter expression.
            bool b = false;
            if (UcfContext.T2.Connected)
            {
                IT2ESBMessage esbMsg = null;
                int functionId = FuncIds.FuncIdTable.GetNoticeListFunctionId();
                List<string> keys = T2FuncPara.GetT2Para(functionId);
                // Same value shape as GetNoticeInfoList: the dates, the root user id, type, title,
                // page size 1000 and page number 1. Notices beyond the first 1000 are therefore
                // not examined.
                List<object> values = new List<object> { startDate, endDate, GlobalData.RootUserId, "", "", 1000, 1 };
                try
                {
                    esbMsg = UcfContext.T2.GetT2Esbmsg(functionId, -1, -1, -1, -1);
                    esbMsg.SystemNo = 2;
                    DataTable dt = UcfContext.T2.GetDataTable(esbMsg, keys, values);
                    if (dt != null && dt.Rows.Count > 0)
                    {
                        DataRow[] drs = dt.Select(StringTable.StringLookup.GetString(1982));
                        if (drs.Length > 0)
                            b = true;
                    }
                }
                catch (T2Exception ex)
                {
                    UcfContext.LogError(ex.ToString());
                }
                catch (Exception ex)
                {
                    UcfContext.LogError(ex.ToString());
                }
                finally
                {
                    UcfContext.T2.ReleaseT2Esbmsg(esbMsg);
                }
            }
            return b;
        }

        /// <summary>
        /// 是否存在未读消息
        /// </summary>
        /// <param name="startDate"></param>
        /// <param name="endDate"></param>
        /// <returns></returns>
        public static bool IsExistUnreadMsg(string startDate, string endDate)
        {
            // Notices are checked first, and the news request is skipped once a notice match is
            // found, so at most two requests are made. The result is true if either check finds an
            // unread entry.
            bool b = false;
            if (IsExistUnreadNotice(startDate, endDate))
            {
                b = true;
                return true;
            }
            else if (IsExistUnreadNews(startDate, endDate))
            {
                b = true;
                return true;
            }
            return b;
        }

        /// <summary>
        /// 消息列表
        /// </summary>
        /// <param name="startDate"></param>
        /// <param name="endDate"></param>
        /// <param name="title"></param>
        /// <param name="pageSize"></param>
        /// <param name="pageNo"></param>
        /// <returns></returns>
        public static DataTable GetMailList(string startDate, string endDate, string title, int pageSize, int pageNo, ref int totalcount)
        {
            // Fetches one page of mail for the logged-in user. As in IsExistUnreadNews, the
            // reply's first row carries a total count and a packed byte array, and the array is
            // unpacked into the returned table. totalcount is written only once a reply row
            // exists.
            if (string.IsNullOrEmpty(GlobalData.UserId))
                return null;
            DataTable dt = null;
            if (UcfContext.T2.Connected)
            {
                IT2ESBMessage esbMsg = null;
                int functionId = FuncIds.FuncIdTable.GetMailInfoListFunctionId();
                // Keys are listed here rather than taken from T2FuncPara. The value list repeats
                // pageSize as its seventh entry, so pageSize 20 and pageNo 3 send ..., 20, 3, 20.
                List<string> keys = new List<string> { StringTable.StringLookup.GetString(2022), StringTable.StringLookup.GetString(2046), StringTable.StringLookup.GetString(2066), StringTable.StringLookup.GetString(2084), StringTable.StringLookup.GetString(2098), StringTable.StringLookup.GetString(2120), StringTable.StringLookup.GetString(2148) };
                List<object> values = new List<object> { startDate, endDate, GlobalData.UserId, title, pageSize, pageNo, pageSize };
                try
                {
                    esbMsg = UcfContext.T2.GetT2Esbmsg(functionId, -1, -1, -1, -1);
                    esbMsg.SystemNo = 2;
                    DataTable t = UcfContext.T2.GetDataTable(esbMsg, keys, values);
                    if (t == null || t.Rows.Count < 1)
                        return null;
                    // The total is read from the first row before the data column. A DBNull total
                    // makes Convert.ToInt32 throw InvalidCastException, which is caught, and the
                    // method returns null. A total below 1, such as 0, also returns null, but the
                    // ref value already holds it.
                    totalcount = Convert.ToInt32(t.Rows[0][StringTable.StringLookup.GetString(2172)]);
                    if (totalcount < 1)
                        return null;
                    // An empty or DBNull data cell returns null. A cell that is not a byte[]
                    // throws InvalidCastException in the cast; it is caught and dt stays null.
                    object o = t.Rows[0][StringTable.StringLookup.GetString(1928)];
                    if (string.IsNullOrEmpty(o.ToString()))
                        return null;
                    byte[] bs = (byte[])o;
                    if (bs == null)
                        return null;

                    IT2UnPacker _t = new T2UnPacker(bs);
                    if (_t == null || _t.IsEmpty)
                        return null;
                    dt = _t.ToDataTable();
                }
                catch (T2Exception ex)
                {
                    UcfContext.LogError(ex.ToString());
                }
                catch (Exception ex)
                {
                    UcfContext.LogError(ex.ToString());
                }
                finally
                {
                    UcfContext.T2.ReleaseT2Esbmsg(esbMsg);
                }
            }
            return dt;
        }

        /// <summary>
        /// 已读邮件
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public static bool ReadMailInfo(string id)
        {
            // Marks mail id as read. It returns true when the reply's result column equals the
            // success entry that ChangePayPwd and checkLoginCode also check, which differs from
            // the one LoginUserHeartBeat compares against.
            if (string.IsNullOrEmpty(GlobalData.UserId))
                return false;
            bool b = false;
            if (UcfContext.T2.Connected)
            {
                IT2ESBMessage esbMsg = null;
                int functionId = FuncIds.FuncIdTable.GetReadMailFunctionId();
                List<string> keys = T2FuncPara.GetT2Para(functionId);
                // The id is followed by two integer 1 values, in the order T2FuncPara gives for
                // the read-mail function.
                List<object> values = new List<object> { id, 1, 1 };
                try
                {
                    esbMsg = UcfContext.T2.GetT2Esbmsg(functionId, -1, -1, -1, -1);
                    esbMsg.SystemNo = 2;
                    DataTable t = UcfContext.T2.GetDataTable(esbMsg, keys, values);
                    if (t == null || t.Rows.Count < 1)
                        return false;
                    // The result column is indexed without a Contains test. A reply lacking it
                    // throws ArgumentException into the general catch, and the method returns
                    // false.
                    if (t.Rows[0][StringTable.StringLookup.GetString(1064)].ToString() == StringTable.StringLookup.GetString(2196))
                        b = true;
                }
                catch (T2Exception ex)
                {
                    UcfContext.LogError(ex.ToString());
                }
                catch (Exception ex)
                {
                    UcfContext.LogError(ex.ToString());
                }
                finally
                {
                    UcfContext.T2.ReleaseT2Esbmsg(esbMsg);
                }
            }
            return b;
        }

        /// <summary>
        /// byte[] 转 DataTable
        /// </summary>
        /// <param name="msg"></param>
        /// <returns></returns>
        public static DataTable GetDtFromByteArray(byte[] msg)
        {
            // Unpacks a raw T2 packed buffer into a DataTable and returns null when the unpacker
            // reports it empty. There is no try here, so exceptions from the T2UnPacker
            // constructor or ToDataTable reach the caller.
            IT2UnPacker upacker = new T2UnPacker(msg);
            if (upacker == null || upacker.IsEmpty)
                return null;
            return upacker.ToDataTable();
        }

        /// <summary>
        /// 通过账户获取手机号
        /// </summary>
        /// <param name="account"></param>
        /// <returns></returns>
        public static bool GetPhoneByAccount(string account, OnReceivedDataTableDelegate callback)
        {
            // Looks up the phone number for an account asynchronously, with the reply going to
            // callback. True only says that AsyncSendT2 raised no exception.
            if (UcfContext.T2.Connected)
            {
                List<string> keys = new List<string> { StringTable.StringLookup.GetString(424) };
                List<object> values = new List<object>() { account };

                T2Exception t2ex = null;
                // AsyncSendT2 reports failures through the ref exception instead of throwing, so a
                // null t2ex after the call is the success signal.
                AsyncSendT2(91010402, StringTable.StringLookup.GetString(2208), keys, values, callback, ref t2ex);
                if (t2ex == null)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// 获取忘记密码手机验证码
        /// </summary>
        /// <param name="account"></param>
        /// <returns></returns>
        public static bool GetForgetPWDCheckcode(string account,string codeFlag, OnReceivedDataTableDelegate callback)
        {
            // Requests a forgot-password verification code through function 314308, the same
            // function GetRegistorCheckCode uses with its keys in a different order. Values pair
            // with keys by position, so these two lists must match each other, not the other
            // method's lists.
            if (UcfContext.T2.Connected)
            {
                List<string> keys = new List<string> { StringTable.StringLookup.GetString(2224), StringTable.StringLookup.GetString(424), StringTable.StringLookup.GetString(2246) };
                List<object> values = new List<object>() { StringTable.StringLookup.GetString(2258), account,codeFlag};

                T2Exception t2ex = null;
                AsyncSendT2(314308, StringTable.StringLookup.GetString(2268), keys, values, callback, ref t2ex);
                if (t2ex == null)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// 登录修改密码
        /// </summary>
        /// <param name="userId"></param>
        /// <param name="oldPwd"></param>
        /// <param name="newPwd"></param>
        /// <param name="result"></param>
        /// <returns></returns>
        public static bool ChangeLoginPwd(string userId, string oldPwd, string newPwd, string pwdType, out string result)
        {
            // Changes the login password for userId. Both passwords go through Base64Encode and
            // GetSM4Password, which costs two server round trips before the change request. If
            // either step returns empty, nothing is sent, and the result is the same message
            // CheckLogin gives when that step fails.
            bool ret = false;
            int funcId = 314310;

            string baseOldPwd = Base64Encode(Encoding.UTF8, oldPwd);
            string baseNewPwd = Base64Encode(Encoding.UTF8, newPwd);

            string re1 = GetSM4Password(baseOldPwd);
            string re2 = GetSM4Password(baseNewPwd);

            if (re1 != "" && re2 != "")
            {
                List<string> keys = new List<string> { StringTable.StringLookup.GetString(284), StringTable.StringLookup.GetString(2282), StringTable.StringLookup.GetString(2302), StringTable.StringLookup.GetString(2322) };
                // Values follow the explicit keys: user id, password type, then the transformed
                // old and new passwords.
                List<object> values = new List<object> { userId, pwdType, re1, re2 };
                T2Exception t2ex = null;
                string errofInfo = string.Empty;
                DataTable dt = SyncSendT2(funcId, StringTable.StringLookup.GetString(2350), keys, values, ref t2ex, ref errofInfo);
                if (dt != null && dt.Rows.Count > 0)
                {
                    DataRow dataRow = dt.Rows[0];
                    // Success uses the same error-number column and success entry as CheckLogin;
                    // otherwise the message column becomes the result.
                    if (dataRow.Table.Columns.Contains(StringTable.StringLookup.GetString(1148)) && Convert.ToString(dataRow[StringTable.StringLookup.GetString(1148)]) == StringTable.StringLookup.GetString(930))
                    {
                        result = "";
                        ret = true;
                    }
                    else
                    {
                        result = Convert.ToString(dataRow[StringTable.StringLookup.GetString(1126)]);
                    }
                }
                else
                {
                    // With no table, the result is the T2Exception's ErrorInfo when one was
                    // raised. Otherwise it is errofInfo, which SyncSendT2 sets only on a
                    // T2Exception, so an empty reply or any other exception gives an empty string.
                    result = t2ex != null ? t2ex.ErrorInfo : errofInfo;
                }
            }
            else
            {
                result = StringTable.StringLookup.GetString(1254);
            }

            return ret;
        }

        /// <summary>
        /// 修改交易密码
        /// </summary>
        /// <param name="oldPwd"></param>
        /// <param name="newPwd"></param>
        /// <param name="result"></param>
        /// <returns></returns>
        public static bool ChangePayPwd(string oldPwd, string newPwd, string pwdType, out string result)
        {
            // Changes the trading password of the logged-in user, whose id comes from
            // GlobalData.UserId. It uses the same key list and transform steps as ChangeLoginPwd,
            // but a different function number and a different success test.
            bool ret = false;
            int funcId = 305802;

            string baseOldPwd = Base64Encode(Encoding.UTF8, oldPwd);
            string baseNewPwd = Base64Encode(Encoding.UTF8, newPwd);

            string re1 = GetSM4Password(baseOldPwd);
            string re2 = GetSM4Password(baseNewPwd);

            if (re1 != "" && re2 != "")
            {
                List<string> keys = new List<string> { StringTable.StringLookup.GetString(284), StringTable.StringLookup.GetString(2282), StringTable.StringLookup.GetString(2302), StringTable.StringLookup.GetString(2322) };
                List<object> values = new List<object> { GlobalData.UserId, pwdType, re1, re2 };
                T2Exception t2ex = null;
                string errofInfo = string.Empty;
                DataTable dt = SyncSendT2(funcId, StringTable.StringLookup.GetString(2366), keys, values, ref t2ex, ref errofInfo);
                if (dt != null && dt.Rows.Count > 0)
                {
                    DataRow dataRow = dt.Rows[0];
                    // Success here means the result column equals the entry that ReadMailInfo and
                    // checkLoginCode use, not the error-number test used by ChangeLoginPwd.
                    if (dataRow.Table.Columns.Contains(StringTable.StringLookup.GetString(1064)) && Convert.ToString(dataRow[StringTable.StringLookup.GetString(1064)]) == StringTable.StringLookup.GetString(2196))
                    {
                        result = "";
                        ret = true;
                    }
                    else
                    {
                        // A table came back, so t2ex is still null, and the result is errofInfo,
                        // which is empty on this path.
                        result = t2ex != null ? t2ex.ErrorInfo : errofInfo;
                    }
                }
                else
                {
                    result = t2ex != null ? t2ex.ErrorInfo : errofInfo;
                }
            }
            else
            {
                result = StringTable.StringLookup.GetString(1254);
            }

            return ret;
        }

        /// <summary>
        /// 异步发送T2信息
        /// </summary>
        /// <param name="funcID">功能号</param>
        /// <param name="userFor">日志输出信息</param>
        /// <param name="keys">请求参数的key值</param>
        /// <param name="values">请求参数的value值</param>
        /// <param name="callBack">回调函数</param>
        /// <param name="t2ex">返回的异常信息</param>
        /// <param name="logValues">打印在日志上的参数</param>
        public static void AsyncSendT2(int funcID, string userFor, List<string> keys, List<object> values, OnReceivedDataTableDelegate callBack, ref T2Exception t2ex, IList<object> logValues = null)
        {
            // Sends a request whose reply is delivered to callBack and reports any exception
            // through ref t2ex instead of throwing. A T2Exception is passed on as is; any other
            // exception is wrapped in a new T2Exception that carries only its message, so callers
            // simply test t2ex for null.
            IT2ESBMessage esbMsg = null;
            try
            {
                esbMsg = UcfContext.T2.GetT2Esbmsg(funcID, -1, -1, -1, -1);
                esbMsg.SystemNo = 2;
                string strOpInfo;
                // When logValues is given, it replaces values in the logged description only, so a
                // caller can mask a secret; the request itself always carries values.
                if (logValues != null)
                {
                    strOpInfo = TradeHelper.GetTradeInfoStr(funcID, userFor, keys, logValues);
                }
                else
                {
                    strOpInfo = TradeHelper.GetTradeInfoStr(funcID, userFor, keys, values);
                }
                // With a null callBack nothing is sent, yet t2ex stays null, so callers such as
                // GetPhoneByAccount return true.
                if (callBack != null)
                {
                    UcfContext.T2.AsyncGetDataTable(esbMsg, callBack, keys, values);
                }
            }
            catch (T2Exception ex)
            {
                t2ex = ex;
                UcfContext.LogError(StringTable.StringLookup.GetString(2382) + funcID + StringTable.StringLookup.GetString(2400) + ex.ErrorInfo);
            }
            catch (Exception ex)
            {
                t2ex = new T2Exception(ex.Message);
                UcfContext.LogError(StringTable.StringLookup.GetString(2426) + funcID + StringTable.StringLookup.GetString(2400) + ex.Message);
            }
            finally
            {
                // The message is released as soon as AsyncGetDataTable returns, not when the reply
                // arrives.
                UcfContext.T2.ReleaseT2Esbmsg(esbMsg);
            }
        }

        /// <summary>
        /// 同步发送T2信息
        /// </summary>
        /// <param name="funcID">功能号</param>
        /// <param name="userFor">日志输出信息</param>
        /// <param name="keys">请求参数的key值</param>
        /// <param name="values">请求参数的value值</param>
        /// <param name="t2ex">返回的异常信息</param>
        /// <returns>返回T2传过来的数据表信息</returns>
        public static DataTable SyncSendT2(int funcID, string userFor, List<string> keys, List<object> values, ref T2Exception t2ex, ref string errofInfo, IList<object> logValues = null, int timeout = 10000)
        {
            // Blocking counterpart of AsyncSendT2 that returns the reply table, or null on
            // failure. Only a T2Exception fills t2ex and sets errofInfo to a fixed string-table
            // message. Any other exception is logged and leaves both refs untouched, so a null
            // table with a null t2ex means either no reply table or a non-T2 exception.
            IT2ESBMessage esbMsg = null;
            DataTable dt = null;
            try
            {
                esbMsg = UcfContext.T2.GetT2Esbmsg(funcID, -1, -1, -1, -1);
                esbMsg.SystemNo = 2;
                string strOpInfo;
                if (logValues != null)
                {
                    strOpInfo = TradeHelper.GetTradeInfoStr(funcID, userFor, keys, logValues);
                }
                else
                {
                    strOpInfo = TradeHelper.GetTradeInfoStr(funcID, userFor, keys, values);
                }
                // timeout defaults to 10000 and is passed with a null fourth argument, the same
                // call shape GetMenuList and LoginUserHeartBeat use with 20000 and 5000.
                dt = UcfContext.T2.GetDataTable(esbMsg, keys, values, null, timeout);
            }
            catch (T2Exception ex)
            {
                t2ex = ex;
                errofInfo = StringTable.StringLookup.GetString(2468);
                UcfContext.LogError(ex.ToString());
            }
            catch (Exception ex)
            {
                UcfContext.LogError(ex.ToString());
            }
            finally
            {
                UcfContext.T2.ReleaseT2Esbmsg(esbMsg);
            }
            return dt;
        }

        /// <summary>
        /// 获取esbMessage返回的错误信息
        /// </summary>
        /// <param name="esbmsg">IT2ESBMessage对象</param>
        /// <returns></returns>
        public static string GetErrorInfo(IT2ESBMessage esbmsg)
        {
            // Extracts readable error text from a reply message body. It unpacks the body, reads
            // one string field, and keeps the second bracketed part when the field holds at least
            // three parts after splitting.
            string errInfo = string.Empty;
            IT2UnPacker unpacker = UcfContext.T2.GetT2UnPacker(esbmsg.MsgBody);
            if (unpacker != null)
            {
                string str = unpacker.GetStr(StringTable.StringLookup.GetString(2486));
                // Splitting "[a][b][c]" on ']' gives "[a", "[b", "[c" and ""; with at least three
                // parts, the second part minus its leading character is returned, here "b". A
                // field with fewer parts is returned unchanged.
                string[] values = str.Split(']');
                if (values.Length >= 3)
                {
                    errInfo = values[1].Substring(1);
                }
                else
                {
                    errInfo = str;
                }
            }
            // Release sits outside the null check, so it is called even when GetT2UnPacker
            // returned null.
            UcfContext.T2.ReleaseT2UnPacker(unpacker);
            return errInfo;
        }

        /// <summary>
        /// 转换成JsonObject字符串
        /// </summary>
        /// <param name="keys">key值</param>
        /// <param name="values">对应key的value值</param>
        /// <returns></returns>
        public static string GetJsonObject(List<string> keys, List<object> values)
        {
            // Builds a JSON object text from two parallel lists; a length mismatch throws
            // ArgumentException before anything is built.
            if (keys.Count != values.Count)
                throw new ArgumentException(StringTable.StringLookup.GetString(2510));
            StringBuilder sb = new StringBuilder();
            sb.Append('{');
            for (int i = 0; i < keys.Count; i++)
            {
                // Each pair is written through a string-table format string, which must also
                // supply any separator between pairs, since none is appended here. Backslashes are
                // doubled before quotes are escaped, so a"b\c becomes a\"b\\c; escaping quotes
                // first would then double the backslash just added. Convert.ToString turns a null
                // value into an empty string and the char '3' into "3".
                sb.Append(string.Format(StringTable.StringLookup.GetString(2524), keys[i], Convert.ToString(values[i]).Replace("\\", "\\\\").Replace("\"", "\\\"")));
            }
            sb.Append('}');
            return sb.ToString();
        }

        /// <summary>
        /// 从服务器端获取银行卡服务协议内容，用于注册医保账户
        /// </summary>
        /// <returns></returns>
        public static bool GetAgreement(OnReceivedDataTableDelegate callback)
        {
            // Requests the agreement text asynchronously with a single pair: the string-table
            // entry CheckLogin compares its error number against, used here as the key, and 1 as
            // the value. True means AsyncSendT2 raised no exception.
            if (UcfContext.T2.Connected)
            {
                T2Exception t2ex = null;
                AsyncSendT2(306156, StringTable.StringLookup.GetString(2552), new List<string> { StringTable.StringLookup.GetString(930) }, new List<object> { 1 }, callback, ref t2ex);
                return t2ex == null;
            }
            else
            {
                return false;
            }
            
        }

        /// <summary>
        /// 注册医保系统
        /// </summary>
        /// <param name="account"></param>
        /// <param name="partFullName"></param>
        /// <param name="pwd"></param>
        /// <param name="certType"></param>
        /// <param name="certNo"></param>
        /// <param name="perZipcode"></param>
        /// <param name="cellPhone"></param>
        /// <param name="perEmail"></param>
        /// <param name="regChkCode"></param>
        /// <param name="callback"></param>
        /// <returns></returns>
        public static bool RegistorSys(string account,
                                string partFullName,
                                string pwd,
                                string certType,
                                string certNo,
                                string perZipcode,
                                string cellPhone,
                                string perEmail,
                                string regChkCode,
                                OnReceivedDataTableDelegate callback)
        {
            // Registers an account by packing fourteen key-value pairs into one JSON string with
            // GetJsonObject and sending that string under a single key. The two lists must stay
            // the same length, or GetJsonObject throws ArgumentException, which the general catch
            // turns into false.
            List<string> keys = new List<string>
            {
                StringTable.StringLookup.GetString(2568),
                StringTable.StringLookup.GetString(2588),
                StringTable.StringLookup.GetString(2604),
                StringTable.StringLookup.GetString(2622),
                StringTable.StringLookup.GetString(424),
                StringTable.StringLookup.GetString(2646),
                StringTable.StringLookup.GetString(2674),
                StringTable.StringLookup.GetString(2694),
                StringTable.StringLookup.GetString(2714),
                StringTable.StringLookup.GetString(2730),
                StringTable.StringLookup.GetString(2754),
                StringTable.StringLookup.GetString(2776),
                StringTable.StringLookup.GetString(2796),
                StringTable.StringLookup.GetString(2820)
            };
            // Values line up with the keys by position: four fixed entries (including the char
            // '3'), then the nine caller arguments, then a final fixed entry. The password goes
            // into the JSON exactly as passed in.
            List<object> values = new List<object>()
            {
                StringTable.StringLookup.GetString(2854),
                '3',StringTable.StringLookup.GetString(2898),
                StringTable.StringLookup.GetString(1080),
                account,partFullName,pwd,certType,
                certNo,perZipcode,cellPhone,perEmail,
                regChkCode, StringTable.StringLookup.GetString(2916)
            };

            IT2ESBMessage esbMsg = null;
            // result starts true and becomes false only when an exception is caught, so true means
            // the request was handed to AsyncGetDataTable.
            bool result = true;
            try
            {
                esbMsg = UcfContext.T2.GetT2Esbmsg(306118, -1, -1, -1, -1);
                esbMsg.SystemNo = 2;
                string strOpInfo = TradeHelper.GetTradeInfoStr(306118, StringTable.StringLookup.GetString(2940), keys, values);
                // The outer request carries just one key, whose value is the whole JSON text built
                // from the fourteen pairs.
                List<string> kys = new List<string> { StringTable.StringLookup.GetString(2952) };
                List<object> vlus = new List<object> { GetJsonObject(keys, values) };

                UcfContext.T2.AsyncGetDataTable(esbMsg, callback, kys, vlus);
            }
            catch (T2Exception ex)
            {
                result = false;
                UcfContext.LogError(ex.ToString());
            }
            catch (Exception ex)
            {
                result = false;
                UcfContext.LogError(ex.ToString());
            }
            finally
            {
                UcfContext.T2.ReleaseT2Esbmsg(esbMsg);
            }
            return result;
        }

        /// <summary>
        /// 检查验证码是否正确
        /// </summary>
        /// <param name="account">账户</param>
        /// <param name="checkCode">验证码</param>
        /// <param name="type">类型 1：注册验证码</param>
        /// <returns></returns>
        public static bool checkLoginCode(string account, string checkCode, string type)
        {
            // Verifies a code for an account synchronously. It returns true only when the first
            // reply row's result column equals the success entry that ReadMailInfo and
            // ChangePayPwd also use. A disconnect, an exception, an empty reply or a missing
            // column all give false.
            bool bResult = false;
            DataTable dt = null;
            if (UcfContext.T2.Connected)
            {
                IT2ESBMessage esbMsg = null;
                int FuncId = 305701;
                // Four explicit keys are paired with a fixed entry, the account, the type and the
                // code. The first key and value are the same pair that GetForgetPWDCheckcode and
                // GetRegistorCheckCode send.
                List<string> keys = new List<string> { StringTable.StringLookup.GetString(2224), StringTable.StringLookup.GetString(424), StringTable.StringLookup.GetString(2246), StringTable.StringLookup.GetString(2976) };
                List<object> values = new List<object> { StringTable.StringLookup.GetString(2258), account, type, checkCode };
                try
                {
                    esbMsg = UcfContext.T2.GetT2Esbmsg(FuncId, -1, -1, -1, -1);
                    esbMsg.SystemNo = 2;
                    dt = UcfContext.T2.GetDataTable(esbMsg, keys, values);
                }
                catch (T2Exception ex)
                {
                    UcfContext.LogError(ex.ToString());
                }
                catch (Exception ex)
                {
                    UcfContext.LogError(ex.ToString());
                }
                finally
                {
                    UcfContext.T2.ReleaseT2Esbmsg(esbMsg);
                }
            }
            // This check runs outside the try, so dt is still null after a disconnect or an
            // exception.
            if (dt != null && dt.Rows.Count > 0)
            {
                if (dt.Columns.Contains(StringTable.StringLookup.GetString(1064)) && dt.Rows[0][StringTable.StringLookup.GetString(1064)].ToString() == StringTable.StringLookup.GetString(2196))
                {
                    bResult = true;
                }
            }
            return bResult;
        }

        /// <summary>
        /// 医保交易短信验证码发送
        /// </summary>
        /// <param name="phoneNo"></param>
        /// <param name="callback"></param>
        /// <returns></returns>
        public static bool GetRegistorCheckCode(string phoneNo, OnReceivedDataTableDelegate callback)
        {
            // Requests a verification code for phoneNo through the same function as
            // GetForgetPWDCheckcode, with a fixed type value where that method passes codeFlag.
            // True means AsyncSendT2 raised no exception, and the reply goes to callback.
            if (UcfContext.T2.Connected)
            {
                List<string> keys = new List<string> { StringTable.StringLookup.GetString(2246), StringTable.StringLookup.GetString(2224), StringTable.StringLookup.GetString(3002) };
                List<object> values = new List<object>() { StringTable.StringLookup.GetString(3038), StringTable.StringLookup.GetString(2258), phoneNo };
                T2Exception t2ex = null;
                AsyncSendT2(314308, StringTable.StringLookup.GetString(3062), keys, values, callback, ref t2ex);
                if (t2ex != null)
                {
                    return false;
                }
                else
                    return true;
            }
            else
                return false;
        }
        /// <summary>
        /// 时间转换
        /// </summary>
        /// <param name="time"></param>
        /// <returns></returns>
        public static int DateTime2Int(DateTime time)
        {
            // Formats time with the string-table format that SetAuthenInfo also uses for its
            // fallback nowDate, then parses the text as an int. The formatted text must be digits
            // within int range; otherwise Convert.ToInt32 throws, and nothing here catches it.
            int intTime = 0;
            string s = time.ToString(StringTable.StringLookup.GetString(618));
            if (!s.Equals(""))
            {
                intTime = Convert.ToInt32(s);
            }
            return intTime;
        }

        /// <summary>
        /// 判断是否是停牌股票品种
        /// </summary>
        /// <param name="stockCode"></param>
        /// <returns></returns>
        public static bool GoodsIsStop(string stockCode)
        {
            // An empty code returns false without a request. Otherwise the first reply row's
            // status column is compared with a string-table entry, and a disconnect, an exception
            // or an empty reply also gives false.
            bool stop = false;
            if (stockCode != "")
            {
                DataTable dt = null;
                if (UcfContext.T2.Connected)
                {
                    IT2ESBMessage esbMsg = null;
                    int FuncId = 84006000;
                    List<string> keys = new List<string> { StringTable.StringLookup.GetString(3076), StringTable.StringLookup.GetString(638), StringTable.StringLookup.GetString(3106) };
                    // Sends the logged-in user id, the same market value GetMarketStatus sends,
                    // and the stock code.
                    List<object> values = new List<object> { GlobalData.UserId, StringTable.StringLookup.GetString(660), stockCode };
                    try
                    {
                        esbMsg = UcfContext.T2.GetT2Esbmsg(FuncId, -1, -1, -1, -1);
                        esbMsg.SystemNo = 2;
                        dt = UcfContext.T2.GetDataTable(esbMsg, keys, values);
                    }
                    catch (T2Exception ex)
                    {
                        UcfContext.LogError(ex.ToString());

                    }
                    catch (Exception ex)
                    {
                        UcfContext.LogError(ex.ToString());
                    }
                    finally
                    {
                        UcfContext.T2.ReleaseT2Esbmsg(esbMsg);
                    }
                }
                if (dt != null && dt.Rows.Count > 0)
                {
                    DataRow _dr = dt.Rows[0];
                    // FormatterHelper.GetColStringValue reads the named column from the row, and
                    // only row 0 is checked.
                    if (FormatterHelper.GetColStringValue(dt, _dr, StringTable.StringLookup.GetString(3130)) == StringTable.StringLookup.GetString(3158))
                    {
                        stop = true;
                    }
                }
            }
            return stop;
        }

        /// <summary>
        /// 查询股票信息
        /// </summary>
        /// <returns></returns>
        public static DataTable QueryStockInfo()
        {
            // Returns the stock table for the same fixed market value GetMarketStatus sends. The
            // reply is returned as received, or null after a disconnect or an exception.
            bool CheckFlag = false;
            DataTable dt = null;
            if (UcfContext.T2.Connected)
            {
                IT2ESBMessage esbMsg = null;
                int FuncId = 84006014;
                List<string> keys = new List<string> { StringTable.StringLookup.GetString(638) };
                List<object> values = new List<object> { StringTable.StringLookup.GetString(660) };
                try
                {
                    esbMsg = UcfContext.T2.GetT2Esbmsg(FuncId, -1, -1, -1, -1);
                    esbMsg.SystemNo = 2;
                    dt = UcfContext.T2.GetDataTable(esbMsg, keys, values);
                }
                catch (T2Exception ex)
                {
                    UcfContext.LogError(ex.ToString());
                }
                catch (Exception ex)
                {
                    UcfContext.LogError(ex.ToString());
                }
                finally
                {
                    UcfContext.T2.ReleaseT2Esbmsg(esbMsg);
                }
            }
            return dt;
        }

        /// <summary>
        /// 检测交易账号是否绑定， 绑定账号交易所限制
        /// </summary>
        /// <param name="account">账户信息</param>
        /// <param name="stockCode"></param>
        /// <returns></returns>
        public static bool TradeAccountCheck(TradeAccountModel account, string stockCode)
        {
            // Queries goods info only when account.UserCode equals the string-table entry that
            // CheckLogin compares its error number against. Any other code, including an empty
            // one, returns false without a request.
            bool result = false;
            if (account.UserCode != "" && account.UserCode == StringTable.StringLookup.GetString(930))
            {
                DataTable dt = null;
                if (UcfContext.T2.Connected)
                {
                    IT2ESBMessage esbMsg = null;
                    int FuncId = FuncIds.FuncIdTable.QueryGoodInfoFunctionId();
                    // The function number is looked up a second time to get the keys; both calls
                    // go to FuncIdTable.QueryGoodInfoFunctionId.
                    List<string> keys = T2FuncPara.GetT2Para(FuncIds.FuncIdTable.QueryGoodInfoFunctionId());
                    List<object> values = new List<object> { GlobalData.UserId, stockCode };
                    try
                    {
                        esbMsg = UcfContext.T2.GetT2Esbmsg(FuncId, -1, -1, -1, -1);
                        esbMsg.SystemNo = 2;
                        dt = UcfContext.T2.GetDataTable(esbMsg, keys, values);
                    }
                    catch (T2Exception ex)
                    {
                        UcfContext.LogError(ex.ToString());

                    }
                    catch (Exception ex)
                    {
                        UcfContext.LogError(ex.ToString());
                    }
                    finally
                    {
                        UcfContext.T2.ReleaseT2Esbmsg(esbMsg);
                    }
                }
                if (dt != null && dt.Rows.Count > 0)
                {
                    DataRow _dr = dt.Rows[0];
                    // Returns true only when the first row's column, read through
                    // FormatterHelper.GetColStringValue, equals the expected string-table entry.
                    if (FormatterHelper.GetColStringValue(dt, _dr, StringTable.StringLookup.GetString(3164)) == StringTable.StringLookup.GetString(3188))
                    {
                        result = true;
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// 股东账号查询
        /// </summary>
        /// <param name="Callback"></param>
        /// <returns></returns>
        public static bool GetGoodsAccount(string code, OnReceivedDataTableDelegate Callback)
        {
            // Queries shareholder accounts for a code asynchronously, with the reply going to
            // Callback. checkFlag starts true and becomes false on a disconnect or on an exception
            // while sending.
            bool checkFlag = true;
            if (UcfContext.T2.Connected)
            {
                IT2ESBMessage esbMsg = null;
                int FuncId = 84006080;
                List<string> keys = new List<string> { StringTable.StringLookup.GetString(3076), StringTable.StringLookup.GetString(3106), StringTable.StringLookup.GetString(3194) };
                List<object> values = new List<object> { GlobalData.UserId, code, StringTable.StringLookup.GetString(1106) };
                // T2Helper.AddCMDInfo receives the function number, a string-table label, the keys
                // and the values. It is called before the message is taken and outside the try, so
                // an exception from it propagates to the caller.
                T2Helper.AddCMDInfo(FuncId, StringTable.StringLookup.GetString(3226), keys, values);
                try
                {
                    esbMsg = UcfContext.T2.GetT2Esbmsg(FuncId, -1, -1, -1, -1);
                    esbMsg.SystemNo = 2;
                    string strOpInfo = TradeHelper.GetTradeInfoStr(FuncId, StringTable.StringLookup.GetString(3238), keys, values);
                    UcfContext.T2.AsyncGetDataTable(esbMsg, Callback, keys, values);
                }
                catch (T2Exception ex)
                {
                    UcfContext.LogError(ex.ToString());
                    checkFlag = false;
                }
                catch (Exception ex)
                {
                    UcfContext.LogError(ex.ToString());
                    checkFlag = false;
                }
                finally
                {
                    UcfContext.T2.ReleaseT2Esbmsg(esbMsg);
                }
            }
            else
            {
                checkFlag = false;
            }

            return checkFlag;
        }
        #endregion

        #endregion
    }
}
