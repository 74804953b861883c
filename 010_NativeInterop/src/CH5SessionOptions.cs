using System;
using NativeInterop;

namespace h5sdkCSharp
{
    public partial class CH5SessionOptions : IDisposable
    {
        private unsafe NativeSessionOptions* sessionOptions;

        public unsafe NativeSessionOptions* GetSessionOption()
        {
            return sessionOptions;
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
    }
}
