/*
 * Wraps a pointer to native login-answer information given at construction. Disposing clears only
 * the managed pointer and makes no native call, so the answer object is untouched.
 */
using System;
using System.Runtime.InteropServices;
using NativeInterop;

namespace h5sdkCSharp
{
    public partial class CH5LoginAnsInfo : IDisposable
    {
        private unsafe NativeLoginAnsInfo* loginAnsInfo;
        public unsafe CH5LoginAnsInfo(NativeLoginAnsInfo* self)
        {
            loginAnsInfo = self;
        }
        protected virtual unsafe void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            if (disposing)
            {
                loginAnsInfo = null;
            }
        }
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
    }
}
