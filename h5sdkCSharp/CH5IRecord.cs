/*
 * Keeps a private pointer to a native record. Dispose(true) only sets it to null and then
 * suppresses finalization, without touching native memory.
 */
using System;
using System.Runtime.InteropServices;
using NativeInterop;

namespace h5sdkCSharp
{
    public partial class CH5IRecord : IDisposable
    {
        private unsafe NativeRecord* record;

        protected virtual unsafe void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            if (disposing)
            {
                record = null;
            }
        }
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
    }
}
