// 替身：HSUCF.Communication 的 T2 连接（UcfContext.T2）。请求交给进程内的 T2 后台替身（stubs/T2Server）处理
using System;
using System.Collections.Generic;
using System.Data;
using System.Threading;
using T2Server;

namespace HSUCF.Communication
{
    public class T2Connection
    {
        private T2ServerHost _server;

        internal T2ServerHost Server
        {
            get { return _server; }
        }

        public bool Connected
        {
            get { return _server != null; }
        }

        /// <summary>本端地址 "ip:port"</summary>
        public string SelfAddress { get; private set; }

        /// <summary>连接 "ip:port" 上的 T2 后台；该地址上没有后台时返回 false</summary>
        public bool Connect(string address)
        {
            _server = T2ServerHost.At(address);
            SelfAddress = _server == null ? "" : "127.0.0.1:" + (50000 + System.Diagnostics.Process.GetCurrentProcess().Id % 10000);
            return Connected;
        }

        public IT2ESBMessage GetT2Esbmsg(int functionId, int branchNo, int systemNo, int subSystemNo, int packetId)
        {
            if (!Connected)
            {
                throw new T2Exception("T2未连接");
            }
            return new T2ESBMessage(functionId);
        }

        public void ReleaseT2Esbmsg(IT2ESBMessage msg)
        {
        }

        public DataTable GetDataTable(IT2ESBMessage msg, IList<string> keys, IList<object> values)
        {
            return GetDataTable(msg, keys, values, null, 10000);
        }

        /// <summary>同步请求；logValues 为日志用的参数值（不发送）</summary>
        public DataTable GetDataTable(IT2ESBMessage msg, IList<string> keys, IList<object> values, IList<object> logValues, int timeout)
        {
            T2ServerHost server = _server;
            if (server == null)
            {
                throw new T2Exception("T2未连接");
            }
            DataTable table = server.Call(msg.FunctionID, keys, values);
            ((T2ESBMessage)msg).MsgBody = T2Packer.Pack(table);
            return table;
        }

        /// <summary>异步请求：应答在线程池上交给回调；失败时回调收到 null</summary>
        public void AsyncGetDataTable(IT2ESBMessage msg, OnReceivedDataTableDelegate callback, IList<string> keys, IList<object> values)
        {
            ThreadPool.QueueUserWorkItem(state =>
            {
                DataTable table = null;
                try
                {
                    table = GetDataTable(msg, keys, values);
                }
                catch (Exception ex)
                {
                    HSUCF.WPF.Core.UcfContext.LogError("T2异步请求失败：" + msg.FunctionID, ex);
                }
                if (callback != null)
                {
                    callback(msg, table);
                }
            });
        }

        public IT2UnPacker GetT2UnPacker(byte[] data)
        {
            return new T2UnPacker(data);
        }

        public void ReleaseT2UnPacker(IT2UnPacker unpacker)
        {
        }
    }
}
