/*
 * Wraps a native group pointer that the parameterless constructor sets to null. Disposing sets it
 * to null again, and no native function is called in either step.
 */
using System;
using System.Runtime.InteropServices;
using NativeInterop;

namespace h5sdkCSharp
{
    public partial class CH5IGroup : IDisposable
    {
        private unsafe NativeGroup* group;
        public unsafe CH5IGroup()
        {
            group = null;
        }
        protected virtual unsafe void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            if (disposing)
            {
                group = null;
            }
        }
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
    }
}
