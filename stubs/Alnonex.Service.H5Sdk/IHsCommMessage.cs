// 替身：行情SDK的透传消息包（Alnonex.H5.SDK.IHsCommMessage），字段按名存取
using System.Collections.Generic;

namespace Alnonex.H5.SDK
{
    public interface IHsCommMessage
    {
        int BusinessId { get; }
        int FunctionId { get; }
        int PacketType { get; set; }
        /// <summary>返回错误码，0-正确</summary>
        int ErrorNo { get; set; }
        string GetString(string field);
        void SetString(string field, string value);
    }

    internal class HsCommMessage : IHsCommMessage
    {
        private readonly Dictionary<string, string> fields = new Dictionary<string, string>();

        public HsCommMessage(int businessId, int functionId, int packetType)
        {
            BusinessId = businessId;
            FunctionId = functionId;
            PacketType = packetType;
        }

        public int BusinessId { get; }
        public int FunctionId { get; }
        public int PacketType { get; set; }
        public int ErrorNo { get; set; }
        internal string Mic { get; set; }
        internal string Ip { get; set; }
        internal string Port { get; set; }

        public string GetString(string field) => fields.TryGetValue(field, out var v) ? v : null;

        public void SetString(string field, string value) => fields[field] = value;
    }
}
