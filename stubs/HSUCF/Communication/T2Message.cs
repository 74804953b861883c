// 替身：HSUCF.Communication 的 T2 消息类型（ESB 消息、解包器、异常、回调委托），只含程序调用的成员
using System;
using System.Data;
using System.IO;

namespace HSUCF.Communication
{
    /// <summary>T2 ESB 消息：请求的功能号，应答的消息体（打包的结果集）</summary>
    public interface IT2ESBMessage
    {
        int FunctionID { get; }
        int SystemNo { get; set; }
        byte[] MsgBody { get; }
    }

    internal class T2ESBMessage : IT2ESBMessage
    {
        public int FunctionID { get; private set; }
        public int SystemNo { get; set; }
        public byte[] MsgBody { get; internal set; }

        public T2ESBMessage(int functionId)
        {
            FunctionID = functionId;
        }
    }

    /// <summary>异步请求的应答回调；请求失败时 table 为 null</summary>
    public delegate void OnReceivedDataTableDelegate(IT2ESBMessage msg, DataTable table);

    public class T2Exception : Exception
    {
        public string ErrorInfo { get; private set; }

        public T2Exception(string errorInfo)
            : base(errorInfo)
        {
            ErrorInfo = errorInfo;
        }
    }

    public interface IT2UnPacker
    {
        bool IsEmpty { get; }
        DataTable ToDataTable();
        string GetStr(string fieldName);
    }

    /// <summary>结果集打包：DataTable 与字节串互转（带架构的 XML）</summary>
    public static class T2Packer
    {
        public static byte[] Pack(DataTable table)
        {
            using (MemoryStream ms = new MemoryStream())
            {
                table.WriteXml(ms, XmlWriteMode.WriteSchema);
                return ms.ToArray();
            }
        }
    }

    /// <summary>解包器：读出 T2Packer 打包的结果集，首行按字段名取值</summary>
    public class T2UnPacker : IT2UnPacker
    {
        private readonly DataTable _table;

        public T2UnPacker(byte[] data)
        {
            if (data == null || data.Length == 0)
            {
                return;
            }
            try
            {
                DataTable table = new DataTable();
                using (MemoryStream ms = new MemoryStream(data))
                {
                    table.ReadXml(ms);
                }
                _table = table;
            }
            catch (Exception)
            {
                _table = null;
            }
        }

        public bool IsEmpty
        {
            get { return _table == null || _table.Columns.Count == 0; }
        }

        public DataTable ToDataTable()
        {
            return _table;
        }

        public string GetStr(string fieldName)
        {
            if (IsEmpty || _table.Rows.Count == 0 || !_table.Columns.Contains(fieldName))
            {
                return string.Empty;
            }
            return Convert.ToString(_table.Rows[0][fieldName]);
        }
    }
}
