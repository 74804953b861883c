/*
 * Wraps a native speed-test pointer passed to the constructor. Disposing sets the pointer to null
 * with no native call, so repeated Dispose calls have no further effect.
 */
using System;
using System.Runtime.InteropServices;
using NativeInterop;

namespace h5sdkCSharp
{
    public partial class CH5Velocimetry : IDisposable
    {
        private unsafe NativeVelocimetry* nativeVelocimetry;
        public unsafe CH5Velocimetry(NativeVelocimetry* velocimetry)
        {
            nativeVelocimetry = velocimetry;
        }
        protected virtual unsafe void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            if (disposing)
            {
                nativeVelocimetry = null;
            }
        }
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
    }
}
