/*
 * Plain holder for an endpoint's user data bytes, IP text and port. The constructor leaves them
 * null, null and zero, callers set them directly, and the dispose methods release nothing.
 */
using System;
using System.Runtime.InteropServices;

namespace h5sdkCSharp
{
    public class CH5Endpoint : IDisposable
    {
        public byte[] userData;
        public string ip;
        public ushort port;

        public CH5Endpoint()
        {
            userData = null;
            ip = null;
            port = 0;
        }

        private void Cleanup()
        {

        }
        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
    }

}
