/*
 * Holds the native options pointer made by CPH5Interface.H5CreateSessionOptions and hands it back
 * through GetSessionOption, which H5CreateSession reads. After Dispose the getter returns null, so
 * H5CreateSession then returns null instead of creating a session.
 */
using System;
using System.Runtime.InteropServices;
using NativeInterop;

namespace h5sdkCSharp
{
    public partial class CH5SessionOptions : IDisposable
    {
        private unsafe NativeSessionOptions* sessionOptions;

        public unsafe CH5SessionOptions(NativeSessionOptions* self)
        {
            sessionOptions = self;
        }

        public unsafe NativeSessionOptions* GetSessionOption()
        {
            return sessionOptions;
        }

        protected virtual unsafe void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            if (disposing)
            {
                sessionOptions = null;
            }
        }
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
    }
}
