using System;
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

        public unsafe void SetIHsCommMessage(NativeCommMessage* HsCommMessage)
        {
            commMessage = HsCommMessage;
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
    }
}
