/*
 * Carries a pointer to a native communication message, either null from the parameterless
 * constructor or supplied by the caller. Callers read or replace it through GetIHsCommMessage and
 * SetIHsCommMessage, which pass the pointer through unchanged. Disposing only drops the pointer.
 */
using System;
using System.Runtime.InteropServices;
using NativeInterop;

namespace h5sdkCSharp
{
    public partial class CH5IHsCommMessage : IDisposable
    {
        private unsafe NativeCommMessage* commMessage;
        public unsafe CH5IHsCommMessage()
        {
            commMessage = null;
        }

        public unsafe CH5IHsCommMessage(NativeCommMessage* HsCommMessage)
        {
            commMessage = HsCommMessage;
        }

        public unsafe NativeCommMessage* GetIHsCommMessage()
        {
            return commMessage;
        }

        /// <summary>
        /// Replacing the pointer makes no native call, so the message held before is neither
        /// released nor changed.
        /// </summary>
        public unsafe void SetIHsCommMessage(NativeCommMessage* HsCommMessage)
        {
            commMessage = HsCommMessage;
        }

        protected virtual unsafe void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            if (disposing)
            {
                commMessage = null;
            }
        }
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
    }
}
