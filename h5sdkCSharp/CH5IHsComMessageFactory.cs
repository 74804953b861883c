/*
 * Holds a native message-factory pointer, which starts as null in the parameterless constructor.
 * Disposing resets it to null and makes no native call, so a later Dispose is harmless.
 */
using System;
using System.Runtime.InteropServices;
using NativeInterop;

namespace h5sdkCSharp
{
    public partial class CH5IHsComMessageFactory : IDisposable
    {
        private unsafe NativeMessageFactory* messageFactory;
        public unsafe CH5IHsComMessageFactory()
        {
            messageFactory = null;
        }
        protected virtual unsafe void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            if (disposing)
            {
                messageFactory = null;
            }
        }
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
    }
}
