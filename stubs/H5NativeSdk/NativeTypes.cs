// 替身：原生 H5 SDK（C++）的类型，h5sdkCSharp 只经指针持有它们；状态在 Module1 的托管表里，以这些指针为键。
namespace NativeInterop
{
    public struct NativeSessionOptions { }
    public struct NativeSession { }
    public struct NativeAnsBatch { }
    public struct NativeChangeAnsInfo { }
    public struct NativeLoginAnsInfo { }
    public struct NativeRegisterAnsInfo { }
    public struct NativeBizResultSet { }
    public struct NativeGroup { }
    public struct NativeRecord { }
    public struct NativeTagItem { }
    public struct NativeCommMessage { }
    public struct NativeMessageFactory { }
    public struct NativeVelocimetry { }

    // 原生 SDK 的会话回调接口：会话的连接、登录、关闭经它回到设置回调的一方
    public unsafe interface INativeSdkCallback
    {
        void OnConnect(NativeSession* session, sbyte* peerIp, int peerPort, sbyte* localIp, int localPort);
        void OnSdkLogin(NativeSession* session);
        void OnClose(NativeSession* session, int reason);
    }
}
