/*
 * Holds a raw pointer to a native answer batch, handed in through the constructor. Dispose(true)
 * and the private ClearBatch both just set that pointer to null and call no native function, so
 * the batch itself is not released here.
 */
using System;
using System.Runtime.InteropServices;
using NativeInterop;

namespace h5sdkCSharp
{
    public class CH5AnsBatch : IDisposable
    {
        private unsafe NativeAnsBatch* ansBatch;
        public unsafe CH5AnsBatch(NativeAnsBatch* self)
        {
            ansBatch = self;
        }
        private unsafe void ClearBatch()
        {
            ansBatch = null;
        }
        protected virtual unsafe void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            if (disposing)
            {
                ansBatch = null;
            }
        }
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
    }
}
