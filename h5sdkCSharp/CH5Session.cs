/*
 * Ties one native session pointer to a managed callback object. CPH5Interface.H5CreateSession
 * builds the wrapper. SetSdkCallback then records the callback, links the callback back to this
 * session and registers this object with the native module, which afterwards calls the explicit
 * INativeSdkCallback methods. Each of those methods ignores its native session argument and
 * forwards to callbackInterface with this wrapper, turning native ANSI strings into .NET strings.
 */
using System;
using System.Runtime.InteropServices;
using System.Security;
using NativeInterop;

namespace h5sdkCSharp
{
    public partial class CH5Session : IDisposable
    {
        internal CH5ISdkCallbackInterface callbackInterface;
        private unsafe NativeSession* nativeSession;

        public unsafe CH5Session(NativeSession* session)
        {
            nativeSession = session;
        }

        // 设置本会话的回调；H5StartSetCallback 之后，会话事件经原生 SDK 回到 callbackInterface
        public unsafe int SetSdkCallback(CH5ISdkCallbackInterface callback)
        {
            // callback must not be null, because its session field is written next. Native
            // registration is the last step, so the callback is fully linked before it is
            // registered, and the native return code becomes the result.
            callbackInterface = callback;
            callback.session = this;
            return Module1.SetSdkCallback(nativeSession, this);
        }

        protected virtual unsafe void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            if (disposing)
            {
                nativeSession = null;
            }
        }
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
    }

    // 原生 SDK 的会话事件转给本会话的 callbackInterface
    public partial class CH5Session : INativeSdkCallback
    {
        unsafe void INativeSdkCallback.OnConnect(NativeSession* session, sbyte* peerIp, int peerPort, sbyte* localIp, int localPort)
        {
            // SetSdkCallback must have run first, since a null callbackInterface throws here. A
            // null IP pointer becomes a null string.
            callbackInterface.OnConnect(this, Marshal.PtrToStringAnsi((IntPtr)peerIp), peerPort, Marshal.PtrToStringAnsi((IntPtr)localIp), localPort);
        }

        unsafe void INativeSdkCallback.OnSdkLogin(NativeSession* session)
        {
            callbackInterface.OnSdkLogin(this);
        }

        unsafe void INativeSdkCallback.OnClose(NativeSession* session, int reason)
        {
            callbackInterface.OnClose(this, reason);
        }
    }
}
