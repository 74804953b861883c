/*
 * Records outgoing requests for a debug message window. AddCMDInfo builds a WinT2MessageModel only
 * when WinT2MessageViewModel.CanAddModel allows it, stores it in a pending list under a lock and
 * passes it to the view model singleton. ChangeCMDDateTable later attaches a response table to the
 * earliest pending entry with the same function ID and drops that entry from the list.
 */
using COM.Interface;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;

namespace COM.T2
{
    public class T2Helper
    {
        #region 调试界面专用
        private static object SyncLock = new object();
        private static List<COM.Model.TradeModel.WinT2MessageModel> messageList = null;
        public static void AddCMDInfo(int functionId, string descripe, List<string> funcPara, List<object> funcValue)
        {
            if (WinT2MessageViewModel.CanAddModel())
            {
                COM.Model.TradeModel.WinT2MessageModel message = new COM.Model.TradeModel.WinT2MessageModel()
                {
                    FunctionID = functionId,
                    Description = descripe,
                    SendMsg = funcPara,
                    SendMsgValue = funcValue,
                    Date = DateTime.Now,
                };
                lock (SyncLock)
                {
                    // The list is created lazily inside the lock, so it stays null until the first
                    // message is recorded.
                    if (messageList == null) messageList = new List<COM.Model.TradeModel.WinT2MessageModel>();
                    messageList.Add(message);
                }
                COM.T2.WinT2MessageViewModel.GetInstance().AddModel(message);
            }
        }
        public static void ChangeCMDDateTable(int functionID, System.Data.DataTable dt)
        {
            if (messageList != null)
            {
                lock (SyncLock)
                {
            // FirstOrDefault takes the earliest pending entry; if function 100 is sent twice, the
            // first reply fills the first entry and removes it, and the second reply fills the
            // other.
            COM.Model.TradeModel.WinT2MessageModel m = messageList.FirstOrDefault(u => u.FunctionID == functionID);
            if (m != null)
            {
                m.AcceptMsg = dt;
                        // Removal means each entry receives at most one response; a response with
                        // no pending entry is ignored.
                        messageList.Remove(m);
            }
        }
            }
        }
        #endregion
    }
}
