// 替身：行情SDK的透传消息包（Alnonex.H5.SDK.IHsCommMessage）；调用方只传递它，不读写其字段
namespace Alnonex.H5.SDK
{
    public interface IHsCommMessage
    {
    }

    internal class HsCommMessage : IHsCommMessage
    {
    }
}
