// 替身：HSUCF 框架的消息处理接口（消息发布方以 srcHandleID 标明来源）
namespace HSUCF.WPF.Core
{
    public interface IHandle<T>
    {
        void MsgHandle(T value, string srcHandleID);
    }
}
