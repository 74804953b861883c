/*
 * Wraps a pointer to native change-answer information that the caller supplies at construction.
 * Disposing drops the pointer without any native call, so the object it pointed to is left as it
 * was.
 */
using System;
using System.Runtime.InteropServices;
using NativeInterop;

namespace h5sdkCSharp
{
    public partial class CH5ChangeAnsInfo : IDisposable
    {
        private unsafe NativeChangeAnsInfo* changeAnsInfo;
        public unsafe CH5ChangeAnsInfo(NativeChangeAnsInfo* self)
        {
            changeAnsInfo = self;
        }
        protected virtual unsafe void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            if (disposing)
            {
                changeAnsInfo = null;
            }
        }
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
    }
}
