/*
 * Groups one call's outgoing messages and values, the returned DataTable, a date, a function
 * number and a description, with no behaviour of its own; the lists and the table stay null until
 * assigned.
 */
using System.Collections.Generic;
using System.Data;

namespace COM.Model.TradeModel
{
    /// <summary>
    /// Nothing ties SendMsg and SendMsgValue to the same length, so callers keep them consistent
    /// where that matters.
    /// </summary>
    public class WinT2MessageModel
    {
        /// <summary>
        /// 发送消息
        /// </summary>
        public List<string> SendMsg
        {
            get;
            set;
        }

        /// <summary>
        /// 发送消息值
        /// </summary>
        public List<object> SendMsgValue
        {
            get;
            set;
        }

        /// <summary>
        /// 接收消息
        /// </summary>
        public DataTable AcceptMsg
        {
            get;
            set;
        }

        /// <summary>
        /// 发送与接收数据的日期
        /// </summary>
        public System.DateTime Date
        {
            get;
            set;
        }

        /// <summary>
        /// 功能号
        /// </summary>
        public int FunctionID
        {
            get;
            set;
        }

        /// <summary>
        /// 描述
        /// </summary>
        public string Description
        {
            get;
            set;
        }
    }

}
