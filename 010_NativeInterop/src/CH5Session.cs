using System;
using System.Security;
using NativeInterop;

namespace h5sdkCSharp
{
    public partial class CH5Session : IDisposable
    {
        internal CH5ISdkCallbackInterface callbackInterface;
        private unsafe NativeSession* nativeSession;

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
    }
}
