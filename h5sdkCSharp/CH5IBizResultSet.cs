/*
 * Keeps a private pointer to a native result set. Dispose(true) sets it to null without any native
 * call, and finalization is then suppressed.
 */
using System;
using System.Runtime.InteropServices;
using NativeInterop;

namespace h5sdkCSharp
{
    public partial class CH5IBizResultSet : IDisposable
    {
        private unsafe NativeBizResultSet* resultSet;

        protected virtual unsafe void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            if (disposing)
            {
                resultSet = null;
            }
        }
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
    }
}
