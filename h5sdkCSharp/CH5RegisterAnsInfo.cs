/*
 * Wraps a pointer to native register-answer information given at construction. Disposing sets that
 * pointer to null without calling into native code, so nothing native is freed here.
 */
using System;
using System.Runtime.InteropServices;
using NativeInterop;

namespace h5sdkCSharp
{
    public partial class CH5RegisterAnsInfo : IDisposable
    {
        private unsafe NativeRegisterAnsInfo* registerAnsInfo;
        public unsafe CH5RegisterAnsInfo(NativeRegisterAnsInfo* self)
        {
            registerAnsInfo = self;
        }
        protected virtual unsafe void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            if (disposing)
            {
                registerAnsInfo = null;
            }
        }
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
    }
}
